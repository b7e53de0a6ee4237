/*
 * A compact record of one item to draw, packed into a 64-bit key for ordering. The top byte holds
 * the layer, the next byte the z index, then 16 bits of grid index and 32 bits of id and sub id.
 * Comparing keys as unsigned numbers sorts by layer first, then z index, then grid cell, then id.
 */
using System;

namespace RalroTix.Render
{
    public struct DrawElement
    {
        public uint id; // Reference id
        public byte subId;      // Reference sub id (used for palette animations)
        public sbyte layer;     // -128 - +127
        /// <summary>
        /// Stored with a +128 bias so that -128..127 fits in a byte. For example, z index -3 is
        /// kept as 125.
        /// </summary>
        byte zIndex;     // -128 - +127
        /// <summary>
        /// Held as 0 or 1 through canBeIgnoredByMask.
        /// </summary>
        byte mCanBeIgnoredByMask;
        public int gridIdx;     // Grid index, -1 for no grid
        public int refId;       // Elements ref (sprites can have multiple tiles, elements only one)

        public bool canBeIgnoredByMask
        { 
            get { return mCanBeIgnoredByMask == 1; }
            set { mCanBeIgnoredByMask = (byte)(value ? 1 : 0); }
        }

        public static ulong getSortKey(int layer_, int zIndex_, int gridIdx_, uint id_, byte subId_)
        {
            // 8 bits - layer index
            ulong key = Convert.ToByte(128 + layer_);
            // The +128 bias makes layer -128 the smallest byte and 127 the largest, so lower
            // layers sort first.
            key <<= 8;
            // 8 bits - relative z index (used to move defined sprites on a layer)
            key |= Convert.ToByte(128 + zIndex_);
            key <<= 16;
            // 16 bits - grid index (for grid based layers)
            if (layer_ > 2)
                key |= Convert.ToUInt16(gridIdx_ & 0xFFFF);
            key <<= 32;
            // 32 bits (sprite/animation id, then sub id)
            key |= Convert.ToUInt32((id_ << 8) + subId_ & 0xFFFFFFFF);

            return key;
        }

        public ulong getSortKey()
        {
            // Removes the storage bias, and the static overload adds it back, so the key byte
            // equals the stored zIndex.
            return getSortKey(layer, zIndex - 128, gridIdx, id, subId);
        }

        public void initialize(int refId_, int layer_, int zIndex_, int gridIdx_, uint spriteId_, byte spriteSubId_, bool _canBeIgnoredByMask = false)
        {
            id = spriteId_;
            subId = spriteSubId_;
            layer = (sbyte)layer_;
            zIndex = (byte)(128 + zIndex_);
            gridIdx = gridIdx_;
            refId = refId_;
            canBeIgnoredByMask = _canBeIgnoredByMask;
        }

        public static int Compare(ref DrawElement x, ref DrawElement y)
        {
            ulong xKey = x.getSortKey();
            ulong yKey = y.getSortKey();
            // The comparison uses the unsigned key only, so elements with equal keys compare as
            // equal.
            if (xKey == yKey)
                return 0;
            else if (xKey < yKey)
                return -1;
            else
                return 1;
        }
    }
}
