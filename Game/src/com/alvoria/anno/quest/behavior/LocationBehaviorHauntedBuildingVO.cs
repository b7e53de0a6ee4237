/*
 * Subclass of BaseLocationBehaviorHauntedBuildingVO with only an empty constructor.
 */
namespace com.alvoria.anno.quest.behavior
{
    public class LocationBehaviorHauntedBuildingVO : BaseLocationBehaviorHauntedBuildingVO
    {
        public LocationBehaviorHauntedBuildingVO()
        {
        }
    }
}
