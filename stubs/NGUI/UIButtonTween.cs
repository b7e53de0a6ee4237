// Stand-in for NGUI's UIButtonTween: on a click plays the tweens of its object (switching it on first), and reports each one's end through onFinished.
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
	/// Switches its object on and plays the tweens forward or back; with no tweens there is
	/// nothing to wait for, so the end is reported at once.
	/// </summary>
	public void Play(bool forward)
	{
		gameObject.SetActive(true);
		UITweener[] tweens = GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
		{
			tw.onFinished = onFinished;
			tw.Play(forward);
		}
		if (tweens.Length == 0 && onFinished != null) onFinished(null);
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
