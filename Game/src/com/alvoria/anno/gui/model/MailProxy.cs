/*
 * Turns the player's mail actions into client messages, and server mail records into MailGVO
 * entries for the views. Each action method puts one value (a mail entity id in an IntegerVO, a
 * name in a StringVO) or a new-mail query in a VO, then sends it with a command through
 * @global.ui.mClientMessages. No reply is awaited. addMailToOutbox and addMailToInbox copy a sent
 * or received record into a new MailGVO and join the receiver names with createRecipientString.
 * They pick subject and body text by the mail type's name, often through LocaManager, and publish
 * the entry as a facade notification. The only shared state is the static instance set by the
 * constructor.
 */
namespace com.alvoria.anno.gui.model {
	using com.alvoria.anno.communication;
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.integration;
	using com.alvoria.anno.mail;
	using flash;
	using mx.collections;
	using PureMVC.Patterns;
	using System;
	
	
	/// <summary>
	/// Proxy that turns mail actions into client messages and turns server mail records into
	/// MailGVO entries for the inbox and outbox views.
	/// </summary>
	public class MailProxy : Proxy {
		
		/// <summary>
		/// The constructor passes the same literal string to the base class, so this constant and
		/// the registered proxy name match.
		/// </summary>
		public const string NAME = "MailProxy";
		
		/// <summary>
		/// Static field shared by every MailProxy object; it is written only by the constructor and
		/// read only by getInstance.
		/// </summary>
		private static MailProxy mInstance;
		
		private ArrayCollection _categories;
		
		public MailProxy() : 
				base("MailProxy") {
			// Each construction overwrites the static instance, so getInstance returns the most
			// recently built proxy, or null before any is built.
			mInstance = this;
			
		}
		
		public static MailProxy getInstance() {
			return mInstance;
		}
		
		/// <summary>
		/// Builds a NewMailMessageVO from the given text and a recipient string and sends it at
		/// once. Subject and body are passed exactly as given, with no trimming or length check.
		/// </summary>
		public virtual void sendMail(string subject, string body, string recipients) {
			NewMailMessageVO querryVO;
			querryVO = new NewMailMessageVO();
			querryVO.subject = subject;
			querryVO.body = body;
			// The receiver list starts empty and is filled only by the split below, in the order
			// the names appear in the string.
			querryVO.receiverList = new Vector<string>();
			// Spaces are removed before splitting, so "Anna; Bob" becomes "Anna;Bob" and then the
			// two names Anna and Bob. Spaces inside a name are removed too.
			recipients = flash.String.replace(recipients, new RegExp("/ /g"), string.Empty);
			
			// No entries are filtered, so a trailing or doubled ";" adds an empty name to the
			// receiver list, and an empty recipients string gives a list with one empty entry.
			foreach (string recString in flash.String.split(recipients, ";")) {
				// Each piece is pushed as it stands, duplicates included, so "Anna;Anna" sends two
				// identical entries.
				querryVO.receiverList.push(recString);
			}
			
			// The message is only sent here. The outbox entry is built later in addMailToOutbox
			// from the SentMailVO, not from this query.
			@global.ui.mClientMessages.sendMessage(COMMAND.MAIL_SEND_MAIL, querryVO);
		}
		
		/// <summary>
		/// Only the entity id goes to the server. The read flag of any local MailGVO is not changed
		/// by this call.
		/// </summary>
		public virtual void readMail(int entityId) {
			IntegerVO intVO;
			intVO = new IntegerVO();
			intVO.value = entityId;
			@global.ui.mClientMessages.sendMessage(COMMAND.MAIL_READ_MAIL, intVO);
		}
		
		/// <summary>
		/// Sends the delete command for this entity id only. No local inbox or outbox list is
		/// changed here.
		/// </summary>
		public virtual void deleteMail(int entityId) {
			IntegerVO intVO;
			intVO = new IntegerVO();
			intVO.value = entityId;
			@global.ui.mClientMessages.sendMessage(COMMAND.MAIL_DELETE_MAIL, intVO);
		}
		
		/// <summary>
		/// The id here is the mail's entity id, the value that addMailToInbox copies from entityNr
		/// into MailGVO.entityId.
		/// </summary>
		public virtual void sendAcceptFriendRequestByMailEntityId(int mailEntityId) {
			IntegerVO intVO;
			intVO = new IntegerVO();
			intVO.value = mailEntityId;
			@global.ui.mClientMessages.sendMessage(COMMAND.ACCEPT_FRIEND_REQUEST_BY_MAIL_ID, intVO);
		}
		
