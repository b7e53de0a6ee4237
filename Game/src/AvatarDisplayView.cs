/*
 * Turns a saved avatar into an AvatarDescription and draws it on a fixed set of UI sprites.
 * createAvatarDescription places each saved category at the index of its creator state, gives
 * female hats and hair a layer1 background sprite name, and aligns the hair, beard and eyebrow
 * tints. update stores that description, shows the sprites whose names exist in their atlas, tints
 * them and redraws hat and hair backgrounds through handleBackGrounds. As its last step it hides
 * the sprites of states that a chosen asset locks. Description indices reach sprite indices
 * through getSpriteIndexFromGuiTable, which skips two unused slots.
 */
using System;
using AOT.Avatar;
using RalroTix;
using RalroTix.Logging;
using RalroTix.Util;
using UnityEngine;
using com.alvoria.anno.avatar;
using com.alvoria.anno.gui.model;
using System.Linq;

public class AvatarDisplayView : MonoBehaviour
{

	/// <summary>
	/// Description arrays hold this many properties; spriteName gets BACKGROUND_IMAGES more slots,
	/// 15 in all.
	/// </summary>
	private const int NUM_OF_STATES = 13; //user can set custom stuff: hair, facial hair, eye brows

	private const int BACKGROUND_IMAGES = 2;
	/// <summary>
	/// Description index of the hat background slot. getSpriteIndexWithoutEmptyElements maps 12 to
	/// sprite 10, and HAIR_BACKGROUND 13 to sprite 11.
	/// </summary>
	private const int HAT_BACKGROUND = 10+2; //index of Hat Avatars with hat background image + 2 for custom hair and beard
	private const int HAIR_BACKGROUND = 13;

	private AvatarDescription mDescription;
	public GameObject noAvatarDisplay;
	public UISpriteBase[] sprites;

	public AvatarDescription createAvatarDescription(AvatarAssetDescription savedAvatar)
	{
		if(savedAvatar == null)
		{
			return null;
		}

		AvatarDescription desc = new AvatarDescription(NUM_OF_STATES, NUM_OF_STATES + BACKGROUND_IMAGES );

		for (int i = 0; i < savedAvatar.categories.Length; ++i)
		{
			var avatarAssetDescription = savedAvatar.categories[i];
			
			// The category's state, not its loop position, decides where it lands, so the saved
			// order does not matter.
			var currentCategory = avatarAssetDescription.category.getStateFrom();
			
			loadSavedAvatarColor(desc, currentCategory, avatarAssetDescription);
			
			// Tinted categories get back the packed color just read into desc. Every other
			// category is forced to white, so any saved hue shift on it is dropped.
			switch (currentCategory)
			{
				case AvatarProxy.AvatarCreatorState.SELECT_EYEBROWS:
					avatarAssetDescription.hueShift = desc.eyeBrowColor.packColor(); break;
				case AvatarProxy.AvatarCreatorState.SELECT_HAIR:
					avatarAssetDescription.hueShift = desc.hairColor.packColor(); break;
				case AvatarProxy.AvatarCreatorState.SELECT_NECKLACE_OR_BEARD:
					avatarAssetDescription.hueShift = desc.facialHairColor.packColor(); break;
				default: avatarAssetDescription.hueShift = Color.white.packColor(); break;
			}
			
			setElement(desc, savedAvatar.gender, currentCategory, avatarAssetDescription);
		}

		// Once all categories are placed, this re-applies the three tints to their properties.
		// States absent from the saved avatar stay null and are skipped.
		setColorForState(desc, AvatarProxy.AvatarCreatorState.SELECT_HAIR, desc.hairColor);
		setColorForState(desc, AvatarProxy.AvatarCreatorState.SELECT_NECKLACE_OR_BEARD, desc.facialHairColor);
		setColorForState(desc, AvatarProxy.AvatarCreatorState.SELECT_EYEBROWS, desc.eyeBrowColor);
		
		return desc;
	}



