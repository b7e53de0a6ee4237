// Stand-in for NGUI's sprite widgets (UISpriteBase, UISprite): keep the atlas, sprite name and fill amount; nothing is drawn.
using UnityEngine;

public class UISpriteBase : UIWidget
{
	[SerializeField] protected UIAtlas mAtlas;
	[SerializeField] protected string mSpriteName;
	[SerializeField] protected float mFillAmount = 1f;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	/// <summary>
	/// How much of the sprite is shown, from 0 to 1.
	/// </summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	/// <summary>
	/// The sprite's rectangle in the atlas, or null when the atlas has no sprite of that name.
	/// </summary>
	public UIAtlas.Sprite sprite { get { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; } }

	/// <summary>
	/// Takes the sprite's size in pixels as the scale, then rounds the position.
	/// </summary>
	public override void MakePixelPerfect()
	{
		UIAtlas.Sprite sp = sprite;
		if (sp != null)
		{
			Vector3 scale = cachedTransform.localScale;
			scale.x = Mathf.RoundToInt(sp.outer.width);
			scale.y = Mathf.RoundToInt(sp.outer.height);
			scale.z = 1f;
			cachedTransform.localScale = scale;
		}
		base.MakePixelPerfect();
	}
}

public class UISprite : UISpriteBase
{
}
