/*
 * Integer x/y pair whose isSet flag tells a real position from a default one; toString gives
 * "3/7".
 */
using System;

namespace com.alvoria.anno.nlib
{
    public struct PosInt
    {
        public int x;
        public int y;

        public bool isSet;

        /// <summary>
        /// new PosInt() with no arguments uses the struct default, which leaves isSet false.
        /// </summary>
        public PosInt(Int32 _x = 0, Int32 _y = 0)
        {
            this.x = _x;
            this.y = _y;
            this.isSet = true;
        }

        public void Set(PosInt _pi)
        {
            this.x = _pi.x;
            this.y = _pi.y;
            this.isSet = _pi.isSet;
        }

        public String toString()
        {
            return flash.Object.@string(x + "/" + y);
        }
    }
}
