using RalroTix.Resources;

namespace RalroTix.Resources
{
	public static class AuthenticationMethodExtensions {

		/// <summary>
		///  Gets a value indicating whether this <see cref="AuthenticationMethod"/> is using an account.
		/// </summary>
		/// <returns>
		/// <c>true</c> if is using account; otherwise, <c>false</c>.
		/// </returns>
		/// <param name='m'>
		/// The authentication method.
		/// </param>
		public static bool usesAccount (this AuthenticationMethod m)
		{
			// Mobile authentication is one kind of account use, so both cases return true.
			switch (m) {
			case AuthenticationMethod.USE_ACCOUNT:
			case AuthenticationMethod.USE_MOBILE_AUTH:
				return true;
			default:
				return false;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether this <see cref="AuthenticationMethod"/> uses Mobile Authentication.
		/// </summary>
		/// <returns>
		/// <c>true</c> if is using M.A.S.; otherwise, <c>false</c>.
		/// </returns>
		/// <param name='m'>
		/// The authentication method.
		/// </param>
		public static bool usesMasAccount (this AuthenticationMethod m)
		{
			// Only USE_MOBILE_AUTH matches here, which makes this a subset of usesAccount.
			switch (m) {
				case AuthenticationMethod.USE_MOBILE_AUTH: 
				return true;
				default:
				return false;
			}
		}
	}
}
