/*
 * Empty island goods container value class; its fields come from BaseIslandGoodsContainerVO.
 */
namespace com.alvoria.anno.good
{
    using System.Runtime.CompilerServices;

    public class IslandGoodsContainerVO : BaseIslandGoodsContainerVO
    {
    }
}
