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
			int radius = _building.getAreaRadius();
			int grid = _building.getBuildingGrid();
			if (radius <= 0 || !Calculations.isGridInsideMap(grid))
			{
				return;
			}
			IsoElement[] map = mGeneralInterface.mIsoDataMap.mIsoMap_list;
			RalroTix.Coordinate centre = Calculations.convertGridIndexToIsoPos(grid);
			for (int dy = -radius; dy <= radius; dy++)
			{
				for (int dx = -radius; dx <= radius; dx++)
				{
					if (!Calculations.isGridXYInsideMap(centre.x + dx, centre.y + dy))
					{
						continue;
					}
					IsoElement element = map[Calculations.convertIsoPosToGridIndex(centre.x + dx, centre.y + dy)];
					if (element.mExternalResourceTyp != 0)
					{
						element.mExternalResourceUsageCounter = System.Math.Max(0, element.mExternalResourceUsageCounter + _delta);
						element.dirty = true;
					}
				}
			}
			mGeneralInterface.mIsoDataMap.needsUpdate = true;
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
