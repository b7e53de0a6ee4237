/*
 * Looks up the item definition named by itemDefinitionId in GameSettingsVO on every call. From
 * that definition it reads the default "displayIcon" or "displayName" parameter for this
 * collection slot.
 */
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.item;

namespace com.alvoria.anno.monument
{
   public class CollectionSlotDefinitionVO : BaseCollectionSlotDefinitionVO
   {
      public CollectionSlotDefinitionVO()
      {
      }
      
      public virtual string getDisplayIcon()
      {
         ItemDefinitionVO itemDefinition = null;
         itemDefinition = GameSettingsVO.getItemDefinitionVOFromId(this.itemDefinitionId);
         // If no definition matches the id, a fixed placeholder string is returned instead of
         // null.
         return itemDefinition != null ? itemDefinition.findDefaultParameterValue("displayIcon") : "undefined_display_icon";
      }
      
      public virtual string getDisplayName()
      {
         ItemDefinitionVO itemDefinition = null;
         itemDefinition = GameSettingsVO.getItemDefinitionVOFromId(this.itemDefinitionId);
         return itemDefinition != null ? itemDefinition.findDefaultParameterValue("displayName") : "undefined_display_name";
      }
   }
}
