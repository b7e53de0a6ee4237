/*
 * Carries which mail tab to open (inbox 1, outbox 2, compose 3), an optional mail id that defaults
 * to -1, and recipients; asMailGVO copies only the recipients into a new MailGVO.
 */
namespace com.alvoria.anno.gui.view.game.vo {
	using com.alvoria.anno.gui.model.vo;

	public class MailViewGVO : flash.Object {
		public const int MAIL_TAB_INBOX = 1;
		public const int MAIL_TAB_OUTBOX = 2;
		public const int MAIL_TAB_COMPOSE = 3;

		public int mDesiredTab;
		public int mMailId;
		public string mRecipients;

		public MailViewGVO(int desiredTab = 1, int mailId = -1, string recipients = "") {
			mDesiredTab = desiredTab;
			mMailId = mailId;
			mRecipients = recipients;
		}

		public MailGVO asMailGVO() {
			MailGVO mailGVO = new MailGVO();
			mailGVO.recipient = mRecipients;
			return mailGVO;
		}
	}
}
