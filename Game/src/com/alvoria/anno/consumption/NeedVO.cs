/*
 * Need value object whose definition is resolved from game settings by needDefinitionID each time
 * updateNeedDefinitionVO runs.
 */
namespace com.alvoria.anno.consumption {
	public class NeedVO : BaseNeedVO, FluorineFx.AMF3.IExternalizable, IUpdateNeedVO {
		public NeedVO() {
		}

		override public void updateNeedDefinitionVO() {
			needDefinitionVO = com.alvoria.anno.gameobjects.GameSettingsVO.getNeedDefinitionVO(needDefinitionID);
		}
	}
}
