using UnityEngine;

/// <summary>
/// Moves its target with the drags its object receives while pressed. Unlike a plain drag object it
/// can also start dragging without a press, for an object that appears under a finger that is
/// already down.
/// </summary>
[AddComponentMenu( "NGUI/Interaction/Drag Object Extended" )]
public class UIDragObjectExtended : MonoBehaviour
{
	public Transform target;
	/// <summary>
	/// The axes the target moves along.
	/// </summary>
	public Vector3 scale = Vector3.one;

	private bool mPressed;

	void OnPress( bool pressed )
	{
		if ( enabled && NGUITools.GetActive( gameObject ) && target != null ) { mPressed = pressed; }
	}

	void OnDrag( Vector2 delta )
	{
		if ( !mPressed || !enabled || target == null ) { return; }
		Vector3 offset = new Vector3( delta.x, delta.y, 0f ) * UIRoot.GetPixelSizeAdjustment( gameObject );
		target.localPosition += Vector3.Scale( offset, scale );
	}

	/// <summary>
	/// Puts the target at the world position and drags it from there as if it had been pressed.
	/// </summary>
	public void startDragWithoutPress( Vector3 worldPosition )
	{
		if ( target == null ) { target = transform; }
		target.position = worldPosition;
		mPressed = true;
	}
}
