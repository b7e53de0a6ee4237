// Stand-in for NGUI's tweens (TweenPosition, TweenScale, TweenAlpha, TweenFill): each applies its from..to value for the tweener's factor.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	/// <summary>
	/// The transform whose scale is tweened.
	/// </summary>
	public Transform saneTarget { get { return transform; } }

	protected override void OnUpdate(float factor, bool isFinished)
	{
		saneTarget.localScale = from * (1f - factor) + to * factor;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;

	/// <summary>
	/// The alpha last applied to the widget or panel on this object.
	/// </summary>
	public float alpha
	{
		get { return mAlpha; }
		set
		{
			mAlpha = value;
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null) widget.alpha = value;
			else
			{
				UIPanel panel = GetComponent<UIPanel>();
				if (panel != null) panel.alpha = value;
			}
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		alpha = Mathf.Lerp(from, to, factor);
	}
}

public class TweenFill : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UISpriteBase sprite = GetComponent<UISpriteBase>();
		if (sprite != null) sprite.fillAmount = Mathf.Lerp(from, to, factor);
	}
}
