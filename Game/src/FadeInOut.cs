using System;
using System.Collections;

using UnityEngine;

/// <summary>
/// The white screen the game fades to while it swaps what is shown (loading, switching
/// islands): beginWhiteOut fades it in, with an optional text, and then runs the action;
/// finishTransition fades it out again after the delay. Without the fader in the scene the action
/// runs at once.
/// </summary>
public class FadeInOut : MonoBehaviour
{
	public TweenAlpha fader;
	public UILabel label;
	public float fadeSeconds = 0.3f;

	private static FadeInOut sInstance;

	private int mRun;

	public void Awake()
	{
		sInstance = this;
	}

	public void OnDestroy()
	{
		if (sInstance == this)
		{
			sInstance = null;
		}
	}

	public static void beginWhiteOut(Action onWhite = null, string text = null)
	{
		if (sInstance == null)
		{
			if (onWhite != null)
			{
				onWhite();
			}
			return;
		}
		sInstance.StartCoroutine(sInstance.fade(++sInstance.mRun, 0f, 1f, text, onWhite));
	}

	public static void finishTransition(float delay)
	{
		if (sInstance != null)
		{
			sInstance.StartCoroutine(sInstance.fade(++sInstance.mRun, delay, 0f, null, null));
		}
	}

	/// <summary>
	/// A newer fade takes over from one still running, which then leaves its action undone.
	/// </summary>
	private IEnumerator fade(int run, float delay, float to, string text, Action onDone)
	{
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}
		if (run != mRun)
		{
			yield break;
		}
		if (label != null)
		{
			label.text = text ?? string.Empty;
		}
		float from = fader.alpha;
		for (float elapsed = 0f; elapsed < fadeSeconds; elapsed += Time.deltaTime)
		{
			fader.alpha = Mathf.Lerp(from, to, elapsed / fadeSeconds);
			yield return null;
			if (run != mRun)
			{
				yield break;
			}
		}
		fader.alpha = to;
		if (onDone != null)
		{
			onDone();
		}
	}
}
