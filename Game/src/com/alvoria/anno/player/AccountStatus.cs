/*
 * Sealed class declaring no members beyond those of BaseAccountStatus.
 */
namespace com.alvoria.anno.player
{
    public sealed class AccountStatus : BaseAccountStatus
    {
    }
}
