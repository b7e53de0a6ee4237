using UnityEngine;

namespace Assets.Plugins.RalroTix.SimpleGui
{
	/// <summary>
	/// A box of the given size in the middle of the screen that lays its children out under each
	/// other, inside its padding.
	/// </summary>
	public class SimpleDialog : SimpleContainer
	{
		public Vector2 size = new Vector2(400, 300);

		/// <summary>
		/// Centres the dialog on a screen of that height and places its children; call it again
		/// when the screen changes.
		/// </summary>
		public void onUpdateLayout(int screenHeight)
		{
			float dialogWidth = Mathf.Min(size.x, Screen.width);
			float dialogHeight = Mathf.Min(size.y, screenHeight);
			Rect box = new Rect((Screen.width - dialogWidth) * 0.5f, (screenHeight - dialogHeight) * 0.5f, dialogWidth, dialogHeight);
			base.layout(new Rect(box.x + padding, box.y + padding, box.width - 2 * padding, box.height - 2 * padding));
			mRect = box;
		}

		protected override void onDraw()
		{
			GUI.Box(mRect, string.Empty);
			base.onDraw();
		}
	}
}
