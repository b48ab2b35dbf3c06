/*
 * Draws the level select screen with immediate-mode GUI and starts loading the chosen scene. The
 * level 2 and 3 buttons only get their 250 width and label once PlayerPrefs holds the matching
 * unlock value. The first click locks the screen while a coroutine shows the loading menu and an
 * interstitial ad, then loads the level.
 */
using UnityEngine;
using System.Collections;

public class Level_Menu : MonoBehaviour {

	public GameObject menu;
	public GameObject Loadingmenu;
	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle lvl1_btn;
	public Rect b1_pos;
	public GUIStyle point1;
	public Rect p1_pos;
	public GUIStyle lvl2_btn;
	public Rect b2_pos;
	public GUIStyle point2;
	public Rect p2_pos;
	public GUIStyle lvl3_btn;
	public Rect b3_pos;
	public GUIStyle point3;
	public Rect p3_pos;
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;
	bool ButtonClicked;
	string level2;
	string level3;

	public AudioClip buttonsound;
	private float native_width = 1280;
	private float native_height = 800;

	// Use this for initialization
	void Start () {
		menu.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		// Rects are laid out for 1280x800 and scaled to the screen; at 1920x1200 both factors are
		// 1.5.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));

		if (ButtonClicked == false) {
						GUI.Box (bg_pos, "", Background);
				}
				GUI.Box (p1_pos, "", point1);
		GUI.Box (p2_pos, "", point2);
		GUI.Box (p3_pos, "", point3);
		// Without the unlock value the button keeps its inspector width and a null label.
		if (PlayerPrefs.GetInt ("level2") == 2) {
			b2_pos.width = 250;
			level2 = "LEVEL 2";}
		if (PlayerPrefs.GetInt ("level3") == 3) {
			b3_pos.width = 250;
			level3 = "LEVEL 3";
		}
		// The first click hides all buttons and stops further clicks.
		if (ButtonClicked == false) {

						// The else-if chain handles at most one button per GUI pass.
						if (GUI.Button (b1_pos, "", lvl1_btn)) {
							ButtonClicked =true;
				audio.PlayOneShot(buttonsound);
								GUI.Box (bg_pos, "", Background);
								StartCoroutine (LoadLevel1 ());
						} else if (GUI.Button (b2_pos, level2, lvl2_btn)) {
							ButtonClicked =true;
				audio.PlayOneShot(buttonsound);
								StartCoroutine (LoadLevel2 ());
						} else if (GUI.Button (b3_pos, level3, lvl3_btn)) {
							ButtonClicked=true;
				audio.PlayOneShot(buttonsound);
								StartCoroutine (LoadLevel3 ());
						} else if (GUI.Button (mm_pos, "", MainMenu_btn)) {
							ButtonClicked =true;
			// Restores normal time before leaving for the Menu scene.
			Time.timeScale=1;
				audio.PlayOneShot(buttonsound);
				MainMenu(); 
			}

				}
	}
	IEnumerator LoadLevel1()
	{
		Loadingmenu.SetActive (true);
		// The two waits keep the loading menu on screen for two seconds and give the ad one second
		// before the async load starts.
		yield return new WaitForSeconds (2);
		AdsManager.Instance.ShowInterstitial ();
		yield return new WaitForSeconds (1);
		Application.LoadLevelAsync ("Level1");
		// Deactivating this object removes the level menu while the new scene loads.
		gameObject.SetActive(false);
	}
	IEnumerator LoadLevel2()
	{
		Loadingmenu.SetActive (true);
		yield return new WaitForSeconds (2);
		AdsManager.Instance.ShowInterstitial ();
		yield return new WaitForSeconds (1);
		Application.LoadLevelAsync ("Level2");
		gameObject.SetActive(false);
	}
	IEnumerator LoadLevel3()
	{
		Loadingmenu.SetActive (true);
		yield return new WaitForSeconds (2);
		AdsManager.Instance.ShowInterstitial ();
		yield return new WaitForSeconds (1);
		Application.LoadLevelAsync ("Level3");
		gameObject.SetActive(false);
	}
	void MainMenu ()
	{
		AdsManager.Instance.ShowStartApp ();
		Application.LoadLevel ("Menu");
		gameObject.GetComponent<AudioListener>().enabled = false;
	}
}
