/*
 * Empty subclass of BaseTaskShopItemLimitCooldownVO with no members of its own.
 */
namespace com.alvoria.anno.task {
	public class TaskShopItemLimitCooldownVO : BaseTaskShopItemLimitCooldownVO {
	}
}
