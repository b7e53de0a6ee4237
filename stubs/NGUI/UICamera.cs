// Stand-in for NGUI's UICamera: the interface's shared input state (current camera and touch, last hit, selected object); the start or a test feeds it, no device is read.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// One touch (or the mouse): where it is, how far it moved and whether it is dragging.
	/// </summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public bool dragStarted;
	}

	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static RaycastHit lastHit;

	static GameObject mSelected;

	Camera mCam;

	/// <summary>
	/// The Camera component of this object.
	/// </summary>
	public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

	/// <summary>
	/// The object that has the input focus; a change tells the old one OnSelect(false) and the new one OnSelect(true).
	/// </summary>
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			if (value != null) value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		}
	}
}
