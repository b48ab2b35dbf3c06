using UnityEngine;

/// <summary>
/// Forwards a UI call to the player's Mine().
/// </summary>
public class Mine_Placing : MonoBehaviour {
	public GameObject player;

	// Use this for initialization
	void Start () {
	
		}
	
	// Update is called once per frame
	void Update () {
	
		}

	/// <summary>
	/// Needs player to have a player_button_controls component.
	/// </summary>
	public void Call_Mine ()
	{
		player.GetComponent<player_button_controls> ().Mine ();
	}
}
