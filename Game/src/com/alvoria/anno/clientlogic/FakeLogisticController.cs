using com.alvoria.anno.clientlogic.enums;
using com.alvoria.anno.components;
using com.alvoria.anno.influencearea;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Logistics at an island that is not the player's (an NPC island), to make it look alive:
	/// while such an island is shown, each carrier path the island holds (its NPC path cache) is
	/// walked to and fro by a unit of the island, which is not drawn. Leaving the island ends them.
	/// </summary>
	public class FakeLogisticController : flash.Object
	{
		public flash.Vector<FakeLogisticEntry> mEntries = new flash.Vector<FakeLogisticEntry>();

		public virtual void initIsland()
		{
			leaveIsland();
			foreach (com.alvoria.anno.component.ComponentVO component in @global.ui.mComponentController.getComponentDataList(ComponentTypes.NPC_PATH_CACHE))
			{
				NPCPathInformationVO run = component as NPCPathInformationVO;
				if (run == null || run.path == null || run.path.Length == 0)
				{
					continue;
				}
				FakeLogisticEntry entry = new FakeLogisticEntry();
				entry.mId = run.entityNr;
				entry.mLastRun = run;
				entry.mBuilding = BuildingController.getBuildingFromEntityId(run.parentEntityNr);
				entry.mMapUnit = @global.ui.mMapUnitController.addWalker(UNIT_MOVEMENT_TYPE.WALK_ON_PATH_RETURN, run.path, run.path[0]);
				mEntries.push(entry);
			}
		}

		public virtual void leaveIsland()
		{
			foreach (FakeLogisticEntry entry in mEntries)
			{
				@global.ui.mMapUnitController.remove(entry.mMapUnit);
			}
			mEntries.length = 0;
		}
	}
}
