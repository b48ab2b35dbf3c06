using UnityEngine;

/// <summary>
/// Enables the area-1 defenders when anything enters this trigger.
/// </summary>
public class Level1_defensiveEneimies : MonoBehaviour {
	public GameObject Defensive_Enemies_Area1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter()
	{

		Defensive_Enemies_Area1.SetActive(true);
	}
}
