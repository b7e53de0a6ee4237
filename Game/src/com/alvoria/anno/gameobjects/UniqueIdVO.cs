/*
 * Empty unique-id value class; all of its data is declared in BaseUniqueIdVO.
 */
namespace com.alvoria.anno.gameobjects
{
    using System.Runtime.CompilerServices;

    public sealed class UniqueIdVO : BaseUniqueIdVO
    {
    }
}
