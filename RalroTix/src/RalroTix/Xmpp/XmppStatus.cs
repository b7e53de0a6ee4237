namespace RalroTix.Xmpp
{
	/// <summary>
	/// NO_ERROR is 0, so an unset status reads as success.
	/// </summary>
	public enum XmppStatus
	{
		NO_ERROR,
		SERVER_DOWN,
		AUTH_FAILED,
		NO_PLAIN_AUTH_MECHANISM,
		NO_MULTIPLE_REQUESTS,
		ERROR
	}

}
