// Stand-in for the Unity engine: objects, components, time, scenes, prefs, resources, and the
// audio and device calls, which only print what they would do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) => Host.Resume (routine);
	}

	public class GameObject : Object {
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }

		// A new object joins the loaded scene.
		public GameObject (string name)
		{
			this.name = name;
			transform = Add (new Transform ());
			Host.objects.Add (this);
		}

		public static GameObject Find (string name) => Host.objects.Find (o => o.active && o.name == name);

		/// <summary>
		/// Only flips the flag in this stub. Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) => active = value;

		/// <summary>
		/// Only Awake runs here. Unity also calls OnEnable on an enabled behaviour when it is
		/// added.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = Add (new T ());
			Host.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		T Add<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	// Objects have no parents here, so local and world rotation are one.
	public class Transform : Component {
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Quaternion localRotation { get => rotation; set => rotation = value; }

		// Turns about z, then x, then y.
		public Vector3 eulerAngles {
			// There is only a setter here, while Unity's eulerAngles can also be read back.
			set => rotation = new Quaternion (N.Quaternion.CreateFromYawPitchRoll (value.y * Quaternion.Deg2Rad, value.x * Quaternion.Deg2Rad, value.z * Quaternion.Deg2Rad));
		}

		public Vector3 forward => rotation * new Vector3 (0, 0, 1);
		public Vector3 right => rotation * new Vector3 (1, 0, 0);
		public Vector3 up => rotation * Vector3.up;

		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position, Vector3.up);
	}

	public class Camera : Behaviour {
		public float depth { get; set; }
		public float fieldOfView { get; set; } = 60;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		// Kept across scene loads, as in the engine.
		public static float timeScale { get; set; } = 1;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (int index) => Host.Request (index >= 0 && index < Host.Scenes.Length ? Host.Scenes[index] : "#" + index);
		public static void LoadLevel (string name) => Host.Request (name);

		/// <summary>
		/// Only prints; Unity writes the image file.
		/// </summary>
		public static void CaptureScreenshot (string filename, int superSize) => Console.WriteLine ($"Screenshot: would save {filename} at supersize {superSize}");
	}

	// Int and string values in a text file in the current folder, read at first use, written by Save.
	public static class PlayerPrefs {
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values => values ??= System.IO.File.Exists (File)
			? System.IO.File.ReadAllLines (File).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1] == "int" ? (object)int.Parse (p[2]) : p[2])
			: new Dictionary<string, object> ();

		public static int GetInt (string key) => Values.TryGetValue (key, out object v) && v is int i ? i : 0;
		public static void SetInt (string key, int value) => Values[key] = value;
		public static string GetString (string key) => Values.TryGetValue (key, out object v) && v is string s ? s : "";
		public static void SetString (string key, string value) => Values[key] = value;
		public static bool HasKey (string key) => Values.ContainsKey (key);

		public static void Save () => System.IO.File.WriteAllLines (File, Values.Select (p => $"{p.Key}\t{(p.Value is int ? "int" : "string")}\t{p.Value}"));

		internal static void Clear () => values = new Dictionary<string, object> ();
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public static class Resources {
		// A texture for each Resources/NAME.png beside the build output.
		public static Object Load (string path) => File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Console.WriteLine ($"Audio: would play {clip?.name} at {position}");
	}

	public class AudioListener : Behaviour {
		public static bool pause { get; set; }
	}

	public enum AndroidActivityIndicatorStyle {
		Large
	}

	public static class Handheld {
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) => Console.WriteLine ($"Device: would set the activity indicator style {style}");
		public static void StartActivityIndicator () => Console.WriteLine ("Device: would start the activity indicator");
		public static void StopActivityIndicator () => Console.WriteLine ("Device: would stop the activity indicator");
	}
}
