/*
 * Transform helpers used when attaching loaded scenes: reading the parent's UIAnchor side,
 * reaching the hierarchy root, and resetting local placement.
 */
namespace RalroTix.Util
{
    using UnityEngine;

    public static class TransformExtensions
    {
        public static UIAnchor.Side getAnchorSide(this Transform transform)
        {
            // Requires a parent with a UIAnchor component.
            return transform.parent.GetComponent<UIAnchor>().side;   
        }

        public static GameObject getRootObject(this Transform transform)
        {
            return transform.root.gameObject;
        }

        public static void resetLocal(this Transform transform) 
        {
            transform.localScale = Vector3.one;
            transform.localPosition = Vector3.zero;
            transform.localEulerAngles = Vector3.zero;
        }
    }
}
