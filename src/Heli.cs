/*
 * Drives an enemy helicopter through a scripted sequence. On the first Update it flies forward
 * toward the helipad for 12 seconds, then holds position facing the player and fires a bullet
 * every 3 seconds. A separate cycle started in Start allows firing for 40 seconds and then blocks
 * it for 10, toggling Fire. DestroyHeli counts hits down to a physics fall.
 */
using UnityEngine;
using System.Collections;

public class Heli : MonoBehaviour {
	public GameObject Gun;
	public GameObject LifeBar;
	GameObject BulletPostion;
	public GameObject Bullet;
	public GameObject BulletClone;
	public GameObject Muzzle;
	public GameObject Player;
	public GameObject HeliPad;
	GameObject Playerbody;
	public GameObject Fire1;
	 bool TakeOff;
	bool Fire = true;
	bool FirstTime = true;
	bool FireDelay = true;
	public bool DestroyMuzzle;
	private int HeliLife = 3;
	public bool Flying;
	public GameObject Gate;
	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");
		BulletPostion = Gun;
		Playerbody = GameObject.Find ("body");
		gameObject.transform.LookAt (HeliPad.transform);
		// The 40-second fire window counts from here, so it overlaps the 12-second takeoff.
		StartCoroutine (TimetoFire ());
	}
	
	// Update is called once per frame
	void Update () {

		// While DestroyMuzzle is set, one Helimuzzle-tagged object is removed per frame.
		if (DestroyMuzzle && GameObject.FindGameObjectWithTag("Helimuzzle")) {
			Destroy (GameObject.FindGameObjectWithTag("Helimuzzle"));
		}
		BulletPostion.transform.LookAt (Playerbody.transform);

		if(FirstTime)
		{
			takingoff();
			FirstTime=false;
		}
		if (TakeOff == true) {
						gameObject.transform.Translate (Vector3.forward * Time.deltaTime * 18);
				}
		if (Flying == true) {
			gameObject.transform.LookAt(Player.transform);

			if (Fire == true && FireDelay == true)
			{
				BulletClone = Instantiate (Bullet, BulletPostion.transform.position, BulletPostion.transform.rotation) as GameObject;
				Instantiate (Muzzle, BulletPostion.transform.position, BulletPostion.transform.rotation);
				FireDelay =false;
				StartCoroutine(TimetoDelayFire());
			}
				}
		// Only the latest bullet clone is moved, at 50 units per second.
		if (BulletClone) {
						BulletClone.transform.Translate (Vector3.forward * Time.deltaTime * 50);
				}
		

			}
	void takingoff()
	{
		TakeOff = true;
		StartCoroutine(timetakingoff());
	}
	IEnumerator timetakingoff()
	{
		yield return new WaitForSeconds (12);
		TakeOff = false;
		Flying = true;
		}
	IEnumerator TimetoDelayFire ()
		{
				yield return new WaitForSeconds (3);
				FireDelay = true;
		}
	IEnumerator TimetoStopFire ()
		{
		yield return new WaitForSeconds(10);
		DestroyMuzzle = false;
		Fire = true;
		StartCoroutine(TimetoFire());
		}
	IEnumerator TimetoFire ()
		{
		yield return new WaitForSeconds(40);
		DestroyMuzzle = true;
		Fire = false;
		StartCoroutine(TimetoStopFire());
	}

	public void DestroyHeli ()
	{
		HeliLife --;
		// Three hits shrink the bar's z scale by 0.6 in total before the kill branch runs.
		LifeBar.transform.localScale -= new Vector3 (0,0,0.2f);
		if (HeliLife <= 0) {
			LifeBar.SetActive(false);
			// Adding a Rigidbody lets physics drop the helicopter, since neither movement flag is
			// set afterwards.
			gameObject.AddComponent<Rigidbody>();
			Fire1.SetActive(true);
			Flying = false;
			Gate.SetActive(false);
			Destroy(gameObject,6.5f);
			
				}
		}
}
