using UnityEngine;

public class HealthBox : MonoBehaviour {
	public GameObject player;
	public AudioClip sound;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sets HealthValue to a fixed 250 and healthbar_pos to 50 rather than adding to them.
	/// </summary>
	void OnTriggerEnter ()
	{
		gameObject.GetComponent<AudioListener> ().enabled = true;
		audio.PlayOneShot (sound);
		player.GetComponent<player_button_controls> ().HealthValue = 250;
		player.GetComponent<player_button_controls> ().healthbar_pos = 50;
		// The 0.4 s delay lets the pickup sound start before the object is removed.
		Destroy (gameObject, 0.4f);
	}
}
