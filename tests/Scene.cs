using UnityEngine;
using Xunit;

// The scene, PlayerPrefs and the kill counters are static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests {
	static class Scene {
		// An object placed there, with the AudioSource and AudioListener that the scripts reach for.
		public static GameObject Make (string name, float x = 0, float y = 0, float z = 0)
		{
			var obj = new GameObject (name);
			obj.transform.position = new Vector3 (x, y, z);
			obj.AddComponent<AudioSource> ();
			obj.AddComponent<AudioListener> ();
			return obj;
		}

		// A click, and the frame whose GUI sees it.
		public static void Click (float x, float y)
		{
			Host.Click (x, y);
			Host.Step (0.02f);
		}
	}
}
