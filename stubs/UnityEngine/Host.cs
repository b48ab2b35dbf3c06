// A stand-in for the Unity engine: the host's player loop, mouse, keyboard and log, which the
// example and the tests drive.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
		}

		// Frames of 0.02 s add up to a little less than the seconds waited for.
		const double Slack = 1e-4;
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		static double clock;
		public static readonly List<string> Log = new List<string> ();

		public static void Reset ()
		{
			scene.Clear ();
			routines.Clear ();
			doomed.Clear ();
			PlayerPrefs.values.Clear ();
			clock = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			GUI.clicked = false;
			Input.pressed = KeyCode.None;
			Log.Clear ();
		}

		public static void Step (float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			clock += Time.deltaTime;
			var fresh = Behaviours (false);
			// Awake here reaches only behaviours that are enabled on active objects, and in the
			// same step as Start; Unity calls Awake on disabled behaviours too, as soon as their
			// object is active.
			Each (fresh, "Awake");
			foreach (var behaviour in fresh)
				behaviour.started = true;
			Each (fresh, "Start");
			Each (Behaviours (true), "Update");
			foreach (var routine in routines.ToArray ())
				if (routines.Contains (routine) && clock >= routine.due - Slack)
					Resume (routine);
			// OnGUI runs once per step here, while Unity calls it for each GUI event, several
			// times a frame.
			Each (Behaviours (true), "OnGUI");
			foreach (var entry in doomed.ToArray ())
				if (clock >= entry.Value - Slack) {
					doomed.Remove (entry);
					Remove (entry.Key);
				}
			GUI.clicked = false;
			Input.pressed = KeyCode.None;
		}

		public static void Run (float seconds)
		{
			for (var i = 0; i < System.Math.Round (seconds / 0.02); i++)
				Step (0.02f);
		}

		public static void Click (float x, float y)
		{
			GUI.clicked = true;
			GUI.clickX = x;
			GUI.clickY = y;
		}

		public static void Press (KeyCode key)
		{
			Input.pressed = key;
		}

		internal static void Write (string line)
		{
			System.Console.WriteLine (line);
			Log.Add (line);
		}

		internal static void Call (MonoBehaviour behaviour, string method, object value)
		{
			var found = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, found.GetParameters ().Length == 0 ? null : new [] { value }, null);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add (routine);
			Resume (routine);
		}

		internal static void StopCoroutines (GameObject obj)
		{
			routines.RemoveAll (r => r.owner.gameObject == obj);
		}

		internal static void Destroy (Object obj, float t)
		{
			doomed.Add (new KeyValuePair<Object, double> (obj, clock + t));
		}

		static void Resume (Routine routine)
		{
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			var wait = routine.body.Current as WaitForSeconds;
			routine.due = clock + (wait == null ? 0 : wait.seconds);
		}

		static void Remove (Object obj)
		{
			obj.destroyed = true;
			if (obj is Component) {
				var component = (Component)obj;
				component.gameObject.components.Remove (component);
			} else if (obj is GameObject) {
				var gameObject = (GameObject)obj;
				scene.Remove (gameObject);
				foreach (var component in gameObject.components)
					component.destroyed = true;
				StopCoroutines (gameObject);
			}
		}

		static bool Live (MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeSelf;
		}

		static List<MonoBehaviour> Behaviours (bool started)
		{
			var found = new List<MonoBehaviour> ();
			foreach (var obj in scene)
				foreach (var component in obj.components)
					if (component is MonoBehaviour && ((MonoBehaviour)component).started == started && Live ((MonoBehaviour)component))
						found.Add ((MonoBehaviour)component);
			return found;
		}

		// Each is checked again at its call, since an earlier one may have turned it off.
		static void Each (List<MonoBehaviour> behaviours, string method)
		{
			foreach (var behaviour in behaviours)
				if (Live (behaviour))
					Call (behaviour, method, null);
		}
	}
}
