using System.Collections.Generic;
using com.alvoria.anno.go;
using com.alvoria.anno.nlib;

namespace com.alvoria.anno.map
{
	/// <summary>
	/// The markers the advisor puts on the map: arrows (at a cell, a screen position or a GUI
	/// element) and ghost buildings, streets and cell lists that show where to build. They are
	/// hidden until made visible; render collects the visible ghosts for drawing into mRenderList.
	/// </summary>
	public class MapMarkerManager : flash.Object
	{
		public List<GO> mRenderList = new List<GO>();

		private GeneralInterface mGeneralInterface;
		private readonly List<MapMarkerItem> mItems = new List<MapMarkerItem>();
		private int mGotoIndex = -1;

		public MapMarkerManager(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		public virtual void addArrowToGridPos(int _grid, ref PosInt _offset, int _visual, bool _restrictBlocking)
		{
			MapMarkerItem item = new MapMarkerItem();
			item.setMapMarkerFromGridPos(_grid, null, _offset, 0, MapMarkerItem.ANIMATE_DOWN);
			item.mAllowAsGotoPosition = true;
			mItems.Add(item);
		}

		public virtual void addArrowToScreenPos(int _x, int _y, ref PosInt _offset, int _visual)
		{
			MapMarkerItem item = new MapMarkerItem();
			item.mType = MapMarkerItem.TYPE_SCREEN_POS;
			item.mPos = new PosInt(_x, _y);
			item.mAllowAsGotoPosition = false;
			mItems.Add(item);
		}

		public virtual void addArrowToGuiElement(string _guiElement, ref PosInt _offset, int _visual)
		{
			MapMarkerItem item = new MapMarkerItem();
			item.mType = MapMarkerItem.TYPE_GUI_POS;
			item.mGuiElementString = _guiElement;
			item.mPos = new PosInt(_offset.x, _offset.y);
			item.mAllowAsGotoPosition = false;
			mItems.Add(item);
		}

		/// <summary>
		/// A ghost of the named building at the cell; nothing when the building graphics are
		/// unknown.
		/// </summary>
		public virtual void addGhostObjectToGridPos(int _grid, ref PosInt _offset, string _buildingName)
		{
			Building ghost = Building.createFromString(@global.buildingGroup, _buildingName);
			if (ghost == null)
			{
				return;
			}
			MapMarkerItem item = new MapMarkerItem();
			item.setMapMarkerFromGhostBuilding(_grid, ghost, _offset);
			mItems.Add(item);
		}

		public virtual void addGhostStreetToGridPos(string _streetName, int _startGrid, int _endGrid)
		{
			MapMarkerItem item = new MapMarkerItem();
			item.setMapMarkerFromGhostStreet(_streetName, _startGrid, _endGrid);
			mItems.Add(item);
		}

		/// <summary>
		/// Ghosts on the cells that are the keys of _grids.
		/// </summary>
		public virtual void addGhostGridList(flash.Object _grids)
		{
			MapMarkerItem item = new MapMarkerItem();
			item.setMapMarkerFromGridObject(_grids);
			item.mAllowAsGotoPosition = false;
			mItems.Add(item);
		}

		/// <summary>
		/// Shows or hides every marker of the type (MapMarkerItem.TYPE_...).
		/// </summary>
		public virtual void setVisibilityElement(int _type, bool _visible)
		{
			foreach (MapMarkerItem item in mItems)
			{
				if (item.mType == _type)
				{
					item.setVisibility(_visible);
				}
			}
		}

		public virtual void setVisibilityElementOnGridPos(int _type, int _grid, bool _visible)
		{
			foreach (MapMarkerItem item in mItems)
			{
				if (item.mType == _type && item.mGridPos == _grid)
				{
					item.setVisibility(_visible);
				}
			}
		}

		public virtual void setVisibilityForStartAndEndGridPos(int _type, int _startGrid, int _endGrid, bool _visible)
		{
			foreach (MapMarkerItem item in mItems)
			{
				if (item.mType == _type && item.mGridPos == _startGrid && item.mEndGridPos == _endGrid)
				{
					item.setVisibility(_visible);
				}
			}
		}

		public virtual void setAllGhostStreetMapMakerElementsToInvisible()
		{
			setVisibilityElement(MapMarkerItem.TYPE_GHOST_STREET, false);
		}

		public virtual void refreshVisibilityOfMapMakerElements()
		{
			mGeneralInterface.mIsoDataMap.needsUpdate = true;
		}

		/// <summary>
		/// Removes every marker the advisor set (arrows and ghosts); a ghost of a building being
		/// moved stays.
		/// </summary>
		public virtual void removeAllArrows()
		{
			removeWhere(item => item.mType != MapMarkerItem.TYPE_MOVE_BUILDING_GHOST_BUILDING);
			mGotoIndex = -1;
		}

		public virtual void removeMoveGhostBuilding()
		{
			removeWhere(item => item.mType == MapMarkerItem.TYPE_MOVE_BUILDING_GHOST_BUILDING);
		}

		private void removeWhere(System.Predicate<MapMarkerItem> _match)
		{
			foreach (MapMarkerItem item in mItems.FindAll(_match))
			{
				item.remove();
			}
			mItems.RemoveAll(_match);
		}

		/// <summary>
		/// Scrolls to the next marker that may be gone to, round the list.
		/// </summary>
		public virtual void gotoNextPosition()
		{
			for (int tries = 0; tries < mItems.Count; tries++)
			{
				mGotoIndex = (mGotoIndex + 1) % mItems.Count;
				MapMarkerItem item = mItems[mGotoIndex];
				if (item.mAllowAsGotoPosition && Calculations.isGridInsideMap(item.mGridPos))
				{
					mGeneralInterface.scrollToGrid(item.mGridPos);
					return;
				}
			}
		}

		public virtual void renderCompute()
		{
			foreach (MapMarkerItem item in mItems)
			{
				item.compute();
			}
		}

		public virtual void render()
		{
			mRenderList.Clear();
			foreach (MapMarkerItem item in mItems)
			{
				item.render(ref mRenderList);
			}
		}
	}
}
