/*
 * Sealed class declaring no members beyond those of BaseChangeProductionMessageVO.
 */
namespace com.alvoria.anno.production
{
    public sealed class ChangeProductionMessageVO : BaseChangeProductionMessageVO
    {
    }
}
