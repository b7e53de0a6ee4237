/*
 * Turns GO sprite data into texture requests and, in GoSprites, into simple per-sprite animations.
 * GoSpritesLoader walks a GO's static, active, trigger-driven and work sprites, giving each a
 * running sub-sprite id and a start frame. It asks the resource database for each texture and
 * forwards it, with the request's values, to its load callback. GoSprites installs its own
 * callback that builds SpriteAnimation values without caching. Its update and draw process only
 * those with a positive speed.
 */
using System;

using flash;
using String = System.String;
using RalroTix;
using RalroTix.Render;
using RalroTix.Resources;
using UnityEngine;
using com.alvoria.anno;
using com.alvoria.anno.go;
using com.alvoria.anno.go.sets;
using com.alvoria.anno.map;
using com.alvoria.anno.map.animation;
using com.alvoria.anno.nlib;
using Sprite = RalroTix.Render.Sprite;

namespace AOT.Render
{
	public class GoSprites : GoSpritesLoader
	{
		/// <summary>
		/// Loaded animations in callback order; a speed above 0 marks the entries that update and
		/// draw handle.
		/// </summary>
		private DynamicArray<SpriteAnimation<Sprite>, PersistCopy, GrowDouble, ShrinkNever> mAnimations;
		
		public GoSprites ()
			: this(0)
		{
		}

		/// <summary>
		/// The base gets null and the callback is assigned afterwards because a constructor
		/// initializer cannot refer to the instance method loadedAsset; a capacity of 0 or less
		/// leaves the default.
		/// </summary>
		public GoSprites (int defaultCapacity)
			: base(null)
		{
			mLoadAssetAction = loadedAsset;

			if(defaultCapacity > 0)
			{
				mAnimations.Capacity = defaultCapacity;
			}
		}

		/// <summary>
		/// Sets the element count directly, e.g. 0 to discard every loaded animation.
		/// </summary>
		public void setDynamicArrayLength(int val)
		{
			mAnimations.Length = val;
		}

		/// <summary>
		/// Converts to display coordinates and picks a builder by asset kind and isVariation; only
		/// position, subtype, frame, name and enabled reach the builders.
		/// </summary>
		private void loadedAsset(TextureContainer asset, int refId, int posX, int posY, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, byte defaultColorTransformIndex, int subtype, float variationFrame, bool isVariation, String name, bool enabled)
		{
			Configuration.Render renderConfig = Configuration.render;
			float x = posX * renderConfig.displayScale + renderConfig.displayOffsetX;
			float y = posY * renderConfig.displayScale + renderConfig.displayOffsetY;

			if (asset is SpriteContainer) 
			{
				createSprite (asset, x, y, name);
			} 
			else if (isVariation)
			{
				createSpriteVariation (asset, x, y, subtype, (int)variationFrame, name);
			} 
			else
			{
				createSpriteAnimation (asset, x, y, subtype, variationFrame, name, enabled);
			}

		}

		/// <summary>
		/// A single sprite at speed 10, so update and draw both include it.
		/// </summary>
		private void createSprite(TextureContainer asset, float x, float y, string name)
		{
			SpriteContainer image = asset as SpriteContainer;
			SpriteAnimation<Sprite> spriteAnimation = new SpriteAnimation<Sprite>();

			Sprite[] sprites = new Sprite[1];
			initSprite(ref sprites[0], image.entry, ref image.offset);

			spriteAnimation.initialize(x, y, 10.0f, sprites);
			mAnimations.pushRef(ref spriteAnimation);
		}

		/// <summary>
		/// An out-of-range subtype falls back to 0 and a frame past the end wraps, e.g. 7 with 4
		/// frames becomes 3. Only that one frame is built, as a single-frame animation.
		/// </summary>
		private void createSpriteVariation(TextureContainer asset, float x, float y, int subtype, int variationFrame, string name)
		{
			AnimationContainer imageAnimation = asset as AnimationContainer;

			if(subtype < 0 || subtype >= imageAnimation.subtypes.Length)
			{
				subtype = 0;
			}
			
			if(variationFrame < 0 || variationFrame >= imageAnimation.subtypes[subtype].frames.Length)
			{
				variationFrame %= imageAnimation.subtypes[subtype].frames.Length;
			}

			AnimationContainer.Subtype.Frame imageFrame = imageAnimation.subtypes[subtype].frames[variationFrame];
			SpriteAnimation<Sprite> spriteAnimation = new SpriteAnimation<Sprite>();

			Sprite[] sprites = new Sprite[1];
			initSprite(ref sprites[0], imageFrame.entry, ref imageFrame.offset);

			spriteAnimation.initialize(x, y, 10.0f, sprites);
			mAnimations.pushRef(ref spriteAnimation);
		}

