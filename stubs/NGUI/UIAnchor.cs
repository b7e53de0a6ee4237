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
	/// <summary>
	/// Offset from the side, in fractions of the view.
	/// </summary>
	public Vector2 relativeOffset = Vector2.zero;

	void Start()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
	}

	void Update()
	{
		if (uiCamera == null) return;
		Vector3 v = viewportPoint(side) + new Vector3(relativeOffset.x, relativeOffset.y, 0f);
		Transform t = transform;
		v.z = uiCamera.WorldToViewportPoint(t.position).z;
		t.position = uiCamera.ViewportToWorldPoint(v);
	}

	/// <summary>
	/// Where the side lies in the view, from (0,0) bottom-left to (1,1) top-right.
	/// </summary>
	public static Vector3 viewportPoint(Side side)
	{
		float x = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? 0f
			: side == Side.TopRight || side == Side.Right || side == Side.BottomRight ? 1f : 0.5f;
		float y = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? 0f
			: side == Side.TopLeft || side == Side.Top || side == Side.TopRight ? 1f : 0.5f;
		return new Vector3(x, y, 0f);
	}
}
