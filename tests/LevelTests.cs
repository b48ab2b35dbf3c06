/*
 * Checks the level scripts that react to triggers, kill counts and button calls, mostly by calling
 * their handlers directly through SendMessage or a public method instead of waiting on physics.
 * Level2_Complete.kills and Level3_complete.kills are static fields that Host.Reset leaves as they
 * were, so each row sets them before use.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	public class LevelTests {
		public LevelTests ()
		{
			Host.Reset ();
		}

		[Fact]
		public void TheHealthBoxRefillsThePlayerAndGoes ()
		{
			var player = Scene.Make ("Player").AddComponent<player_button_controls> ();
			player.HealthValue = 100;
			player.healthbar_pos = 20;
			var box = Scene.Make ("HealthBox").AddComponent<HealthBox> ();
			box.sound = new AudioClip { name = "pickup" };
			box.gameObject.GetComponent<AudioListener> ().enabled = false;
			Host.Step (0.02f);
			box.gameObject.SendMessage ("OnTriggerEnter");
			Assert.True (box.gameObject.GetComponent<AudioListener> ().enabled);
			Assert.Equal ("PlayOneShot pickup", Host.Log[Host.Log.Count - 1]);
			Assert.Equal (250, player.HealthValue);
			// 250 and 50 keep the bar at a fifth of the health.
			Assert.Equal (50, player.healthbar_pos);
			Host.Run (0.38f);
			Assert.True (box.gameObject);
			// The trigger came at 0.02 s; the box is still there at 0.40 s and gone by 0.44 s.
			Host.Run (0.04f);
			Assert.False (box.gameObject);
		}

		[Fact]
		public void AreaTriggersEnableTheirDefendersAndTheNextAreaOnlyForThePlayer ()
		{
			var enemy = Scene.Make ("Enemy").AddComponent<BoxCollider> ();
			var area1 = Scene.Make ("Area1").AddComponent<Level1_defensiveEneimies> ();
			area1.Defensive_Enemies_Area1 = Scene.Make ("Defenders1");
			var area2 = Scene.Make ("Area2").AddComponent<Level2_Start_Collider> ();
			area2.Defensive_Enemies_Area2 = Scene.Make ("Defenders2");
			var next = Scene.Make ("Next").AddComponent<Level2_next_colliders> ();
			next.Enemies_Area2 = Scene.Make ("Enemies2");
			foreach (var defenders in new [] { area1.Defensive_Enemies_Area1, area2.Defensive_Enemies_Area2, next.Enemies_Area2 })
				defenders.SetActive (false);
			// Enemy's collider is on an object not named Player: both area triggers still open,
			// the next-area trigger does not.
			foreach (var trigger in new [] { area1.gameObject, area2.gameObject, next.gameObject })
				trigger.SendMessage ("OnTriggerEnter", enemy);
			Assert.True (area1.Defensive_Enemies_Area1.activeSelf && area2.Defensive_Enemies_Area2.activeSelf);
			Assert.False (next.Enemies_Area2.activeSelf);
			next.gameObject.SendMessage ("OnTriggerEnter", Scene.Make ("Player").AddComponent<BoxCollider> ());
			Assert.True (next.Enemies_Area2.activeSelf);
		}

		/// <summary>
		/// 12 kills writes 3 to level3 and opens NextMenu; 13 writes nothing, so GetInt gives 0.
		/// </summary>
		[Theory]
		[InlineData (12, 3)]
		[InlineData (13, 0)]
		public void LevelTwoEndsAtExactlyTwelveKills (int kills, int level3)
		{
			Level2_Complete.kills = kills;
			var end = Scene.Make ("End").AddComponent<Level2_Complete> ();
			end.NextMenu = Scene.Make ("NextMenu");
			end.NextMenu.SetActive (false);
			end.gameObject.SendMessage ("OnTriggerEnter");
			Assert.Equal (level3, PlayerPrefs.GetInt ("level3"));
			Assert.Equal (level3 > 0, end.NextMenu.activeSelf);
		}

		/// <summary>
		/// 16 kills writes 4 to level4 and opens NextMenu; 17 writes nothing.
		/// </summary>
		[Theory]
		[InlineData (16, 4)]
		[InlineData (17, 0)]
		public void LevelThreeEndsAtExactlySixteenKills (int kills, int level4)
		{
			Level3_complete.kills = kills;
			var end = Scene.Make ("End").AddComponent<Level3_complete> ();
			end.NextMenu = Scene.Make ("NextMenu");
			end.NextMenu.SetActive (false);
			end.gameObject.SendMessage ("OnTriggerEnter");
			Assert.Equal (level4, PlayerPrefs.GetInt ("level4"));
			Assert.Equal (level4 > 0, end.NextMenu.activeSelf);
		}

		[Fact]
		public void TheMineButtonPlacesAMineWhereThePlayerStands ()
		{
			var player = Scene.Make ("Player", 5, 0, 7).AddComponent<player_button_controls> ();
			player.mine = Scene.Make ("Mine");
			var button = Scene.Make ("MineButton").AddComponent<Mine_Placing> ();
			button.player = player.gameObject;
			button.Call_Mine ();
			// Renaming the template after the call leaves the placed copy, which took the name
			// Mine, as the only match for Find.
			player.mine.name = "Mine template";
			var placed = GameObject.Find ("Mine");
			Assert.Equal (new Vector3 (5, 0, 7), placed.transform.position);
		}
	}
}
