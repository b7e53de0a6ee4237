// Stand-in for NGUI's UIPanel: keeps the clipping rectangle and alpha, answers what lies inside the clipped area and keeps content within it; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = Vector4.zero;
	[SerializeField] float mAlpha = 1f;

	Transform mTrans;
	Matrix4x4 mWorldToLocal;
	bool mMatrixSet;

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	/// <summary>
	/// Clipped area in the panel's local space: centre in x and y, width in z and height in w.
	/// </summary>
	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	/// <summary>
	/// Takes the panel's current placement for the next visibility checks.
	/// </summary>
	public void Refresh()
	{
		mWorldToLocal = cachedTransform.worldToLocalMatrix;
		mMatrixSet = true;
	}

	void LateUpdate()
	{
		Refresh();
	}

	/// <summary>
	/// Whether a world point lies in the clipped area, as the panel was placed at its last update.
	/// Without clipping everything is visible.
	/// </summary>
	public bool IsVisible(Vector3 worldPos)
	{
		if (!mMatrixSet) Refresh();
		return isInside(mWorldToLocal.MultiplyPoint3x4(worldPos));
	}

	/// <summary>
	/// Whether a world point lies in the clipped area, as the panel is placed now.
	/// </summary>
	public bool IsVisibleUsingCurrentTransform(Vector3 worldPos)
	{
		return isInside(cachedTransform.InverseTransformPoint(worldPos));
	}

	bool isInside(Vector3 local)
	{
		if (mClipping == UIDrawCall.Clipping.None) return true;
		float halfX = mClipRange.z * 0.5f;
		float halfY = mClipRange.w * 0.5f;
		return local.x >= mClipRange.x - halfX && local.x <= mClipRange.x + halfX &&
			local.y >= mClipRange.y - halfY && local.y <= mClipRange.y + halfY;
	}

	/// <summary>
	/// How far content spanning min..max (panel space) must move to stay in the clipped area:
	/// content smaller than the area is moved fully inside it, larger content is moved to cover it.
	/// </summary>
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		if (mClipping == UIDrawCall.Clipping.None) return Vector3.zero;
		Vector2 areaMin = new Vector2(mClipRange.x - mClipRange.z * 0.5f, mClipRange.y - mClipRange.w * 0.5f);
		Vector2 areaMax = new Vector2(mClipRange.x + mClipRange.z * 0.5f, mClipRange.y + mClipRange.w * 0.5f);
		return new Vector3(constrain(min.x, max.x, areaMin.x, areaMax.x), constrain(min.y, max.y, areaMin.y, areaMax.y), 0f);
	}

	static float constrain(float min, float max, float areaMin, float areaMax)
	{
		bool fits = max - min <= areaMax - areaMin;
		if (fits ? min < areaMin : min > areaMin) return areaMin - min;
		if (fits ? max > areaMax : max < areaMax) return areaMax - max;
		return 0f;
	}

	/// <summary>
	/// Moves the target so its widgets stay in the clipped area, at once or by a spring. Returns whether it had to move.
	/// </summary>
	public bool ConstrainTargetToBounds(Transform target, bool immediate)
	{
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(cachedTransform, target);
		Vector3 offset = CalculateConstrainOffset(bounds.min, bounds.max);
		if (offset.sqrMagnitude <= 0f) return false;

		if (immediate)
		{
			target.localPosition += offset;
			SpringPosition sp = target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
		}
		else
		{
			SpringPosition.Begin(target.gameObject, target.localPosition + offset, 13f);
		}
		return true;
	}
}

public class UIDrawCall
{
	public enum Clipping
	{
		None,
		HardClip,
		AlphaClip,
		SoftClip,
	}
}
