/*
 * Landscape definition type with just a parameterless constructor added.
 */
namespace com.alvoria.anno.landscape
{
	public class LandscapeDefinitionVO : BaseLandscapeDefinitionVO
	{
		
		public LandscapeDefinitionVO() : base()
		{
		}
	}
}
