/*
 * Declares one parameterless call to update a population definition.
 */
namespace com.alvoria.anno.population
{
	public interface IUpdatePopulationVO
	{
		void updatePopulationDefinitionVO();
	}
}
