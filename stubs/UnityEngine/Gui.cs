// Stand-in for the engine (Unity): the immediate-mode GUI's styles, skin and controls as holders; nothing is drawn or clicked.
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
			fontSize = other.fontSize;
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

		public int fontSize { get; set; }
	}

	public sealed class GUISkin : ScriptableObject
	{
		public GUIStyle textArea { get; set; } = new GUIStyle();
	}

	public class GUI
	{
		public static GUISkin skin { get; set; }

		public static bool enabled { get; set; } = true;

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }

		public static void Label(Rect position, string text, GUIStyle style) { }

		public static void Box(Rect position, string text) { }

		/// <summary>
		/// Nothing is shown, so the button is never clicked.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return false;
		}

		/// <summary>
		/// Nothing is dragged, so the value stays as passed in.
		/// </summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			return value;
		}

		/// <summary>
		/// Nothing is clicked, so the selection stays as passed in.
		/// </summary>
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style)
		{
			return selected;
		}
	}

	public enum ScaleMode
	{
		ScaleToFit
	}

	public class ScriptableObject : Object
	{
	}
}
