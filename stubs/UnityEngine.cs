// Stand-in for the Unity engine: only the members the game's scripts and host/ call. It keeps one
// scene of objects in memory and runs its frames; it renders nothing and has no physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			// Removes the object and its children at once and accepts only a GameObject, unlike
			// Unity, which destroys any Object after the current Update loop.
			var t = ((GameObject)obj).transform;
			t.SetParent (null);
			Leave (t);
		}

		static void Leave (Transform t)
		{
			GameObject.all.Remove (t.gameObject);
			for (int i = 0; i < t.childCount; i++)
				Leave (t.GetChild (i));
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T> () => FindObjectsOfType<T> ().FirstOrDefault ();

		public static T[] FindObjectsOfType<T> () =>
			GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<T> ()).ToArray ();
	}

	public class GameObject : Object
	{
		// Every object in the scene, in the order it was made.
		public static List<GameObject> all = new List<GameObject> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal bool kept;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && all.Contains (this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public T AddComponent<T> () where T : Component, new()
		{
			// Awake waits for the next frame here, unlike Unity, which runs it during AddComponent
			// on an active object.
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name) => all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => all.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);

		// Calls the method, private or not, on each MonoBehaviour of this object.
		public void SendMessage (string methodName, object value = null)
		{
			// A missing method is skipped silently, unlike Unity, which by default logs an error
			// when no receiver is found.
			foreach (var b in GetComponents<MonoBehaviour> ())
				b.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];
		public Transform Find (string name) => children.FirstOrDefault (c => c.gameObject.name == name);

		public void SetParent (Transform p)
		{
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print (object message) => Console.WriteLine (message);

		// An exception is printed, as Unity logs it, and the frame goes on.
		internal void Call (string method, object value = null)
		{
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider {}
	public class AudioSource : Behaviour {}
	public class RuntimeAnimatorController : Object {}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public static class Mathf
	{
		public static float Round (float f) => (float)Math.Round (f);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// A key the host presses is down in the next frame only.
		public static KeyCode? pressed;
		static KeyCode? down;
		public static bool GetKeyDown (KeyCode key) => down == key;

		internal static void NextFrame ()
		{
			down = pressed;
			pressed = null;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => GetInt (key, 0);
		public static int GetInt (string key, int defaultValue) => ints.TryGetValue (key, out var v) ? v : defaultValue;
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Application
	{
		// The build order and what lays a scene out, both set by the host.
		public static string[] scenes;
		public static Action<string> layout;
		public static int loadedLevel;
		public static string loadedLevelName;
		static int next = -1;

		public static void LoadLevel (int index)
		{
			if (index >= 0 && index < scenes.Length)
				next = index;
			else
				Console.WriteLine ("Scene " + index + " is not in the build order");
		}

		public static void LoadLevel (string name)
		{
			if (Array.IndexOf (scenes, name) < 0)
				Console.WriteLine ("Scene " + name + " is not in the build order");
			else
				next = Array.IndexOf (scenes, name);
		}

		// One frame: Awake and Start where not yet run, Update, then a load asked for in the frame.
		public static void Frame (float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Input.NextFrame ();
			Begin ();
			foreach (var b in GameObject.FindObjectsOfType<MonoBehaviour> ())
				if (b.enabled && b.gameObject.activeInHierarchy)
					b.Call ("Update");
			Input.NextFrame ();
			if (next < 0)
				return;
			GameObject.all.RemoveAll (g => !g.kept);
			loadedLevel = next;
			loadedLevelName = scenes [next];
			next = -1;
			Console.WriteLine ("Loaded " + loadedLevelName);
			layout (loadedLevelName);
			Begin ();
		}

		static void Begin ()
		{
			var behaviours = GameObject.FindObjectsOfType<MonoBehaviour> ();
			foreach (var b in behaviours.Where (b => !b.awoken)) {
				b.awoken = true;
				b.Call ("Awake");
			}
			foreach (var b in behaviours.Where (b => !b.started && b.enabled)) {
				b.started = true;
				b.Call ("Start");
			}
		}
	}
}
