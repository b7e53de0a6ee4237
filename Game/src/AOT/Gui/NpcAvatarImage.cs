using System.Collections.Generic;
using com.alvoria.anno.friend;
using UnityEngine;

namespace AOT.Gui
{
    /// <summary>
    /// Avatar of a non-player character. NPCs have no uploaded picture; their avatar file is their
    /// name, shipped as a texture resource, so it resolves at once without a download.
    /// </summary>
    public class NpcAvatarImage : AvatarImage
    {
        public const string NPC_AVATAR_FOLDER = "avatars/npc/";

        private static readonly Dictionary<string, NpcAvatarImage> sImages = new Dictionary<string, NpcAvatarImage>();

        /// <summary>
        /// The same image object is handed out for every request of one name. A name without a
        /// texture resource gives an image whose texture is null, which AvatarImage.updatePicture
        /// treats as "no picture".
        /// </summary>
        public static AvatarImage getNpcTexture(FriendVO friend)
        {
            string name = string.IsNullOrEmpty(friend.friendAvatarImageName) ? friend.friendName : friend.friendAvatarImageName;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            NpcAvatarImage image;
            if (!sImages.TryGetValue(name, out image))
            {
                image = new NpcAvatarImage();
                image.avatarImageName = name;
                image.texture = Resources.Load(NPC_AVATAR_FOLDER + name) as Texture2D;
                sImages[name] = image;
            }
            image.id = friend.friendId;
            return image;
        }
    }
}