		/// <summary>
		/// Builds every frame of the requested subtype, with variationFrame as the start frame.
		/// Enabled gives speed 10; otherwise 0, which leaves the animation out of update and draw.
		/// </summary>
		private void createSpriteAnimation(TextureContainer asset, float x, float y, int subtype, float variationFrame, string name, bool enabled)
		{
			AnimationContainer imageAnimation = asset as AnimationContainer;
			AnimationContainer.Subtype currentSubtype = imageAnimation.subtypes[subtype];

			Sprite[] frames = new Sprite[currentSubtype.frames.Length];
			for(int t=0; t<currentSubtype.frames.Length; ++t)
			{
				AnimationContainer.Subtype.Frame imageFrame = currentSubtype.frames[t];
				initSprite(ref frames[t], imageFrame.entry, ref imageFrame.offset);
			}
			
			SpriteAnimation<Sprite> spriteAnimation = new SpriteAnimation<Sprite>();
			spriteAnimation.initialize(x, y, enabled ? 10.0f : 0.0f, variationFrame, frames);
			
			mAnimations.pushRef(ref spriteAnimation);
		}

		private void initSprite(ref Sprite sprite, TextureEntry entry, ref Vector2 offset)
		{
			sprite.initialize (offset.x, offset.y, entry.size.x, entry.size.y);
			sprite.sprite_.set (entry.page, ref entry.uv, entry.flipped);
		}

		/// <summary>
		/// Advances only entries with positive speed, using Unity's smoothed frame time in seconds.
		/// </summary>
		public void update()
		{
			float mseconds = Time.smoothDeltaTime;

			for(int i=0; i<mAnimations.Length; ++i)
			{
				if(mAnimations.array[i].animationSpeed > 0.0f)
				{
					mAnimations.array[i].advanceFrame(mseconds);
				}
			}
		}

		/// <summary>
		/// Draws the current frame, truncating the fractional mCurrentFrame to an index. It is
		/// placed at frame offset plus animation position plus the caller's offset; entries with
		/// speed 0 are skipped.
		/// </summary>
		public void draw(RenderBatcher rb, Material material, ref Color col, float scale, float offsetX, float offsetY)
		{
			for(int i=0; i<mAnimations.Length; ++i)
			{
				SpriteAnimation<Sprite> animation = mAnimations.array[i];
				if(animation.animationSpeed > 0.0f)
				{
					Sprite sprite = animation.mFrames [(int)animation.mCurrentFrame];

					float x = sprite.x + mAnimations.array [i].x + offsetX;
					float y = sprite.y + mAnimations.array [i].y + offsetY;
					sprite.sprite_.draw (rb, material, ref col, scale, x, y, 0, 0, sprite.width, sprite.height);
				}
			}
		}

		/// <summary>
		/// Draws one sprite at full size at its own offset plus x and y.
		/// </summary>
		private void drawSprite(ref Sprite sprite, ref Color col, RenderBatcher rb, Material material, float scale, float x, float y)
		{
			float xParam = sprite.x + x;
			float yParam = sprite.y + y;
			sprite.sprite_.draw(rb, material, ref col, scale, xParam, yParam, 0, 0, sprite.width, sprite.height);
		}
	}

	/// <summary>
	/// Collects the sprites of GOs and set items and requests their textures; the callback given
	/// here receives each loaded texture with the values of its request.
	/// </summary>
	public class GoSpritesLoader
	{
		/// <summary>
		/// Delegate for the fifteen values the load callback receives, in the order addSprite
		/// passes them.
		/// </summary>
		public delegate void Action <P1, P2, P3, P4, P5, P6, P7, P8, P9, P10, P11, P12, P13, P14, P15>
		(P1 v1, P2 v2, P3 v3, P4 v4, P5 v5, P6 v6, P7 v7, P8 v8, P9 v9, P10 v10, P11 v11, P12 v12, P13 v13, P14 v14, P15 v15);

