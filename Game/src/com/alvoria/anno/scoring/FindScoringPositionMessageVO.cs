/*
 * Subclass of BaseFindScoringPositionMessageVO with only an empty constructor.
 */
namespace com.alvoria.anno.scoring
{
    public class FindScoringPositionMessageVO : BaseFindScoringPositionMessageVO
    {
        public FindScoringPositionMessageVO()
        {
        }
    }
}
