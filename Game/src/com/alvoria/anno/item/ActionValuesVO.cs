/*
 * Adds no members of its own; everything comes from BaseActionValuesVO.
 */
namespace com.alvoria.anno.item
{
	public class ActionValuesVO : BaseActionValuesVO
	{
	}
}
