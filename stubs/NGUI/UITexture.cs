// Stand-in for NGUI's UITexture: a widget showing one texture; keeps the texture, material and UV rectangle; nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

	/// <summary>
	/// The texture shown: the one set here, else the material's.
	/// </summary>
	public Texture mainTexture
	{
		get
		{
			if (mTexture != null) return mTexture;
			Material mat = material;
			return mat != null ? mat.mainTexture : null;
		}
		set { mTexture = value; }
	}

	public Rect uvRect
	{
		get { return mRect; }
		set { mRect = value; }
	}
}
