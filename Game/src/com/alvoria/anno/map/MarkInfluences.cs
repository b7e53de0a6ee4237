using com.alvoria.anno.building;
using com.alvoria.anno.enums;
using com.alvoria.anno.go;

namespace com.alvoria.anno.map
{
	/// <summary>
	/// Marks which landscape resources (cells with an external resource) lie in the area of a
	/// building: each such cell counts the buildings whose area covers it
	/// (IsoElement.mExternalResourceUsageCounter), so a new building can see what is still free.
	/// It also shows the residences while the inhabitants trend is looked at.
	/// </summary>
	public class MarkInfluences : flash.Object
	{
		private GeneralInterface mGeneralInterface;
		private int mLastLandscapeGridId = Table.CURSOR_INVALID_POS;
		private readonly System.Collections.Generic.List<Building> mLandscapePreviewBuildings = new System.Collections.Generic.List<Building>();

		public MarkInfluences(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		/// <summary>
		/// Marks the areas of all buildings on the map from scratch.
		/// </summary>
		public virtual void initMarkAllInfluencedLandscapes()
		{
			unmarkAllInfluencedLandscapes();
			foreach (Building building in mGeneralInterface.mIsoDataMap.getBuildings_vector())
			{
				markArea(building, 1);
			}
		}

		/// <summary>
		/// Counts the building's area in when it was set, out when it was erased (or picked up).
		/// </summary>
		public virtual void markAllInfluencedLandscapesSetOrEraseBuilding(Building _building, int _mode)
		{
			if (_mode == INFLUENCEAREA_MODE.PLAYER_HAS_SET_A_BUILDING)
			{
				markArea(_building, 1);
			}
			else if (_mode == INFLUENCEAREA_MODE.PLAYER_HAS_ERASED_A_BUILDING)
			{
				markArea(_building, -1);
			}
		}

		private void markArea(Building _building, int _delta)
		{
			foreach (IsoElement element in getAreaElements(_building))
			{
				if (element.mExternalResourceTyp != 0)
				{
					element.mExternalResourceUsageCounter = System.Math.Max(0, element.mExternalResourceUsageCounter + _delta);
					element.dirty = true;
				}
			}
			mGeneralInterface.mIsoDataMap.needsUpdate = true;
		}

		/// <summary>
		/// The cells of the building's area that lie on the map; none for a building without area.
		/// </summary>
		private System.Collections.Generic.IEnumerable<IsoElement> getAreaElements(Building _building)
		{
			return mGeneralInterface.mIsoDataMap.getIsoElementsInArea(_building.getBuildingGrid(), _building.getAreaRadius());
		}

		/// <summary>
		/// Forgets the last calculation of the landscape areas: the buildings it changed get their
		/// efficiency back, and the next calculation runs even if the cursor has not moved.
		/// </summary>
		public virtual void resetLastLandscapeGridId()
		{
			mLastLandscapeGridId = Table.CURSOR_INVALID_POS;
			foreach (Building building in mLandscapePreviewBuildings)
			{
				building.setExternalResourceEfficiencyNotCapped(building.getBackupExternalResourceEfficiencyNotCapped());
			}
			mLandscapePreviewBuildings.Clear();
		}

		/// <summary>
		/// Shows what a preview (a road being laid, a building being set) takes from the producing
		/// buildings around it: a resource cell whose landscape is hidden while no street or building
		/// stands on it yet is lost to every building whose area covers it, and the building's
		/// efficiency drops by that cell's share of its area (the measure updateExternalPlacementState
		/// uses). Runs again only when the cursor moved or the obstacles changed.
		/// </summary>
		public virtual void calculateLandscapeInfluenceAreas()
		{
			Cursor cursor = mGeneralInterface.mCurrentCursor;
			int grid = cursor.getGridPosition();
			if (grid == mLastLandscapeGridId && !cursor.mObstacleschanged)
			{
				return;
			}
			mLastLandscapeGridId = grid;
			foreach (Building building in mGeneralInterface.mIsoDataMap.getBuildings_vector())
			{
				if (building.getExternalResourceEfficiency() == -1)
				{
					continue;
				}
				int cells = 0;
				int lost = 0;
				foreach (IsoElement element in getAreaElements(building))
				{
					cells++;
					if (element.mExternalResourceTyp != 0 && isLandscapeCoveredByPreview(element))
					{
						lost++;
					}
				}
				bool previewed = mLandscapePreviewBuildings.Contains(building);
				if (lost == 0)
				{
					if (previewed)
					{
						building.setExternalResourceEfficiencyNotCapped(building.getBackupExternalResourceEfficiencyNotCapped());
						mLandscapePreviewBuildings.Remove(building);
					}
					continue;
				}
				if (!previewed)
				{
					building.prepareExternalStateForBuildingPlacement();
					mLandscapePreviewBuildings.Add(building);
				}
				double efficiency = building.getBackupExternalResourceEfficiencyNotCapped() - 100d * lost / cells;
				building.setExternalResourceEfficiencyNotCapped(System.Math.Max(0d, efficiency));
			}
		}

		private static bool isLandscapeCoveredByPreview(IsoElement _element)
		{
			return _element.mFreeObjectContainer != null && _element.mFreeObjectContainer.mHidden != 0
				&& _element.mStreet == null && _element.mBuilding == null;
		}

		public virtual void unmarkAllInfluencedLandscapes()
		{
			foreach (IsoElement element in mGeneralInterface.mIsoDataMap.mIsoMap_list)
			{
				if (element.mExternalResourceUsageCounter != 0)
				{
					element.mExternalResourceUsageCounter = 0;
					element.dirty = true;
				}
			}
			mGeneralInterface.mIsoDataMap.needsUpdate = true;
		}

		/// <summary>
		/// Shows every residence in the influence colours.
		/// </summary>
		public virtual void showInhabitantsTrend()
		{
			foreach (Building building in mGeneralInterface.mIsoDataMap.getBuildings_vector())
			{
				if (building.getBuildingType() == BuildingType.Residence)
				{
					building.mRenderMode = Building.RENDER_MODE_INFLUENCE;
				}
			}
		}

		public virtual void unmarkAllInfluencedBuildings()
		{
			foreach (Building building in mGeneralInterface.mIsoDataMap.getBuildings_vector())
			{
				if (building.mRenderMode == Building.RENDER_MODE_INFLUENCE)
				{
					building.mRenderMode = Building.RENDER_MODE_NORMAL;
				}
			}
		}
	}
}
