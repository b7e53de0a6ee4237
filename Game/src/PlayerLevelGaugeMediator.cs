/*
 * Keeps the player level gauge showing the current level, XP percentage and avatar, and serves
 * avatar assets to the gauge's view as its IAvatarProvider. Player data notifications update the
 * level and XP, and avatar notifications redraw the avatar. The class sits in the global namespace
 * and does not override UI show or hide handling.
 */
using System.Collections.Generic;
using com.alvoria.anno.player;
using AOT.Avatar;

public class PlayerLevelGaugeMediator : AOT.Mediators.UiMediator, IAvatarProvider
{
    public new const string NAME = "PlayerLevelGaugeMediator";

    public PlayerLevelGaugeMediator ()
		: base (PlayerLevelGaugeMediator.NAME,
            new List<string>() { Notifications.GLOBAL_PLAYER_DATA_INITIALIZED,
                                 Notifications.GLOBAL_PLAYER_DATA_CHANGED,
                                 Notifications.AVATAR_UPDATED_LOCAL,
                                 Notifications.AVATAR_CREATION_COMPLETE}) {}

    private PlayerLevelGaugeView view
    {
        get { return (PlayerLevelGaugeView)viewComponent; }
    }

    public override void onRegister()
    {
        base.onRegister();
        // From here on the view fetches avatar assets through this mediator.
        view.setAssetProvider(this);
    }

    public override void handleNotification(PureMVC.Interfaces.INotification n)
    {
        base.handleNotification(n);
        switch (n.name)
        {
            case Notifications.GLOBAL_PLAYER_DATA_INITIALIZED:
            case Notifications.GLOBAL_PLAYER_DATA_CHANGED:
                // A body that is not a PlayerVO, including null, is ignored, so the gauge keeps
                // its last values.
                var playerVo = n.body as PlayerVO;
                if(playerVo != null)
                {
                    // Level and XP percentage are read from the same PlayerVO, so they always
                    // match each other.
                    view.update(playerVo.level, playerVo.getXpPercentage());
                }
                break;
            case Notifications.AVATAR_UPDATED_LOCAL:
                // The body must be an AvatarDescription; any other type makes the cast throw.
                view.drawAvatarDisplay((AvatarDescription)n.body);
                break;
            case Notifications.AVATAR_CREATION_COMPLETE:
                view.drawAvatarDisplay();
                break;
        }
    }

    public List<AvatarAssetCategoryDescription> getAssetsForCategory(com.alvoria.anno.avatar.AvatarGender gender, int category)
    {
        // Lookups use the view's current unlock table, the same way PlayerLevelMediator does.
        return avatarProxy.getAssetsForCategory(view.avatarPartUnlockTable, gender, category );
    }

    public AvatarAssetDescription getPlayerAvatar()
    {
        return avatarProxy.getPlayerAvatar( view.avatarPartUnlockTable );
    }

    public void saveAvatar(AvatarAssetDescription avatar)
    {
        return;
    }

    private com.alvoria.anno.gui.model.AvatarProxy avatarProxy
    {
        // Retrieved on each access; it is null when the registered proxy is not an AvatarProxy.
        get { return retrieveProxy(com.alvoria.anno.gui.model.AvatarProxy.NAME) as com.alvoria.anno.gui.model.AvatarProxy; }
    }
}
