/*
 * Sealed, empty goods entry; all of its data is inherited from BaseGoodEntry.
 */
namespace com.alvoria.anno.good
{
    using System.Runtime.CompilerServices;

    public sealed class GoodEntry : BaseGoodEntry
    {
    }
}
