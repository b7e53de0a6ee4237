/*
 * Empty goods category value class; its fields come from BaseGoodCategoryVO.
 */
namespace com.alvoria.anno.good
{
    using System.Runtime.CompilerServices;

    public class GoodCategoryVO : BaseGoodCategoryVO
    {
    }
}
