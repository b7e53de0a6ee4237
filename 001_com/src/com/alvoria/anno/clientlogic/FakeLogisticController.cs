using System.Collections.Generic;
using com.alvoria.anno.go;
using com.alvoria.anno.map;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Logistics runs at an island that is not the player's (an NPC island): every building with a
	/// production sends its carrier out in turn, once per MIN_DELAY_SECONDS at the earliest.
	/// </summary>
	public class FakeLogisticController : flash.Object
	{
		public const int MIN_DELAY_SECONDS = 10;

		private GeneralInterface mGeneralInterface;
		private readonly List<FakeLogisticEntry> mEntries = new List<FakeLogisticEntry>();

		public FakeLogisticController(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		public virtual void initIsland()
		{
			leaveIsland();
			int now = mGeneralInterface.getCurrentlyVisibleZoneTime();
			int id = 0;
			foreach (Building building in mGeneralInterface.mIsoDataMap.getBuildings_vector())
			{
				if (building.mBuildingDefinition == null || building.mBuildingDefinition.definitionProductionID <= 0)
				{
					continue;
				}
				FakeLogisticEntry entry = new FakeLogisticEntry();
				entry.mBuilding = building;
				entry.mId = id;
				entry.mMinDelay = MIN_DELAY_SECONDS;
				// Spread the first runs so the carriers do not all start together.
				entry.mNextUpdate = now + id % MIN_DELAY_SECONDS;
				mEntries.Add(entry);
				id++;
			}
		}

		public virtual void leaveIsland()
		{
			mEntries.Clear();
		}

		public virtual void compute()
		{
			int now = mGeneralInterface.getCurrentlyVisibleZoneTime();
			foreach (FakeLogisticEntry entry in mEntries)
			{
				if (now >= entry.mNextUpdate)
				{
					entry.mNextUpdate = now + entry.mMinDelay;
				}
			}
		}
	}
}
