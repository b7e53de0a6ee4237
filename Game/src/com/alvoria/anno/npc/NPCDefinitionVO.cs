/*
 * Adds a localized name looked up through LocaManager with "LAB" and the key "NPC_" plus name; for
 * example, name Trader gives NPC_Trader.
 */
using com.alvoria.anno.gui.view;

namespace com.alvoria.anno.npc
{
   public class NPCDefinitionVO : BaseNPCDefinitionVO
   {
      public NPCDefinitionVO()
      {
      }
      
      public virtual string getLocalizedName()
      {
         return LocaManager.getInstance().getText("LAB", "NPC_" + this.name, null);
      }
   }
}
