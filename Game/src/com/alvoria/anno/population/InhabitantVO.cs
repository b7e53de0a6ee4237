/*
 * Inhabitant record that adds a lazily looked-up population definition for its civLevel, and
 * exposes inhabitants as the population count.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.population
{
    using gameobjects = com.alvoria.anno.gameobjects;

    public class InhabitantVO : BaseInhabitantVO, IExternalizable
    {
        private PopulationDefinitionVO populationDefinitionVO;

        public InhabitantVO()
        {
        }

        /// <summary>
        /// Looks up the definition on the first call and caches it. If the lookup returns null,
        /// nothing is cached and the next call tries again.
        /// </summary>
        public virtual PopulationDefinitionVO getPopulationDefinitionVO()
        {
            if (populationDefinitionVO == null)
            {
                populationDefinitionVO = gameobjects.GameSettingsVO.getPopulationDefinition(civLevel);
            }
            return populationDefinitionVO;
        }

        public virtual int getPopulation()
        {
            return inhabitants;
        }
    }
}
