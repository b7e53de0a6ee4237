/*
 * Gives the logo view a UI mediator registered under a fixed name, with no behavior of its own
 * added.
 */
using PureMVC.Interfaces;
using AOT.Gui;

namespace AOT.Mediators
{
    public class LogoMediator : UiMediator
    {
        #region [MEMBERS]
        public const string NAME = "LogoMediator";
        #endregion

        public LogoMediator()
            : base(NAME)
        {
        }
    }
}
