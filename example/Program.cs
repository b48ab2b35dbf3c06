// The "Menu" scene as the inspector sets it up, run through the engine stand-in: Play, then Level 1.
using System;
using UnityEngine;

static class Program {
	static void Main ()
	{
		var click = new AudioClip { name = "button" };

		var mainMenu = new GameObject ("Main Camera");
		mainMenu.AddComponent<AudioSource> ();
		var main = mainMenu.AddComponent<Main_MenuCameraControl> ();

		var levelMenu = new GameObject ("Level Menu");
		levelMenu.AddComponent<AudioSource> ();
		levelMenu.AddComponent<AudioListener> ();
		var level = levelMenu.AddComponent<Level_Menu> ();

		var loading = new GameObject ("Loading");
		var screen = loading.AddComponent<LoadingScreen> ();
		var quit = new GameObject ("Quit Panel");

		main.level_Menu = levelMenu;
		main.QuitPanel = quit;
		main.buttonsound = click;
		main.pb_pos = new Rect (515, 300, 250, 100);
		main.rs_pos = new Rect (515, 420, 250, 100);
		main.sb_pos = new Rect (515, 540, 250, 100);
		main.mgb_pos = new Rect (515, 660, 250, 100);
		level.menu = mainMenu;
		level.Loadingmenu = loading;
		level.buttonsound = click;
		level.b1_pos = new Rect (100, 350, 250, 100);
		// A width of 0 leaves no point inside the rectangle, so the Level 2 and Level 3 buttons
		// take no click while their width stays 0.
		level.b2_pos = new Rect (515, 350, 0, 100);
		level.b3_pos = new Rect (930, 350, 0, 100);
		level.mm_pos = new Rect (515, 600, 250, 100);
		screen.b_pos = new Rect (0, 700, 50, 20);
		// Inactive objects get no Awake, Start, Update or OnGUI from Host, so only the main menu
		// runs at first.
		levelMenu.SetActive (false);
		loading.SetActive (false);
		quit.SetActive (false);

		Host.Step (0.02f);
		Console.WriteLine ("Menu scene started: main menu shown, level menu hidden");
		// 640, 350 lies in pb_pos, x 515 to 765 and y 300 to 400; the click lasts only until the
		// next Step ends.
		Host.Click (640, 350);
		Host.Step (0.02f);
		// A second of 50 steps lets the level menu's delayed opening fall due.
		Host.Run (1);
		Console.WriteLine ("Play clicked: level menu " + (levelMenu.activeSelf ? "open" : "closed"));
		// 225, 400 lies in b1_pos, x 100 to 350 and y 350 to 450.
		Host.Click (225, 400);
		Host.Step (0.02f);
		Console.WriteLine ("Level 1 clicked: loading panel " + (loading.activeSelf ? "shown" : "hidden") + ", main menu " + (mainMenu.activeSelf ? "shown" : "hidden"));
		Host.Run (3);
		Console.WriteLine ("3 s later: loaded " + Application.loadedLevelName + ", level menu " + (levelMenu.activeSelf ? "open" : "closed"));
	}
}
