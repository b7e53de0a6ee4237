/*
 * Shows the avatar creator alert view for the UnlockEntry carried by a SHOW notification and hides
 * it on HIDE; the empty interest list means it subscribes to no other notifications.
 */
using System.Collections.Generic;
using RalroTix.Localization;
using AOT.Gui;
using AOT.Mediators;

public class AvatarCreatorAlertMediator : UiMediator
{
    public const string NAME = "AvatarCreatorAlertMediator";
    public AvatarCreatorAlertMediator() : base(NAME, new List<string>()) {}

    private AvatarCreatorAlertView view
    {
        get
        {
            return (AvatarCreatorAlertView) viewComponent;
        }
    }

    protected override void handleUiNotification(UiNotification n)
    {
        if (n != null)
        {
            switch (n.type)
            {
                case UiNotification.Type.SHOW:
                    // The data must be an UnlockEntry; any other type makes this cast throw.
                    view.showAlert((UnlockEntry)n.data);
                    break;

                case UiNotification.Type.HIDE:
                    view.hide();
                    break;

            }
        }
    }
}
