/*
 * Named group of sprite items with a shared loop count. setAnimation starts each item's animation
 * at its container's speed, choosing the mode from the item's frame offset.
 */
namespace com.alvoria.anno.go.sets
{
    using System;
    using System.Runtime.CompilerServices;

    public class GOSet : flash.Object
    {
        public string mName_string;
        public int mID;
        /// <summary>
        /// Only applied to items whose frame offset is -2.
        /// </summary>
        public int mLoopCount;
        public flash.Vector<GOSetItem> mGOSetItem_vector = new flash.Vector<GOSetItem>();

        /// <summary>
        /// Offset -1, the GOSetItem default, calls setAnim with true. -2 first copies mLoopCount
        /// into the sprite lib and then calls setAnim with false. Any other offset calls setAnim
        /// with false and sets no loop count.
        /// </summary>
        public virtual void setAnimation()
        {
            foreach (GOSetItem item in this.mGOSetItem_vector)
            {
                if (item.mFrameOffset == -1)
                {
                    item.mSpriteLib.setAnim(item.mSpriteLib.getContainer().mAnimationSpeed, true);
                }
                else if (item.mFrameOffset == -2)
                {
                    item.mSpriteLib.setLoopCount(this.mLoopCount);
                    item.mSpriteLib.setAnim(item.mSpriteLib.getContainer().mAnimationSpeed, false);
                }
                else
                {
                    item.mSpriteLib.setAnim(item.mSpriteLib.getContainer().mAnimationSpeed, false);
                }
            }
        }
    }
}
