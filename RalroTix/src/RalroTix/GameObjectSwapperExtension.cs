/*
 * Extension methods that replace the object an IGameObjectSwapper shows. The string overload
 * fetches a prefab from the resource database asynchronously and hands it to the GameObject
 * overload. That overload clones the prefab into the old object's place and destroys the old
 * object.
 */
using UnityEngine;

using RalroTix.Resources;
using RalroTix.Util;

namespace RalroTix {
	public static class GameObjectSwapperExtension {
		public static void releaseObject(this IGameObjectSwapper swapper, string name) {
			if (!string.IsNullOrEmpty(name)) {
				ResourceBehaviour.resourceDatabase.releaseObject(name);
			}
		}
		
		public static void swap(this IGameObjectSwapper swapper, GameObject swapIn, int layer) {
			GameObject gameObject = swapper.current;
			Transform trans = gameObject.transform;
			GameObject clone = GameObject.Instantiate(swapIn) as GameObject;
			clone.setLayerForHierarchy(layer);
			Transform cloneTrans = clone.transform;
			
			// The clone keeps the old object's parent but starts at local position zero and scale
			// one; the old object's own position and scale are not copied.
			cloneTrans.parent      = trans.parent;
			cloneTrans.localPosition = Vector3.zero;
			cloneTrans.localScale    = Vector3.one;

			// Unity carries out Destroy at the end of the frame, so the old object still exists
			// until then.
			GameObject.Destroy(gameObject);
			
			swapper.current = clone;
		}

		public static void swap(this IGameObjectSwapper swapper, string name, int layer) {
			if (!Globals.useAssetBundles) {
				return;
			}
			
			ResourceDatabase db = ResourceBehaviour.resourceDatabase;
			if (db != null) {
				
				// Load errors are ignored, so a failed load leaves the current object in place.
				db.getAsset<GameObject>(
					name,
					icon => swap(swapper, icon, layer),
					e    => {}
				);
			}
		}
	}
}
