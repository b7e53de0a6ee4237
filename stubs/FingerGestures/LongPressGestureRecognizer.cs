// Stand-in for the touch-gesture plug-in's LongPressGestureRecognizer: raises OnLongPress once a fed press has been held for Duration seconds of game time.
using UnityEngine;

public class LongPressGestureRecognizer : AveragedGestureRecognizer
{
	public event EventDelegate<LongPressGestureRecognizer> OnLongPress;

	/// <summary>
	/// Seconds a press must be held.
	/// </summary>
	public float Duration = 1f;

	protected float mPressStart;
	protected float mHoldTime;

	/// <summary>
	/// A finger goes down at the position; the long press fires when it is held long enough.
	/// </summary>
	public virtual void feedPress(Vector2 position)
	{
		if (!accepts) return;
		StartPosition = position;
		Position = position;
		mPressStart = Time.time;
		mHoldTime = Duration;
		State = GestureState.InProgress;
	}

	/// <summary>
	/// The finger goes up; a press not yet held long enough fails.
	/// </summary>
	public virtual void feedRelease()
	{
		if (State == GestureState.InProgress) State = GestureState.Failed;
	}

	protected virtual void Update()
	{
		if (State == GestureState.InProgress && Time.time - mPressStart >= mHoldTime)
		{
			State = GestureState.Recognized;
			if (OnLongPress != null) OnLongPress(this);
		}
	}
}
