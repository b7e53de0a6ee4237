/*
 * Production configuration type; only a base-calling constructor is added.
 */
namespace com.alvoria.anno.itemproduction
{
	public class ProductionConfigurationVO : BaseProductionConfigurationVO
	{
		
		public ProductionConfigurationVO() : base()
		{
		}
	}
}
