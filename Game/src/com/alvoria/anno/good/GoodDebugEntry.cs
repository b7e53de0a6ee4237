/*
 * Sealed, empty goods debug entry; its fields come from BaseGoodDebugEntry.
 */
namespace com.alvoria.anno.good
{
    using System.Runtime.CompilerServices;

    public sealed class GoodDebugEntry : BaseGoodDebugEntry
    {
    }
}
