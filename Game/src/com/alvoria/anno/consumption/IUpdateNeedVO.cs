/*
 * Declares one parameterless call to update a need definition.
 */
namespace com.alvoria.anno.consumption
{
	public interface IUpdateNeedVO
	{
		void updateNeedDefinitionVO();
	}
}
