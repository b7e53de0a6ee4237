/*
 * Concrete construction buildup definition; adds only a parameterless constructor to its base.
 */
namespace com.alvoria.anno.monument
{
   public class ConstructionBuildupDefinitionVO : BaseConstructionBuildupDefinitionVO
   {
      public ConstructionBuildupDefinitionVO()
      {
      }
   }
}
