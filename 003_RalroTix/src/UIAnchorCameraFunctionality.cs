using UnityEngine;

/// <summary>
/// The camera part of an anchor: places an object on a side of the view of the camera that draws
/// its layer, once, without an anchor component.
/// </summary>
public static class UIAnchorCameraFunctionality
{
	public static void CalculateAnchor( GameObject go, UIAnchor.Side side )
	{
		Camera cam = NGUITools.FindCameraForLayer( go.layer );
		if ( cam == null ) { return; }
		Transform t = go.transform;
		Vector3 v = UIAnchor.viewportPoint( side );
		v.z = cam.WorldToViewportPoint( t.position ).z;
		t.position = cam.ViewportToWorldPoint( v );
	}
}
