/*
 * Item parameter type with nothing beyond a base-calling constructor.
 */
namespace com.alvoria.anno.item
{
	public class ItemParameterVO : BaseItemParameterVO
	{
		
		public ItemParameterVO() : base()
		{
		}
	}
}