	public void update(AvatarDescription description)
	{
		this.mDescription = description;
		if (noAvatarDisplay != null) noAvatarDisplay.SetActive(mDescription == null);

        if (this.mDescription != null)
        {
			// In this first pass, the integer value of each server state order indexes spriteName
			// and sprites directly. The tint goes to the sprite at the index of the matching
			// creator state.
			foreach(AvatarProxy.AvatarCreatorServerStateOrder state in Enum.GetValues(typeof(AvatarProxy.AvatarCreatorServerStateOrder)))
			{
				var i = (int)state;
				
				if (this.mDescription.spriteName[i] != null)
				{
					sprites[i].spriteName = mDescription.spriteName[i];
					sprites[i].MakePixelPerfect();
					
					var gameState = AvatarProxy.getStateForServerState(state);
					this.setColorByState(gameState, sprites[(int)gameState]);
					
					sprites[i].gameObject.SetActive(true);
				}
				else
				{
					sprites[i].gameObject.SetActive(false);
				}
			}

			// The second pass covers every description slot through the GUI mapping. Slots 10 and
			// 11 map to -1, so their sprite is skipped, but their property can still trigger a
			// background redraw.
			for (int i = 0; i < this.mDescription.spriteName.Length; ++i)
			{
				int spriteIdx = this.getSpriteIndexFromGuiTable(i);
				if (this.mDescription.spriteName[i] != null)
				{
					this.checkAndHandleSpriteContent(spriteIdx, i);
				}
				else
				{
					this.disableEmptySprites(spriteIdx);
				}
			}
			// Runs last so that lock-based hiding overrides sprites activated above.
			handleStateExcludes();
		}
		else
		{
			clear();
		}
	}

	public void clear()
	{
		// Without a description nothing is reset and the sprites stay as they were. The
		// description object stays referenced after its contents are cleared.
		if(this.mDescription != null)
		{
			for(int i = 0; i < this.sprites.Length; i++)
			{
				if (null != sprites[i])
				{
					sprites[i].spriteName = null;
					sprites[i].color = Color.white;
					sprites[i].MakePixelPerfect();
					sprites[i].gameObject.SetActive(false);
				}
			}
			this.mDescription.clear();
		}
	}

	/// <summary>
	/// Hides the sprite for lockedState and, for hat or hair, its background sprite too.
	/// </summary>
	public void reset(AvatarProxy.AvatarCreatorState lockedState)
	{
		this.resetSprite((int) lockedState);
		this.handleBackGrounds(null, lockedState, hideAsset);
	}

	public void redrawBackgrounds(AvatarAssetCategoryDescription element, AvatarProxy.AvatarCreatorState lockedState)
	{
		this.handleBackGrounds(element, lockedState, setAsset);
	}

	/// <summary>
	/// idx is a description index. The sprite is renamed and tinted only when its atlas holds name,
	/// and it is shown or hidden on that result. name is recorded in the description either way, so
	/// update must have supplied a description first.
	/// </summary>
	public void setSpriteName(int idx, string name, ref Color col)
	{
		int spriteIdx = this.getSpriteIndexFromGuiTable(idx);
		bool spriteName =  this.hasSprite(spriteIdx, name);
		if (spriteName)
		{
			this.sprites[spriteIdx].spriteName = name;
			this.sprites[spriteIdx].color = col;
			this.sprites[spriteIdx].MakePixelPerfect();
		}

		if (spriteIdx >= 0)
		{
			this.sprites[spriteIdx].gameObject.SetActive(spriteName);
		}
		
		this.mDescription.spriteName[idx] = name;
	}

	public void setSpriteActive(int idx)
	{
		int spriteIdx = this.getSpriteIndexFromGuiTable(idx);
		if (spriteIdx >= 0)
		{
			this.sprites[spriteIdx].gameObject.SetActive(true);
		}
	}

