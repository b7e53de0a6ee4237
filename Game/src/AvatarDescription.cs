/*
 * Holds an avatar's chosen asset per creator state, the sprite names to draw and three tint
 * colors. The constructor sizes both arrays once; deepCopy, clear and removeAvatarHatAndBackground
 * then work on them in place. convert packs the properties into an AvatarAssetDescription for a
 * given gender.
 */
using System;
using AOT.Avatar;
using com.alvoria.anno.avatar;
using com.alvoria.anno.gui.model;
using RalroTix;
using RalroTix.Logging;
using RalroTix.Util;
using UnityEngine;

using com.alvoria.anno;

[System.Serializable]
public class AvatarDescription
{
	/// <summary>
	/// preferedColor's initializer runs before this body, so resetColor starts all three tints at
	/// AVATAR_COLOR.
	/// </summary>
	public AvatarDescription(int numProperties, int numSprites)
	{
		this.properties = new AvatarAssetCategoryDescription[numProperties];
		this.spriteName = new string[numSprites];
		resetColor();
	}

	public AvatarAssetCategoryDescription[] properties;
	public string[] spriteName;

	public Color facialHairColor;
	public Color hairColor;
	public Color eyeBrowColor;

	public static readonly Color AVATAR_COLOR = new Color(254 / 255f, 199 / 255f, 119 / 255f, 1f);

	public Color preferedColor = AVATAR_COLOR;

	void resetColor()
	{
		this.facialHairColor = this.preferedColor;
		this.hairColor = this.preferedColor;
		this.eyeBrowColor = this.preferedColor;
	}

	/// <summary>
	/// Copies element references up to this object's array lengths, so other's arrays must be at
	/// least as long or the indexing throws.
	/// </summary>
	public void deepCopy(AvatarDescription other)
	{
		for (int i = 0; i < properties.Length; ++i)
		{
			properties[i] = other.properties[i];
		}

		for (int i = 0; i < spriteName.Length; ++i)
		{
			spriteName[i] = other.spriteName[i];
		}

		this.facialHairColor = other.facialHairColor;
		this.hairColor       = other.hairColor;
		this.eyeBrowColor    = other.eyeBrowColor;
		this.preferedColor   = other.preferedColor;
	}

	[System.Diagnostics.Conditional("ENABLE_LOGGER")]
	void checkConsistancy()
	{
		for (int i = 0; i < 11; ++i)
		{
			if (properties[i] != null)
			{
				int correctIndex = (int)properties[i].category.getStateFrom();
				if(i != correctIndex)
				{
				}
			}
		}
	}

	public void removeAvatarHatAndBackground(int state)
	{
		this.properties[state] = null;
		this.spriteName[state] = null;
	}

	/// <summary>
	/// Nulls every entry and resets the tints to preferedColor. A null properties array makes this
	/// a no-op, but spriteName is assumed to be non-null.
	/// </summary>
	public void clear()
	{
		if(this.properties == null)
		{
			return;
		}

		for(int i = 0; i < this.properties.Length; i++)
		{
			this.properties[i] = null;
		}

		for(int j = 0; j < this.spriteName.Length; j++)
		{
			this.spriteName[j] = null;
		}

		resetColor();
	}

	/// <summary>
	/// Null entries are carried over, so categories keeps one slot per creator state.
	/// </summary>
	public AvatarAssetDescription convert(AvatarGender gender)
    {
        AvatarAssetDescription converted = new AvatarAssetDescription
		{
			categories = new AvatarAssetCategoryDescription[this.properties.Length],
			gender=gender
		};

		for(int i = 0; i < this.properties.Length; i++)
        {
            converted.categories[i] = this.properties[i];
        }
        return converted;
    }
}
