using UnityEngine;

/// <summary>
/// Keeps this object turned to face player every frame.
/// </summary>
public class Test : MonoBehaviour {
	public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.LookAt (player.transform);
		}
}
