/*
 * Population consumption whose definition is looked up lazily in game settings by
 * populationConsumptionDefinitionID.
 */
namespace com.alvoria.anno.consumption {
	public class PopulationConsumptionVO : BasePopulationConsumptionVO, FluorineFx.AMF3.IExternalizable {
		public PopulationConsumptionVO() {
		}

		private PopulationConsumptionDefinitionVO populationConsumptionDefinitionVO;

		/// <summary>
		/// The first call that gets a non-null result caches the definition. As long as the lookup
		/// returns null, each call looks it up again.
		/// </summary>
		public virtual PopulationConsumptionDefinitionVO getPopulationConsumptionDefinitionVO() {
			if (flash.Object.AreEqual(populationConsumptionDefinitionVO, null)) {
				populationConsumptionDefinitionVO = com.alvoria.anno.gameobjects.GameSettingsVO.getPopulationConsumptionDefinitionVO(populationConsumptionDefinitionID);
			}
			return populationConsumptionDefinitionVO;
		}
	}
}
