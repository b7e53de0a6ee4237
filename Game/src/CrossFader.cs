using System;

/// <summary>
/// Two overlaid widgets of which one shows: fading to B fades A out and B in, fading to A the
/// other way round. The tweens run from their current alpha.
/// </summary>
[Serializable]
public class CrossFader
{
	public TweenAlpha tweenA;
	public TweenAlpha tweenB;

	public void fadeToA()
	{
		fade(tweenA, 1f);
		fade(tweenB, 0f);
	}

	public void fadeToB()
	{
		fade(tweenA, 0f);
		fade(tweenB, 1f);
	}

	private static void fade(TweenAlpha tween, float to)
	{
		tween.from = tween.alpha;
		tween.to = to;
		tween.Reset();
		tween.Play(true);
	}
}
