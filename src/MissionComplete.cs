/*
 * Shows the mission complete screen. On start it shows an ad and plays the success clip, and every
 * frame it keeps its AudioListener on and the player Controls hidden. Its three buttons return to
 * the level menu, reload the current level, or load the Loading scene.
 */
using UnityEngine;
using System.Collections;

public class MissionComplete : MonoBehaviour {
	public GameObject Player;
	public GameObject Controls;
	public GameObject LoadingMenu;
	public GameObject AdmobAd;
	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle Next_btn;
	public Rect ntb_pos;
	public GUIStyle Restart_btn;
	public Rect rtb_pos;
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;
	
	public AudioClip buttonsound;
		public AudioClip Success;
	
	private float native_width = 1280;
	private float native_height = 800;
	// Use this for initialization
	void Start () {

		AdsManager.Instance.ShowUnityadd ();

		Player = GameObject.Find ("Player");
		audio.PlayOneShot(Success);
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<AudioListener>().enabled = true;
		Controls.SetActive (false);
	}

	void OnGUI()
	{
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));
		
		GUI.Box (bg_pos, "", Background);
		if (GUI.Button (ntb_pos, "", Next_btn)) {
						audio.PlayOneShot (buttonsound);
				NextLevel ();
				} else if (GUI.Button (rtb_pos, "", Restart_btn)) {
						audio.PlayOneShot (buttonsound);
						StartCoroutine(Restart_Level());
				} else if (GUI.Button (mm_pos, "", MainMenu_btn)) {
						audio.PlayOneShot (buttonsound);
						StartCoroutine (MainMenu ());
				}
	}

	void NextLevel()
	{
		// Main_MenuCameraControl.Awake reads this flag in the Menu scene and opens the level menu
		// at once.
		AdsManager.IsNextLevelClick =true;
		Application.LoadLevel ("Menu");
		
	}

	IEnumerator Restart_Level ()
		{
		yield return new WaitForSeconds(1);
		// Each level's build index is its number plus one, so Level2 reloads index 3; any other
		// scene name loads nothing.
		if(Application.loadedLevelName == "Level1")
		{
					Application.LoadLevel (2);
					}
		else if(Application.loadedLevelName == "Level2")
		{
			Application.LoadLevel(3);
		}
		else if(Application.loadedLevelName == "Level3")
		{
			Application.LoadLevel(4);
		}
		else if(Application.loadedLevelName == "Level4")
		{
			Application.LoadLevel(5);
		}

		}
	IEnumerator MainMenu ()
		{
		yield return new WaitForSeconds(1);
		// The main menu button goes through the Loading scene rather than Menu.
		Application.LoadLevel ("Loading");

		}
	
}
