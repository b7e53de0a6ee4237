/*
 * One sprite entry within a GOSet, giving its position offset, frame offset, depth, group and
 * sprite library.
 */
namespace com.alvoria.anno.go.sets
{
    using System;
    using System.Runtime.CompilerServices;
    using com.alvoria.anno.nlib;

    public class GOSetItem : flash.Object
    {
        public int mOffsetX;
        public int mOffsetY;
        /// <summary>
        /// Defaults to -1, the value GOSet.setAnimation treats as the true-flag case; -2 makes it
        /// apply the set's loop count.
        /// </summary>
        public int mFrameOffset = -1;
        public int mZDepth;
        public string mGroup_string;
        public SpriteLib mSpriteLib;
        public string mName_string;
    }
}
