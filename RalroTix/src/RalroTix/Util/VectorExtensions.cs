/*
 * Small Vector3 helpers for box containment and squared distance.
 */
using UnityEngine;

namespace RalroTix.Util
{
    public static class VectorExtensions
    {
        public static bool isInClosedInterval(this Vector3 pos, Vector3 lower, Vector3 upper) 
        {
            // The comparisons are strict, so a point lying on any face of the box returns false.
            return pos.x > lower.x && pos.x < upper.x
                && pos.y > lower.y && pos.y < upper.y
                && pos.z > lower.z && pos.z < upper.z;
        }
        
        public static float sqrDistanceTo(this Vector3 from, Vector3 to) {
            return (from - to).sqrMagnitude;
        }
    }
}
