using UnityEngine;

/// <summary>
/// Plays a set of tweens together from their start.
/// </summary>
public class TweenTrigger : MonoBehaviour
{
	public UITweener[] tweens;

	void Awake()
	{
		if ( tweens == null || tweens.Length == 0 ) { tweens = GetComponentsInChildren<UITweener>( true ); }
	}

	public void triggerPlayAll()
	{
		foreach ( UITweener tween in tweens )
		{
			tween.ResetToStart();
			tween.Play( true );
		}
	}
}
