/*
 * Screen-point raycasts from a camera that return the hit GameObject, or a component on it, and
 * null on a miss.
 */
using UnityEngine;

namespace RalroTix.Util
{
    public static class CameraExtensions
    {

        public static T castRay<T>(this Camera camera, Vector2 position) where T: Component
        {
            var hitObject = camera.castRay(position);
            // GetComponent looks only on the collider's own GameObject, not its parents, so a T
            // placed on a parent of the collider yields null.
            return hitObject != null ? hitObject.GetComponent<T>() : null;
        }

        public static GameObject castRay(this Camera camera, Vector2 position)
        {
            var hit = new RaycastHit();
            return camera.castRay(position, ref hit);
        }

        public static GameObject castRay(this Camera camera, Vector2 position, ref RaycastHit hit)
        {
            // position is in screen pixels and is widened to Vector3 for ScreenPointToRay.
            var ray = camera.ScreenPointToRay(position);
            return Physics.Raycast(ray, out hit) 
                ? hit.collider.gameObject 
                : null;
        }

        public static GameObject castRay(this Camera camera, Vector2 position, ref RaycastHit hit, LayerMask collidingLayers)
        {
            var ray = camera.ScreenPointToRay(position);
            return Physics.Raycast(ray, out hit, float.PositiveInfinity, collidingLayers) 
                ? hit.collider.gameObject
                : null;
        }
    }
}
