// Stand-in for NGUI's UITweener: moves a factor from 0 to 1 (or back) over its duration each frame, applies it through the tween's OnUpdate and reports when done.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public delegate void OnFinished(UITweener tween);

	public Style style = Style.Once;
	/// <summary>
	/// Seconds a tween waits after Play before it moves.
	/// </summary>
	public float delay = 0f;
	public float duration = 1f;
	public OnFinished onFinished;

	float mFactor = 0f;
	bool mForward = true;
	float mDelayLeft = 0f;

	void Update()
	{
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= Time.deltaTime;
			return;
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor += mForward ? step : -step;

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mForward = false; }
			else if (mFactor < 0f) { mFactor = -mFactor; mForward = true; }
		}

		if (style == Style.Once && (mForward ? mFactor >= 1f : mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (onFinished != null) onFinished(this);
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	/// <summary>
	/// Applies the tween at the factor (0 start, 1 end).
	/// </summary>
	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>
	/// Plays the tween toward its end (forward) or back toward its start.
	/// </summary>
	public void Play(bool forward)
	{
		mForward = forward;
		mDelayLeft = delay;
		enabled = true;
	}

	/// <summary>
	/// Goes back to where the current direction starts: the start when playing forward, the end when playing back.
	/// </summary>
	public void Reset()
	{
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}

	/// <summary>
	/// Goes back to the start and plays forward from there next.
	/// </summary>
	public void ResetToStart()
	{
		mForward = true;
		mFactor = 0f;
		Sample(mFactor, false);
	}

	/// <summary>
	/// Jumps to the factor (0 start, 1 end) and goes on from there.
	/// </summary>
	public void setFactor(float factor)
	{
		mFactor = Mathf.Clamp01(factor);
		Sample(mFactor, false);
	}
}
