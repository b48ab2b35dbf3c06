/*
 * Runs the main menu, level menu, loading screen and mission-complete panel through Host, clicking
 * with Scene.Click and advancing time with Host.Run. Assertions read panel active flags, button
 * rectangles, Time.timeScale, AudioListener.volume and the lines Host logs for URLs, loads, sounds
 * and ads. AdsManager.IsNextLevelClick and AudioListener.volume are static and Host.Reset leaves
 * them alone, so MainMenuTests sets both in its constructor.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	public class MainMenuTests {
		Main_MenuCameraControl menu;
		GameObject levelMenu, quitPanel;

		public MainMenuTests ()
		{
			Host.Reset ();
			AdsManager.IsNextLevelClick = false;
			AudioListener.volume = 1;
			levelMenu = new GameObject ("Level Menu");
			levelMenu.SetActive (false);
			quitPanel = new GameObject ("Quit Panel");
			quitPanel.SetActive (false);
			menu = Scene.Make ("Main Camera").AddComponent<Main_MenuCameraControl> ();
			menu.level_Menu = levelMenu;
			menu.QuitPanel = quitPanel;
			menu.pb_pos = new Rect (0, 0, 100, 100);
			menu.rs_pos = new Rect (100, 0, 100, 100);
			menu.sb_pos = new Rect (200, 0, 250, 100);
			// Zero size hides the Sound On button until Sound Off gives it one.
			menu.sbo_pos = new Rect (200, 200, 0, 0);
			menu.mgb_pos = new Rect (300, 100, 100, 100);
			Host.Step (0.02f);
		}

		[Fact]
		public void PlayOpensTheLevelMenuASecondLater ()
		{
			Scene.Click (50, 50);
			Host.Run (0.96f);
			// Still closed after 0.96 s of Run following the click, open by 1.00 s.
			Assert.False (levelMenu.activeSelf);
			Host.Run (0.04f);
			Assert.True (levelMenu.activeSelf);
		}

		[Fact]
		public void RateUsAndMoreGamesOpenTheirPages ()
		{
			// 150, 50 lies in rs_pos, x 100 to 200 and y 0 to 100.
			Scene.Click (150, 50);
			Host.Run (1);
			Assert.Contains ("OpenURL market://details?id=com.example.shooter.game", Host.Log);
			// 350, 150 lies in mgb_pos, x 300 to 400 and y 100 to 200.
			Scene.Click (350, 150);
			Assert.Equal ("OpenURL https://play.google.com/store/apps/details?id=com.example.other.game", Host.Log[Host.Log.Count - 1]);
		}

		[Fact]
		public void SoundOffShrinksItsButtonAndSoundOnUndoesIt ()
		{
			// 300, 50 lies in sb_pos, x 200 to 450 and y 0 to 100: sound goes off and the two
			// buttons swap sizes.
			Scene.Click (300, 50);
			Assert.Equal (0, AudioListener.volume);
			Assert.Equal (0, menu.sb_pos.width + menu.sb_pos.height);
			Assert.Equal (new Rect (200, 200, 250, 100), menu.sbo_pos);
			// 300, 250 now lies in sbo_pos, x 200 to 450 and y 200 to 300, which turns sound back
			// on.
			Scene.Click (300, 250);
			Assert.Equal (1, AudioListener.volume);
			Assert.Equal (new Rect (200, 0, 250, 100), menu.sb_pos);
			Assert.Equal (0, menu.sbo_pos.width + menu.sbo_pos.height);
		}

		[Fact]
		public void EscapeShowsTheQuitPanelAndOnlyZeroGoesBack ()
		{
			// The press lasts for one Step only, which clears Input.pressed at its end.
			Host.Press (KeyCode.Escape);
			Host.Step (0.02f);
			Assert.True (quitPanel.activeSelf);
			Assert.False (menu.gameObject.activeSelf);
			// 0 restores the menu and hides the panel without quitting; 1 quits.
			menu.OnYesOrNoClick (0);
			Assert.True (menu.gameObject.activeSelf);
			Assert.False (quitPanel.activeSelf);
			Assert.DoesNotContain ("Quit", Host.Log);
			menu.OnYesOrNoClick (1);
			Assert.Contains ("Quit", Host.Log);
		}

		[Fact]
		public void BackFromAFinishedMissionOpensTheLevelMenuOnce ()
		{
			// Reset drops the constructor's objects from Host.scene, so only the new camera runs;
			// levelMenu is still a live object to read.
			Host.Reset ();
			AdsManager.IsNextLevelClick = true;
			var back = Scene.Make ("Main Camera").AddComponent<Main_MenuCameraControl> ();
			back.level_Menu = levelMenu;
			Host.Step (0.02f);
			Assert.True (levelMenu.activeSelf);
			Assert.False (AdsManager.IsNextLevelClick);
		}
	}

	public class LevelMenuTests {
		Level_Menu menu;
		GameObject mainMenu, loading;

		public LevelMenuTests ()
		{
			Host.Reset ();
			mainMenu = new GameObject ("Main Camera");
			loading = new GameObject ("Loading");
			loading.SetActive (false);
			menu = Scene.Make ("Level Menu").AddComponent<Level_Menu> ();
			menu.menu = mainMenu;
			menu.Loadingmenu = loading;
			menu.b1_pos = new Rect (0, 0, 250, 100);
			// Width 0 keeps Level 2 and Level 3 from taking clicks until an unlock widens them.
			menu.b2_pos = new Rect (300, 0, 0, 100);
			menu.b3_pos = new Rect (600, 0, 0, 100);
			menu.mm_pos = new Rect (0, 200, 250, 100);
		}

		[Fact]
		public void LevelOneShowsLoadingThenTheAdThenLoads ()
		{
			Scene.Click (100, 50);
			Assert.False (mainMenu.activeSelf);
			Assert.True (loading.activeSelf);
			// 100, 250 lies in mm_pos, but after Level 1 it must not load Menu.
			Scene.Click (100, 250);
			Assert.DoesNotContain ("LoadLevel Menu", Host.Log);
			// The ad shows by 1.98 s, and Level1 loads within a second after it.
			Host.Run (1.98f);
			Assert.Equal ("ad: interstitial", Host.Log[Host.Log.Count - 1]);
			Host.Run (1);
			Assert.Equal ("LoadLevelAsync Level1", Host.Log[Host.Log.Count - 1]);
			Assert.False (menu.gameObject.activeSelf);
		}

		[Theory]
		[InlineData ("level2", 2, 400, "Level2")]
		[InlineData ("level3", 3, 700, "Level3")]
		public void AFinishedLevelUnlocksTheNext (string key, int value, float x, string level)
		{
			PlayerPrefs.SetInt (key, value);
			Host.Step (0.02f);
			// An unlock value of 2 or 3 widens the matching button to 250, so 400 falls in b2_pos,
			// x 300 to 550, and 700 in b3_pos, x 600 to 850.
			Assert.Equal (250, (value == 2 ? menu.b2_pos : menu.b3_pos).width);
			Scene.Click (x, 50);
			Host.Run (3);
			Assert.Equal ("LoadLevelAsync " + level, Host.Log[Host.Log.Count - 1]);
		}

		[Fact]
		public void ALockedLevelCantBeClicked ()
		{
			// 1 is not the unlock value 2, so both rectangles stay 0 wide and neither click lands.
			PlayerPrefs.SetInt ("level2", 1);
			Scene.Click (300, 50);
			Scene.Click (600, 50);
			Host.Run (3);
			Assert.False (loading.activeSelf);
			Assert.DoesNotContain (Host.Log, line => line.StartsWith ("LoadLevelAsync"));
		}

		[Fact]
		public void MainMenuResetsTimeAndGoesBack ()
		{
			Time.timeScale = 0.5f;
			Scene.Click (100, 250);
			Assert.Equal (1, Time.timeScale);
			// Main Menu shows the StartApp ad, then loads Menu.
			Assert.Equal (new [] { "ad: startapp", "LoadLevel Menu" }, Host.Log.GetRange (Host.Log.Count - 2, 2));
			Assert.False (menu.gameObject.GetComponent<AudioListener> ().enabled);
		}
	}

	public class LoadingScreenTests {
		[Fact]
		public void TheBulletRunsFasterAndFaster ()
		{
			Host.Reset ();
			var screen = Scene.Make ("Loading").AddComponent<LoadingScreen> ();
			screen.speed = 1;
			Host.Run (1);
			// 50 steps take speed from 1 to 1.49 and move b_pos's x from 0, the default Rect, to
			// 62.25.
			Assert.Equal (1.49f, screen.speed, 3);
			Assert.Equal (62.25f, screen.b_pos.x, 2);
		}
	}

	public class MissionCompleteTests {
		MissionComplete panel;
		GameObject controls;

		void Open (string level)
		{
			Host.Reset ();
			// The panel reads Application.loadedLevelName, which this call sets; the call also
			// writes Log[0], so the ad and success sound are Log[1] and Log[2].
			Application.LoadLevel (level);
			controls = new GameObject ("Controls");
			panel = Scene.Make ("Mission Complete").AddComponent<MissionComplete> ();
			panel.Controls = controls;
			panel.Success = new AudioClip { name = "success" };
			panel.ntb_pos = new Rect (0, 0, 100, 100);
			panel.rtb_pos = new Rect (100, 0, 100, 100);
			panel.mm_pos = new Rect (200, 0, 100, 100);
			panel.gameObject.GetComponent<AudioListener> ().enabled = false;
			Host.Step (0.02f);
		}

		[Fact]
		public void StartShowsTheAdAndNextGoesBackToTheLevelMenu ()
		{
			AdsManager.IsNextLevelClick = false;
			Open ("Level1");
			Assert.Equal (new [] { "ad: unity", "PlayOneShot success" }, Host.Log.GetRange (1, 2));
			Assert.False (controls.activeSelf);
			Assert.True (panel.gameObject.GetComponent<AudioListener> ().enabled);
			// 50, 50 lies in ntb_pos, the Next button.
			Scene.Click (50, 50);
			Assert.True (AdsManager.IsNextLevelClick);
			Assert.Equal ("LoadLevel Menu", Host.Log[Host.Log.Count - 1]);
		}

		/// <summary>
		/// A name matching no level loads nothing, so the last line is the PlayOneShot with no clip
		/// set.
		/// </summary>
		[Theory]
		[InlineData ("Level1", "LoadLevel 2")]
		[InlineData ("Level2", "LoadLevel 3")]
		[InlineData ("Level3", "LoadLevel 4")]
		[InlineData ("Level4", "LoadLevel 5")]
		[InlineData ("Loading", "PlayOneShot none")]
		public void RestartPicksTheSceneByTheLevelsName (string level, string last)
		{
			Open (level);
			Scene.Click (150, 50);
			Host.Run (1);
			Assert.Equal (last, Host.Log[Host.Log.Count - 1]);
		}

		[Fact]
		public void MainMenuLoadsTheLoadingSceneASecondLater ()
		{
			Open ("Level1");
			// 250, 50 lies in mm_pos, x 200 to 300.
			Scene.Click (250, 50);
			Host.Run (1);
			Assert.Equal ("LoadLevel Loading", Host.Log[Host.Log.Count - 1]);
		}
	}
}
