/*
 * Declares one parameterless call to update a building definition.
 */
namespace com.alvoria.anno.building
{
	public interface IUpdateBuildingVO
	{
		void updateBuildingDefinition();
	}
}
