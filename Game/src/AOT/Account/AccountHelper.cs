using RalroTix.Resources;
using com.alvoria.anno.communication;

namespace AOT.Account
{
    public static class AccountHelper
    {
        /// <summary>
        /// Picks the account backend from the configured auth method; any method other than the two
        /// handled returns null, so callers must check for it.
        /// </summary>
        public static IAccount create(AccountRequest accountRequest)
        {
            var authMethod = Definitions.instance.annoAuthMethod;

            switch (authMethod)
            {
                case RalroTix.Resources.AuthenticationMethod.USE_ACCOUNT:
                    return new MipumiPhpAccount(accountRequest);

                case RalroTix.Resources.AuthenticationMethod.USE_MOBILE_AUTH:
                    return new MobileAuthAccount(accountRequest);

            }

            return null;
        }




        /// <summary>
        /// here we have deal with situations when
        /// we have nvalid user or list of servers
        /// for comoing back to the beginning of the application
        /// </summary>
        public static ConnectionParameters process(ConnectionParameters conParams)
        {
            // A null input is passed back unchanged.
            if (conParams != null)
            {
                // A valid user publishes its parameters as globals; an invalid user is marked
                // INVALID_USER unless the game world is in maintenance, in which case the existing
                // result is kept.
                if (conParams.hasValidUser())
                    conParams.setGlobals();
                else if (!conParams.isGameworldInMaintenance())
                    conParams.result = MobileAuthResult.createResultNotOk(RalroTix.Error.ErrorCode.INVALID_USER);
                
            }
            
            return conParams;
        }
    }
}
