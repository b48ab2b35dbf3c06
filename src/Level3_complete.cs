using UnityEngine;

public class Level3_complete : MonoBehaviour {
	/// <summary>
	/// Static, so the count is shared across instances and persists across scene loads.
	/// </summary>
	public static int kills = 0;
	public GameObject NextMenu;

	private float native_width = 1280;
	private float native_height = 800;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter ()
	{
		// Needs exactly 16 kills at the moment of entry. It writes "level4" and shows NextMenu.
		if (kills == 16) {
						PlayerPrefs.SetInt("level4",4);
						NextMenu.SetActive (true);
				}
		}
}
