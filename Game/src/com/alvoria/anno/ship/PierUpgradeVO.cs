/*
 * Declares PierUpgradeVO; all its members come from BasePierUpgradeVO.
 */
namespace com.alvoria.anno.ship {
	public class PierUpgradeVO : BasePierUpgradeVO {
	}
}
