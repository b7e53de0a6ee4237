// Stand-in for the touch-gesture plug-in (FingerGestures): the base of its recognizers, holding the state that a fed gesture leaves; no touch device is read.
using UnityEngine;

public abstract class GestureRecognizer : MonoBehaviour
{
	public enum GestureState
	{
		/// <summary>No gesture under way.</summary>
		Ready,
		/// <summary>A gesture has begun and goes on.</summary>
		InProgress,
		/// <summary>The last gesture was recognized.</summary>
		Recognized,
		/// <summary>The last gesture failed.</summary>
		Failed,
	}

	public delegate void EventDelegate<T>(T source) where T : GestureRecognizer;

	/// <summary>
	/// Fingers the gesture takes.
	/// </summary>
	[SerializeField] int requiredFingerCount = 1;

	public int RequiredFingerCount
	{
		get { return requiredFingerCount; }
		set { requiredFingerCount = value; }
	}

	public GestureState State { get; protected set; }

	/// <summary>
	/// Whether fed gestures are taken: a disabled recognizer, or one on an inactive object, ignores them.
	/// </summary>
	protected bool accepts { get { return enabled && gameObject.activeInHierarchy; } }
}

/// <summary>
/// A recognizer whose position is the average of its fingers' positions.
/// </summary>
public abstract class AveragedGestureRecognizer : GestureRecognizer
{
	/// <summary>
	/// Where the gesture is now, in screen pixels.
	/// </summary>
	public Vector2 Position { get; protected set; }

	/// <summary>
	/// Where the gesture began, in screen pixels.
	/// </summary>
	public Vector2 StartPosition { get; protected set; }
}
