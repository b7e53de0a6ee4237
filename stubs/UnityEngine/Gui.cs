// Stand-in for the engine (Unity): the immediate-mode GUI's styles and skin as holders; nothing is drawn.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			normal.textColor = other.normal.textColor;
			hover.textColor = other.hover.textColor;
			active.textColor = other.active.textColor;
			focused.textColor = other.focused.textColor;
			onNormal.textColor = other.onNormal.textColor;
			onHover.textColor = other.onHover.textColor;
			onActive.textColor = other.onActive.textColor;
			onFocused.textColor = other.onFocused.textColor;
		}

		public static GUIStyle none { get { return new GUIStyle(); } }

		public GUIStyleState normal { get; } = new GUIStyleState();

		public GUIStyleState hover { get; } = new GUIStyleState();

		public GUIStyleState active { get; } = new GUIStyleState();

		public GUIStyleState focused { get; } = new GUIStyleState();

		public GUIStyleState onNormal { get; } = new GUIStyleState();

		public GUIStyleState onHover { get; } = new GUIStyleState();

		public GUIStyleState onActive { get; } = new GUIStyleState();

		public GUIStyleState onFocused { get; } = new GUIStyleState();
	}

	public sealed class GUISkin : ScriptableObject
	{
		public GUIStyle textArea { get; set; } = new GUIStyle();
	}

	public class GUI
	{
		public static GUISkin skin { get; set; }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
	}

	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit
	}

	public class ScriptableObject : Object
	{
	}
}
