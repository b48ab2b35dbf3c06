using UnityEngine;

/// <summary>
/// No behaviour beyond Unity's empty Start and Update callbacks.
/// </summary>
public class Main_Menu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
