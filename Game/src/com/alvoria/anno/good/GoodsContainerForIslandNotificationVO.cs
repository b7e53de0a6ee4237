/*
 * Sealed, empty island goods notification container; its fields come from
 * BaseGoodsContainerForIslandNotificationVO.
 */
namespace com.alvoria.anno.good
{
    using System.Runtime.CompilerServices;

    public sealed class GoodsContainerForIslandNotificationVO : BaseGoodsContainerForIslandNotificationVO
    {
    }
}
