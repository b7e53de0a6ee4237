/*
 * Loads a friend's avatar texture through the ImageManager and reports the result to subscribed
 * callbacks through an event. createPlayerImage sets the id and image name. For NPC friends or an
 * empty image name it reports null at once. Otherwise downloadPlayerTexture registers the callback
 * and builds the URL. It then either reuses the texture already held or asks the ImageManager to
 * download into this receiver. onSuccess and onError fire the event. Both release ImageManager
 * textures through the URLs kept in mUrl and mCurrentDownloadUrl.
 */
using com.alvoria.anno.friend;
using System;
using RalroTix.Resources.ImageManager;
using RalroTix;
using mx.core;
using UnityEngine;

namespace AOT.Gui {
    public class PlayerAvatarImage : AvatarImage, IImageReceiver {

        public const int AVATAR_TEXTURE_SIZE = 320;

        /// <summary>
        /// Set while a download runs. While it is set, addOnSuccess only subscribes a callback and
        /// does not call it at once.
        /// </summary>
        private bool mDonwloadIsActive = false;
        private Event<int, AvatarImage> mOnFinished = null;
        /// <summary>
        /// URL of the texture currently held. A new request for the same URL skips the download,
        /// and the URL is freed when a new texture replaces it or on destroy.
        /// </summary>
        private string mUrl = null;

        /// <summary>
        /// URL of a request still in flight. destroyTexture frees it as well as the held one.
        /// </summary>
        private string mCurrentDownloadUrl = null;

        /// <summary>
        /// Raised by addOnSuccess and lowered by removeOnSuccess, so it counts the subscribed
        /// callbacks.
        /// </summary>
        private int mRefCount = 0;

        public int referenceCount {
            get {
                return this.mRefCount;
            }
        }

        public void createPlayerImage(FriendVO friend, Action<int, AvatarImage> onFinished, bool useThumb = false) {
            this.id = friend.friendId;
            this.avatarImageName = friend.friendAvatarImageName;

            // NPC friends do not have avatar images
            if (friend.isNpc()) {
                onFinished(this.id, null);
                return;
            }

            if (E.isNullOrEmpty(friend.friendAvatarImageName)) {
                onFinished(this.id, null);
                return;
            }

            this.downloadPlayerTexture(friend, onFinished, useThumb);
        }

        public void addOnSuccess(Action<int, AvatarImage> onFinished) {
            this.mRefCount += 1;
            this.mOnFinished += onFinished;

            if (this.mDonwloadIsActive == false) {
                // In this case, the texture is already downloaded. Call the callback imediately.
                onFinished(this.id, this);
            }
        }

        public void removeOnSuccess(Action<int, AvatarImage> onFinished) {
            this.mOnFinished -= onFinished;
            this.mRefCount -= 1;
        }

        private void downloadPlayerTexture(FriendVO friend, Action<int, AvatarImage> onFinished, bool useThumb) {
            this.mDonwloadIsActive = true;

            if (onFinished != null) {
                // The callback is subscribed before the URL check, so it stays in mOnFinished and
                // also receives later fire calls.
                this.addOnSuccess(onFinished);
            }

            string imageName = friend.friendAvatarImageName;
            // With useThumb, the name "a.png" becomes "thumb_a.png", so the thumb and full image
            // have different URLs and never match each other in the check below.
            if (useThumb)
                imageName = "thumb_" + imageName;

            var url = FlexGlobals.buildImageUrl(imageName);
            if (url == this.mUrl) { // However, the texture is already loaded. Simply call the callback only.
                this.mDonwloadIsActive = false;
                if (onFinished != null) {
                    onFinished(this.id, this);
                }
                return;
            }

            mCurrentDownloadUrl = url;
            // This object is the receiver, so the ImageManager later calls onSuccess or onError on
            // it.
            ImageManager.get().downloadTexture(this.mCurrentDownloadUrl, AVATAR_TEXTURE_SIZE, this);
        }

        public void onError(string errorMsg) {
            AvatarImage.assetError(errorMsg);

            // Listeners get null before the texture is destroyed, so they learn of the failure
            // while the object's id is still set.
            this.mOnFinished.fire(this.id, null);

            this.destroyTexture();
        }

        public void onSuccess(string url, Texture2D tex) {
            this.mCurrentDownloadUrl = null;

            this.texture = tex;
            // The previous URL is saved before mUrl is overwritten. It is freed only after
            // listeners have the new texture, so the old one is never released while still shown.
            var prevUrl = this.mUrl;
            this.mUrl = url;
            this.mDonwloadIsActive = false;

            this.mOnFinished.fire(this.id, this);

            if (prevUrl.hasChars()) {
                ImageManager.get().freeTexture(prevUrl, this);
            }
        }

        override protected void destroyTexture() {
            base.destroyTexture();

            if (E.hasChars(this.mUrl)) {
                ImageManager.get().freeTexture(this.mUrl, this);
                this.mUrl = null;
            }

            if (E.hasChars(this.mCurrentDownloadUrl)) {
                ImageManager.get().freeTexture(this.mCurrentDownloadUrl, this);
                this.mCurrentDownloadUrl = null;
            }
        }
    }
}