	#region Private methods
	private void checkAndHandleSpriteContent(int spriteIdx, int i)
	{
		// A name missing from the atlas hides the sprite only if that sprite already had a name.
		if (spriteIdx >= 0 && this.hasSprite(spriteIdx, this.mDescription.spriteName[i]))
		{
			this.sprites[spriteIdx].spriteName = this.mDescription.spriteName[i];
			this.sprites[spriteIdx].MakePixelPerfect();
			this.sprites[spriteIdx].gameObject.SetActive(true);
		}
		else if (spriteIdx >= 0 && spriteIdx < this.sprites.Length && this.sprites[spriteIdx] != null && this.sprites[spriteIdx].spriteName != null)
		{
			this.sprites[spriteIdx].gameObject.SetActive(false);
		}

		// Background slots take their color and state from the owning category: slot 12 reads the
		// property at index 9, slot 13 the one at index 6, and other slots read their own index.
		var categoryIndex = this.getCategoryIndexFor(i);
		if (this.getAvatarAssetDescriptionWithIndex(categoryIndex) != null)
		{
			if (spriteIdx >= 0)
			{
				this.sprites[spriteIdx].color = this.getAvatarAssetDescriptionWithIndex(categoryIndex).hueShift.unpackColor();
			}
			// For a hat or hair property this redraws the background through setAsset, which also
			// writes the layer1 name back into spriteName.
			handleBackGrounds(this.getAvatarAssetDescriptionWithIndex(categoryIndex), this.getAvatarAssetDescriptionWithIndex(categoryIndex).category.getStateFrom(), this.setAsset);
		}
	}
	
	private int getSpriteIndexFromGuiTable(int i)
	{
		return getSpriteIndexWithoutEmptyElements(i);
	}
	
	/// <summary>
	/// Example: 5 gives 5, 10 and 11 give -1, 12 gives 10 and 14 gives 12.
	/// </summary>
	private int getSpriteIndexWithoutEmptyElements(int i)
	{
		if (i < 10)
		{
			return i;
		}

		if (i < HAT_BACKGROUND)
		{
			return -1;
		}
		return i - 2;
	}
	
	private void disableEmptySprites(int spriteIdx)
	{
		if (spriteIdx >= 0 &&
			spriteIdx < this.sprites.Length &&
			this.sprites[spriteIdx] != null &&
			this.sprites[spriteIdx].spriteName != null)
		{
			this.sprites[spriteIdx].spriteName = null;
			this.sprites[spriteIdx].material = null;
			this.sprites[spriteIdx].gameObject.SetActive(false);
		}
	}
	
	private int getCategoryIndexFor(int index)
	{
		if (index == HAT_BACKGROUND) return 9;
		if (index == HAIR_BACKGROUND) return 6;
		return index;
	}
	
	private void handleStateExcludes()
	{
		// Each set property names a lockedState whose sprite and background get hidden; a
		// lockedState of SELECT_SUMMARY is ignored.
		for (int i = 0; i < this.mDescription.properties.Length; ++i)
		{
			var element = this.getAvatarAssetDescriptionWithIndex(i);
			if (element == null)
			{
				continue;
			}
			var state = element.lockedState.getStateFrom();

			if (state == AvatarProxy.AvatarCreatorState.SELECT_SUMMARY)
			{
				continue;
			}
			this.resetSprite((int) state);
			this.handleBackGrounds(null, state, hideAsset);
		}
	}
	
	
	/// <summary>
	/// i is a description index and is mapped to a sprite index before hiding.
	/// </summary>
	private void resetSprite(int i)
	{
		int guiSpriteIdx = this.getSpriteIndexFromGuiTable(i);
        if (E.isInRange(guiSpriteIdx, sprites.Length))
        {
			sprites[guiSpriteIdx].gameObject.SetActive(false);
        }
	}
	
	/// <summary>
	/// Only the hat and hair states own a background slot, and any other state does nothing. action
	/// receives the description index of that slot.
	/// </summary>
	private void handleBackGrounds(AvatarAssetCategoryDescription categoryElement, AvatarProxy.AvatarCreatorState state, Action<AvatarAssetCategoryDescription, int> action)
	{
		switch (state)
		{
			case AvatarProxy.AvatarCreatorState.SELECT_HAT:
				action(categoryElement, HAT_BACKGROUND);
				break;
			case AvatarProxy.AvatarCreatorState.SELECT_HAIR:
				action(categoryElement, HAIR_BACKGROUND);
				break;
		}
	}
	
	private void hideAsset(AvatarAssetCategoryDescription categoryElement, int cat)
	{
		this.resetSprite(cat);
	}
	
