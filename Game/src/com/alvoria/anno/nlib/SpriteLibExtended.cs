using flash.display;
using System;
using RalroTix;

namespace com.alvoria.anno.nlib
{
    /// <summary>
    /// Records draw calls instead of rendering them so they can be replayed from one buffer.
    /// </summary>
    public class SpriteLibExtended : SpriteLib
    {
        // Cache Rendering Data for InfluenceRadiusObj - RenderOnce
        private DynamicArray<CachedRenderDirectCall, PersistCopy, GrowDouble, ShrinkNever> mCachedRenderDirectCalls;

        // Reset data before use
        // IMPORTANT: not thread save!
        public void prepareForRenderSubTypeAndFrameDirectCalls()
        {
            // Allocates once at first use; later frames only reset the length and keep the
            // storage.
            if (mCachedRenderDirectCalls.Capacity == 0)
            {
                mCachedRenderDirectCalls.Capacity = 4000;
            }

            mCachedRenderDirectCalls.Length = 0;
        }

        // On additional call here we assume the Buffer is already passed down - RenderOnce
        public override void renderSubTypeAndFrameCopyPixel(Int32 x, Int32 y, Int32 subType, Double frame)
        {
            CachedRenderDirectCall c;

            c.x = x;
            c.y = y;
            // Subtype and frame are narrowed to sbyte, so values outside -128..127 wrap.
            c.subType = (sbyte)subType;
            c.frame = (sbyte)frame;

            mCachedRenderDirectCalls.pushRef(ref c);
        }

        public Buffer<CachedRenderDirectCall> getBufferForRenderSubTypeAndFrameDirectCalls()
        {
            return mCachedRenderDirectCalls.toBuffer();
        }
    }
}
