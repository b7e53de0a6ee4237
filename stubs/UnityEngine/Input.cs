// Stand-in for the engine (Unity): input state; nothing is pressed unless a test or the start sets it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Input
	{
		/// Keys that went down this frame; the player loop clears them after each frame.
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// Virtual buttons held down, by name.
		public static readonly HashSet<string> buttonsHeld = new HashSet<string>();

		/// Virtual axes' values, by name.
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 acceleration { get; set; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static bool GetButton(string buttonName) { return buttonsHeld.Contains(buttonName); }

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public enum IPhoneKeyboardType
	{
		Default
	}

	public class TouchScreenKeyboard
	{
		public static bool visible { get; set; }
	}
}
