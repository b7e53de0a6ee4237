/*
 * Drives the avatar view from player and avatar notifications. When registered, it makes itself
 * the view's asset provider and sets the title. Player data refreshes the name, level and XP bar.
 * A local avatar update redraws the view from the given description. AvatarCreationComplete
 * redraws the view and refreshes the title. If SHARE_AVATAR_PRESSED came earlier, it also
 * downloads the avatar image and sends SHARE_AVATAR with the texture, so sharing needs the press
 * before the creation event.
 */
using System.Collections.Generic;
using com.alvoria.anno.player;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using AOT.Avatar;
using com.alvoria.anno.avatar;
using RalroTix.Gui;
using RalroTix.Resources;
using PureMVC.Interfaces;
using UnityEngine;

namespace AOT.Mediators
{
    /// <summary>
    /// As the provider, it answers the view's part queries by passing them to the avatar proxy
    /// along with the view's unlock table.
    /// </summary>
    public class AvatarMediator : UiMediator, IAvatarProvider
    {
        public const string NAME = "AvatarMediator";
        /// <summary>
        /// Set when sharing is asked for; used by the next AvatarCreationComplete and then cleared.
        /// </summary>
        private bool mShareAvatar;

        public AvatarMediator ()
            : base(NAME, new List<string>{
                "GlobalPlayerDataInitialized",
                "GlobalPlayerDataChanged",
                "SHARE_AVATAR_PRESSED",
                "AVATAR_UPDATED_LOCAL",
                "AvatarCreationComplete",
            })
        {
        }

        public override void onRegister()
        {
            base.onRegister();
            
            // From here on, the view's calls to getAssetsForCategory and getPlayerAvatar come back
            // to this mediator.
            view.setAssetProvider(this);
            view.setAvatarTitle(avatarProxy.getAvatarTitle());
        }
        
        public override void handleNotification(INotification n)
        {
            // The base class handles the notification first, then the names registered in the
            // constructor are handled here.
            base.handleNotification(n);
            switch (n.name)
            {
                case "GlobalPlayerDataInitialized":
                case "GlobalPlayerDataChanged":
                    // The body must be a PlayerVO or the cast throws; the initial data and later
                    // changes refresh the same three values.
                    handlePlayerChanged((PlayerVO)n.body);
                    break;
                case "SHARE_AVATAR_PRESSED":
                    ProgressUtil.showProgressDialog(ApplicationFacade.MSG_CONTACTING_SERVER);
                    // Only sets the flag here; the download waits for the next
                    // AvatarCreationComplete.
                    mShareAvatar = true;
                    break;
                case "AVATAR_UPDATED_LOCAL":
                    // Draws the description carried in the body, unlike the no-argument draw on
                    // AvatarCreationComplete.
                    view.drawAvatarDisplay((AvatarDescription)n.body);
                    break;
                case "AvatarCreationComplete":
                    view.drawAvatarDisplay();
                    view.setAvatarTitle(avatarProxy.getAvatarTitle());
                    if (mShareAvatar)
                    {
                        // The body must be an AvatarVO or the cast throws, but only while a share
                        // is pending.
                        var avatarModel = (AvatarVO) n.body;
                        var imageName = avatarModel.avatarImageName;
                        // Cleared before downloading so a later creation event does not share
                        // again.
                        mShareAvatar = false;
                        // Tries the "_bg" image first and falls back to the plain image; the
                        // progress dialog is hidden here only when both fail.
                        downloadImage(imageName + "_bg", sendShareAvatarNotification, delegate(string errorBackgroundImage) { 
                            downloadImage(imageName, sendShareAvatarNotification, delegate(string errorNormalImage) {
                                ProgressUtil.hideProgressDialog();
                            });
                        });
                    }
                    break;
            }
        }

        public List<AvatarAssetCategoryDescription> getAssetsForCategory(AvatarGender gender, int category)
        {
            return avatarProxy.getAssetsForCategory(view.avatarPartUnlockTable, gender, category);
        }

        public AvatarAssetDescription getPlayerAvatar()
        {
            return avatarProxy.getPlayerAvatar(view.avatarPartUnlockTable);
        }

        /// <summary>
        /// Left empty on purpose: this view shows the avatar but does not save it.
        /// </summary>
        public void saveAvatar(AvatarAssetDescription avatar)
        {
        }

        private AvatarProxy avatarProxy
        {
            get
            {
                // Uses as, so a registered proxy of another type gives null here instead of
                // throwing.
                return retrieveProxy("AvatarProxy") as AvatarProxy;
            }
        }

        /// <summary>
        /// Hides the base view member; viewComponent must be an AvatarView or every use throws.
        /// </summary>
        private new AvatarView view
        {
            get
            {
                return (AvatarView) viewComponent;
            }
        }

        private void handlePlayerChanged(PlayerVO player)
        {
            view.setAvatarLevelProgress(player.getXpPercentage());
            view.setAvatarName(player.name);
            view.setAvatarLevel(player.level);
        }

        /// <summary>
        /// The 320 passed to the image loader is used unchanged for both image names.
        /// </summary>
        private static void downloadImage(string imageName, System.Action<Texture2D> onSuccess, System.Action<string> onError = null)
        {
            var url = mx.core.FlexGlobals.buildImageUrl(imageName);
            ImageLoader.startDownload(url, 320, onSuccess, onError);
        }

        private void sendShareAvatarNotification(Texture2D tex)
        {
            // Used as the success callback for both the "_bg" image and the plain image, so either
            // texture is sent the same way.
            sendNotification("SHARE_AVATAR", tex);
        }
    }
}
