using PureMVC.Interfaces;
using AOT.Views;

namespace AOT.Mediators
{
    /// <summary>
    /// Subscribes to language changes for a localized label view but takes no action on them.
    /// </summary>
    public class LocaMediator : BaseMediator
    {
        #region [MEMBERS]
        public const string NAME = "LocaMediator";
        #endregion

        public LocaMediator()
            : base(new string[] {       "LOCA_LANGUAGE_CHANGED" })
        {
        }

        /// <summary>
        /// The view component must implement ILocaUILabel or this cast throws.
        /// </summary>
        public ILocaUILabel locaUILabel { get { return (ILocaUILabel)viewComponent; } }

        #region OVERRIDE

        public override void onRegister()
        {
        }

        public override void onRemove()
        {
        }

        public override void handleNotification(INotification notification)
        {
            switch (notification.name)
            {
                case "LOCA_LANGUAGE_CHANGED":
                    break;
            }
        }

        #endregion OVERRIDE
    }
}
