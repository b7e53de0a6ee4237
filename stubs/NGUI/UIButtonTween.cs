// Stand-in for NGUI's UIButtonTween: on a click (or press) plays the tweens of its target's group, and reports each one's end through onFinished.
using AnimationOrTween;
using UnityEngine;

public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public Trigger trigger = Trigger.OnClick;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public bool includeChildren = false;
	public UITweener.OnFinished onFinished;

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Play(true);
	}

	void OnPress(bool isPressed)
	{
		if (enabled && trigger == Trigger.OnPress) Play(isPressed);
	}

	UITweener[] tweens()
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		return includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
	}

	/// <summary>
	/// Plays the group's tweens in playDirection (forward) or against it; Toggle turns each tween around.
	/// </summary>
	public void Play(bool forward)
	{
		int dir = (int)playDirection * (forward ? 1 : -1);
		foreach (UITweener tw in tweens())
		{
			if (tw.tweenGroup != tweenGroup) continue;
			bool tweenForward = dir == 0 ? tw.direction == Direction.Reverse : dir > 0;
			tw.onFinished = onFinished;
			if (resetOnPlay)
			{
				tw.Play(tweenForward);
				tw.Reset();
			}
			tw.Play(tweenForward);
		}
	}

	/// <summary>
	/// Puts the group's tweens at the end of the given direction (the start for Reverse) and stops them there.
	/// </summary>
	public void setToEndPosition(Direction direction)
	{
		bool forward = direction != Direction.Reverse;
		foreach (UITweener tw in tweens())
		{
			if (tw.tweenGroup != tweenGroup) continue;
			tw.Play(forward);
			tw.setFactor(forward ? 1f : 0f);
			tw.enabled = false;
		}
	}
}
