using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Highlight animations on several objects at once, one copy of the animation prefab each (the
/// UiHighlightAnimation prefab when none is set). The static calls use one shared animator.
/// </summary>
public class UiHighlightMultiAnimator : MonoBehaviour
{
	public GameObject animationPrefab;

	private readonly Dictionary<GameObject, GameObject> mAnimations = new Dictionary<GameObject, GameObject>();
	private bool mLoadRequested;

	private static UiHighlightMultiAnimator sShared;

	public static void startAnimation(GameObject target)
	{
		shared.start(target, false);
	}

	public static void stopAnimation(GameObject target)
	{
		shared.stop(target);
	}

	private static UiHighlightMultiAnimator shared
	{
		get
		{
			if (sShared == null)
			{
				var holder = new GameObject("UiHighlightMultiAnimator");
				sShared = holder.AddComponent<UiHighlightMultiAnimator>();
			}
			return sShared;
		}
	}

	/// <summary>
	/// Starts the animation on the target. With startNewSet the animations running on other
	/// objects stop first.
	/// </summary>
	public void start(GameObject target, bool startNewSet)
	{
		if (target == null)
		{
			return;
		}
		if (startNewSet)
		{
			stopAll(target);
		}
		if (!mAnimations.ContainsKey(target))
		{
			mAnimations[target] = null;
		}
		attachPending();
	}

	public void stop(GameObject target)
	{
		GameObject animation;
		if (target != null && mAnimations.TryGetValue(target, out animation))
		{
			mAnimations.Remove(target);
			if (animation != null)
			{
				Destroy(animation);
			}
		}
	}

	private void stopAll(GameObject except)
	{
		foreach (var target in new List<GameObject>(mAnimations.Keys))
		{
			if (target != except)
			{
				stop(target);
			}
		}
	}

	/// <summary>
	/// Gives each target still waiting its copy of the prefab; a destroyed target is dropped.
	/// </summary>
	private void attachPending()
	{
		if (animationPrefab == null)
		{
			loadPrefab();
			return;
		}
		foreach (var target in new List<GameObject>(mAnimations.Keys))
		{
			if (target == null)
			{
				mAnimations.Remove(target);
			}
			else if (mAnimations[target] == null)
			{
				mAnimations[target] = NGUITools.AddChild(target, animationPrefab);
			}
		}
	}

	private void loadPrefab()
	{
		if (mLoadRequested || ResourceBehaviour.resourceDatabase == null)
		{
			return;
		}
		mLoadRequested = true;
		ResourceBehaviour.resourceDatabase.getAsset<GameObject>(UiHighlightAnimation.PREFAB_NAME, prefab => {
			animationPrefab = prefab;
			attachPending();
		}, error => mLoadRequested = false);
	}
}
