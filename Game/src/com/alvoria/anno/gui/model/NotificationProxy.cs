/*
 * Keeps a list of notification objects, tells the rest of the UI about additions and removals
 * through PureMVC notifications, and acts on a notification the player responds to. response opens
 * a mail panel for new-mail and friend-request subtypes, then jumps the zone view to any
 * referenced location. checkNotifications removes matching entries and also deletes them through
 * ZoneProxy.
 */
namespace com.alvoria.anno.gui.model {
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.gui.view.game.vo;
	using mx.collections;
	using PureMVC.Patterns;
	
	
	public class NotificationProxy : Proxy {
		
		public const string NAME = "NotificationProxy";
		
		private static NotificationProxy mInstance;
		
		public NotificationProxy() : 
				base("NotificationProxy", new ArrayList(null)) {
			// Each construction overwrites the static instance, so getInstance returns the most
			// recently built proxy, or null if none has been built.
			mInstance = this;
		}
		
		public static NotificationProxy getInstance() {
			return mInstance;
		}
		
		public ArrayList notifications {
			get {
				return (this.data as ArrayList);
			}
		}
		
		public virtual void response(NotificationGVO vo) {
			MailViewGVO mailViewVO;
			switch (vo.type) {
				case 1:
					switch (vo.subtype) {
						case "Communication_NewMail":
							mailViewVO = new MailViewGVO(1, vo.referenceId, string.Empty);
							this.sendNotification("ViewPanel", new PanelGVO("ViewMail", mailViewVO, false, false, false));
							break;
					}
					break;
				case 2:
					break;
				case 3:
					switch (vo.subtype) {
						case "Friend_Request":
							mailViewVO = new MailViewGVO(1, vo.referenceId, string.Empty);
							this.sendNotification("ViewPanel", new PanelGVO("ViewMail", mailViewVO, false, false, false));
							break;
					}
					break;
			}
			// The jump runs after any panel is opened, whenever any reference field is positive.
			// For example, referenceIsland 0 and referencePosX 12 still jump.
			if ((((((vo.referenceIsland > 0) 
						|| (vo.referencePosX > 0)) 
						|| (vo.referencePosY > 0)) 
						|| (vo.referenceId > 0)) 
						== true)) {
				ZoneProxy.jumpTo(vo.referenceIsland, vo.referenceId, vo.referencePosX, vo.referencePosY);
			}
			
		}
		
		public virtual int getNumNotifications() {
			return this.notifications.Length;
		}
		
		public virtual void addNotification(NotificationGVO notification) {
			this.notifications.addItem(notification);
			this.sendNotification("AddUiNotification", notification);
		}
		
		public virtual void removeNotification(NotificationGVO notification) {
			this.notifications.removeItem(notification);
			this.sendNotification("RemoveUiNotification", notification);
		}
		
		public virtual void checkNotifications(int type, int questId) {
			int i;
			NotificationGVO oldNot;
			i = 0;
			// i advances only when nothing is removed, since a removal shifts the next item into
			// slot i.
			for (; (i < this.notifications.source.Length); ) {
				oldNot = (this.notifications.source[i] as NotificationGVO);
				if (((oldNot.type == type) 
							&& (oldNot.referenceId == questId))) {
					this.notifications.removeItem(oldNot);
					this.sendNotification("RemoveUiNotification", oldNot);
					ZoneProxy.deleteNotification(oldNot.notificationId);
				}
				else {
					i++;
				}
				
			}
			
		}
		
		public virtual void removeAllNotifications() {
			this.notifications.removeAll();
			// A null payload tells listeners that every entry was removed, not just one.
			this.sendNotification("RemoveUiNotification", null);
		}
	}
}
