/*
 * A view contract that receives an avatar's name, title, level, relative level progress and
 * picture as a Texture2D.
 */
using UnityEngine;

namespace AOT.Views
{
    public interface IAvatarView
    {
        void setAvatarName(string avatarName);
        void setAvatarTitle(string avatarTitle);
        void setAvatarLevel(int level);
        void setAvatarLevelProgress(float relativeProgress);
        void setAvatarPicture(Texture2D texture);
    }
}
