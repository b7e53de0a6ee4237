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
		if ( cam != null ) { UIAnchor.place( go.transform, cam, side ); }
	}
}
