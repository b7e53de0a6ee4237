/*
 * Empty generic-island street info class; its fields come from BaseGenericStreetInfoVO.
 */
namespace com.alvoria.anno.generic_island
{
    using System.Runtime.CompilerServices;

    public class GenericStreetInfoVO : BaseGenericStreetInfoVO
    {
    }
}
