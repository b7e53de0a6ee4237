// Stand-in for NGUI's UIRoot: the interface's root, which gives the virtual height that the screen's pixels map to.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	/// <summary>
	/// With automatic on, one unit is one screen pixel; otherwise the screen height maps to manualHeight units.
	/// </summary>
	public bool automatic = true;
	public int manualHeight = 720;

	public int activeHeight { get { return automatic ? Screen.height : manualHeight; } }

	/// <summary>
	/// Interface units per screen pixel.
	/// </summary>
	public float pixelSizeAdjustment
	{
		get
		{
			int height = Screen.height;
			return height > 0 ? (float)activeHeight / height : 1f;
		}
	}

	/// <summary>
	/// The pixel size adjustment of the root above the object, or 1 when it has none.
	/// </summary>
	public static float GetPixelSizeAdjustment(GameObject go)
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		return root != null ? root.pixelSizeAdjustment : 1f;
	}
}
