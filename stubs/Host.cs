// Stand-in for the Unity engine: the host part, in one place. The program that plays the engine's
// part gives the scene list and the code that builds a scene, then runs frames and passes input on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public static string[] Scenes = new string[0];
		public static Action<string> Build;
		// What the last frame's GUI showed: texture names, label texts, button textures, box backgrounds.
		public static readonly List<string> Drawn = new List<string> ();

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode> ();
		internal static float mouseX;
		internal static float mouseY;
		static (float x, float y)? click;
		static readonly List<(IEnumerator routine, float wake)> coroutines = new List<(IEnumerator, float)> ();
		static string pending;

		public static IReadOnlyList<GameObject> Objects => objects;

		// A fresh engine: no scene, no input, time at 0 and scale 1, no prefs.
		public static void Reset ()
		{
			objects.Clear ();
			coroutines.Clear ();
			held.Clear ();
			pending = null;
			Time.time = 0;
			Time.timeScale = 1;
			PlayerPrefs.Clear ();
		}

		// Destroys every object (OnDestroy), drops every coroutine and builds the scene.
		public static void Load (string scene)
		{
			foreach (MonoBehaviour b in Behaviours ())
				Call (b, "OnDestroy");
			objects.Clear ();
			coroutines.Clear ();
			Application.loadedLevel = Array.IndexOf (Scenes, scene);
			Application.loadedLevelName = scene;
			Build (scene);
		}

		public static void Press (KeyCode key)
		{
			held.Add (key);
			down.Add (key);
		}

		public static void Release (KeyCode key)
		{
			held.Remove (key);
			up.Add (key);
		}

		public static void MoveMouse (float dx, float dy)
		{
			mouseX = dx;
			mouseY = dy;
		}

		// (x, y): GUI pixels from the top left.
		public static void Click (float x, float y) => click = (x, y);

		public static void Frame (float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Drawn.Clear ();
			List<MonoBehaviour> behaviours = Behaviours ();
			foreach (MonoBehaviour b in behaviours)
				if (Live (b) && !b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (Live (b))
					Call (b, "Update");
			foreach (MonoBehaviour b in behaviours)
				if (Live (b))
					Call (b, "OnGUI");
			foreach (var c in coroutines.ToList ())
				if (Time.time >= c.wake) {
					coroutines.Remove (c);
					Resume (c.routine);
				}
			down.Clear ();
			up.Clear ();
			mouseX = mouseY = 0;
			click = null;
			if (pending != null) {
				string scene = pending;
				pending = null;
				Load (scene);
			}
		}

		static List<MonoBehaviour> Behaviours () => objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();

		static bool Live (MonoBehaviour b) => b.gameObject.active && b.enabled;

		// Runs the routine to its next yield.
		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ())
				coroutines.Add ((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		// Awake, Start, Update and OnGUI are found by name, public or not.
		internal static void Call (Component c, string method) => c.GetType ()
			.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
			?.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);

		// The scene switches at the end of the frame.
		internal static void Request (string scene)
		{
			if (Scenes.Contains (scene))
				pending = scene;
			else
				Console.WriteLine ($"Error: scene '{scene}' is not in the scene list; nothing loaded");
		}

		internal static bool Take (Rect r)
		{
			if (click is not (float x, float y) || x < r.x || x >= r.x + r.width || y < r.y || y >= r.y + r.height)
				return false;
			click = null;
			return true;
		}
	}
}
