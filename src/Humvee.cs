/*
 * Runs a Humvee enemy: it drives to destiny1 then destiny2 and waits until the ColliderArea4 kill
 * counter equals 13. Alert then turns on its colliders, drives it to Finaldestiny and starts
 * firing a bullet every 0.6 seconds. DestroyHumvee shows GameComplete after two hits, and
 * GunManDown pauses firing for 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class Humvee : MonoBehaviour
{
	public GameObject player;
	public GameObject LifeBar;
	public GameObject destiny1;
	public GameObject destiny2;
	public GameObject Finaldestiny;

	public GameObject InsideEnemy;
	public GameObject Turret;
	public GameObject smoke;
	public GameObject Fire;
	public GameObject KillerCollider;
	public GameObject GunMan;
	public GameObject GameComplete;

	public GameObject Bullet;
	public GameObject BulletClone;
	public GameObject Muzzle;
	public GameObject MuzzleClone;

	public GameObject Gun;
	private GameObject BulletPostion;

	public BoxCollider Hbody;
	public BoxCollider MachineGun;
	public float Speed;
	public int DestinationNo = 1;
	bool shootflag;
	public bool Alert;
	private int HumveeLife = 2;
	bool FirstTime = true;
	public AudioClip FireSound;
	bool bulletflag = true;
	// Use this for initialization
	void Start ()
	{
		KillerCollider = GameObject.Find ("ColliderArea4");
		player = GameObject.Find ("body");
		BulletPostion = Gun;
		// Both colliders take no part in collisions until Alert turns them on.
		Hbody.enabled = false;
		MachineGun.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		BulletPostion.transform.LookAt (player.transform);
		// DestinationNo steps from 1 to 2 to 3 once within 1 unit of each target; at 3 this patrol
		// stops moving.
		if (DestinationNo == 1) {
				gameObject.transform.LookAt (destiny1.transform);
				if (Vector3.Distance (gameObject.transform.position, destiny1.transform.position) > 1)
						gameObject.transform.Translate (Vector3.forward * Time.deltaTime * Speed);
				else
						DestinationNo = 2;
 
		} else if (DestinationNo == 2) {
			gameObject.transform.LookAt (destiny2.transform);
			if (Vector3.Distance (gameObject.transform.position, destiny2.transform.position) > 1)
					gameObject.transform.Translate (Vector3.forward * Time.deltaTime * Speed);
			else {
				smoke.SetActive (false);
				DestinationNo = 3;
			}
		}

		if (Alert == true) {
			Hbody.enabled = true;
			MachineGun.enabled = true;
			gameObject.transform.LookAt (Finaldestiny.transform);
			if (Vector3.Distance (gameObject.transform.position, Finaldestiny.transform.position) > 1) {
				smoke.SetActive (true);
				gameObject.transform.Translate (Vector3.forward * Time.deltaTime * Speed);
			} else {
				Turret.transform.LookAt (player.transform);
				// FirstTime lets arrival start shooting only once, so GunManDown can later clear
				// shootflag without this branch setting it again.
				if (FirstTime == true) {
					shootflag = true;
					smoke.SetActive (false);
					FirstTime = false;
				}
			}
		}

		if (shootflag) {
			if (bulletflag) {
				audio.PlayOneShot (FireSound);
				BulletClone = Instantiate (Bullet, BulletPostion.transform.position, BulletPostion.transform.rotation) as GameObject;
				MuzzleClone = Instantiate (Muzzle, BulletPostion.transform.position, BulletPostion.transform.rotation) as GameObject;
				// bulletflag blocks new shots until WaitForBullet resets it after 0.6 seconds and
				// schedules that bullet's removal 0.4 seconds later, about one second after
				// firing.
				bulletflag = false;
				StartCoroutine(WaitForBullet());
			}
			if (BulletClone) {
					BulletClone.transform.Translate (Vector3.forward * Time.deltaTime * 60);
			} else {
				Destroy (BulletClone.gameObject);
				Destroy (MuzzleClone.gameObject);
			}

			}
		if (KillerCollider.GetComponent<Level1_complete>().kills == 13) {
			Alert = true;
		}
	}
	
	IEnumerator WaitForBullet ()
		{
				yield return new WaitForSeconds (0.6f);
				bulletflag = true;
				Destroy (BulletClone.gameObject, 0.4f);
				Destroy (MuzzleClone.gameObject);
		}


	public void DestroyHumvee ()
	{


		HumveeLife--;
		// Each hit shrinks the bar's x scale by 10, so two hits take 20 off before the kill branch
		// runs.
		LifeBar.transform.localScale -= new Vector3 (10, 0, 0);
		if (HumveeLife <= 0) {
			LifeBar.SetActive (false);
			gameObject.AddComponent<Rigidbody> ();
			Fire.SetActive (true);
			shootflag = false;
			// Level_Menu reads this key as 2 to unlock its level 2 button.
			PlayerPrefs.SetInt("level2",2);
			StartCoroutine(LevelComplete());

		}
	}

	
	IEnumerator LevelComplete ()
		{
		yield return new WaitForSeconds(3);
		GameComplete.SetActive(true);
		}
	
	public void GunManDown ()
	{
		GunMan.SetActive (false);
		shootflag = false;
		StartCoroutine (GunManBack ());
	}

	IEnumerator GunManBack ()
		{
		yield return new WaitForSeconds(3);
		GunMan.SetActive (true);

		// Firing resumes only while the Humvee still has life, so a gunner returning after the
		// kill stays silent.
		if (HumveeLife > 0)
						shootflag = true;
		}
}
