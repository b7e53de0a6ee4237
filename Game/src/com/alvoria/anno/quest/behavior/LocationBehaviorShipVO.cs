/*
 * Sealed class declaring no members beyond those of BaseLocationBehaviorShipVO.
 */
namespace com.alvoria.anno.quest.behavior
{
    public sealed class LocationBehaviorShipVO : BaseLocationBehaviorShipVO
    {
    }
}
