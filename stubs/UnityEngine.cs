// A plain stand-in for the Unity engine, which is not on these machines and is not rebuilt: only the
// members that the game's scripts, the start in example/ and the tests call. It draws, plays and loads nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static implicit operator bool (Object obj) { return (object)obj != null; }

		// Makes "<name>(Clone)" with copies of the original's components, then runs their Awake.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject (source.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component component in source.GetComponents<Component> ().Where (c => !(c is Transform))) {
				Component copy = (Component)component.MemberwiseClone ();
				copy.gameObject = clone;
				clone.components.Add (copy);
			}
			clone.SendMessage ("Awake");
			return clone;
		}

		public static void DontDestroyOnLoad (Object target) { }
	}

	public class GameObject : Object {
		// Every object of the one scene that is loaded.
		public static readonly List<GameObject> sceneObjects = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			sceneObjects.Add (this);
		}

		public bool activeInHierarchy { get { return active; } }

		public void SetActive (bool value) { active = value; }

		public static GameObject Find (string name) { return sceneObjects.Find (g => g.active && g.name == name); }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		// Calls the method on each MonoBehaviour of this object; a returned coroutine runs through at once.
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ()) {
				MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (method != null && method.Invoke (behaviour, null) is IEnumerator coroutine)
					while (coroutine.MoveNext ()) { }
			}
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class TextMesh : Component {
		public string text;
	}

	public class SpriteRenderer : Component { }

	public class AudioListener : Behaviour { }

	public class AudioClip : Object {
		public float length;
	}

	// Plays nothing aloud: it only counts game time until the clip's length has passed.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float endTime = -1;

		public bool isPlaying { get { return clip != null && (loop || Time.time < endTime); } }

		public void Play () { endTime = Time.time + (clip != null ? clip.length : 0); }
	}

	public class Texture : Object { }

	public class GUISkin : Object { }

	public static class GUI {
		public static GUISkin skin;
		public static Color color;
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) { }
	}

	// The start advances these for each frame it runs.
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Mathf {
		public static float MoveTowards (float current, float target, float maxDelta)
		{
			if (Math.Abs (target - current) <= maxDelta)
				return target;
			return current + Math.Sign (target - current) * maxDelta;
		}
	}

	// No scene is in this project: a level asked for is only recorded and logged.
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Debug.Log ("LoadLevel " + name);
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	// Kept in memory for one run; a missing key reads 0 or "".
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void SetFloat (string key, float value) { values [key] = value; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string s ? s : ""; }
		public static float GetFloat (string key) { return values.TryGetValue (key, out object v) && v is float f ? f : 0; }
		public static int GetInt (string key) { return values.TryGetValue (key, out object v) && v is int i ? i : 0; }
	}

	public class HideInInspector : Attribute { }

	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
