using UnityEngine;

public class Level2_next_colliders : MonoBehaviour {
	public GameObject Enemies_Area2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Unlike the other triggers, this one only reacts to the object named "Player".
	/// </summary>
	void OnTriggerEnter(Collider Col)
	{
		if(Col.gameObject.name == "Player")
			Enemies_Area2.SetActive(true);
	}
}
