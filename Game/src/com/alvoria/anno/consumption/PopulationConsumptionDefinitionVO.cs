/*
 * Population consumption definition, serializable over AMF3, with everything inherited from its
 * base class.
 */
namespace com.alvoria.anno.consumption {
	public class PopulationConsumptionDefinitionVO : BasePopulationConsumptionDefinitionVO, FluorineFx.AMF3.IExternalizable {
		public PopulationConsumptionDefinitionVO() {
		}
	}
}
