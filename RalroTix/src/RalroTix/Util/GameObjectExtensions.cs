/*
 * Null-tolerant helpers for activating GameObjects, plus utilities for cloning, layers, names and
 * input toggling built on Unity's Object API and the applyToAll extension.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RalroTix.Util
{
    public static class GameObjectExtensions
    {

        /// <summary>
        /// The lambdas are cached once so activateAll and deactivateAll reuse the same delegates.
        /// </summary>
        static readonly System.Action<GameObject> ACTIVATE = go=>activate(go);
        static readonly System.Action<GameObject> DEACTIVATE = go=>deactivate(go);


        public static void activateAll(this IEnumerable<GameObject> gameObjects)
        {   
            gameObjects.applyToAll(ACTIVATE);
        }

        public static void deactivateAll(this IEnumerable<GameObject> gameObjects)
        {   
            gameObjects.applyToAll(DEACTIVATE);
        }

        public static void activate(this GameObject gameObject) 
        {
            // Unity's overloaded null check also treats destroyed objects as null, so those are
            // skipped.
            if (gameObject != null) {
                gameObject.SetActive(true);
            }
        }
        
        public static void deactivate(this GameObject gameObject)
        {
            if (gameObject != null) {
                gameObject.SetActive(false);
            }
        }

        public static Stream getStream(this TextAsset t)
        {
            return new MemoryStream(t.bytes);
        }
        
        /// <summary>
        /// Object here is UnityEngine.Object, since System is not imported.
        /// </summary>
        public static T instantiate<T>(this T obj) where T: Object
        {
            return (T)Object.Instantiate(obj);
        }
        
        public static GameObject instantiate(this GameObject obj, 
                                             Transform locator, Transform parent)
        {
            // A null locator places the clone at the world origin with no rotation.
            var position = locator != null ? locator.position : Vector3.zero;
            var rotation = locator != null ? locator.rotation : Quaternion.identity;

            var clone = Object.Instantiate(obj, position, rotation) as GameObject;
            var transform = clone.transform;

            // Setting parent keeps the world position from Instantiate, and the local scale is
            // then forced to one whatever the prototype's scale.
            clone.transform.parent = parent;
            transform.localScale = Vector3.one;

            return clone;
        }
        
        /// <summary>
        /// Recurses depth-first through every child, including inactive ones; a null object ends
        /// the walk at once.
        /// </summary>
        public static void setLayerForHierarchy(this GameObject obj, int layer)
        {
            if (obj == null) {
                return;
            }

            obj.layer = layer;
            var transform = obj.transform;

            for (int i = 0; i < transform.childCount; i++) {
                transform.GetChild(i).gameObject.setLayerForHierarchy(layer);
            }
        }
        
        public static string getNameWithoutPostfix(this GameObject obj)
        {
            const string PREFAB_POSTFIX = "_prefab";
            var name = obj.name;
            if (name.EndsWith(PREFAB_POSTFIX)) {
                // For example "Door_prefab" becomes "Door"; the suffix check is case-sensitive and
                // only one suffix is removed.
                name = name.Substring(0, Mathf.Max(name.Length - PREFAB_POSTFIX.Length, 0));
            }

            return name;
        }

        public static void enableInput(this GameObject obj, bool enableCollider, string spriteName)
        {
            // The true argument makes GetComponentsInChildren include inactive children; disabling
            // input dims only sprites named spriteName, to half alpha.
            float alpha=enableCollider ? 1f : 0.5f;
            obj.GetComponentsInChildren<BoxCollider>(true)
                .applyToAll(c => c.enabled = enableCollider);
            
            obj.GetComponentsInChildren<UISpriteBase>(true)
                .where(s => s.name == spriteName)
                .applyToAll(s => s.alpha = alpha);
        }
        
    }
}
