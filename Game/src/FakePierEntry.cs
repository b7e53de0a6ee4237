/*
 * Plain record tying a pier, its ship slots, a queue slot, a ship and a ship task to an entity id,
 * with next-update and phase counters.
 */
using ShipSlotVO = com.alvoria.anno.ship.ShipSlotVO;

using PierVO = com.alvoria.anno.ship.PierVO;

using ShipVO = com.alvoria.anno.ship.ShipVO;

using GenericShipTaskVO = com.alvoria.anno.task.GenericShipTaskVO;

public class FakePierEntry : flash.Object
{
	public PierVO mPier;
	public int mEntity;
	public flash.Vector<ShipSlotVO> mShipSlots;
	public ShipSlotVO mQueue;
	public ShipSlotVO mSlot;
	public ShipVO mShip;
	public GenericShipTaskVO mTask;
	public int mNextUpdate;
	public int mPhase;
}
