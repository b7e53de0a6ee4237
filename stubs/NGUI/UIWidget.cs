// Stand-in for NGUI's UIWidget: the base of every interface element (colour, alpha, pivot, size); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected Material mMat;

	protected Transform mTrans;

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; color = c; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public virtual Material material
	{
		get { return mMat; }
		set { mMat = value; }
	}

	/// <summary>
	/// Size of the content in units of the transform's scale; the scale carries the size in pixels.
	/// </summary>
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	/// <summary>
	/// Where the widget's rectangle starts, relative to its position, as fractions of its size:
	/// (0,0) for top-left, (-0.5,0.5) for the centre, (-1,1) for bottom-right.
	/// </summary>
	public Vector2 pivotOffset
	{
		get
		{
			Vector2 v = Vector2.zero;
			if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) v.x = -0.5f;
			else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) v.x = -1f;
			if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right) v.y = 0.5f;
			else if (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) v.y = 1f;
			return v;
		}
	}

	/// <summary>
	/// The four corners of the widget in its own local space (before its transform's scale).
	/// </summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 size = relativeSize;
			Vector2 offset = pivotOffset;
			float x0 = offset.x * size.x;
			float y1 = offset.y * size.y;
			float x1 = x0 + size.x;
			float y0 = y1 - size.y;
			return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
		}
	}

	/// <summary>
	/// Tells the widget that its look changed; nothing is drawn, so there is nothing to redo.
	/// </summary>
	public void MarkAsChanged()
	{
	}

	/// <summary>
	/// Rounds the position to whole pixels; widgets with a natural size also take it as their scale.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.RoundToInt(pos.x);
		pos.y = Mathf.RoundToInt(pos.y);
		pos.z = Mathf.RoundToInt(pos.z);
		cachedTransform.localPosition = pos;
	}
}
