/*
 * Subclass of BaseClientScoringVO with only an empty constructor.
 */
namespace com.alvoria.anno.scoring
{
    public class ClientScoringVO : BaseClientScoringVO
    {
        public ClientScoringVO()
        {
        }
    }
}
