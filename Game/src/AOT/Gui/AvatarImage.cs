/*
 * Resolves a friend's avatar image and hands it to a callback, then applies such an image to an
 * NGUI-style UITexture. createImage picks one of three paths: NPCs get a texture from
 * NpcAvatarImage at once, friends with no image name get null, and all others go through a new
 * PlayerAvatarImage that takes over the callback. updatePicture copies the texture and UV rect
 * onto the widget, and destroy returns an instance's texture, uvs and id to their initial values.
 */
using AOT;
using com.alvoria.anno.friend;
using RalroTix;
using RalroTix.Gui;
using System;
using UnityEngine;

namespace AOT.Gui
{
    public class AvatarImage
    {
        public Texture2D texture;
        public int id;
        /// <summary>
        /// UV rect covering the whole texture (origin 0,0, size 1x1); destroy restores this same
        /// default.
        /// </summary>
        public Rect uvs = new Rect(0, 0, 1, 1);
        public string avatarImageName;

        /// <summary>
        /// The callback always receives friend.friendId. For NPCs and empty image names it runs
        /// before this method returns; for players, when it runs is up to createPlayerImage.
        /// </summary>
        public static void createImage(FriendVO friend, Action<int, AvatarImage> onFinished, bool useThumb = false)
        {
            if (friend.isNpc())
            {
                onFinished(friend.friendId, NpcAvatarImage.getNpcTexture(friend));
            }
            else if (friend.friendAvatarImageName.isNullOrEmpty())
            {
                onFinished(friend.friendId, null);
            }
            else
            {
                PlayerAvatarImage playerAvatarImage = new PlayerAvatarImage();
                playerAvatarImage.createPlayerImage(friend, onFinished, useThumb);
            }
        }

        /// <summary>
        /// Returns true only when a texture was applied. A null widget returns false untouched, and
        /// a null image texture disables the widget before returning false.
        /// </summary>
        public static bool updatePicture(UITexture avatarTexture, AvatarImage image)
        {
            if(avatarTexture == null)
            {
                return false;
            }

            Texture2D invisibility = image.texture;
            if(invisibility == null)
            {
                avatarTexture.enabled = false;
                return false;
            }

            avatarTexture.enabled = true;
            avatarTexture.uvRect = image.uvs;
            
            // Only a different texture object is assigned and set to Clamp, so repeated calls with
            // the same image just refresh enabled and uvRect.
            if(!ReferenceEquals(avatarTexture.mainTexture, invisibility))
            {
                avatarTexture.mainTexture = invisibility;
                avatarTexture.mainTexture.wrapMode = TextureWrapMode.Clamp;
            }

            return true;
        }

        public virtual void destroy()
        {
            destroyTexture();
            uvs = new Rect(0, 0, 1, 1);
            id = 0;
        }

        /// <summary>
        /// Virtual so subclasses can release more; the base only drops the reference.
        /// </summary>
        protected virtual void destroyTexture()
        {
            texture = null;
        }

        protected static void assetError(string reason)
        {
        }
    }
}
