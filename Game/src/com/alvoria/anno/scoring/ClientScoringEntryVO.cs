/*
 * Subclass of BaseClientScoringEntryVO with only an empty constructor.
 */
namespace com.alvoria.anno.scoring
{
    public class ClientScoringEntryVO : BaseClientScoringEntryVO
    {
        public ClientScoringEntryVO()
        {
        }
    }
}
