/*
 * Drives each enemy script through Host's frame loop and checks when it moves, shoots, takes hits
 * and goes. Each test starts from Host.Reset, since Host's scene, coroutines and PlayerPrefs are
 * static, then builds the objects the script's fields point to and advances time with Step or Run.
 * Run(s) takes round(s / 0.02) steps of 0.02 s, so the timings below are counted in those frames,
 * and paired checks just before and just after a moment pin down when a delayed change falls due.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	public class HeliTests {
		Heli heli;

		public HeliTests ()
		{
			Host.Reset ();
			Scene.Make ("Player", 0, 0, 100);
			Scene.Make ("body", 0, 0, 100);
			heli = Scene.Make ("Heli").AddComponent<Heli> ();
			heli.HeliPad = Scene.Make ("HeliPad", 0, 500, 0);
			heli.Gun = Scene.Make ("Gun");
			heli.Bullet = Scene.Make ("Bullet");
			heli.Muzzle = Scene.Make ("Muzzle");
			heli.Muzzle.tag = "Helimuzzle";
			heli.LifeBar = Scene.Make ("LifeBar");
			heli.Fire1 = Scene.Make ("Fire1");
			heli.Fire1.SetActive (false);
			heli.Gate = Scene.Make ("Gate");
			Host.Step (0.02f);
		}

		[Fact]
		public void ClimbsThenFiresEveryThreeSecondsWithAPauseAtForty ()
		{
			Host.Run (12);
			Assert.InRange (heli.transform.position.y, 215, 217);
			Host.Step (0.02f);
			// One step later the first shot exists: BulletClone is a live copy, not the Bullet
			// template.
			var first = heli.BulletClone;
			Assert.True (first && first != heli.Bullet);
			Host.Run (1);
			Assert.InRange (first.transform.position.z, 49, 52);
			// 2.04 s more puts the clock just over 3 s after the first shot, so a new clone has
			// replaced it.
			Host.Run (2.04f);
			Assert.NotSame (first, heli.BulletClone);
			Host.Run (25.5f);
			// FindGameObjectWithTag returns only active objects, so null means the tagged muzzle
			// is off by 40.58 s, the sum of all the time so far.
			Assert.Null (GameObject.FindGameObjectWithTag ("Helimuzzle"));
			var paused = heli.BulletClone;
			Host.Run (9);
			// Through 49.58 s no new clone appears, and by 50.58 s one does.
			Assert.Same (paused, heli.BulletClone);
			Host.Run (1);
			Assert.NotSame (paused, heli.BulletClone);
		}

		[Fact]
		public void TheThirdHitBringsItDown ()
		{
			heli.DestroyHeli ();
			heli.DestroyHeli ();
			// The stub's localScale starts at 1, so two hits leave 0.6 on z.
			Assert.Equal (0.6f, heli.LifeBar.transform.localScale.z, 3);
			Assert.True (heli.LifeBar.activeSelf);
			heli.DestroyHeli ();
			Assert.False (heli.LifeBar.activeSelf);
			Assert.NotNull (heli.gameObject.GetComponent<Rigidbody> ());
			Assert.True (heli.Fire1.activeSelf);
			Assert.False (heli.Flying);
			Assert.False (heli.Gate.activeSelf);
			// The third hit came at 0.02 s; the heli is still there at 6.50 s and gone at 6.54 s,
			// so its delayed Destroy falls due between the two.
			Host.Run (6.48f);
			Assert.True (heli.gameObject);
			Host.Run (0.04f);
			Assert.False (heli.gameObject);
		}
	}

	public class HeliMissleTests {
		/// <summary>
		/// A hit on Player takes 75 health, 250 to 175, and the bar follows at a fifth, 35; a hit
		/// on Wall leaves 250 and 50.
		/// </summary>
		[Theory]
		[InlineData ("Player", 175, 35)]
		[InlineData ("Wall", 250, 50)]
		public void ExplodesAndHurtsOnlyThePlayer (string hit, int health, float bar)
		{
			Host.Reset ();
			var player = Scene.Make ("Player").AddComponent<player_button_controls> ();
			player.gameObject.AddComponent<BoxCollider> ();
			Scene.Make ("Wall").AddComponent<BoxCollider> ();
			var missile = Scene.Make ("Missile").AddComponent<HeliMissle> ();
			missile.gameObject.AddComponent<BoxCollider> ();
			missile.explosion = new GameObject ("Explosion");
			missile.explosion.SetActive (false);
			missile.sound = new AudioClip { name = "blast" };
			Host.Step (0.02f);
			// GameObject.Find matches only active objects by name, and the collider it yields is
			// the BoxCollider added above.
			missile.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = GameObject.Find (hit).collider });
			Assert.True (missile.explosion.activeSelf);
			Assert.Equal (health, player.HealthValue);
			Assert.Equal (bar, player.healthbar_pos);
			Assert.Equal ("PlayOneShot blast", Host.Log[Host.Log.Count - 1]);
			Host.Step (0.02f);
			// One step on, the destroyed collider has been taken off the missile, so the collider
			// lookup finds none.
			Assert.Null (missile.collider);
			Host.Run (1);
			Assert.False (missile.gameObject);
		}
	}

	public class HumveeTests {
		Humvee humvee;
		Level1_complete area;

		public HumveeTests ()
		{
			Host.Reset ();
			area = Scene.Make ("ColliderArea4").AddComponent<Level1_complete> ();
			Scene.Make ("body", 10, 0, 60);
			humvee = Scene.Make ("Humvee").AddComponent<Humvee> ();
			humvee.Speed = 10;
			humvee.Hbody = humvee.gameObject.AddComponent<BoxCollider> ();
			humvee.MachineGun = humvee.gameObject.AddComponent<BoxCollider> ();
			humvee.destiny1 = Scene.Make ("destiny1", 0, 0, 10);
			humvee.destiny2 = Scene.Make ("destiny2", 10, 0, 10);
			humvee.Finaldestiny = Scene.Make ("Finaldestiny", 10, 0, 30);
			humvee.Turret = Scene.Make ("Turret");
			humvee.Gun = Scene.Make ("Gun");
			humvee.smoke = Scene.Make ("smoke");
			humvee.Fire = Scene.Make ("Fire");
			humvee.Fire.SetActive (false);
			humvee.GunMan = Scene.Make ("GunMan");
			humvee.GameComplete = Scene.Make ("GameComplete");
			humvee.GameComplete.SetActive (false);
			humvee.LifeBar = Scene.Make ("LifeBar");
			humvee.LifeBar.transform.localScale = new Vector3 (20, 1, 1);
			humvee.Bullet = Scene.Make ("Bullet");
			humvee.Muzzle = Scene.Make ("Muzzle");
			humvee.FireSound = new AudioClip { name = "fire" };
			Host.Step (0.02f);
			Host.Run (2.5f);
		}

		int Shots (float seconds)
		{
			// Clears the log first, so only shots fired during these seconds are counted.
			Host.Log.Clear ();
			Host.Run (seconds);
			return Host.Log.FindAll (line => line == "PlayOneShot fire").Count;
		}

		void Arrive ()
		{
			// 13 is the kill count that sends the humvee on; 2.5 s covers the 20 units from
			// destiny2 to Finaldestiny at Speed 10.
			area.kills = 13;
			Host.Run (2.5f);
		}

		[Fact]
		public void DrivesItsRouteThenAtThirteenKillsComesToFire ()
		{
			Assert.True (Vector3.Distance (humvee.transform.position, humvee.destiny2.transform.position) <= 1);
			Assert.False (humvee.smoke.activeSelf);
			Assert.False (humvee.Hbody.enabled || humvee.MachineGun.enabled);
			area.kills = 14;
			Host.Step (0.02f);
			Assert.False (humvee.Alert);
			Arrive ();
			Assert.True (humvee.Hbody.enabled && humvee.MachineGun.enabled);
			Assert.True (Vector3.Distance (humvee.transform.position, humvee.Finaldestiny.transform.position) <= 1);
			var aim = humvee.Turret.transform.rotation * Vector3.forward;
			// 1/6 is 10 / 60, body's x over its z, the direction to body from the origin.
			Assert.Equal (1 / 6f, aim.x / aim.z, 3);
			Assert.Equal (10, Shots (6.2f));
			var bullet = humvee.BulletClone;
			var from = bullet.transform.position;
			Host.Step (0.02f);
			// Each 0.02 s step carries the bullet 1.2 units, 60 units a second.
			Assert.Equal (1.2f, Vector3.Distance (from, bullet.transform.position), 3);
		}

		[Fact]
		public void TheGunmanReturnsAfterThreeSecondsAndFiresOnlyIfItLives ()
		{
			Arrive ();
			humvee.GunManDown ();
			Assert.False (humvee.GunMan.activeSelf);
			// No shot in the 2.9 s after the gunman falls, at least one by 3.1 s, once he is back.
			Assert.Equal (0, Shots (2.9f));
			Assert.True (Shots (0.2f) > 0);
			Assert.True (humvee.GunMan.activeSelf);
			humvee.GunManDown ();
			// With the gunman down and two hits taken, no shot comes in 4 s although the gunman
			// still returns.
			humvee.DestroyHumvee ();
			humvee.DestroyHumvee ();
			Assert.Equal (0, Shots (4));
			Assert.True (humvee.GunMan.activeSelf);
		}

		[Fact]
		public void TheSecondHitUnlocksLevelTwo ()
		{
			Arrive ();
			humvee.DestroyHumvee ();
			Assert.Equal (10, humvee.LifeBar.transform.localScale.x);
			Assert.Equal (0, PlayerPrefs.GetInt ("level2"));
			humvee.DestroyHumvee ();
			Assert.False (humvee.LifeBar.activeSelf);
			Assert.NotNull (humvee.gameObject.GetComponent<Rigidbody> ());
			Assert.True (humvee.Fire.activeSelf);
			// 2 is the value the level menu reads as Level 2 unlocked; 1 does not unlock it.
			Assert.Equal (2, PlayerPrefs.GetInt ("level2"));
			Assert.Equal (0, Shots (2.9f));
			Assert.False (humvee.GameComplete.activeSelf);
			// GameComplete turns on between 2.9 and 3.1 s after the second hit.
			Host.Run (0.2f);
			Assert.True (humvee.GameComplete.activeSelf);
		}
	}

	public class TankTests {
		/// <summary>
		/// The two rows put bodyforTank far past the destiny at z 100 and close to the start, and
		/// check where the tank parks in each.
		/// </summary>
		[Theory]
		[InlineData (50, 200, 88)]
		[InlineData (0, 30, 16)]
		public void StartsAtTenKillsAndParksNearThePlayerOrItsDestiny (float bodyX, float bodyZ, float parkZ)
		{
			Host.Reset ();
			var area = Scene.Make ("ColliderArea4").AddComponent<Level1_complete> ();
			Scene.Make ("bodyforTank", bodyX, 0, bodyZ);
			var tank = Scene.Make ("Tank").AddComponent<Tank> ();
			tank.Speed = 10;
			tank.destiny = Scene.Make ("destiny", 0, 0, 100);
			tank.Turret = Scene.Make ("Turret");
			tank.smoke = Scene.Make ("smoke");
			tank.gameObject.SetActive (false);
			var start = Scene.Make ("StartTank").AddComponent<StartTank> ();
			start.Tank = tank.gameObject;
			start.GateCollider = Scene.Make ("GateCollider");
			start.GateCollider.SetActive (false);
			// 11 kills leaves the tank and gate off, and 10 turns both on at the next step.
			area.kills = 11;
			Host.Step (0.02f);
			Assert.False (tank.gameObject.activeSelf || start.GateCollider.activeSelf);
			area.kills = 10;
			Host.Step (0.02f);
			Assert.True (tank.gameObject.activeSelf && start.GateCollider.activeSelf);
			Host.Run (10);
			Assert.True (tank.Alert);
			Assert.False (tank.smoke.activeSelf);
			Assert.InRange (tank.transform.position.z, parkZ, parkZ + 0.5f);
			var aim = tank.Turret.transform.rotation * Vector3.forward;
			// The turret aims at bodyforTank from the origin: x over z is 50 / 200, 0.25, in one
			// row and 0 in the other.
			Assert.Equal (bodyX / bodyZ, aim.x / aim.z, 3);
		}
	}

	public class TruckTests {
		[Fact]
		public void DrivesToTheHumveeAndDropsItsEnemies ()
		{
			Host.Reset ();
			var humvee = Scene.Make ("Humvee", 0, 0, 50);
			var truck = Scene.Make ("Truck").AddComponent<Truck> ();
			truck.Distance = 10;
			truck.Speed = 20;
			truck.Driver = Scene.Make ("Driver");
			truck.smoke = Scene.Make ("smoke");
			truck.Enemies = Scene.Make ("Enemies");
			truck.Enemies.SetActive (false);
			Host.Run (3);
			// It stops 10 units, its Distance, short of the humvee at z 50, within 3 s at Speed
			// 20.
			Assert.InRange (truck.transform.position.z, 40, 40.5f);
			Assert.False (truck.smoke.activeSelf || truck.Driver.activeSelf);
			Assert.True (truck.Enemies.activeSelf);
			humvee.transform.position = new Vector3 (0, 0, 100);
			Host.Run (1);
			// Moving the humvee to z 100 afterward does not send the truck on.
			Assert.InRange (truck.transform.position.z, 40, 40.5f);
		}
	}

	public class FacingTests {
		[Fact]
		public void TurnsToItsPlayerEachFrame ()
		{
			Host.Reset ();
			var facing = Scene.Make ("Facing").AddComponent<global::Test> ();
			facing.player = Scene.Make ("Player", 10, 0, 10);
			Host.Step (0.02f);
			facing.player.transform.position = new Vector3 (-10, 0, 0);
			Host.Step (0.02f);
			var forward = facing.transform.rotation * Vector3.forward;
			Assert.Equal (-1, forward.x, 3);
			// With the player moved to (-10, 0, 0) and the facer at the origin, one step turns
			// forward to (-1, 0, 0).
			Assert.Equal (0, forward.z, 3);
		}
	}
}
