/*
 * Runs the main menu: draws scaled play, rate, sound on, sound off and ad game buttons, and shows
 * a quit panel on Escape. Awake opens the level menu directly when MissionComplete's Next button
 * has set AdsManager.IsNextLevelClick, and clears the flag so this happens once.
 */
using UnityEngine;
using System.Collections;

public class Main_MenuCameraControl : MonoBehaviour {
	public GameObject level_Menu;
	public GameObject Tutorial_Menu;
	public GameObject Sounds;
	public GameObject exit;

	public GameObject QuitPanel;
	
	int checkcamera = 1;
	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle Title;
	public Rect t_pos;
	public GUIStyle Play_btn;
	public Rect pb_pos;
	public GUIStyle RateUs_btn;
	public Rect rs_pos;
	public GUIStyle Sound_btn;
	public Rect sb_pos;
	public GUIStyle SoundOff_btn;
	public Rect sbo_pos;
	private int check =0;
	bool s_check= true; 
	public GUIStyle AdGameButton;
	public Rect mgb_pos;
	int check2 = 0;

	int ab_check = 0;

	public AudioClip buttonsound;
	private float native_width = 1280;
	private float native_height = 800;
	// Use this for initialization
	void Start () {

	}

	void Awake()
	{
		if(AdsManager.IsNextLevelClick==true)
		{
		level_Menu.SetActive(true);
	    AdsManager.IsNextLevelClick=false;
		}
	}
		
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
						QuitPanel.SetActive (true);
						
				}
	}
	void OnGUI()
	{
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));

		GUI.Box (bg_pos, "", Background);
		GUI.Box (t_pos, "", Title);


		// Play opens the level menu after a one-second delay rather than loading a scene.
		if (GUI.Button (pb_pos, "", Play_btn)) {
			audio.PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel());
	} else if (GUI.Button (rs_pos, "", RateUs_btn)) {
			audio.PlayOneShot(buttonsound);
			StartCoroutine (RateUS ());
		} else if (GUI.Button (sb_pos, "", Sound_btn)) {
			// The sound buttons swap by zeroing one rect and sizing the other to 250 by 100, so
			// only one is clickable; volume is set on the global AudioListener.
			AudioListener.volume = 0;
			sb_pos.width = 0;
			sb_pos.height = 0;
			sbo_pos.width = 250;
			sbo_pos.height = 100;
		} else if (GUI.Button (sbo_pos, "", SoundOff_btn)) {
			AudioListener.volume = 1;
			sb_pos.width = 250;
			sb_pos.height = 100;
			sbo_pos.width = 0;
			sbo_pos.height = 0;
				} else if (GUI.Button (mgb_pos, "", AdGameButton)) {
			audio.PlayOneShot(buttonsound);
			AdGameClick();
		} else if (Input.GetKeyDown (KeyCode.Escape)) {
			QuitPanel.SetActive (true);
			gameObject.SetActive (false);
				}

	}

	IEnumerator LoadLevel()
	{

		yield return new WaitForSeconds (1);
		level_Menu.SetActive (true);
	}

	IEnumerator RateUS()
	{
		yield return new WaitForSeconds(1);
		// The link opens one second after the click, leaving time for the button sound to play.
		Application.OpenURL ("market://details?id=com.example.shooter.game");
	}

	public void AdGameClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.other.game");
	}

	public void OnYesOrNoClick (int e)
		{
				// Zero cancels by restoring the menu and hiding the panel; any other value quits.
				if (e == 0) {
						gameObject.SetActive (true);
						QuitPanel.SetActive (false);
				} else {
			Application.Quit ();
						
				}
		}
}
