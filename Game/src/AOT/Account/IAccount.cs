/*
 * Declares account operations: a credential check, token login returning connection parameters,
 * token validation, user name and email validation, and renaming a user with a token.
 */
namespace AOT.Account
{
	public interface IAccount
	{
		AccountRequest accountRequest
		{
			get;
		}

		global::com.alvoria.anno.communication.ConnectionParameters login(string token);

		bool hasCredentials();

		MobileAuthValidation validateToken();

		MobileAuthSimpleValidation validateUserName(string userName);

		MobileAuthSimpleValidation validateEmail(string email);

		MobileAuthResult renameUser(string userName, string token);
	}
}
