/*
 * Gathers animated sprites each frame for ships, the ship controller's root building and the
 * entries of WallyController, then draws them ordered by y. updateAnimationSprites resets a
 * counter, lets the ship controller run its render pass with the root building detached, and
 * registers sprites through the base class's updateAnimationSprite. getGridIdx returns that
 * counter, so entries are indexed by the order in which they are registered. draw partly
 * bubble-sorts the base's mAnimations by y, looks up each entry's colour, and passes sprites
 * through one delegate to a single RenderBatcher with the layer's material.
 */
using System;
using System.Collections.Generic;
using com.alvoria.anno;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.go;
using com.alvoria.anno.go.sets;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.ship;
using com.alvoria.anno.wally;
using flash;
using RalroTix;
using RalroTix.Render;
using UnityEngine;
using Object = UnityEngine.Object;
using Sprite = RalroTix.Render.Sprite;

// package AOT::Render
namespace AOT.Render
{

	public class ShipLayer : DynamicAnimationLayer
	{
		/// <summary>
		/// Applied only to the root building's sprite; ships and wally entries use their own
		/// positions.
		/// </summary>
		private readonly int mBuildingOffsetX;
		private readonly int mBuildingOffsetY;
		private int mCurrentCounter;
		private Material mMaterial;
		private RenderBatcher mRenderBatcher;
		private IslandColorTransform mColorTransform;
		/// <summary>
		/// Created once in the constructor so draw reuses the same delegate for every sprite.
		/// </summary>
		private RefRefAction<Sprite, Color, float, float, float, float> mDrawSprite;
		
		public ShipLayer(Material material, IslandColorTransform colorTransform, int offsetX, int offsetY) : base(0, 0, 360, 32)
		{
			mBuildingOffsetX = offsetX;
			mBuildingOffsetY = offsetY;
			mMaterial = material;
			mRenderBatcher = new RenderBatcher();
			mDrawSprite = new RefRefAction<Sprite, Color, float, float, float, float>(drawSprite);
			mColorTransform = colorTransform;
		}
		
		/// <summary>
		/// Order matters: the counter is reset first, and updateShipLogic clears each ship's render
		/// flag and runs the controller's render pass before the ship loop, which only takes ships
		/// whose wasRenderCalled holds.
		/// </summary>
		public override void updateAnimationSprites(ref Rect scaledScreen)
		{
			mCurrentCounter = 0;
			
			Building lightHouse = updateShipLogic();
			updateAnimationSpritesLightHouse(lightHouse, ref scaledScreen);
			
			updateAnimationSpritesShips(ref scaledScreen);
			
			updateAnimationSpritesWallys(ref scaledScreen);
		}
		
		private void updateAnimationSpritesLightHouse(Building lightHouse, ref Rect scaledScreen)
		{
			if (lightHouse != null)
			{
				int colorTransformIndex = mColorTransform.getColorTransformIndexBuilding(lightHouse.mRenderMode);
				int hash = lightHouse.GetHashCode();
				updateAnimationSprite(lightHouse, hash, mBuildingOffsetX, mBuildingOffsetY, 1.0f, colorTransformIndex, false, ref scaledScreen);
				// The root building takes its own index before the ship layers are counted.
				mCurrentCounter++;
			}
		}
		
		/// <summary>
		/// Only ships that had a render call in this pass and have lastAlpha above zero are drawn;
		/// the ship the ShipProxy reports as active is drawn with render mode 6 for this call only,
		/// and its earlier mode is restored afterwards.
		/// </summary>
		private void updateAnimationSpritesShips(ref Rect scaledScreen)
		{
			Ship activeShip = null;
			ShipProxy shipProxy = ApplicationFacade.getInstance().retrieveProxy("ShipProxy") as ShipProxy;
			if (shipProxy != null)
			{
				activeShip = shipProxy.getCurrentlyActiveShip();
			}
			if (shipController != null && shipController.mShips_vector != null)
			{
				List<Ship> list = shipController.mShips_vector.getInternalList();
				for (int i = 0; i < list.Count; i++)
				{
					Ship ship = list[i];
					if (ship != null && ship.wasRenderCalled() && ship.lastAlpha > 0)
					{
						int oldRenderMode = ship.mRenderMode;
						if (ship == activeShip)
						{
							ship.mRenderMode = 6;
						}
						updateShipSprites(ship, ref scaledScreen);
						ship.mRenderMode = oldRenderMode;
					}
				}
			}
		}
		
