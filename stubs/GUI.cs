// Stand-in for the Unity engine: the immediate-mode GUI, the screen and input. What the GUI shows
// goes to the frame's draw list and clicks come from the host (Host.cs).
using System;

namespace UnityEngine {

	public static class Screen {
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
		public GUIStyleState hover = new GUIStyleState ();
		public GUIStyleState active = new GUIStyleState ();
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public enum EventType {
		Repaint
	}

	// The host calls OnGUI once a frame, as the repaint.
	public class Event {
		public static Event current { get; } = new Event ();
		public EventType type => EventType.Repaint;
	}

	public static class GUI {
		public static GUISkin skin { get; set; }

		public static void DrawTexture (Rect position, Texture image) => Host.Drawn.Add ((image ?? throw new ArgumentNullException (nameof (image), "DrawTexture has no texture")).name);
		public static void Label (Rect position, string text, GUIStyle style) => Host.Drawn.Add (text);
		public static void Box (Rect position, string text, GUIStyle style) => Show (style.normal.background);

		// True for the first button of the frame whose rect holds the host's click.
		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			Show (image);
			return Host.Take (position);
		}

		static void Show (Texture image)
		{
			if (image != null)
				Host.Drawn.Add (image.name);
		}
	}

	public enum KeyCode {
		A, C, D, E, P, Q, S, W, End, Escape, LeftShift, RightShift, LeftControl, RightControl, UpArrow, DownArrow, LeftArrow, RightArrow
	}

	public static class Input {
		public static bool GetKey (KeyCode key) => Host.held.Contains (key);
		public static bool GetKeyDown (KeyCode key) => Host.down.Contains (key);
		public static bool GetKeyUp (KeyCode key) => Host.up.Contains (key);

		public static float GetAxisRaw (string axisName) => axisName switch {
			"Vertical" => Axis (KeyCode.W, KeyCode.UpArrow) - Axis (KeyCode.S, KeyCode.DownArrow),
			"Horizontal" => Axis (KeyCode.D, KeyCode.RightArrow) - Axis (KeyCode.A, KeyCode.LeftArrow),
			"Mouse X" => Host.mouseX,
			"Mouse Y" => Host.mouseY,
			_ => throw new ArgumentException ($"Input axis {axisName} is not set up")
		};

		static float Axis (KeyCode key, KeyCode arrow) => GetKey (key) || GetKey (arrow) ? 1 : 0;
	}
}
