/*
 * Need definition type whose data is all inherited from BaseNeedDefinitionVO.
 */
namespace com.alvoria.anno.consumption {
	public class NeedDefinitionVO : BaseNeedDefinitionVO {
		public NeedDefinitionVO() {
		}
	}
}
