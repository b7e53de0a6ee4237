/*
 * Shows AddFriendView on a SHOW notification and hides it on HIDE, turning game zoom off while it
 * is shown and back on when it hides.
 */
using AOT.Gui;
using AOT.Mediators;

public class AddFriendMediator : UiMediator {
    public const string NAME = "AddFriendMediator";

    public AddFriendMediator() : base(NAME) { }

    private AddFriendView view {
        get {
            return (AddFriendView)viewComponent;
        }
    }

    /// <summary>
    /// Other notification types are ignored.
    /// </summary>
    protected override void handleUiNotification(UiNotification n) {
        switch (n.type) {
            case UiNotification.Type.SHOW:
                InputGameInterface.enableZoom = false;
                this.view.show();
                break;

            case UiNotification.Type.HIDE:
                InputGameInterface.enableZoom = true;
                this.view.hide();
                break;
        }
    }
}
