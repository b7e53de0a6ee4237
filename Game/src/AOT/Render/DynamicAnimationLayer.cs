/*
 * Keeps a per-frame list of drawable sprite animations for GOs whose anchor lies inside an
 * extended view rectangle, and loads their textures on demand. Each update marks every entry
 * dirty, then lets the subclass's updateAnimationSprites call updateAnimationSprite for each
 * candidate. That call either refreshes and un-dirties the matching entries or requests a load for
 * an id it has not seen. Entries still dirty are then dropped and animated ones advance. Loaded
 * textures come back through loadedAsset, which appends a DrawAnimation to mAnimations; a
 * name-keyed cache shares built Sprite arrays between entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using flash;
using String = System.String;
using RalroTix;
using RalroTix.Render;
using RalroTix.Resources;
using UnityEngine;
using com.alvoria.anno;
using com.alvoria.anno.go;
using com.alvoria.anno.go.sets;
using com.alvoria.anno.nlib;
using Sprite = RalroTix.Render.Sprite;


namespace AOT.Render
{
	public abstract class DynamicAnimationLayer : ILayer, IRenderable
	{
		/// <summary>
		/// Held by value in mAnimations; the update methods take elements as ref
		/// mAnimations.array[i] so field changes land in the stored copy, not in a local one.
		/// </summary>
		public struct DrawAnimation
		{
			public DrawElement drawElement;		 //!< Unique id of render element
			public SpriteVariantAnimation<Sprite> spriteAnimation; //!< Animation
			public float alpha;                    //!< Alpha, may be removed
			public int colorIndex;                 //!< Color transform, may be removed
			public bool dirty;                     //!< Flag if the sprite should be deleted on ownwer update
			public bool animate;                   //!< Flag if the sprite should be animated
		}

		/// <summary>
		/// Entries in load order; several can share one drawElement.refId because the loader may
		/// add several sprites for one GO, and update compacts the list each frame while keeping
		/// order.
		/// </summary>
		protected DynamicArray<DrawAnimation, PersistCopy, GrowDouble, ShrinkNever> mAnimations;			 //!< Sprites to be rendered
		/// <summary>
		/// Ids requested from the loader that have no entry in mAnimations yet; a slot holding -1
		/// is free and is reused by addToRequestList before the list grows.
		/// </summary>
		private DynamicArray<int, PersistCopy, GrowExact, ShrinkNever> mAnimationRequestList;	 //!< Sprite requests

		/// <summary>
		/// Keyed by asset name; every entry built from one name holds the same Sprite[][] arrays
		/// rather than its own.
		/// </summary>
		private Dictionary<string, Sprite[][]> mSpriteCache;            //!< This cache is stores Sprites and should speed up the process for waterchain ground, GOs will greatly profit from this cache

		private GoSpritesLoader mGoSpritesLoader; //!< The go sprite loader

		/// <summary>
		/// Added to every GO position before the display transform, both for visibility tests and
		/// for load requests, so the two agree on where a GO is.
		/// </summary>
		private int mMapOffsetX;
		private int mMapOffsetY;
		/// <summary>
		/// Margin in screen pixels added on every side of the view; update divides it by the scale
		/// to get a world-space margin.
		/// </summary>
		private int mScreenExtension;

		public bool hide
		{
			get; 
			set;
		}

		/// <summary>
		/// The loader gets loadedAsset as its callback, so every texture it loads comes back into
		/// this layer's mAnimations.
		/// </summary>
		protected DynamicAnimationLayer (int mapOffsetX, int mapOffsetY, int screenExtension, int defaultCapacity)
		{
			mAnimationRequestList = new DynamicArray<int, PersistCopy, GrowExact, ShrinkNever> (16);
		 
			mMapOffsetX = mapOffsetX;
			mMapOffsetY = mapOffsetY;
			mScreenExtension = screenExtension;
			mSpriteCache = new Dictionary<string, Sprite[][]> ();
			mGoSpritesLoader = new GoSpritesLoader (loadedAsset);

			mAnimations.Capacity = defaultCapacity;
		}

		#region ILayer, IRenderable Implementation
		/// <summary>
		/// Order matters: dirty flags are set before the subclass pass so that only entries it
		/// touches survive compressAnimationList, and ticking after compaction skips entries just
		/// dropped.
		/// </summary>
		public void update (float scale, float x, float y, ref Rect screen)
		{
			flagAnimationsDirtyAndUpdateRequestList ();

			// Extension and screen size are divided by scale to get world extents. Example:
			// extension 100, scale 2, x 50, y 30, screen 800x600 gives ext 50 and a rectangle at
			// (-100, -80) sized 500x400.
			float ext = mScreenExtension / scale;
			Rect scaledScreen = new Rect (-x - ext, -y - ext, screen.width / scale + 2.0f * ext, screen.height / scale + 2.0f * ext);
			updateAnimationSprites (ref scaledScreen);

			compressAnimationList ();
			tickAnimations ();
		}

		/// <summary>
		/// Subclasses call updateAnimationSprite here for each candidate; any entry not touched
		/// keeps its dirty flag and is removed afterwards.
		/// </summary>
		public abstract void updateAnimationSprites (ref Rect scaledScreen);

		public abstract void draw (float scale, float offsetX, float offsetY, ref Rect screen);

		#endregion

		#region Get Sprites

		/// <summary>
		/// Only the GO's anchor point is tested against the rectangle, not the sprite's extent. It
		/// is mapped through the same map offset and display scale as the sprite position.
		/// </summary>
		private bool isGoVisible (GO go, int offsetX, int offsetY, ref Rect scaledScreen)
		{
			Configuration.Render renderConfig = Configuration.render;
			float x = (go.mX + mMapOffsetX + offsetX) * renderConfig.displayScale + renderConfig.displayOffsetX;
			float y = (go.mY + mMapOffsetY + offsetY) * renderConfig.displayScale + renderConfig.displayOffsetY;

			Vector2 screenPos = new Vector2 (x, y);
			return scaledScreen.Contains (screenPos);
		}

		/// <summary>
		/// Same test as the GO overload, using the item's own offsets as its position.
		/// </summary>
		private bool isGoVisible (GOSetItem go, int offsetX, int offsetY, ref Rect scaledScreen)
		{
			Configuration.Render renderConfig = Configuration.render;
			float x = (go.mOffsetX + mMapOffsetX + offsetX) * renderConfig.displayScale + renderConfig.displayOffsetX;
			float y = (go.mOffsetY + mMapOffsetY + offsetY) * renderConfig.displayScale + renderConfig.displayOffsetY;

			Vector2 screenPos = new Vector2 (x, y);
			return scaledScreen.Contains (screenPos);
		}

		/// <summary>
		/// Uses the GO's hash code as its id, with full alpha and colour index 0.
		/// </summary>
		protected void updateAnimationSprite (GO go, int offsetX, int offsetY, bool takeAnimationFromGo, ref Rect scaledScreen)
		{
			int hashCode = go.GetHashCode();
			updateAnimationSprite (go, hashCode, offsetX, offsetY, 1.0f, 0, takeAnimationFromGo, ref scaledScreen);
		}

		/// <summary>
		/// A visible id with no entry is requested once; later frames find it in the request list
		/// and wait. Once loaded, every entry with that id is refreshed. Invisible GOs are left
		/// alone, so their entries keep the dirty flag set at the start of update and are dropped
		/// by compressAnimationList.
		/// </summary>
		protected void updateAnimationSprite (GO go, int id, int offsetX, int offsetY, float alpha, int colorIndex, bool takeAnimationFromGo, ref Rect scaledScreen)
		{
			if (isGoVisible(go, offsetX, offsetY, ref scaledScreen)) 
			{
				int spriteIndex = getAnimationListIndex (id, 0);

				if (spriteIndex == -1)
				{
					if (!isInRequestList(id))
					{
						requestAnimationSprite (go, id, offsetX, offsetY);
					}
				}
				else
				{
					// Visits all matches by restarting the search one past the last hit.
					while (spriteIndex >= 0)
					{
						updateAnimationSprite (go, offsetX, offsetY, alpha, colorIndex, takeAnimationFromGo, ref mAnimations.array [spriteIndex]);
						spriteIndex = getAnimationListIndex (id, spriteIndex + 1);
					}
				}

			}
		}

		/// <summary>
		/// Same flow as the GO overload, with the item's hash code as id and the caller's gridIdx
		/// used directly instead of a computed one.
		/// </summary>
		protected void updateAnimationSprite (GOSetItem go, int offsetX, int offsetY, int gridIdx, float alpha, int colorIndex, bool takeAnimationFromGo, ref Rect scaledScreen)
		{
			if (isGoVisible(go, offsetX, offsetY, ref scaledScreen)) 
			{
				int hashCode = go.GetHashCode();
				int spriteIndex = getAnimationListIndex (hashCode, 0);

				if (spriteIndex == -1)
				{
					if (!isInRequestList(hashCode))
					{
						requestAnimationSprite (go, gridIdx, hashCode, offsetX, offsetY);
					}
				}
				else
				{
					while (spriteIndex >= 0)
					{
						updateAnimationSprite (go, gridIdx, offsetX, offsetY, alpha, colorIndex, takeAnimationFromGo, ref mAnimations.array [spriteIndex]);
						spriteIndex = getAnimationListIndex (hashCode, spriteIndex + 1);
					}
				}

			}
		}

		#endregion

		#region Request handling

		/// <summary>
		/// Linear scan that stops at the first match.
		/// </summary>
		private bool isInRequestList (int id)
		{
			bool found = false;

			for (int i = 0; i < mAnimationRequestList.Length && !found; ++i) 
			{
				found = (mAnimationRequestList.array [i] == id);
			}

			return found;
		}

		/// <summary>
		/// Frees only the first matching slot, marking it -1 instead of shrinking the list, so the
		/// other pending ids stay where they are.
		/// </summary>
		private void removeFromRequestList (int id)
		{
			for (int i = 0; i < mAnimationRequestList.Length; ++i) 
			{
				if (mAnimationRequestList.array [i] == id)
				{
					mAnimationRequestList.array [i] = -1;
					return;
				}
			}
		}

		/// <summary>
		/// The list never shrinks; freed slots are filled first, and push happens only when none is
		/// free.
		/// </summary>
		private void addToRequestList (int id)
		{
			//Reuse a previoulsy requested element
			for (int i = 0; i < mAnimationRequestList.Length; ++i) 
			{
				if (mAnimationRequestList.array [i] == -1)
				{
					mAnimationRequestList.array [i] = id;
					return;
				}
			}

			//Add new request
			mAnimationRequestList.push (id);
		}

		/// <summary>
		/// The loader gets the map offset plus the caller's offset and adds go.mX itself, giving
		/// the same point isGoVisible tested. Layer 5, zIndex 0, the id as mainSpriteID and
		/// isVariation false are fixed, so animated assets start at a random frame.
		/// </summary>
		private void requestAnimationSprite (GO go, int id, int offsetX, int offsetY)
		{
			int gridIdx = getGridIdx (go, offsetX, offsetY);
			mGoSpritesLoader.addGo (go, id, mMapOffsetX + offsetX, mMapOffsetY + offsetY, 5, 0, gridIdx, (uint)id, false);

			addToRequestList (id);
		}

		/// <summary>
		/// Same as the GO request, with the caller's gridIdx and enabled true.
		/// </summary>
		private void requestAnimationSprite (GOSetItem go, int gridIdx, int id, int offsetX, int offsetY)
		{
			mGoSpritesLoader.addGOSetItem (go, id, mMapOffsetX + offsetX, mMapOffsetY + offsetY, 5, 0, gridIdx, (uint)id, false, true);

			addToRequestList (id);
		}

		#endregion

		#region Loading dynamic sprites

		/// <summary>
		/// Called by the loader for each loaded asset. Position is converted to display coordinates
		/// once. A SpriteContainer becomes a single still sprite, a variation request gets a fixed
		/// frame, and anything else becomes a running animation.
		/// </summary>
		private void loadedAsset(TextureContainer asset, int refId, int posX, int posY, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, byte defaultColorTransformIndex, int subtype, float variationFrame, bool isVariation, String name, bool enabled)
		{
			Configuration.Render renderConfig = Configuration.render;
			float x = posX * renderConfig.displayScale + renderConfig.displayOffsetX;
			float y = posY * renderConfig.displayScale + renderConfig.displayOffsetY;

			if (asset is SpriteContainer)
			{
				createSprite (asset, x, y, refId, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, name);
			}
			else if (isVariation)
			{
				createSpriteVariation (asset, x, y, subtype, (int)variationFrame, refId, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, name);
			}
			else
			{
				createSpriteAnimation (asset, x, y, subtype, variationFrame, refId, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, name, enabled);
			}

		}

		/// <summary>
		/// Builds a one-subtype, one-frame sprite set and caches it under the name on first use;
		/// animate stays false, so tickAnimations leaves the entry alone.
		/// </summary>
		private void createSprite(TextureContainer asset, float x, float y, int refId, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, string name)
		{
			SpriteContainer image = asset as SpriteContainer;
			DrawAnimation drawAnimation = new DrawAnimation();

			Sprite[][] spriteSubtypes = null;
			mSpriteCache.TryGetValue(name, out spriteSubtypes);

			if(spriteSubtypes == null)
			{
				spriteSubtypes = new Sprite[1][];
				spriteSubtypes[0] = new Sprite[1];
				initSprite(ref spriteSubtypes[0][0], image.entry, ref image.offset);
				mSpriteCache.Add(name, spriteSubtypes);
			}

			drawAnimation.animate = false;
			drawAnimation.spriteAnimation.initialize(x, y, 10.0f, 0, 0.0f, spriteSubtypes);
			drawAnimation.drawElement.initialize(refId, layer, zIndex, gridIdx, mainSpriteID, subSpriteID);
			mAnimations.pushRef(ref drawAnimation);
		}

		/// <summary>
		/// Clamps the request before use: an out-of-range subtype falls back to 0, and a frame past
		/// the end wraps, e.g. frame 12 of 5 frames becomes 2. The entry starts on that subtype and
		/// frame without animating.
		/// </summary>
		private void createSpriteVariation(TextureContainer asset, float x, float y, int subtype, int variationFrame, int refId, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, string name)
		{
			AnimationContainer imageAnimation = asset as AnimationContainer;

			int numSubtypes = imageAnimation.subtypes.Length;
			if(subtype < 0 || subtype >= numSubtypes)
			{
				subtype = 0;
			}

			if(variationFrame < 0 || variationFrame >= imageAnimation.subtypes[subtype].frames.Length)
			{
				variationFrame %= imageAnimation.subtypes[subtype].frames.Length;
			}

			DrawAnimation drawAnimation = new DrawAnimation();

			Sprite[][] spriteSubtypes = null;
			mSpriteCache.TryGetValue(name, out spriteSubtypes);

			//Loading sprite
			if(spriteSubtypes == null)
			{
				// Cache miss: builds Sprite arrays for every subtype and frame, so later entries
				// with this name can use any subtype.
				spriteSubtypes = new Sprite[numSubtypes][];
				for(int i=0; i<numSubtypes; ++i)
				{
					AnimationContainer.Subtype currentSubtype = imageAnimation.subtypes[i];

					int numFrames = currentSubtype.frames.Length;
					Sprite[] frames = new Sprite[numFrames];
					spriteSubtypes[i] = frames;

					for(int t=0; t<numFrames; ++t)
					{
						AnimationContainer.Subtype.Frame imageFrame = currentSubtype.frames[t];
						initSprite(ref frames[t], imageFrame.entry, ref imageFrame.offset);
					}
					
				}
				mSpriteCache.Add(name, spriteSubtypes);
			}


			//Setting sprite
			drawAnimation.spriteAnimation.initialize(x, y, 10.0f, subtype, variationFrame, spriteSubtypes);
			drawAnimation.animate = false;
			drawAnimation.drawElement.initialize(refId, layer, zIndex, gridIdx, mainSpriteID, subSpriteID);
			mAnimations.pushRef(ref drawAnimation);
		}

		/// <summary>
		/// Passes subtype and the fractional start frame straight to initialize and sets animate so
		/// tickAnimations advances the entry. Enabled selects 10 or 0 as the third argument, the
		/// same factor of 10 that updateAnimationSprite applies to animationSpeed.
		/// </summary>
		private void createSpriteAnimation(TextureContainer asset, float x, float y, int subtype, float variationFrame, int refId, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, string name, bool enabled)
		{
			AnimationContainer imageAnimation = asset as AnimationContainer;

			int numSubtypes = imageAnimation.subtypes.Length;
			Sprite[][] spriteSubtypes = null;
			mSpriteCache.TryGetValue(name, out spriteSubtypes);

			//Loading sprite
			if(spriteSubtypes == null)
			{
				spriteSubtypes = new Sprite[numSubtypes][];
				for(int i=0; i<numSubtypes; ++i)
				{
					AnimationContainer.Subtype currentSubtype = imageAnimation.subtypes[i];

					int numFrames = currentSubtype.frames.Length;
					Sprite[] frames = new Sprite[numFrames];
					spriteSubtypes[i] = frames;

					for(int t=0; t<numFrames; ++t)
					{
						AnimationContainer.Subtype.Frame imageFrame = currentSubtype.frames[t];
						initSprite(ref frames[t], imageFrame.entry, ref imageFrame.offset);
					}
				}
				mSpriteCache.Add(name, spriteSubtypes);
			}

			//Initializing sprite
			DrawAnimation drawAnimation = new DrawAnimation();
			drawAnimation.spriteAnimation.initialize(x, y, enabled ? 10.0f : 0.0f, subtype, variationFrame, spriteSubtypes);
			drawAnimation.animate = true;
			drawAnimation.drawElement.initialize(refId, layer, zIndex, gridIdx, mainSpriteID, subSpriteID);
			mAnimations.pushRef(ref drawAnimation);
		}

		/// <summary>
		/// Offset comes from the container frame and size from the texture entry; page, UV
		/// rectangle and flip flag select the texture region.
		/// </summary>
		private void initSprite(ref Sprite sprite, TextureEntry entry, ref Vector2 offset)
		{
			sprite.initialize (offset.x, offset.y, entry.size.x, entry.size.y);
			sprite.sprite_.set (entry.page, ref entry.uv, entry.flipped);
		}

		#endregion

		/// <summary>
		/// Overridable; by default converts the same pixel position used for visibility into a
		/// street grid index, without a border check.
		/// </summary>
		protected virtual int getGridIdx(GO go, int offsetX, int offsetY)
		{
			return Calculations.ConvertPixelPosToStreetGridPosNoBorderCheck (go.mX + mMapOffsetX + offsetX, go.mY + mMapOffsetY + offsetY);
		}

		/// <summary>
		/// Refreshes an existing entry each frame: subtype from the GO's SpriteLib, optional speed,
		/// display position, grid index, alpha and colour. It clears dirty so compressAnimationList
		/// keeps the entry.
		/// </summary>
		private void updateAnimationSprite(GO go, int offsetX, int offsetY, float alpha, int colorIndex, bool takeAnimationFromGo, ref DrawAnimation spriteAnimation)
		{
			int gridIdx = getGridIdx (go, offsetX, offsetY);

			SpriteLib sprite = go.getSprite ();
			spriteAnimation.spriteAnimation.currentSubtype = sprite.getSubType ();
			
			if (takeAnimationFromGo)
			{
				// Speed is the SpriteLib's animSpeed times 10, forced to 0 when wasAnimateCalled
				// returns false.
				float animSpeed = sprite.animSpeed * 10f;
				if (!sprite.wasAnimateCalled())
				{
					animSpeed = 0;
				}
				spriteAnimation.spriteAnimation.animationSpeed = animSpeed;
			}

			float posX = go.mX + mMapOffsetX + offsetX;
			float posY = go.mY + mMapOffsetY + offsetY;
			
			Configuration.Render renderConfig = Configuration.render;
			float x = posX * renderConfig.displayScale + renderConfig.displayOffsetX;
			float y = posY * renderConfig.displayScale + renderConfig.displayOffsetY;

			spriteAnimation.drawElement.gridIdx = (short)gridIdx;
			spriteAnimation.spriteAnimation.x = x;
			spriteAnimation.spriteAnimation.y = y;
			spriteAnimation.alpha = alpha;
			spriteAnimation.colorIndex = colorIndex;
			spriteAnimation.dirty = false;
		}

		/// <summary>
		/// Same refresh as the GO overload, but position comes from the item's own offsets and the
		/// grid index is the caller's.
		/// </summary>
		private void updateAnimationSprite(GOSetItem go, int gridIdx, int offsetX, int offsetY, float alpha, int colorIndex, bool takeAnimationFromGo, ref DrawAnimation spriteAnimation)
		{
			SpriteLib sprite = go.mSpriteLib;
			spriteAnimation.spriteAnimation.currentSubtype = sprite.getSubType ();
			
			if (takeAnimationFromGo)
			{
				float animSpeed = sprite.animSpeed * 10f;
				if (!sprite.wasAnimateCalled())
				{
					animSpeed = 0;
				}
				spriteAnimation.spriteAnimation.animationSpeed = animSpeed;
			}
			
			float posX = go.mOffsetX + mMapOffsetX + offsetX;
			float posY = go.mOffsetY + mMapOffsetY + offsetY;
			
			Configuration.Render renderConfig = Configuration.render;
			float x = posX * renderConfig.displayScale + renderConfig.displayOffsetX;
			float y = posY * renderConfig.displayScale + renderConfig.displayOffsetY;
			
			spriteAnimation.drawElement.gridIdx = (short)gridIdx;
			spriteAnimation.spriteAnimation.x = x;
			spriteAnimation.spriteAnimation.y = y;
			spriteAnimation.alpha = alpha;
			spriteAnimation.colorIndex = colorIndex;
			spriteAnimation.dirty = false;
		}

		/// <summary>
		/// Stable in-place removal of dirty entries. Example: dirty flags false, true, false move
		/// element 2 into slot 1 and set Length to 2, keeping the original order.
		/// </summary>
		private void compressAnimationList()
		{
			int numElements = mAnimations.Length;
			int newLength = 0;

			for(int i=0; i<numElements; ++i)
			{
				if(!mAnimations.array[i].dirty)
				{
					if(newLength != i)
					{
						mAnimations.array[newLength] = mAnimations.array [i];
					}
					
					newLength++;
				}
			}

			mAnimations.Length = newLength;
		}


		#region Maintain Sprites/Requests list
		/// <summary>
		/// Returns the first index at or after startIndex whose refId equals id, or -1; callers
		/// pass the previous hit plus one to visit every match.
		/// </summary>
		private int getAnimationListIndex (int id, int startIndex)
		{
			int index = -1;
			int numElements = mAnimations.Length;
			
			for (int i = startIndex; i < numElements && index == -1; ++i) 
			{
				if(mAnimations.array[i].drawElement.refId == id)
				{
					index = i;
				}
			}
			
			return index;
		}

		/// <summary>
		/// Every entry starts the frame dirty. Removing its refId from the request list clears
		/// requests whose assets have since arrived.
		/// </summary>
		private void flagAnimationsDirtyAndUpdateRequestList()
		{
			int numElements = mAnimations.Length;

			for(int i=0; i<numElements; ++i)
			{
				mAnimations.array[i].dirty = true;
				removeFromRequestList(mAnimations.array[i].drawElement.refId);
			}
		}

		#endregion

		/// <summary>
		/// Time.smoothDeltaTime is Unity's smoothed frame time in seconds; only entries with
		/// animate set advance, so still sprites and variations keep their frame.
		/// </summary>
		private void tickAnimations()
		{
			float mseconds = Time.smoothDeltaTime;
			int numAnimations = mAnimations.Length;
			
			for(int i=0; i<numAnimations; ++i)
			{
				if(mAnimations.array[i].animate)
				{
					mAnimations.array[i].spriteAnimation.advanceFrame(mseconds);
				}
			}
		}
	}
}
