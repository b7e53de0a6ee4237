/*
 * Shows and hides the player level view and serves as that view's avatar asset provider. After
 * registration the view asks this mediator for avatar assets, which are looked up in AvatarProxy
 * against the view's unlock table. Avatar notifications make the view redraw its avatar.
 */
namespace AOT.Mediators
{
    using System;
    using System.Collections.Generic;
    using Avatar;

    public class PlayerLevelMediator : UiMediator, IAvatarProvider
    {
        public PlayerLevelMediator()
            : base(NAME, new List<string>() {
                Notifications.AVATAR_UPDATED_LOCAL,
                Notifications.AVATAR_CREATION_COMPLETE})
        {
        }

        public new const string NAME = "PlayerLevelMediator";

        public override void onRegister()
        {
            base.onRegister();
            // From here on the view makes its avatar asset lookups through this mediator.
            view.setAssetProvider(this);
        }

        override public void handleNotification(PureMVC.Interfaces.INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case Notifications.AVATAR_UPDATED_LOCAL:
                    // The body must be an AvatarDescription; any other type makes the cast throw.
                    view.drawAvatarDisplay((AvatarDescription)n.body);
                    break;
                case Notifications.AVATAR_CREATION_COMPLETE:
                    // The overload without arguments redraws the avatar without a new description.
                    view.drawAvatarDisplay();
                    break;
            }
        }

        override protected void handleUiNotification(AOT.Gui.UiNotification n)
        {
            switch (n.type)
            {
                case AOT.Gui.UiNotification.Type.SHOW:
                    // Zoom is off while the view is open, and setup is called before show on every
                    // opening.
                    InputGameInterface.enableZoom = false;
                    view.setup();
                    view.show();
                    break;
                case AOT.Gui.UiNotification.Type.HIDE:
                    InputGameInterface.enableZoom = true;
                    view.hide();
                    break;
            }
        }

        private PlayerLevelView view
        {
            get { return (PlayerLevelView)viewComponent; }
        }

        public List<AvatarAssetCategoryDescription> getAssetsForCategory(com.alvoria.anno.avatar.AvatarGender gender, int category)
        {
            // Filters the category's assets by the view's current unlock table, so the result
            // changes whenever that table does.
            return (avatarProxy.getAssetsForCategory(view.avatarPartUnlockTable, gender, category)  );
        }

        public AvatarAssetDescription getPlayerAvatar()
        {
            return ( avatarProxy.getPlayerAvatar( view.avatarPartUnlockTable ) );
        }

        public void saveAvatar(AvatarAssetDescription avatar)
        {
            return;
        }

        /// <summary>
        /// Retrieved on every access; it is null when the registered proxy is not an AvatarProxy.
        /// </summary>
        private com.alvoria.anno.gui.model.AvatarProxy avatarProxy {
	        get { return retrieveProxy( com.alvoria.anno.gui.model.AvatarProxy.NAME ) as com.alvoria.anno.gui.model.AvatarProxy; }
        }
    }
}
