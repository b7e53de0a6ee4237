namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Ships that come and go at an island that is not the player's (an NPC island), to make it look
	/// alive. initIsland and leaveIsland mark when such an island is shown; no ship is simulated or
	/// drawn for it.
	/// </summary>
	public class FakeShipController : flash.Object
	{
		public virtual void initIsland()
		{
		}

		public virtual void leaveIsland()
		{
		}
	}
}
