
/*
 * Seals the base exploration step definition, adding only a public parameterless constructor.
 */
namespace com.alvoria.anno.map
{
    public sealed class ExplorationStepDefinitionVO : BaseExplorationStepDefinitionVO
    {
		
		public ExplorationStepDefinitionVO() : base()
		{
		}
	}
}
