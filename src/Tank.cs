/*
 * Moves a tank toward destiny until the bodyforTank object comes within 14 units or the tank comes
 * within 12 units of destiny. Alert then stays set, which stops movement, hides the smoke and
 * turns the turret on the player.
 */
using UnityEngine;

public class Tank : MonoBehaviour {
	public GameObject player;
	public GameObject destiny;
	public GameObject Turret;
	public GameObject smoke;
	public float Speed;

	 public bool Alert;
	// Use this for initialization
	void Start () {
	
		player = GameObject.Find ("bodyforTank");

	}
	
	// Update is called once per frame
	void Update () {

		if(Alert == false)
		{
			if(Vector3.Distance(gameObject.transform.position,player.transform.position) < 14)
			{
				Alert=true;
			}
			gameObject.transform.LookAt(destiny.transform);
			gameObject.transform.Translate(Vector3.forward * Time.deltaTime * Speed);
		}
		else
		{
			smoke.SetActive(false);
			Turret.transform.LookAt(player.transform);
		}
		
		if(Vector3.Distance(gameObject.transform.position,destiny.transform.position) < 12)
		{
			Alert=true;
		}
	}
}
