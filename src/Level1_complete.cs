using UnityEngine;

/// <summary>
/// Holds the kill count that Humvee (13) and StartTank (10) compare against exactly.
/// </summary>
public class Level1_complete : MonoBehaviour 
{
	public int kills;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	} 
}
