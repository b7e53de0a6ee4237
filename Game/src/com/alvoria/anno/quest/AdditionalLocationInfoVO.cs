/*
 * Sealed subclass of BaseAdditionalLocationInfoVO with only an empty constructor.
 */
namespace com.alvoria.anno.quest
{
    public sealed class AdditionalLocationInfoVO : BaseAdditionalLocationInfoVO
    {
        public AdditionalLocationInfoVO()
        {
        }
    }
}
