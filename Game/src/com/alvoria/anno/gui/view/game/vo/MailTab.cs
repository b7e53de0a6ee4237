namespace com.alvoria.anno.gui.view.game.vo {

	/// <summary>
	/// Tab a MailViewGVO asks the messaging view to open. The numbers are MailViewGVO's
	/// MAIL_TAB_* constants; DIRECT is the compose tab with the recipients filled in.
	/// </summary>
	public enum MailTab {
		INBOX = MailViewGVO.MAIL_TAB_INBOX,
		DIRECT = MailViewGVO.MAIL_TAB_COMPOSE
	}
}
