/*
 * Subclass of BaseLocationBehaviorBuildingVO with only an empty constructor.
 */
namespace com.alvoria.anno.quest.behavior
{
    public class LocationBehaviorBuildingVO : BaseLocationBehaviorBuildingVO
    {
        public LocationBehaviorBuildingVO()
        {
        }
    }
}
