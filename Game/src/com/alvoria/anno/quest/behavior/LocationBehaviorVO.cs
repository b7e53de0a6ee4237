/*
 * Subclass of BaseLocationBehaviorVO with only an empty constructor.
 */
namespace com.alvoria.anno.quest.behavior
{
    public class LocationBehaviorVO : BaseLocationBehaviorVO
    {
        public LocationBehaviorVO()
        {
        }
    }
}
