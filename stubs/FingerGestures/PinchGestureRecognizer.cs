// Stand-in for the touch-gesture plug-in's PinchGestureRecognizer: raises begin, move, end and failed for a two-finger pinch that a test or the start feeds it.
using UnityEngine;

public class PinchGestureRecognizer : GestureRecognizer
{
	public event EventDelegate<PinchGestureRecognizer> OnPinchBegin;
	public event EventDelegate<PinchGestureRecognizer> OnPinchMove;
	public event EventDelegate<PinchGestureRecognizer> OnPinchEnd;
	public event EventDelegate<PinchGestureRecognizer> OnPinchFailed;

	/// <summary>
	/// Halfway between the two fingers, in screen pixels.
	/// </summary>
	public Vector2 CenterPoint { get; private set; }

	/// <summary>
	/// Distance between the two fingers, in screen pixels.
	/// </summary>
	public float Gap { get; private set; }

	/// <summary>
	/// How the gap changed in the last step, as a factor: 2 means it doubled.
	/// </summary>
	public float DeltaFactor { get; private set; }

	public PinchGestureRecognizer()
	{
		RequiredFingerCount = 2;
		DeltaFactor = 1f;
	}

	void place(Vector2 finger1, Vector2 finger2)
	{
		float gap = Vector2.Distance(finger1, finger2);
		DeltaFactor = Gap > 0f && gap > 0f ? gap / Gap : 1f;
		Gap = gap;
		CenterPoint = (finger1 + finger2) * 0.5f;
	}

	/// <summary>
	/// Two fingers go down at the positions and start a pinch.
	/// </summary>
	public void feedPinchBegin(Vector2 finger1, Vector2 finger2)
	{
		if (!accepts) return;
		Gap = 0f;
		place(finger1, finger2);
		State = GestureState.InProgress;
		if (OnPinchBegin != null) OnPinchBegin(this);
	}

	/// <summary>
	/// The two fingers of the pinch under way move to the positions.
	/// </summary>
	public void feedPinchMove(Vector2 finger1, Vector2 finger2)
	{
		if (!accepts || State != GestureState.InProgress) return;
		place(finger1, finger2);
		if (OnPinchMove != null) OnPinchMove(this);
	}

	/// <summary>
	/// The pinch under way ends; its last step stays in DeltaFactor.
	/// </summary>
	public void feedPinchEnd()
	{
		if (!accepts || State != GestureState.InProgress) return;
		State = GestureState.Recognized;
		if (OnPinchEnd != null) OnPinchEnd(this);
	}

	/// <summary>
	/// The pinch under way is given up.
	/// </summary>
	public void feedPinchFail()
	{
		if (!accepts || State != GestureState.InProgress) return;
		State = GestureState.Failed;
		if (OnPinchFailed != null) OnPinchFailed(this);
	}
}
