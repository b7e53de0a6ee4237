/*
 * Empty generic-island building value class; its fields come from BaseGenericBuildingVO.
 */
namespace com.alvoria.anno.generic_island
{
    using System.Runtime.CompilerServices;

    public class GenericBuildingVO : BaseGenericBuildingVO
    {
    }
}
