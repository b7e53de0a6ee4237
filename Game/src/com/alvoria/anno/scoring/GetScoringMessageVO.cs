/*
 * Subclass of BaseGetScoringMessageVO with only an empty constructor.
 */
namespace com.alvoria.anno.scoring
{
    public class GetScoringMessageVO : BaseGetScoringMessageVO
    {
        public GetScoringMessageVO()
        {
        }
    }
}