	/// <summary>
	/// Needs a non-null element; hideAsset is the variant used when none is given.
	/// </summary>
	private void setAsset(AvatarAssetCategoryDescription categoryElement, int cat)
	{
		Color color = categoryElement.hueShift.unpackColor();
		this.setSpriteName(cat, categoryElement.layer1Name(), ref color);
	}
	
	/// <summary>
	/// States other than hair, eyebrows and beard leave the sprite's color as it is.
	/// </summary>
	private void setColorByState(AvatarProxy.AvatarCreatorState state, UISpriteBase sprite)
	{
		switch (state)
		{
			case AvatarProxy.AvatarCreatorState.SELECT_HAIR:
				sprite.color = mDescription.hairColor;
				break;
			case AvatarProxy.AvatarCreatorState.SELECT_EYEBROWS:
				sprite.color = mDescription.eyeBrowColor;
				break;
			case AvatarProxy.AvatarCreatorState.SELECT_NECKLACE_OR_BEARD:
				sprite.color = mDescription.facialHairColor;
				break;
		}
	}
	
	private AvatarAssetCategoryDescription getAvatarAssetDescriptionWithIndex(int idx)
	{
		return mDescription.properties[idx];
	}
	
	private bool hasSprite(int spriteIdx, string spriteName)
	{
		// The name must match an entry in the atlas of the sprite at spriteIdx.
		return E.isInRange(spriteIdx, this.sprites.Length) &&
				this.sprites[spriteIdx].atlas.spriteList.Any((sprite) => sprite.name == spriteName);
	}

	private void setColorForState(AvatarDescription avatarDesc, AvatarProxy.AvatarCreatorState state, Color color)
	{
		if (avatarDesc.properties[(int)state] != null)
		{
			avatarDesc.properties[(int)state].hueShift = color.packColor();
		}
	}

	private void setElement(AvatarDescription avatarDesc, AvatarGender gender, AvatarProxy.AvatarCreatorState avatarCreatorState, AvatarAssetCategoryDescription description)
	{
		// Stores the property at its state index; SELECT_TITLE gets no layer0 sprite name.
		avatarDesc.properties[(int)avatarCreatorState] = description;

		//setting sprites without backgrounds
		if (avatarCreatorState != AvatarProxy.AvatarCreatorState.SELECT_TITLE)
		{
			avatarDesc.spriteName[(int)avatarCreatorState] = description.layer0Name();
		}

		//setting sprites which also needs a background sprite
		if (gender == AvatarGender.FEMALE)
		{
			// Only female avatars get hat and hair background names here, though update can still
			// add them later through setAsset.
			switch (avatarCreatorState)
			{
				case AvatarProxy.AvatarCreatorState.SELECT_HAT:
					setDescriptionAsset(avatarDesc, description, HAT_BACKGROUND);
					break;
				case AvatarProxy.AvatarCreatorState.SELECT_HAIR:
					setDescriptionAsset(avatarDesc, description, HAIR_BACKGROUND);
					break;
			}
		}
	}
	
	private void setDescriptionAsset(AvatarDescription avatarDesc, AvatarAssetCategoryDescription categoryElement, int cat)
	{
		avatarDesc.spriteName[cat] = categoryElement.layer1Name();
	}
	
	/// <summary>
	/// Three independent checks: a category matches at most one of them, and any other category
	/// leaves the colors untouched.
	/// </summary>
	private void loadSavedAvatarColor(AvatarDescription avatarDesc, AvatarProxy.AvatarCreatorState currentCategory, AvatarAssetCategoryDescription avatarAssetDescription)
	{
		if (currentCategory == AvatarProxy.AvatarCreatorState.SELECT_EYEBROWS)
		{
			avatarDesc.eyeBrowColor = avatarAssetDescription.hueShift.unpackColor();
		}
		
        if (currentCategory == AvatarProxy.AvatarCreatorState.SELECT_NECKLACE_OR_BEARD)
        {
            avatarDesc.facialHairColor = avatarAssetDescription.hueShift.unpackColor();
        }
        if (currentCategory == AvatarProxy.AvatarCreatorState.SELECT_HAIR)
        {
			avatarDesc.hairColor = avatarAssetDescription.hueShift.unpackColor();
		}
	}
	
	#endregion
}
