/*
 * Sealed item reference type that only adds a parameterless constructor.
 */
namespace com.alvoria.anno.item
{
	public sealed class ItemReferenceVO : BaseItemReferenceVO
	{
		
		public ItemReferenceVO() : base()
		{
		}
	}
}
