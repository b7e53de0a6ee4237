// Stand-in for NGUI's NGUIMath: the bounds that the widgets under a transform cover.
using UnityEngine;

public static class NGUIMath
{
	/// <summary>
	/// World-space bounds of the enabled widgets on the transform and its active children.
	/// </summary>
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		return calculateBounds(trans, Matrix4x4.identity, trans.position);
	}

	/// <summary>
	/// Bounds of the enabled widgets under the transform, in its own local space.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform trans)
	{
		return CalculateRelativeWidgetBounds(trans, trans);
	}

	/// <summary>
	/// Bounds of the enabled widgets under child, in root's local space.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
	{
		return calculateBounds(child, root.worldToLocalMatrix, Vector3.zero);
	}

	static Bounds calculateBounds(Transform trans, Matrix4x4 worldToSpace, Vector3 emptyCenter)
	{
		UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
		bool found = false;
		Bounds b = new Bounds(emptyCenter, Vector3.zero);
		foreach (UIWidget w in widgets)
		{
			if (!w.enabled) continue;
			Transform wt = w.cachedTransform;
			foreach (Vector3 corner in w.localCorners)
			{
				Vector3 v = worldToSpace.MultiplyPoint3x4(wt.TransformPoint(corner));
				if (!found) { b = new Bounds(v, Vector3.zero); found = true; }
				else b.Encapsulate(v);
			}
		}
		return b;
	}
}