		/// <summary>
		/// Same pattern as the friend accept call, but it uses the ACCEPT_GUILD_INVITATION command
		/// and the guild invitation mail's entity id.
		/// </summary>
		public virtual void sendAcceptGuildInvitationByMailEntityId(int mailEntityId) {
			IntegerVO intVO;
			intVO = new IntegerVO();
			intVO.value = mailEntityId;
			@global.ui.mClientMessages.sendMessage(COMMAND.ACCEPT_GUILD_INVITATION, intVO);
		}
		
		/// <summary>
		/// Acts on the entity id of a compensation mail. In the inbox these mails keep their raw
		/// subject and body, and they carry the attachments list.
		/// </summary>
		public virtual void sendAcceptCompensationMail(int entityId) {
			IntegerVO intVO;
			intVO = new IntegerVO();
			intVO.value = entityId;
			@global.ui.mClientMessages.sendMessage(COMMAND.ACCEPT_COMPENSATION_MAIL, intVO);
		}
		
		/// <summary>
		/// The decline calls for friend requests and guild invitations send a recipient name, while
		/// their accept calls send a mail entity id. Callers must pass a name here.
		/// </summary>
		public virtual void sendDeclineFriendRequest(string recipient) {
			// The name goes in a StringVO, so the server gets a different value type than from the
			// IntegerVO-based accept call.
			StringVO stringVO;
			stringVO = new StringVO();
			stringVO.value = recipient;
			@global.ui.mClientMessages.sendMessage(COMMAND.DECLINE_FRIEND_REQUEST, stringVO);
		}
		
		/// <summary>
		/// Same shape as sendDeclineFriendRequest: the recipient name goes in a StringVO, sent with
		/// DECLINE_GUILD_INVITATION.
		/// </summary>
		public virtual void sendDeclineGuildInvitation(string recipient) {
			StringVO stringVO;
			stringVO = new StringVO();
			stringVO.value = recipient;
			@global.ui.mClientMessages.sendMessage(COMMAND.DECLINE_GUILD_INVITATION, stringVO);
		}
		
		/// <summary>
		/// The id is the entity id of a MONUMENT_HELP_REQUEST mail, taken from MailGVO.entityId.
		/// </summary>
		public virtual void sendAcceptMonumentHelpRequestByMailEntityId(int mailEntityId) {
			IntegerVO intVO;
			intVO = new IntegerVO();
			intVO.value = mailEntityId;
			@global.ui.mClientMessages.sendMessage(COMMAND.ACCEPT_MONUMENT_REQUEST_HELP, intVO);
		}
		
		/// <summary>
		/// Monument help and mail requests are declined by mail entity id, unlike friend and guild
		/// declines.
		/// </summary>
		public virtual void sendDeclineMonumentHelpRequest(int mailEntityId) {
			IntegerVO intVO;
			intVO = new IntegerVO();
			intVO.value = mailEntityId;
			@global.ui.mClientMessages.sendMessage(COMMAND.DECLINE_MONUMENT_REQUEST_HELP, intVO);
		}
		
		/// <summary>
		/// Accept and decline for mail requests both send the mail entity id and differ only in the
		/// command.
		/// </summary>
		public virtual void sendAcceptMailRequestByMailEntityId(int mailEntityId) {
			IntegerVO intVO;
			intVO = new IntegerVO();
			intVO.value = mailEntityId;
			@global.ui.mClientMessages.sendMessage(COMMAND.ACCEPT_MAIL_REQUEST, intVO);
		}
		
		/// <summary>
		/// Mirrors sendAcceptMailRequestByMailEntityId with the DECLINE_MAIL_REQUEST command.
		/// </summary>
		public virtual void sendDeclineMailRequest(int mailEntityId) {
			IntegerVO intVO;
			intVO = new IntegerVO();
			intVO.value = mailEntityId;
			@global.ui.mClientMessages.sendMessage(COMMAND.DECLINE_MAIL_REQUEST, intVO);
		}
		
