/*
 * Subclass of BaseScoringDefinitionVO with only an empty constructor.
 */
namespace com.alvoria.anno.scoring
{
    public class ScoringDefinitionVO : BaseScoringDefinitionVO
    {
        public ScoringDefinitionVO()
        {
        }
    }
}
