using com.alvoria.anno.components;
using com.alvoria.anno.ship;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Ships that come and go at an island that is not the player's (an NPC island), to make it look
	/// alive: while such an island is shown, its ship slots are the berths they lie at. No ship is
	/// drawn.
	/// </summary>
	public class FakeShipController : flash.Object
	{
		public flash.Vector<ShipSlotVO> mBerths = new flash.Vector<ShipSlotVO>();

		public virtual void initIsland()
		{
			leaveIsland();
			foreach (com.alvoria.anno.component.ComponentVO component in @global.ui.mComponentController.getComponentDataList(ComponentTypes.SHIP_SLOT))
			{
				mBerths.push(component as ShipSlotVO);
			}
		}

		public virtual void leaveIsland()
		{
			mBerths.length = 0;
		}
	}
}
