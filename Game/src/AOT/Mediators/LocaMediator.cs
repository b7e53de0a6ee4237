/*
 * Reapplies localized text to a label view whenever the language changes, which is the only
 * notification it listens for.
 */
using PureMVC.Interfaces;
using AOT.Views;

namespace AOT.Mediators
{
    /// <summary>
    /// Sets its localized label's text again when the language changes.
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
        /// The view component must implement ILocaUILabel, or this cast throws when a language
        /// change arrives.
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
                    locaUILabel.setLocalizedText();
                    break;
            }
        }

        #endregion OVERRIDE
    }
}
