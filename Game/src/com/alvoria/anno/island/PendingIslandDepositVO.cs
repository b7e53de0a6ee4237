/*
 * Adds nothing to BasePendingIslandDepositVO; all its members come from that base.
 */
namespace com.alvoria.anno.island
{
	public sealed class PendingIslandDepositVO : BasePendingIslandDepositVO
	{
	}
}
