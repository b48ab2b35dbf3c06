// A stand-in for the Unity engine: time, screen, input, GUI, PlayerPrefs and Application.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen {
		/// <summary>
		/// Fixed here; Unity reports the real screen size.
		/// </summary>
		public static int width = 1280;
		public static int height = 800;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static KeyCode pressed;

		public static bool GetKeyDown (KeyCode key)
		{
			return key != KeyCode.None && key == pressed;
		}
	}

	public class GUIStyle {
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.TRS (new Vector3 (), Quaternion.identity, new Vector3 (1, 1, 1));
		internal static bool clicked;
		internal static float clickX, clickY;

		/// <summary>
		/// Box draws nothing in this stub; Unity draws the box.
		/// </summary>
		public static void Box (Rect position, string text, GUIStyle style)
		{
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return clicked && position.Contains (clickX / matrix.scale.x, clickY / matrix.scale.y);
		}
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static int GetInt (string key)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}
	}

	// No scene files: loading records the level and logs it, and the objects stay.
	public static class Application {
		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get; private set; }

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Host.Write ("LoadLevel " + name);
		}

		/// <summary>
		/// Loading by index sets only loadedLevel here, leaving loadedLevelName as it was; Unity
		/// updates both.
		/// </summary>
		public static void LoadLevel (int index)
		{
			loadedLevel = index;
			Host.Write ("LoadLevel " + index);
		}

		public static void LoadLevelAsync (string name)
		{
			loadedLevelName = name;
			Host.Write ("LoadLevelAsync " + name);
		}

		public static void OpenURL (string url)
		{
			Host.Write ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Host.Write ("Quit");
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
