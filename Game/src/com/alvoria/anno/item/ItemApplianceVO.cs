/*
 * Adds no members of its own; everything comes from BaseItemApplianceVO.
 */
namespace com.alvoria.anno.item
{
	public class ItemApplianceVO : BaseItemApplianceVO
	{
	}
}
