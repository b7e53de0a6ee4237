// Stand-in for the touch-gesture plug-in's TapGestureRecognizer: raises OnTap for a tap that a test or the start feeds it.
using UnityEngine;

public class TapGestureRecognizer : AveragedGestureRecognizer
{
	public event EventDelegate<TapGestureRecognizer> OnTap;

	/// <summary>
	/// A tap at the position.
	/// </summary>
	public virtual void feedTap(Vector2 position)
	{
		if (!accepts) return;
		StartPosition = position;
		Position = position;
		State = GestureState.Recognized;
		if (OnTap != null) OnTap(this);
	}
}
