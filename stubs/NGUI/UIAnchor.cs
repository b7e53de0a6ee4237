// Stand-in for NGUI's UIAnchor: keeps its object on one side of the interface camera's view.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	public Camera uiCamera;
	public Side side = Side.Center;

	void Start()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
	}

	void Update()
	{
		if (uiCamera != null) place(transform, uiCamera, side);
	}

	/// <summary>
	/// Puts the transform on the side of the camera's view, at the depth it has in that view.
	/// </summary>
	public static void place(Transform t, Camera cam, Side side)
	{
		Vector3 v = viewportPoint(side);
		v.z = cam.WorldToViewportPoint(t.position).z;
		t.position = cam.ViewportToWorldPoint(v);
	}

	/// <summary>
	/// Where the side lies in the view, from (0,0) bottom-left to (1,1) top-right.
	/// </summary>
	static Vector3 viewportPoint(Side side)
	{
		float x = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? 0f
			: side == Side.TopRight || side == Side.Right || side == Side.BottomRight ? 1f : 0.5f;
		float y = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? 0f
			: side == Side.TopLeft || side == Side.Top || side == Side.TopRight ? 1f : 0.5f;
		return new Vector3(x, y, 0f);
	}
}
