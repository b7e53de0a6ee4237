/*
 * Carries one mail message for the GUI, with predicates over its MailType and a collection of
 * attachments. getAttachments builds a fresh list in which each attachment named "AddShopItem" is
 * replaced by the item descriptions of the shop item its content refers to. That shop item is
 * resolved through the game settings, and all other attachments pass through unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.mail;
using com.alvoria.anno.nlib;
using flash;
using mx.collections;
using RalroTix;
namespace com.alvoria.anno.gui.model.vo
{
    /// MailGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class MailGVO : global::flash.Object
    {
        public MailType type;
        
        public string sender;
        
        public int senderId;
        
        public string recipient;
        
        public string subject;
        
        public string body;
        
        public double date;
        
        public bool read;
        
        public int entityId;
        
        public ArrayCollection attachments;
        
        public int targetIslandId;
        
        public int targetEntityId;
        public bool isSystemMail()
        {
            return type == MailType.SYSTEM;
        }
        
        public bool isFriendRequest()
        {
            return type == MailType.FRIEND_REQUEST;
        }
        
        public bool isGuildRequest()
        {
            return type == MailType.GUILD_REQUEST;
        }
        
        public bool isCompensationOrNPCMail()
        {
            // True for either of two types, so callers can treat compensation and NPC mails alike;
            // isCompensation narrows the test to the first type only.
            return type == MailType.COMPENSATION || type == MailType.NPC;
        }
        
        public bool isCompensation()
        {
            return type == MailType.COMPENSATION;
        }
        
        public bool hasAttachments()
        {
            // Expects attachments to have been assigned; an empty collection gives false.
            return this.attachments.length > 0;
        }
        /// <summary>
        /// Returns a new list and leaves the attachments collection as it was. For example,
        /// attachments [gold, AddShopItem with content 12] become [gold, descriptions of shop item
        /// 12].
        /// </summary>
        public System.Collections.IList getAttachments()
        {
            List<ItemGVO> attachmentsCopy = new List<ItemGVO>();
            // add shopitems as rewards
            foreach (ItemGVO attachment in this.attachments.getInternalList())
            {
                if (attachment.name == "AddShopItem") 
                {
                    appendShopItems(ref attachmentsCopy, attachment);
                }
                else 
                    attachmentsCopy.Add(attachment);
            }
            
            return attachmentsCopy;
        }
        
        private static void appendShopItems(ref List<ItemGVO> attachments, ItemGVO attachment)
        {
            // The attachment content is parsed as the numeric shop item id.
            int shopItemId = Misc.ParseInt(attachment.content);
            ShopItemGVO shopItem = GameSettingsVO.getShopItemGVO(shopItemId);
            // If the id resolves to no shop item, or the item has no descriptions, nothing is
            // added, so that attachment is absent from the result.
            if (shopItem != null && shopItem.itemDescriptions != null)
            {
                attachments.Add(shopItem.itemDescriptions);
            }
        }
        
        public override string toString()
        {
            return string.Format("{0} id:{1} from:{2} to:{3} read:{4} topic:{5}", type, entityId, sender, recipient, read.toString(), subject);
        }
    }
}
