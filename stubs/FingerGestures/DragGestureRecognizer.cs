// Stand-in for the touch-gesture plug-in's DragGestureRecognizer: raises begin, move, end and failed for a drag that a test or the start feeds it.
using UnityEngine;

public class DragGestureRecognizer : AveragedGestureRecognizer
{
	public event EventDelegate<DragGestureRecognizer> OnDragBegin;
	public event EventDelegate<DragGestureRecognizer> OnDragMove;
	public event EventDelegate<DragGestureRecognizer> OnDragEnd;
	public event EventDelegate<DragGestureRecognizer> OnDragFailed;

	/// <summary>
	/// How far the drag moved in its last step, in screen pixels.
	/// </summary>
	public Vector2 MoveDelta { get; private set; }

	/// <summary>
	/// How many touches were already down when the drag began.
	/// </summary>
	public int lastTouchesCountBeforeStart { get; private set; }

	/// <summary>
	/// A drag begins at the position, with touchesBefore touches already down.
	/// </summary>
	public void feedDragBegin(Vector2 position, int touchesBefore = 0)
	{
		if (!accepts) return;
		State = GestureState.InProgress;
		lastTouchesCountBeforeStart = touchesBefore;
		StartPosition = position;
		Position = position;
		MoveDelta = Vector2.zero;
		if (OnDragBegin != null) OnDragBegin(this);
	}

	/// <summary>
	/// The drag under way moves to the position.
	/// </summary>
	public void feedDragMove(Vector2 position)
	{
		if (!accepts || State != GestureState.InProgress) return;
		MoveDelta = position - Position;
		Position = position;
		if (OnDragMove != null) OnDragMove(this);
	}

	/// <summary>
	/// The drag under way ends where it is; its last step stays in MoveDelta.
	/// </summary>
	public void feedDragEnd()
	{
		if (!accepts || State != GestureState.InProgress) return;
		State = GestureState.Recognized;
		if (OnDragEnd != null) OnDragEnd(this);
	}

	/// <summary>
	/// The drag under way is given up.
	/// </summary>
	public void feedDragFail()
	{
		if (!accepts || State != GestureState.InProgress) return;
		State = GestureState.Failed;
		if (OnDragFailed != null) OnDragFailed(this);
	}
}
