using UnityEngine;

namespace Assets.Plugins.RalroTix.SimpleGui
{
	/// <summary>
	/// One element of a simple immediate-mode dialog: its container places it, draw paints it
	/// with the engine's GUI in OnGUI. A width or height of 0 lets the container choose.
	/// </summary>
	public abstract class SimpleElement
	{
		public float width;
		public float height;
		public int fontSize = 20;
		public bool enabled = true;

		protected Rect mRect;

		/// <summary>
		/// The height the element takes when none is set: one line of its font.
		/// </summary>
		public virtual float preferredHeight
		{
			get { return height > 0 ? height : fontSize * 2f; }
		}

		public virtual void layout(Rect rect)
		{
			mRect = rect;
		}

		public void draw()
		{
			bool wasEnabled = GUI.enabled;
			GUI.enabled = wasEnabled && enabled;
			onDraw();
			GUI.enabled = wasEnabled;
		}

		protected abstract void onDraw();

		protected GUIStyle style()
		{
			GUIStyle result = new GUIStyle();
			result.fontSize = fontSize;
			return result;
		}
	}
}