		/// <summary>
		/// Builds the sender-side entry. It is always marked read, and subject and body keep the
		/// raw mail text unless a case below replaces them.
		/// </summary>
		public virtual void addMailToOutbox(SentMailVO mail) {
			// Every field is filled from the sent record before the type switch, so the later
			// cases only have to override subject and body.
			MailGVO mailVO;
			mailVO = new MailGVO();
			mailVO.sender = mail.senderName;
			mailVO.senderId = mail.senderID;
			// The receiver names become one display string, in the format set by
			// createRecipientString.
			mailVO.recipient = this.createRecipientString(mail.receiverNames);
			mailVO.date = mail.sent;
			mailVO.type = mail.type;
			mailVO.subject = mail.subject;
			mailVO.body = mail.body;
			// The outbox entry keeps the server's entity number, so the id-based accept, decline
			// and delete calls can use it.
			mailVO.entityId = mail.entityNr;
			mailVO.read = true;
			// A type with no case here keeps the raw subject and body set above. SYSTEM, NPC,
			// COMPENSATION, FRIEND_REMOVE, GUILD_REVOKE and GUILD_CHANGE_LEADER have cases only in
			// addMailToInbox.
			switch (mail.type.name) {
				// MESSAGE assigns the same raw values that were already set above, so it behaves
				// the same as a type with no case.
				case nameof(com.alvoria.anno.mail.MailType.MESSAGE):

					{
						mailVO.subject = mail.subject;
						mailVO.body = mail.body;
						
						break;
					}
				// Request, reply and guild event types replace the text with a localized string,
				// and the sender name is the only format argument.
				case nameof(com.alvoria.anno.mail.MailType.FRIEND_REQUEST):

					{
						// Each getText call takes a category ("LAB" for the subject, "DES" for the
						// body), a text key and an argument array. Subject and body always come
						// from the same key stem with different suffixes.
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "FriendRequestMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "FriendRequestMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.FRIEND_ACCEPT):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "FriendAcceptMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "FriendAcceptMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.FRIEND_DECLINE):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "FriendDeclineMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "FriendDeclineMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_REQUEST):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildRequestMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildRequestMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_ACCEPT):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildAcceptMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildAcceptMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_DECLINE):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildDeclineMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildDeclineMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				// This key does not follow the type name: GUILD_KICK uses the "KickedFromGuild"
				// stem, so renaming a type does not change which text is shown.
				case nameof(com.alvoria.anno.mail.MailType.GUILD_KICK):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "KickedFromGuildSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "KickedFromGuildBody", new flash.Array() { mail.senderName });
						
						break;
					}
				// Guild tag, name and description changes each have their own key pair, and all
				// take only the sender name as an argument.
				case nameof(com.alvoria.anno.mail.MailType.GUILD_TAG):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildTagChangedSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildTagChangedBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_NAME):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildNameChangedSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildNameChangedBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.CANCEL_DISBAND_GUILD):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "CancelGuildDisbandSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "CancelGuildDisbandBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_DESCRIPTION):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildDescriptionChangedSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildDescriptionChangedBody", new flash.Array() { mail.senderName });
						
						break;
					}
				// GUILD_DISBAND and CANCEL_DISBAND_GUILD use separate key stems ("GuildDisbanded"
				// and "CancelGuildDisband"), so the two are never shown with the same text.
				case nameof(com.alvoria.anno.mail.MailType.GUILD_DISBAND):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildDisbandedSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildDisbandedBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_LEAVE):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "LeftGuildSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "LeftGuildBody", new flash.Array() { mail.senderName });
						
						break;
					}
				// The four monument cases use key stems starting with "Monument". The accept and
				// decline calls above act on these mails through their entity id.
				case nameof(com.alvoria.anno.mail.MailType.MONUMENT_HELP_REQUEST):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "MonumentHelpRequestSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "MonumentHelpRequestBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.MONUMENT_HELP_REQUEST_ACCEPT):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "MonumentHelpRequestAcceptSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "MonumentHelpRequestAcceptBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.MONUMENT_HELP_REQUEST_DECLINE):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "MonumentHelpRequestDeclineSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "MonumentHelpRequestDeclineBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.MONUMENT_CANCEL_HELP_REQUEST):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "MonumentCancelHelpRequestSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "MonumentCancelHelpRequestBody", new flash.Array() { mail.senderName });
						
						break;
					}
				// For this type the subject field holds a text key prefix. A subject of "X" is
				// shown through the "XSubject" and "XBody" texts.
				case nameof(com.alvoria.anno.mail.MailType.ACCEPT_DECLINE_REQUEST):

					{
						// Both lookups read the prefix from mail.subject on the source record, so
						// overwriting mailVO.subject here does not change the key that the body
						// lookup uses next.
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", mail.subject + "Subject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", mail.subject + "Body", new flash.Array() { mail.senderName });
						
						break;
					}
			}
			
			// The finished MailGVO is the notification body, with no type argument. Listeners for
			// "mailAddToOutbox" receive it, and the proxy keeps no reference.
			ApplicationFacade.sendNotification("mailAddToOutbox", mailVO, null);
		}
		
		/// <summary>
		/// Builds the receiver-side entry. Unlike the outbox, this one carries the read flag, the
		/// target island and entity, and the attachments.
		/// </summary>
		public virtual void addMailToInbox(ReceivedMailVO mail) {
			MailGVO mailVO;
			flash.Array parts;
			ArrayCollection attachments;
			AttachmentsVO attachmentsVO;
			// A fresh MailGVO is built for each received record, so two calls with the same record
			// give two separate entries.
			mailVO = new MailGVO();
			mailVO.entityId = mail.entityNr;
			mailVO.senderId = mail.senderID;
			// A negative sender id marks a non-player sender, whose name is looked up as a
			// localized "NPC_" + name label instead of being shown as sent.
			if ((mailVO.senderId >= 0)) {
				mailVO.sender = mail.senderName;
			}
			else {
				// The null argument array means no format arguments are passed, unlike the typed
				// mail cases below that pass the sender name.
				mailVO.sender = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "NPC_" + mail.senderName, null);
			}
			
			// The receiver names are joined in the same way as in addMailToOutbox.
			mailVO.recipient = this.createRecipientString(mail.receiverNames);
			mailVO.date = mail.sent;
			// Any positive read value counts as read.
			mailVO.read = (mail.read > 0);
			mailVO.type = mail.type;
			mailVO.targetIslandId = mail.targetIslandId;
			mailVO.targetEntityId = mail.targetEntityId;
			// The attachments list is always set, and stays empty when the mail has no
			// attachments.
			attachments = new ArrayCollection(null);
			// The null check covers the attachments object. The loop then reads itemDescriptions
			// through mail.attachmentsVO, which is the same object held in attachmentsVO.
			attachmentsVO = mail.attachmentsVO;
			if ((attachmentsVO != null)) {
				foreach (com.alvoria.anno.item.ItemDescriptionVO itemdescriptionVO in mail.attachmentsVO.itemDescriptions) {
					// Each item description becomes an item entry through
					// ZoneProxy.createItemGVOFromItemDescription, in the order the server listed
					// them.
					attachments.addItem(ZoneProxy.createItemGVOFromItemDescription(itemdescriptionVO));
				}
			}
			
			mailVO.attachments = attachments;
			// Unlike the outbox, subject and body are not preset before this switch, so a type
			// with no case here leaves both unset on the entry.
			switch (mail.type.name) {
				case nameof(com.alvoria.anno.mail.MailType.MESSAGE):

					{
						mailVO.subject = mail.subject;
						mailVO.body = mail.body;
						
						break;
					}
				// COMPENSATION keeps the raw text like MESSAGE. Its content is not localized on
				// the client.
				case nameof(com.alvoria.anno.mail.MailType.COMPENSATION):

					{
						mailVO.subject = mail.subject;
						mailVO.body = mail.body;
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.SYSTEM):

					{
						// The subject is used as the text key for both the title and the body. The
						// body holds the format arguments joined by ";", so "a;b" fills the first
						// two placeholders.
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("NMT", mail.subject, null);
						// The split works on the raw body. A body with no ";" gives a one-element
						// array, so only the first placeholder gets a value.
						parts = flash.String.split(mail.body, ";");
						// The key is read again from mail.subject, not from mailVO.subject,
						// because mailVO.subject already holds the localized "NMT" title at this
						// point.
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("NMB", mail.subject, parts);
						
						break;
					}
				// NPC mails are handled exactly like SYSTEM mails, with the same categories, the
				// same key and the same split of the body.
				case nameof(com.alvoria.anno.mail.MailType.NPC):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("NMT", mail.subject, null);
						parts = flash.String.split(mail.body, ";");
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("NMB", mail.subject, parts);
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.FRIEND_REQUEST):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "FriendRequestMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "FriendRequestMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.FRIEND_ACCEPT):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "FriendAcceptMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "FriendAcceptMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.FRIEND_DECLINE):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "FriendDeclineMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "FriendDeclineMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				// FRIEND_REMOVE has no outbox case, so only received copies of this type get
				// localized text.
				case nameof(com.alvoria.anno.mail.MailType.FRIEND_REMOVE):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "FriendRemoveMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "FriendRemoveMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_REQUEST):

					{
						// The guild request, accept and decline texts here use the same keys as
						// the outbox, so both sides of the exchange read the same wording.
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildRequestMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildRequestMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_ACCEPT):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildAcceptMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildAcceptMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_DECLINE):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildDeclineMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildDeclineMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_KICK):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "KickedFromGuildSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "KickedFromGuildBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_TAG):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildTagChangedSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildTagChangedBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_NAME):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildNameChangedSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildNameChangedBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.CANCEL_DISBAND_GUILD):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "CancelGuildDisbandSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "CancelGuildDisbandBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_DESCRIPTION):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildDescriptionChangedSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildDescriptionChangedBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_DISBAND):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildDisbandedSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildDisbandedBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_LEAVE):

					{
						// Only the subject uses the sender name here. The body's arguments come
						// from the mail body on the next lines.
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "LeftGuildSubject", new flash.Array() { mail.senderName });
						// In the inbox this body is formatted with the ";"-separated parts of the
						// mail body, not with the sender name as the outbox version does.
						parts = flash.String.split(mail.body, ";");
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "LeftGuildBody", parts);
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_REVOKE):

					{
						// GUILD_REVOKE and GUILD_CHANGE_LEADER are localized only on the receiving
						// side, and both take the sender name as their only argument.
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildRevokeInviteSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildRevokeInviteBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.GUILD_CHANGE_LEADER):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "GuildChangeLeaderMailSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "GuildChangeLeaderMailBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.MONUMENT_HELP_REQUEST):

					{
						// The monument keys match those in addMailToOutbox, so sender and receiver
						// see the same text for the same request.
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "MonumentHelpRequestSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "MonumentHelpRequestBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.MONUMENT_HELP_REQUEST_ACCEPT):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "MonumentHelpRequestAcceptSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "MonumentHelpRequestAcceptBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.MONUMENT_HELP_REQUEST_DECLINE):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "MonumentHelpRequestDeclineSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "MonumentHelpRequestDeclineBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.MONUMENT_CANCEL_HELP_REQUEST):

					{
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", "MonumentCancelHelpRequestSubject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", "MonumentCancelHelpRequestBody", new flash.Array() { mail.senderName });
						
						break;
					}
				case nameof(com.alvoria.anno.mail.MailType.ACCEPT_DECLINE_REQUEST):

					{
						// Same key prefix scheme as the outbox case: mail.subject plus "Subject"
						// or "Body", with the sender name as the only argument.
						mailVO.subject = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB", mail.subject + "Subject", new flash.Array() { mail.senderName });
						mailVO.body = com.alvoria.anno.gui.view.LocaManager.getInstance().getText("DES", mail.subject + "Body", new flash.Array() { mail.senderName });
						
						break;
					}
			}
			
			// Inbox entries go out under their own notification name, so views for received mail
			// are kept apart from those for sent mail.
			ApplicationFacade.sendNotification("mailAddToInbox", mailVO, null);
		}
		
		/// <summary>
		/// Joins the names with "; ", so ["A","B","C"] gives "A; B; C". The vector must hold at
		/// least one name, because index 0 is read without a check.
		/// </summary>
		private string createRecipientString(Vector<string> receivers) {
			string recipientsString;
			int i;
			// The first name is taken as it is. Separators are added only before later names, so
			// the result never ends in "; ".
			recipientsString = receivers[0];
			// With exactly one name the loop is skipped, and that name is returned unchanged.
			if ((receivers.Length > 1)) {
				i = 1;
				for (; (i < receivers.Length); i++) {
					recipientsString = (recipientsString + "; ");
					// Each later name is appended right after its separator, so names keep the
					// vector's order.
					recipientsString = (recipientsString + receivers[i]);
				}
				
			}
			
			return recipientsString;
		}
	}
}