		protected Action<TextureContainer, int, int, int, int, int, int, uint, byte, byte, int, float, bool, string, bool> mLoadAssetAction;

		public GoSpritesLoader(Action<TextureContainer, int, int, int, int, int, int, uint, byte, byte, int, float, bool, string, bool> loadAssetAction)
		{
			mLoadAssetAction = loadAssetAction;
		}
		
		#region Loading sprites
		/*!
		 * Adds a go.
		 * @param go the go with informations about texture and position.
		 * @param refId uniqe go id to identify it with an int. Is is important or the animations might fade multiple times.
		 * @param layer layer to render.
		 * @param zIndex offset for rendering.
		 * @param gridIdx for mouse interaction with a solver.
		 * @param mainSpriteID main sprite ID, is a replacement for mainSpriteID parameter in the solver.
		 */
		public void addGo(GO go, int refId, int offsetX, int offsetY, int layer, int zIndex, int gridIdx, uint mainSpriteID, bool isVariation)
		{
			// A null GO adds nothing. Sub-sprite ids count up from 0 across everything added for
			// this GO, so each sprite under one refId gets its own id.
			if (go == null)
				return;

			int posX = go.mX + offsetX;
			int posY = go.mY + offsetY;

			byte subSpriteID = 0;
			// Colour transform index looked up from the GO container's tag.
			byte defaultColorTransformIndex = (byte)IslandColorTransform.getColorTransformIndexFreeObject (go.getGOContainer().mTag, 0);

			// Complex GOs add their static sprites first, then their active ones; any other GO
			// adds its single sprite.
			if (go.mComplexGO != null && (go.mComplexGO.mActiveSpriteVector != null || go.mComplexGO.mStaticSpriteVector != null)) 
			{
				if (go.mComplexGO.mStaticSpriteVector != null)
				{
					subSpriteID = addGoSprites (refId, go.mComplexGO.mStaticSpriteVector, go.mComplexGO.mStaticXVector, go.mComplexGO.mStaticYVector, posX, posY, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, defaultColorTransformIndex, isVariation, true);
				}

				if (go.mComplexGO.mActiveSpriteVector != null)
				{
					AnimationData animData = go.getAnimationData ();
					// Without animation data or triggers, all active sprites are added enabled.
					if (animData == null || !animData.hasTriggers ())
					{
						subSpriteID = addGoSprites (refId, go.mComplexGO.mActiveSpriteVector, go.mComplexGO.mActiveXVector, go.mComplexGO.mActiveYVector, posX, posY, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, defaultColorTransformIndex, isVariation, true);
					}
					else 
					{
						// With triggers, every animation that has sprites is added, but only the
						// one chosen by getAnimationBasedOnTriggers is enabled. startSubIds is
						// rebuilt with each animation's first id: after 2 static sprites,
						// animations of 3 and 2 sprites record 2 and 5.
						AnimationSetVO animationToPlay = animData.getAnimationBasedOnTriggers ();

						var animationsList = animData.animations.getInternalList ();
						animData.startSubIds.Clear ();
						for(int i=0; i<animationsList.Count; ++i)
						{
							ComplexGO currentComplexGo = animationsList[i].complexGO;
							var internalSpriteList = currentComplexGo.mActiveSpriteVector.getInternalList();

							//Add return to start AND looping animations
							if(internalSpriteList.Count > 0)
							{
								animData.startSubIds.Add(subSpriteID);
								subSpriteID = addGoSprites(refId, currentComplexGo.mActiveSpriteVector, currentComplexGo.mActiveXVector, currentComplexGo.mActiveYVector, posX, posY, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, defaultColorTransformIndex, isVariation, (animationsList[i] == animationToPlay));
							}
						}
					}
				}
			} 
			else
			{
				// Post-increment passes the current id, then advances it for a possible Building
				// work sprite.
				addGoSprite(refId, go.getSprite (), posX, posY, layer, zIndex, gridIdx, mainSpriteID, subSpriteID++, defaultColorTransformIndex, isVariation, true);
			}
			
			// Buildings also add spriteWorkAnim, enabled, with the next sub-sprite id.
			if (go is Building)
			{
				Building building = go as Building;
				if (building.spriteWorkAnim != null)
				{
					addGoSprite(refId, building.spriteWorkAnim, posX, posY, layer, zIndex, gridIdx, mainSpriteID, subSpriteID++, defaultColorTransformIndex, isVariation, true);
				}
			}
		}