		private void updateAnimationSpritesWallys(ref Rect scaledScreen)
		{
			if (@global.ui != null && WallyController.sWallies != null)
			{
				WallyController.renderPrepare((int)@global.ui.getGfxDeltaTicks());
				List<Wally> list = WallyController.sWallies.getInternalList();
				int wallyCount = list.Count;
				for (int j = 0; j < wallyCount; j++)
				{
					Wally wally = list[j];
					if (wally != null)
					{
						if (wally.mRemoveMe)
						{
							int blinkTime = wally.mBlinkTime;
							// Entries marked for removal blink: they are drawn only when blinkTime
							// * 8 / 1000 is odd, e.g. 130 gives 1 and is drawn, 260 gives 2 and is
							// skipped.
							if ((blinkTime * 8 / 1000 & 1) != 1)
							{
								continue;
							}
						}
						else if (!wally.mReference.active)
						{
							// Entries not being removed are skipped while their reference is
							// inactive.
							continue;
						}
						if (wally.mReference.definition.type == WallyType.ANIMATION)
						{
							if (wally.mAnimation != null)
							{
								int colorTransformIndex = mColorTransform.getColorTransformIndexWally();
								List<GOSetItem> goSetItems = wally.mAnimation.gOSet.mGOSetItem_vector.getInternalList();
								int count = goSetItems.Count;
								for (int k = 0; k < count; k++)
								{
									updateAnimationSprite(goSetItems[k], wally.mAnimation.pixelPos.x, wally.mAnimation.pixelPos.y, wally.mAnimation.gridPos, 1.0f, colorTransformIndex, false, ref scaledScreen);
								}
							}
						}
						else if (wally.mReference.definition.type == WallyType.BUILDING && wally.mBuilding != null)
						{
							int colorTransformIndex = mColorTransform.getColorTransformIndexWally();
							int hashCode = wally.mBuilding.GetHashCode();
							updateAnimationSprite(wally.mBuilding, hashCode, 0, 0, 1.0f, colorTransformIndex, false, ref scaledScreen);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Clears each ship's render flag, then calls renderShips with mRootBuilding set to null
		/// and restores it afterwards; that building is returned so it can be drawn as a separate
		/// sprite. Returns null when there is no controller.
		/// </summary>
		private static Building updateShipLogic()
		{
			Building lightHouse = null;
			if (shipController != null)
			{
				if (shipController.mShips_vector != null)
				{
					List<Ship> list = shipController.mShips_vector.getInternalList();
					for (int i = 0; i < list.Count; i++)
					{
						Ship ship = list[i];
						if (ship != null)
						{
							ship.resetRenderCalled();
						}
					}
				}
				Building rootBuilding = shipController.mRootBuilding;
				shipController.mRootBuilding = null;
				shipController.renderShips(0, 0, 0);
				shipController.mRootBuilding = rootBuilding;
				lightHouse = rootBuilding;
			}
			return lightHouse;
		}
		
		/// <summary>
		/// Ignores the GO and offsets; the index is the running counter kept by the update methods.
		/// </summary>
		protected override int getGridIdx(GO go, int offsetX, int offsetY)
		{
			return mCurrentCounter;
		}
		
		private void updateShipSprites(Ship ship, ref Rect scaledScreen)
		{
			// GO i of the current direction pairs with layer entry i; SKILL layers are drawn only
			// when the ship's task type falls in that layer's category.
			Vector<GO> goVector = (Vector<GO>)ship.mGoMap[ship.mDirInfo.direction];
			List<GO> list = goVector.getInternalList();
			int drawnCount = 0;
			for (int i = 0; i < list.Count; i++)
			{
				GO go = list[i];
				ShipLayerEntryDefinitionVO shipLayerEntryDefinitionVO = ship.mDirInfo.layer[i];
				if (shipLayerEntryDefinitionVO.type != ShipLayerType.SKILL || ship.isCategory(ship.mTaskType, shipLayerEntryDefinitionVO.taskCategory))
				{
					if (ship.checkIfLayerIsRendered(shipLayerEntryDefinitionVO))
					{
						int colorTransformIndex = mColorTransform.getColorTransformIndexBuilding(ship.mRenderMode);
						// Example: entity 3, layer 2, first drawn layer gives 3 * 1024 + 2 * 32 +
						// 0 = 3136; values stay distinct while layer index and drawn count are
						// below 32. lastAlpha 50 becomes an alpha of 0.5.
						int hash = (ship.mEntityNummer << 10) + (i << 5) + drawnCount++;
						updateAnimationSprite(go, hash, ship.mPositionX + shipLayerEntryDefinitionVO.deltaX, ship.mPositionY + shipLayerEntryDefinitionVO.deltaY, ship.lastAlpha * 0.01f, colorTransformIndex, false, ref scaledScreen);
					}
				}
				// The counter advances for every layer, drawn or not, so each layer keeps a fixed
				// index.
				mCurrentCounter++;
			}
		}
		
		public override void draw(float scale, float offsetX, float offsetY, ref Rect screen)
		{
			// At most ten bubble passes; a pair swaps only when the first y exceeds the next by
			// more than 10, so close y values keep their order, and each pass moves a sprite at
			// most one place toward the front.
			for (int i = 0; i < 10; i++)
			{
				bool sorted = true;
				for (int j = 0; j < mAnimations.Length - 1; j++)
				{
					DynamicAnimationLayer.DrawAnimation drawAnimation = mAnimations.array[j];
					DynamicAnimationLayer.DrawAnimation nextDrawAnimation = mAnimations.array[j + 1];
					if (drawAnimation.spriteAnimation.y > nextDrawAnimation.spriteAnimation.y + 10f) 
					{
						sorted = false;
						mAnimations.array[j] = nextDrawAnimation;
						mAnimations.array[j + 1] = drawAnimation;
					}
				}
				if (sorted)
				{
					break;
				}
			}
			Color col = default(Color);
			for (int k = 0; k < mAnimations.Length; k++)
			{
				// col is filled from the entry's colour index before its sprite is drawn.
				mColorTransform.getColorTransform(mAnimations.array[k].colorIndex, ref col);
				mAnimations.array[k].spriteAnimation.applyToCurrentSprite(mDrawSprite, ref col, scale, mAnimations.array[k].spriteAnimation.x + offsetX, mAnimations.array[k].spriteAnimation.y + offsetY, mAnimations.array[k].alpha);
			}
			mRenderBatcher.endRendering();
		}
		
		/// <summary>
		/// The sprite's own x and y are added to the animation position; scale and alpha are passed
		/// through unchanged.
		/// </summary>
		private void drawSprite(ref Sprite sprite, ref Color col, float scale, float x, float y, float alpha)
		{
			sprite.sprite_.draw(mRenderBatcher, mMaterial, ref col, scale, sprite.x + x, sprite.y + y, 0f, 0f, sprite.width, sprite.height, alpha);
		}
		
		private static ShipController shipController
		{
			get
			{
				// Null when no UI exists, which makes every ship step above skip its work.
				return (@global.ui != null) ? @global.ui.mShipController : null;
			}
		}
		
	}
}
