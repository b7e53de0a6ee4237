/*
 * Draws a preview of game objects on an island render: a single client object, a list of map
 * markers, or a road to build or delete. Every preview setter rebuilds one GoSprites set through
 * prepareGoSprites, which clears the previous preview first, so only one kind of preview exists at
 * a time. update and draw do nothing with sprites until a setter has run, and draw adds the stored
 * client offset to the caller's offset. The layer also checks a road against the island's iso data
 * map and, when no cell is blocked, places it and refreshes that map.
 */
using System;
using System.Collections.Generic;
using com.alvoria.anno.go;
using com.alvoria.anno.map;
using com.alvoria.anno.nlib;
using RalroTix;
using RalroTix.Render;
using UnityEngine;
using Object = UnityEngine.Object;

// package AOT::Render
namespace AOT.Render
{
	
	public class PlacementLayer : RalroTix.Render.ILayer
	{
		private readonly IslandRender mIslandRender;
		
		private GoSprites mGoSprites;
		private List<GO> mCurrentGoList;
		private GO mClientGo;
		private int mClientGoOffsetX;
		private int mClientGoOffsetY;
		
		private RenderBatcher mRenderBatcher;
		
		private Color mTint = Color.white;
		
		
		
		public PlacementLayer(IslandRender islandRender)
		{
			mIslandRender = islandRender;
			mRenderBatcher = new RenderBatcher();
		}
		
		public bool hide
		{
			get;
			set;
		}
		
		/// <summary>
		/// Resets the cached client object first, so setSingleClientGO rebuilds the sprites even
		/// when the same GO is passed again.
		/// </summary>
		public void forceSingleClientGO(GO go, Coordinate coord)
		{
			mClientGo = null;
			setSingleClientGO(go, coord);
		}
		
		/// <summary>
		/// Sprites are rebuilt only when the object changes, but the offset is refreshed on every
		/// call, so moving the same object just shifts where it is drawn.
		/// </summary>
		public void setSingleClientGO(GO go, Coordinate coord)
		{
			if (mClientGo != go)
			{
				prepareGoSprites(1);
				updateSingleClientGO(go);
			}
			setOffsets(ref coord);
		}
		
		private void updateSingleClientGO(GO go)
		{
			setSingleGO(go, 0, 0, false);
			mClientGo = go;
		}
		
		private void setSingleGO(GO go, int offsetX, int offsetY, bool isVariation)
		{
			mGoSprites.addGo(go, go.GetHashCode(), offsetX, offsetY, 0, 0, 0, 0, isVariation);
		}
		
		/// <summary>
		/// Offsets are kept in display-scaled units, e.g. with a display scale of 2, coord (10, 5)
		/// gives 20 and 10; the int cast truncates any fraction.
		/// </summary>
		private void setOffsets(ref Coordinate coord)
		{
			mClientGoOffsetX = (int)(coord.x * Configuration.render.displayScale);
			mClientGoOffsetY = (int)(coord.y * Configuration.render.displayScale);
		}
		
		public void setStreetDeletePreview(List<Street> road)
		{
			prepareGoSprites(road.Count);
			
			for (int i = 0; i < road.Count; i++)
			{
				Street st = road[i];
				mGoSprites.addGo(st, st.GetHashCode(), 0, 0, 0, 0, 0, (uint)i, true);
			}
		}
		
		/// <summary>
		/// Rebuilds the marker sprites when the global ghost alpha has changed, when no list is
		/// cached, or when the new list differs in length or in any element by reference; otherwise
		/// the existing sprites are kept. A changed alpha also resets the tint to mid grey with
		/// that alpha, replacing any colour given to setTint.
		/// </summary>
		public void setGOListMapMarker(List<GO> _goList)
		{
			float alpha = (float)GeneralInterface.sDynamicAdvisorGhostBuildingColorTransform.alphaMultiplier;
			bool update = false;
			if (alpha != mTint.a)
			{
				update = true;
				mTint.a = alpha;
				mTint.r = 0.5f;
				mTint.g = 0.5f;
				mTint.b = 0.5f;
			}
			else if (mCurrentGoList != null)
			{
				if (_goList.Count != mCurrentGoList.Count)
				{
					update = true;
				}
				else
				{
					for (int i = 0; i < _goList.Count; ++i)
					{
						if (_goList[i] != mCurrentGoList[i])
						{
							update = true;
						}
					}
				}
			}
			else
			{
				update = true;
			}
			if (update)
			{
				prepareGoSprites(_goList.Count);
				// A new list is built rather than keeping the caller's, so later edits to the
				// caller's list show up as differences on the next call.
				mCurrentGoList = new List<GO>(_goList.Count);
				for (int i = 0; i < _goList.Count; ++i)
				{
					GO go = _goList[i];
					mCurrentGoList.Add(go);
					mGoSprites.addGo(go, go.GetHashCode(), 0, 0, 0, 0, 0, (uint)i, true);
				}
			}
		}
		
