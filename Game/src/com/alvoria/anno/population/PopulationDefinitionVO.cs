/*
 * Subclass of BasePopulationDefinitionVO with only an empty constructor.
 */
namespace com.alvoria.anno.population
{
    public class PopulationDefinitionVO : BasePopulationDefinitionVO
    {
        public PopulationDefinitionVO()
        {
        }
    }
}
