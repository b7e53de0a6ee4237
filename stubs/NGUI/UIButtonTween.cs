// Stand-in for NGUI's UIButtonTween: on a click plays the tweens of its object, and reports each one's end through onFinished.
using AnimationOrTween;
using UnityEngine;

public class UIButtonTween : MonoBehaviour
{
	public UITweener.OnFinished onFinished;

	void OnClick()
	{
		if (enabled) Play(true);
	}

	/// <summary>
	/// Plays the tweens forward or back.
	/// </summary>
	public void Play(bool forward)
	{
		foreach (UITweener tw in GetComponents<UITweener>())
		{
			tw.onFinished = onFinished;
			tw.Play(forward);
		}
	}

	/// <summary>
	/// Puts the tweens at the end of the given direction (the start for Reverse) and stops them there.
	/// </summary>
	public void setToEndPosition(Direction direction)
	{
		bool forward = direction != Direction.Reverse;
		foreach (UITweener tw in GetComponents<UITweener>())
		{
			tw.Play(forward);
			tw.setFactor(forward ? 1f : 0f);
			tw.enabled = false;
		}
	}
}
