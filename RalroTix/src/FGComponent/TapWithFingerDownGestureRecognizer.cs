using UnityEngine;

namespace FGComponent
{
	/// <summary>
	/// A tap recognizer that also reports the finger going down, before it knows whether the touch
	/// becomes a tap, and reports a touch that did not become one.
	/// </summary>
	public class TapWithFingerDownGestureRecognizer : TapGestureRecognizer
	{
		public event EventDelegate<TapWithFingerDownGestureRecognizer> OnFingerDownTap;
		public event EventDelegate<TapWithFingerDownGestureRecognizer> OnTapFailed;

		/// <summary>
		/// A finger goes down at the position.
		/// </summary>
		public void feedFingerDown( Vector2 position )
		{
			if ( !accepts ) { return; }
			StartPosition = position;
			Position = position;
			State = GestureState.InProgress;
			if ( OnFingerDownTap != null ) { OnFingerDownTap( this ); }
		}

		/// <summary>
		/// The finger that went down leaves without a tap, e.g. because it moved away.
		/// </summary>
		public void feedTapFail()
		{
			if ( !accepts || State != GestureState.InProgress ) { return; }
			State = GestureState.Failed;
			if ( OnTapFailed != null ) { OnTapFailed( this ); }
		}
	}
}
