/*
 * Sealed, empty goods debug container; its fields come from BaseGoodsDebugContainerVO.
 */
namespace com.alvoria.anno.good
{
    using System.Runtime.CompilerServices;

    public sealed class GoodsDebugContainerVO : BaseGoodsDebugContainerVO
    {
    }
}
