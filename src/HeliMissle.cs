/*
 * Handles a missile hit: shows the explosion, takes 75 health from an object named Player and
 * refreshes its display, plays a sound, then removes itself.
 */
using UnityEngine;

public class HeliMissle : MonoBehaviour {
	public AudioClip sound;
	public GameObject explosion;
	public bool missile;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter (Collision col){
			
				explosion.SetActive (true);
				if (col.collider.name == "Player") {
						missile = true;
						col.gameObject.GetComponent<player_button_controls> ().HealthValue -= 75;
						col.gameObject.GetComponent<player_button_controls> ().health ();
				}
				audio.PlayOneShot(sound);
				// Removing the collider first stops repeat hits during the one-second delay.
				Destroy (gameObject.collider);
				missile = false;
				Destroy (gameObject, 1);
		}
	
}
