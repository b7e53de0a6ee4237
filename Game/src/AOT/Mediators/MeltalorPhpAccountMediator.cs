/*
 * Wraps each AccountRequest that arrives as a notification body in a MipumiPhpAccount. For
 * ACCOUNT_REQUEST_PLAY it hands the account to the inherited login flow. Notifications whose body
 * is not an AccountRequest are ignored before any account is built.
 */
using AOT.Account;
using PureMVC.Interfaces;
using FastMediator = PureMVC.Patterns.Mediator;

namespace AOT.Mediators
{
    public class MeltalorPhpAccountMediator : BaseAccountMediator
    {
        public const string NAME = "MeltalorPhpAccountMediator";

        public MeltalorPhpAccountMediator()
            : base()
        {
            this.name = NAME;
        }

        public override void handleNotification(INotification n)
        {
            var accountRequest = n.body as AccountRequest;

            if (accountRequest == null)
            {
                return;
            }

            var account = new MipumiPhpAccount(accountRequest);

            switch (n.name)
            {
                case "ACCOUNT_REQUEST_PLAY":
                    handlePlayRequest(account);
                    break;
                case "ACCOUNT_REQUEST_GUEST_CREATE":
                    break;
            }
        }

        private void handlePlayRequest(MipumiPhpAccount account)
        {
            handleLogin(account);
        }
    }
}
