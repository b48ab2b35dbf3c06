using UnityEngine;

public class Level2_Complete : MonoBehaviour {

	public GameObject NextMenu;
	public GameObject AdmobAd;

	/// <summary>
	/// Static, so one count is shared by every instance.
	/// </summary>
	static public int kills = 0;

	float native_width = 1280f;
	float native_height = 800f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        print(kills);
	}

	void OnTriggerEnter()
        {
		// Only an exact count of twelve completes the level.
		if(kills == 12)
		{
			PlayerPrefs.SetInt ("level3", 3);
			NextMenu.SetActive(true);
		}
	}
}
