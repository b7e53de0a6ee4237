namespace RalroTix.Error
{
	/// <summary>
	/// The ranges of ErrorCode numbers (see ErrorMsg.getCategory).
	/// </summary>
	public enum ErrorCategory
	{
		UNKNOWN,
		COMMON,
		WSS,
		SOCIAL,
		SERVER,
	}
}
