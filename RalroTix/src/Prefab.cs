/*
 * Creates a GameObject from a prototype, taken from prefabPrototype or, when that is null, loaded
 * by name through ResourceBehaviour.resourceDatabase with a callback. Both routes end in the
 * private instantiate overload, which places the clone, stores it in instantiatedObject and hands
 * it to onSuccessCallback. Failures go to errorCallback when one is given, otherwise to logError.
 */
using System;
using UnityEngine;
using RalroTix.Util;

[Serializable]
public class Prefab {

    public Prefab(string prefabAssetName)
    {
        this.prefabAssetName = prefabAssetName;   
    }

    public bool isPrefabInstantiated { get; private set; }

    public string prefabAssetName;
    public GameObject prefabPrototype;

    public bool useNguiInstantiate;
    public bool useParentLayer;

    [HideInInspector]
    public GameObject instantiatedObject;

    public void instantiate(Transform locator, Transform parentToAssign, Action<GameObject> onSuccessCallback, Action<string> errorCallback = null)
    {
        // A directly assigned prototype skips the database entirely; on this path errorCallback is
        // never used and isPrefabInstantiated is left unchanged.
        if (prefabPrototype != null) {
            instantiate(prefabPrototype, locator, parentToAssign, onSuccessCallback);
        } else {
            if (ResourceBehaviour.resourceDatabase == null) {
                if (errorCallback == null) {
                    logError(""+prefabAssetName+" because resourceDatabase is not initialized yet.");
                } else {
                    errorCallback(prefabAssetName+" because resourceDatabase is not initialized yet.");
                }
            } else {
                // The asset arrives through a callback, so instantiatedObject and
                // isPrefabInstantiated are set only once getAsset calls back, possibly after this
                // method has returned.
                ResourceBehaviour.resourceDatabase.getAsset<GameObject>(prefabAssetName, 
                    prototype => {
                        if (prototype == null) {
                            if (errorCallback != null)
                                errorCallback("instance is null");
                            else
                                logError("instance is null");
                        } else {
                            instantiate (prototype, locator, parentToAssign, onSuccessCallback);
                            isPrefabInstantiated = true;
                        }
                    },
                    errorCallback ?? new Action<string>(logError)
                );
            }
        }
    } 
    void instantiate(GameObject prototype, Transform locator, Transform parentToAssign, Action<GameObject> onSuccessCallback)
    {
        if (useNguiInstantiate) {
            // On the NGUI path parentToAssign must be non-null, locator is ignored, and
            // useParentLayer is not applied.
            instantiatedObject = NGUITools.AddChild (parentToAssign.gameObject, prototype);
        } else {
            instantiatedObject = prototype.instantiate(locator, parentToAssign);
            // Re-layering walks the whole clone hierarchy, so it runs only when the parent's layer
            // differs from the clone's root layer.
            if (useParentLayer && instantiatedObject != null && parentToAssign != null && parentToAssign.gameObject.layer != instantiatedObject.layer) {
                instantiatedObject.setLayerForHierarchy (parentToAssign.gameObject.layer);
            }
        }
        if (onSuccessCallback != null) {
            onSuccessCallback (instantiatedObject);
        }
    }
    
    static void logError(string message)
    {
    }
}
