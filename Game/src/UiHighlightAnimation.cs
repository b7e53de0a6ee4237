using UnityEngine;

using RalroTix.Logging;

/// <summary>
/// The one highlight animation of the interface (the pointer that shows the player where to
/// tap): it sits on one object at a time. Its prefab is loaded once from the resources; an
/// attach before the prefab is there takes effect when it arrives.
/// </summary>
public static class UiHighlightAnimation
{
	public const string PREFAB_NAME = "UiHighlightAnimation";

	private static bool sLoadRequested;
	private static GameObject sPrefab;
	private static GameObject sInstance;
	private static GameObject sTarget;

	public static void loadOnce()
	{
		if (sLoadRequested || ResourceBehaviour.resourceDatabase == null)
		{
			return;
		}
		sLoadRequested = true;
		ResourceBehaviour.resourceDatabase.getAsset<GameObject>(PREFAB_NAME, prefab => {
			sPrefab = prefab;
			if (sTarget != null)
			{
				attachTo(sTarget);
			}
		}, error => {
			sLoadRequested = false;
			Log.xerror("GUI", "UiHighlightAnimation.loadOnce(): {0}", error);
		});
	}

	/// <summary>
	/// Moves the animation onto the target, from wherever it was.
	/// </summary>
	public static void attachTo(GameObject target)
	{
		sTarget = target;
		if (target == null)
		{
			stop();
			return;
		}
		if (sPrefab == null)
		{
			loadOnce();
			return;
		}
		if (sInstance == null)
		{
			sInstance = NGUITools.AddChild(target, sPrefab);
		}
		else
		{
			sInstance.transform.parent = target.transform;
			sInstance.transform.localPosition = Vector3.zero;
		}
		sInstance.SetActive(true);
	}

	public static void stop()
	{
		sTarget = null;
		if (sInstance != null)
		{
			sInstance.SetActive(false);
		}
	}
}
