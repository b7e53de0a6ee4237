/*
 * Plain record linking a building and a map unit with a transporter definition, the last NPC path
 * information, forward and return animation values, an id, a minimum delay and a next-update time.
 */
namespace com.alvoria.anno.clientlogic
{

	using Building = com.alvoria.anno.go.Building;

	using MapUnit = com.alvoria.anno.go.MapUnit;

	using NPCPathInformationVO = com.alvoria.anno.influencearea.NPCPathInformationVO;

	using TransporterDefinitionVO = com.alvoria.anno.logistic.TransporterDefinitionVO;

	public class FakeLogisticEntry : flash.Object
	{
		public Building mBuilding;
		public MapUnit mMapUnit;
		public int mNextUpdate;
		public NPCPathInformationVO mLastRun;
		public int mForwardAnim;
		public int mReturnAnim;
		public int mId;
		public int mMinDelay;
		public TransporterDefinitionVO mTransporter;

	}

}
