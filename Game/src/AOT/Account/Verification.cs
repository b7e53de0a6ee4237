/*
 * Lists three verification outcomes: FREE is 0, USED is 1 and ERROR is 2.
 */
namespace AOT.Account
{
	public enum Verification
	{
		FREE,
		USED,
		ERROR
	}
}
