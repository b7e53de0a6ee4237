using System.Collections.Generic;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.map;
using com.alvoria.anno.ship;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Ships that come and go at an island that is not the player's (an NPC island), to make it look
	/// alive. While the island is shown, each of its ship slots is visited in turn: a ship arrives,
	/// stays SHIP_STAY_SECONDS and sails off again.
	/// </summary>
	public class FakeShipController : flash.Object
	{
		public const int SHIP_STAY_SECONDS = 60;

		private GeneralInterface mGeneralInterface;
		private readonly List<ShipSlotVO> mSlots = new List<ShipSlotVO>();
		private int mCurrentSlot = -1;
		private int mNextChange;

		public FakeShipController(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		public virtual void initIsland()
		{
			leaveIsland();
			foreach (ComponentVO component in mGeneralInterface.mComponentController.getComponentDataList(ComponentTypes.SHIP_SLOT))
			{
				ShipSlotVO slot = component as ShipSlotVO;
				if (slot != null)
				{
					mSlots.Add(slot);
				}
			}
			mNextChange = mGeneralInterface.getCurrentlyVisibleZoneTime();
		}

		public virtual void leaveIsland()
		{
			mSlots.Clear();
			mCurrentSlot = -1;
		}

		public virtual void compute()
		{
			if (mSlots.Count == 0)
			{
				return;
			}
			int now = mGeneralInterface.getCurrentlyVisibleZoneTime();
			if (now >= mNextChange)
			{
				mCurrentSlot = (mCurrentSlot + 1) % mSlots.Count;
				mNextChange = now + SHIP_STAY_SECONDS;
			}
		}
	}
}
