/*
 * Population record that refreshes its definition from civLevel and computes ascension rights from
 * its stored counters.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.population
{
    using gameobjects = com.alvoria.anno.gameobjects;

    public class PopulationVO : BasePopulationVO, IExternalizable, IUpdatePopulationVO
    {
        public PopulationVO()
        {
        }

        public override void updatePopulationDefinitionVO()
        {
            this.populationDefinitionVO = gameobjects.GameSettingsVO.getPopulationDefinition(civLevel);
        }

        /// <summary>
        /// Sums the calculated, produced and bought rights. Example: 2 + 1 + 0 = 3.
        /// </summary>
        public virtual int getAscensionRights()
        {
            return (calculatedAscensionRights + producedAscensionRights + boughtAscensionRights);
        }

        public virtual int getFreeAscensionRights()
        {
            // With 3 rights and 3 used, the result is 0. The result goes negative if more rights
            // are used than granted.
            return (getAscensionRights() - usedAscensionRights);
        }

        public virtual bool hasAscensionRights()
        {
            // True only when the free count is at least 1.
            return ((getAscensionRights() - usedAscensionRights) > 0);
        }
    }
}
