/*
 * Loads a scene additively and re-parents the object named after it under one of nine serialized
 * anchor transforms. The anchor is chosen by the UIAnchor side on that object's parent. addScene
 * starts a coroutine that waits for the load and then attaches the scene, and the scene's former
 * root object is then destroyed.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RalroTix.Util
{
    [Serializable]
    public class Anchors : IAnchors
    {

        public Transform bottom;
        public Transform bottomLeft;
        public Transform bottomRight;
        public Transform center;
        public Transform left;
        public Transform right;
        public Transform top;
        public Transform topLeft;
        public Transform topRight;

        public void addScene(string sceneName)
        {
            E.startCoroutine(loadLevelAdditiveAsync(sceneName));
        }

        IEnumerator loadLevelAdditiveAsync(string sceneName)
        {
            yield return Application.LoadLevelAdditiveAsync(sceneName);
            // Attaching only after the yield matters: GameObject.Find cannot see the scene's
            // objects until the additive load has finished.
            attachSceneToAnchor(sceneName);
        }

        void attachSceneToAnchor(string sceneName)
        {
            // An object named exactly like the scene must exist and have a parent carrying a
            // UIAnchor, or this method throws.
            var sceneObject = GameObject.Find(sceneName);
            var sceneTransform = sceneObject.transform;

            var anchorSide=sceneTransform.getAnchorSide();
            // The root is captured before re-parenting; afterwards transform.root would be the
            // anchor's root, and destroying it would take the anchors with it.
            var sceneRootObject = sceneTransform.getRootObject();

            sceneTransform.parent = selectTransformFor(anchorSide);
            sceneTransform.resetLocal();

            UnityEngine.Object.Destroy(sceneRootObject);
        }

        Transform selectTransformFor(UIAnchor.Side anchorSide)
        {
            switch (anchorSide)
            {
                case UIAnchor.Side.BottomLeft:  return bottomLeft;
                case UIAnchor.Side.Left:        return left;
                case UIAnchor.Side.TopLeft:     return topLeft;
                case UIAnchor.Side.Top:         return top;
                case UIAnchor.Side.TopRight:    return topRight;
                case UIAnchor.Side.Right:       return right;
                case UIAnchor.Side.BottomRight: return bottomRight;
                case UIAnchor.Side.Bottom:      return bottom;
                case UIAnchor.Side.Center:      return center;

                default:
                    throw new ArgumentOutOfRangeException("side");
            }
        }
    }
}
