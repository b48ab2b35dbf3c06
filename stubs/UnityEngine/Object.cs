// A stand-in for the Unity engine: objects, components and behaviours, with no rendering or physics.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			if (obj != null)
				Host.Destroy (obj, t);
		}

		/// <summary>
		/// Instantiate takes only a GameObject here, as the cast shows, and copies each component
		/// field by field with MemberwiseClone; Unity clones any Object through its serializer.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.SetActive (source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var component in source.components) {
				var clone = (Component)component.MemberwiseClone ();
				clone.destroyed = false;
				clone.gameObject = copy;
				if (clone is MonoBehaviour)
					((MonoBehaviour)clone).started = false;
				copy.components.Add (clone);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		public string tag;

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			Host.scene.Add (this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		/// <summary>
		/// No OnEnable or OnDisable is sent here on a change, as Unity sends them; turning off only
		/// stops the object's coroutines.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
			if (!value)
				Host.StopCoroutines (this);
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (var component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name)
		{
			return Host.scene.Find (o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Host.scene.Find (o => o.activeSelf && o.tag == tag);
		}

		/// <summary>
		/// A method no component has is skipped silently here, where Unity's default SendMessage
		/// logs an error for a missing receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (var component in components.ToArray ())
				if (component is MonoBehaviour)
					Host.Call ((MonoBehaviour)component, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource> (); } }
		public Collider collider { get { return gameObject.collider; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Host.StartCoroutine (this, routine);
		}

		public static void print (object message)
		{
			Host.Write (System.Convert.ToString (message));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public void LookAt (Transform target)
		{
			if (Vector3.Distance (target.position, position) > 0)
				rotation = Quaternion.Facing (target.position - position);
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip)
		{
			Host.Write ("PlayOneShot " + (clip == null ? "none" : clip.name));
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class Collider : Behaviour {
	}

	public class BoxCollider : Collider {
	}

	public class Rigidbody : Component {
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
