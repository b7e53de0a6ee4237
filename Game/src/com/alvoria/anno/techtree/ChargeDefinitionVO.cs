/*
 * Empty subclass of BaseChargeDefinitionVO; typed lists of it are enumerated in flash.Object.
 */
namespace com.alvoria.anno.techtree {
	public class ChargeDefinitionVO : BaseChargeDefinitionVO {
	}
}
