/*
 * One point of a map path with a speed. Coordinates are held as doubles but set from ints.
 */
namespace com.alvoria.anno.go
{
    using System;
    using System.Runtime.CompilerServices;

    public class MapPathElement : flash.Object
    {
        public double x;
        public double y;
        public double speed;

        /// <summary>
        /// All three arguments default to 0, so PosInt() resets the element to the origin with
        /// speed 0.
        /// </summary>
        public virtual void PosInt(int _x = 0, int _y = 0, int _speed = 0)
        {
            this.x = _x;
            this.y = _y;
            this.speed = _speed;
        }

        /// <summary>
        /// Formats only the coordinates, so PosInt(3, 4, 2) prints "3/4".
        /// </summary>
        public override string toString() => 
            (this.x + "/" + this.y);
    }
}