		/// <summary>
		/// Adds the item's single SpriteLib at its offsets plus the given offset, with sub-sprite
		/// id 0 and colour index 0.
		/// </summary>
		public void addGOSetItem(GOSetItem goSetItem, int refId, int offsetX, int offsetY, int layer, int zIndex, int gridIdx, uint mainSpriteID, bool isVariation, bool enabled)
		{
			addGoSprite(refId, goSetItem.mSpriteLib, goSetItem.mOffsetX + offsetX, goSetItem.mOffsetY + offsetY, layer, zIndex, gridIdx, mainSpriteID, 0, 0, isVariation, enabled);
		}

		/*!
		 * Adds a go sprite for rendering.
		 * @param x x position for rendering.
		 * @param y y position for rendering.
		 * @param sprite SpriteLib.
		 * @param layer render layer. 1-4 sample for building, 5 for road, 6 for water and so on.
		 * @param zIndex offset for rendering, bigger means on top of others.
		 * @param gridIdx street grid position index for callbacks (GOs).
		 * @param mainSpriteID main ID gets passed to the callback.
		 * @param subSpriteID sub ID, which indertifies the sprite in the GO.
		 * @param defaultColorTransformIndex for pain layer.
		 * @param isVariation true for variation, false for animation.
		 * @param enabled for variations true and for animation false.
		 */
		private void addGoSprite(int refId, SpriteLib sprite, int x, int y, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, byte defaultColorTransformIndex, bool isVariation, bool enabled)
		{
			// Sprites without a GOSpriteLibContainer or a file name are skipped without a request.
			GOSpriteLibContainer container = sprite.getContainer() as GOSpriteLibContainer;
			if (container == null)
				return;

			String imageName = container.mFileNameOriginal_string;
			if (imageName == null)
				return;
			
			// Variations keep the SpriteLib's own frame; animations get a random start frame from
			// Rand.drawFloat(0, 31).
			float variationFrame = sprite.mFrame;
			if (!isVariation) 
			{
				variationFrame = Rand.drawFloat(0f, 31f);
			}

			// The asset name is the container's file name with its extension removed; the
			// SpriteLib's subtype is passed on.
			addSprite(refId, x, y, sprite.mSubType, variationFrame, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, defaultColorTransformIndex, isVariation, RalroTix.E.removeExtension(imageName), enabled);
		}

		/// <summary>
		/// Adds each sprite at the base position plus its entry in xVector and yVector, each with
		/// the next sub-sprite id. It returns the id after the last one, e.g. starting at 3 with
		/// two sprites returns 5.
		/// </summary>
		private byte addGoSprites(int refId, Vector<SpriteLib> spriteLibs, Vector<int> xVector, Vector<int> yVector, int x, int y, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, byte defaultColorTransformIndex, bool isVariation, bool enabled)
		{
			for (int i = 0; i < spriteLibs.length; i++) 
			{
				addGoSprite(refId, spriteLibs[i], x + xVector[i], y + yVector[i], layer, zIndex, gridIdx, mainSpriteID, subSpriteID, defaultColorTransformIndex, isVariation, enabled);
				subSpriteID++;
			}

			return subSpriteID;
		}

		/// <summary>
		/// The success lambda captures every request value, so when the database delivers the
		/// texture the load callback gets it with the request's id, position and flags. Failures go
		/// to downloadError with the name.
		/// </summary>
		public void addSprite(int refId, int x, int y, int subtype, float variationFrame, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, byte defaultColorTransformIndex, bool isVariation, String name, bool enabled)
		{
			ResourceBehaviour.resourceDatabase.getAsset<TextureContainer> (name, (TextureContainer asset) => {
				mLoadAssetAction(asset, refId, x, y, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, defaultColorTransformIndex, subtype, variationFrame, isVariation, name, enabled);

			}, 
			(string e) => {
				downloadError (e, name);
			}, false);
		}

		private static void downloadError (string reason, string name)
		{
		}
		#endregion
	}
}
