namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Logistics at an island that is not the player's (an NPC island), to make it look alive.
	/// initIsland and leaveIsland mark when such an island is shown; no carrier is simulated or
	/// drawn for it.
	/// </summary>
	public class FakeLogisticController : flash.Object
	{
		public virtual void initIsland()
		{
		}

		public virtual void leaveIsland()
		{
		}
	}
}
