using UnityEngine;

/// <summary>
/// Drives toward the object named "Humvee" until within Distance. Then it drops its driver and
/// releases Enemies once.
/// </summary>
public class Truck : MonoBehaviour {
	GameObject destiny;
	public GameObject Driver;
	public GameObject smoke;
	public GameObject Enemies;
	public float Distance;
	public float Speed;
	bool Arrived;
	bool Allowed;
	// Use this for initialization
	void Start ()
	{ 
		destiny = GameObject.Find ("Humvee");
	}
	
	// Update is called once per frame
	void Update ()
		{
		// Setting Arrived stops all further movement.
		if (Arrived == false) {
						if (Vector3.Distance (gameObject.transform.position, destiny.transform.position) > Distance) {
								gameObject.transform.LookAt (destiny.transform);
								gameObject.transform.Translate (Vector3.forward * Time.deltaTime * Speed);
						} else {
								smoke.SetActive (false);
								Driver.SetActive (false);
								Enemies.SetActive (true);
								Arrived = true;
						}
				}
		}
}
