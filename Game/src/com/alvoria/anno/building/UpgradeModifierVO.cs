/*
 * Concrete upgrade modifier type that adds nothing to its base.
 */
namespace com.alvoria.anno.building
{





	public class UpgradeModifierVO : BaseUpgradeModifierVO
	{
		public UpgradeModifierVO()
		{
		}
	}
}
