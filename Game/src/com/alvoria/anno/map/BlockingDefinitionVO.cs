


/*
 * Adds one flag to the base blocking definition type.
 */
namespace com.alvoria.anno.map
{
	public class BlockingDefinitionVO : BaseBlockingDefinitionVO
	{
		/// <summary>
		/// Starts false, since the constructor leaves it at its default value.
		/// </summary>
		public bool optimizedBlockingCalculated;
		
		public BlockingDefinitionVO() : base()
		{
		}
	}
}
