/*
 * Subclass of BaseIntermediateDefinitionVO with only an empty constructor.
 */
namespace com.alvoria.anno.population
{
    public class IntermediateDefinitionVO : BaseIntermediateDefinitionVO
    {
        public IntermediateDefinitionVO()
        {
        }
    }
}
