using UnityEngine;

/// <summary>
/// Enables the area-2 defenders when anything enters this trigger.
/// </summary>
public class Level2_Start_Collider : MonoBehaviour {
	public GameObject Defensive_Enemies_Area2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter()
	{
		Defensive_Enemies_Area2.SetActive(true);
	}
}