		public void setStreetPreview(List<Street> road)
		{
			prepareGoSprites(road.Count);
			
			for (int i = 0; i < road.Count; i++)
			{
				Street st = road[i];
				IsoElement isoElement = mIslandRender.getIsoDataMap().mIsoMap_list[st.getGridPos()];
				// A street is previewed only where its cell has no street, or where its definition
				// value is at least the existing street's; it is offset by the negated minimum of
				// the map's clip rectangle.
				if (isoElement == null || isoElement.mStreet == null || st.getStreetDefinition() >= isoElement.mStreet.getStreetDefinition())
				{
					mGoSprites.addGo(st, st.GetHashCode(), -clipRect.minX, -clipRect.minY, 0, 0, 0, (uint)i, true);
				}
			}
		}
		
		/// <summary>
		/// Every preview setter comes through here, so clear drops the old sprites, cached list,
		/// client object and offsets before a set of the given capacity is created.
		/// </summary>
		private void prepareGoSprites(int count)
		{
			clear();
			mGoSprites = new GoSprites(count);
		}
		
		private ClippingRectangle clipRect
		{
			get { return mIslandRender.getIsoDataMap().mMapPos; }
		}
		
		public void clear()
		{
			mGoSprites = null;
			mCurrentGoList = null;
			mClientGo = null;
			mClientGoOffsetX = 0;
			mClientGoOffsetY = 0;
		}
		
		public void update(float scale, float offsetX, float offsetY, ref Rect screen)
		{
			if (mGoSprites != null)
			{
				mGoSprites.update();
			}
		}
		
		public void draw(float scale, float offsetX, float offsetY, ref Rect screen)
		{
			if (mGoSprites != null)
			{
				Material material = landscape.renderPlacement;
				mGoSprites.draw(mRenderBatcher, material, ref mTint, scale, offsetX + mClientGoOffsetX, offsetY + mClientGoOffsetY);
			}
			
			// endRendering runs even when there are no sprites, so the batcher is ended on every
			// draw.
			mRenderBatcher.endRendering();
		}
		
		private static IslandMaterials.Landscape landscape
		{
			get { return IslandMaterials.@global.landscape; }
		}
		
		public bool isRoadPlacementBlocked(List<Street> road)
		{
			// A null or empty road counts as blocked, so placeRoad refuses it.
			if (road == null || road.Count == 0) return true;
			
			for (int i = 0; i < road.Count; ++i)
			{
				if (isStreetPlacementBlocked(road[i].getGridPos()))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Indices outside 0 to GRID_SIZE - 1 are blocked; inside, a cell is blocked when it
		/// reports blocked, lies on a fog border, or is undiscovered.
		/// </summary>
		public bool isStreetPlacementBlocked(int gridIndex)
		{
			bool blocked = true;
			
			if (gridIndex >= 0 && gridIndex < com.alvoria.anno.Calculations.GRID_SIZE)
			{
				IsoElement isoElement = mIslandRender.getIsoDataMap().mIsoMap_list[gridIndex];
				blocked = isoElement.isBlocked() || isoElement.mFogBorder != 0 || !isoElement.isDiscovered();
			}
			
			return blocked;
		}
		
		public bool placeRoad(List<Street> road)
		{
			// Streets are placed only after every one passes the check; afterwards the iso data
			// map is updated so later checks and previews see the new road.
			if (isRoadPlacementBlocked(road)) return false;
			
			Street.placeRoad(road);
			mIslandRender.updateIsoDataMap(true);
			
			return true;
		}
		
		/// <summary>
		/// Premultiplies the colour by its alpha, e.g. (1, 0.5, 0, 0.5) becomes (0.5, 0.25, 0,
		/// 0.5).
		/// </summary>
		public void setTint(Color color)
		{
			mTint = color;
			float alpha = mTint.a;
			mTint.r *= alpha;
			mTint.g *= alpha;
			mTint.b *= alpha;
		}
	
	}

}
