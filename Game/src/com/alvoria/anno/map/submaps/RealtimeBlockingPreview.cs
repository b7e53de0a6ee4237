using System.Collections.Generic;
using com.alvoria.anno.blocking;
using com.alvoria.anno.enums;
using com.alvoria.anno.go;

namespace com.alvoria.anno.map.submaps
{
	/// <summary>
	/// Shows, while a building or street is being placed, which cells under it are free and which
	/// are blocked: the cells get mBlockingPreview PREVIEW_FREE or PREVIEW_BLOCKED until the preview
	/// is reset, and the block cursor is drawn on each of them (red for blocked, green for free),
	/// which the island's grid layer shows.
	/// </summary>
	public class RealtimeBlockingPreview : flash.Object
	{
		public const int PREVIEW_NONE = 0;
		public const int PREVIEW_FREE = 1;
		public const int PREVIEW_BLOCKED = 2;

		private GeneralInterface mGeneralInterface;
		private Building mBuilding;
		private bool mStreet;
		private readonly List<int> mMarkedCells = new List<int>();

		public RealtimeBlockingPreview(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		public virtual void initPreviewOfBlockedAreasAroundGridPosForBuilding(Building _building)
		{
			resetPreviewOfBlockedAreas();
			mBuilding = _building;
			mStreet = false;
		}

		public virtual void initPreviewOfBlockedAreasAroundGridPosForStreet()
		{
			resetPreviewOfBlockedAreas();
			mBuilding = null;
			mStreet = true;
		}

		/// <summary>
		/// Marks the footprint of the building being placed, standing at the cell.
		/// </summary>
		public virtual void renderBlockedAreasAroundGridPosForBuilding(int _grid)
		{
			clearMarks();
			if (mBuilding != null)
			{
				markFootprint(mBuilding, _grid);
			}
		}

		public virtual void renderBlockedAreasAroundGridPosForCurrentlySelectedBuilding()
		{
			clearMarks();
			Building building = mGeneralInterface.mCurrentlySelectededBuilding;
			if (building != null)
			{
				markFootprint(building, building.getBuildingGrid());
			}
		}

		/// <summary>
		/// Marks the cell a street piece would go on.
		/// </summary>
		public virtual void renderBlockedAreasAroundGridPosForStreet(int _grid)
		{
			clearMarks();
			if (!mStreet || !Calculations.isGridInsideMap(_grid))
			{
				return;
			}
			IsoDataMap map = mGeneralInterface.mIsoDataMap;
			mark(_grid, map.IsBlockedSafe(_grid) || map.isFogAtGridPosition(_grid));
		}

		private void markFootprint(Building _building, int _grid)
		{
			bool blocked = Blocking.checkBuildingBlocking(mGeneralInterface, _building, _grid) != CURSOR_VALID.OK;
			foreach (int cell in Blocking.getBlockedGridIndices(_building.mBlockingDefinition, _grid))
			{
				if (cell != Calculations.INVALID_GRID)
				{
					mark(cell, blocked);
				}
			}
		}

		private void mark(int _grid, bool _blocked)
		{
			IsoElement element = mGeneralInterface.mIsoDataMap.mIsoMap_list[_grid];
			element.mBlockingPreview = _blocked ? PREVIEW_BLOCKED : PREVIEW_FREE;
			element.dirty = true;
			mMarkedCells.Add(_grid);
			mGeneralInterface.mIsoDataMap.needsUpdate = true;
			nlib.PosInt position = Calculations.getPixelPosFromStreetGridPos(_grid);
			nlib.ClippingRectangle mapPos = mGeneralInterface.mIsoDataMap.mMapPos;
			mGeneralInterface.mBlockcursor.mSprite.renderSubTypeAndFrameCopyPixel(position.x + mapPos.minX, position.y + mapPos.minY, _blocked ? 0 : 1, 0);
		}

		private void clearMarks()
		{
			foreach (int grid in mMarkedCells)
			{
				IsoElement element = mGeneralInterface.mIsoDataMap.mIsoMap_list[grid];
				element.mBlockingPreview = PREVIEW_NONE;
				element.dirty = true;
			}
			mMarkedCells.Clear();
		}

		public virtual void resetPreviewOfBlockedAreas()
		{
			clearMarks();
			mBuilding = null;
			mStreet = false;
		}
	}
}
