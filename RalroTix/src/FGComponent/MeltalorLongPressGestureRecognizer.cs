using UnityEngine;

namespace FGComponent
{
	/// <summary>
	/// A long press recognizer that also reports when a press starts charging and when it stops,
	/// tells how long the press still has to be held, and can fire again while the finger stays
	/// down (ResetAndRepeat).
	/// </summary>
	public class MeltalorLongPressGestureRecognizer : LongPressGestureRecognizer
	{
		public event EventDelegate<MeltalorLongPressGestureRecognizer> OnLongPressStart;
		public event EventDelegate<MeltalorLongPressGestureRecognizer> OnLongPressStop;

		/// <summary>
		/// Seconds the press still has to be held before it fires; 0 when none is charging.
		/// </summary>
		public float getAmountLeftForPress()
		{
			if ( State != GestureState.InProgress ) { return 0f; }
			return Mathf.Max( 0f, mHoldTime - ( Time.time - mPressStart ) );
		}

		public override void feedPress( Vector2 position )
		{
			base.feedPress( position );
			if ( State == GestureState.InProgress && OnLongPressStart != null ) { OnLongPressStart( this ); }
		}

		public override void feedRelease()
		{
			bool charging = State == GestureState.InProgress;
			base.feedRelease();
			if ( charging && OnLongPressStop != null ) { OnLongPressStop( this ); }
		}

		protected override void Update()
		{
			bool charging = State == GestureState.InProgress;
			base.Update();
			if ( charging && State == GestureState.Recognized && OnLongPressStop != null ) { OnLongPressStop( this ); }
		}

		/// <summary>
		/// After a long press fired, charges again so it fires once more after repeatInterval
		/// seconds while the finger stays down. Reached as a message.
		/// </summary>
		void ResetAndRepeat( float repeatInterval )
		{
			if ( State != GestureState.Recognized ) { return; }
			mPressStart = Time.time;
			mHoldTime = repeatInterval;
			State = GestureState.InProgress;
		}
	}
}
