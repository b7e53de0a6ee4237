/*
 * Concrete pattern definition, adding only a parameterless constructor to its base.
 */
namespace com.alvoria.anno.pattern
{
   public class PatternDefinitionVO : BasePatternDefinitionVO
   {
      public PatternDefinitionVO()
      {
      }
   }
}
