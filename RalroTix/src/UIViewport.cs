/*
 * Each late update, projects two world markers through a source camera to screen space and turns
 * the span between them into this camera's normalized viewport rect. The orthographic size is then
 * scaled to match.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	void Start ()
	{
		mCam = camera;
		// Falls back to Camera.main when no source camera is set.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 screenTopLeft = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 screenBottomRight = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Screen y grows upward, so the bottom-right marker gives the rect's origin y. For
			// example, a screen height of 800 with marker y values 600 and 200 gives y 0.25 and
			// height 0.5.
			Rect rect = new Rect(screenTopLeft.x / Screen.width, screenBottomRight.y / Screen.height,
				(screenBottomRight.x - screenTopLeft.x) / Screen.width,
				(screenTopLeft.y - screenBottomRight.y) / Screen.height);

			// With fullSize 1 and a rect height of 0.5, the size is 0.5.
			float size = fullSize * rect.height;

			// Update the camera's viewport rectangle
			if (rect != mCam.rect)
				mCam.rect = rect;

			// Update the camera's orthographic size
			if (mCam.orthographicSize != size)
				mCam.orthographicSize = size;
		}
	}
}
