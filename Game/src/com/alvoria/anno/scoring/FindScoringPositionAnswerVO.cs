/*
 * Subclass of BaseFindScoringPositionAnswerVO with only an empty constructor.
 */
using System.Xml.Serialization;

namespace com.alvoria.anno.scoring
{
    public class FindScoringPositionAnswerVO : BaseFindScoringPositionAnswerVO
    {
        public FindScoringPositionAnswerVO()
        {
        }
    }
}
