/*
 * Holds sort settings, a fields Array and a compare delegate, without any sorting logic.
 */
using System;
using flash;
using Array = flash.Array;

namespace mx.collections
{
    public class Sort : ISort
    {
        public Array fields { get; set; }
        public Delegate compareFunction { get; set; }
    }
}
