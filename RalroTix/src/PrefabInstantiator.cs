/*
 * Runs a list of serialized Prefab instantiations in Awake or Start, or only when instantiate is
 * called, depending on instantiateOn, and can then destroy its own GameObject. Each Instantiation
 * passes its locator and parent to Prefab.instantiate without an error callback.
 */
using System;
using UnityEngine;

public class PrefabInstantiator: MonoBehaviour
{
    public enum InstantiateOn {AWAKE,START,CALL};

    public bool destroyGameObjectWhenFinished;

    public InstantiateOn instantiateOn;

    public Instantiation[] prefabs;

    public void Awake() {
        if (instantiateOn == InstantiateOn.AWAKE) {
            instantiate ();
        }
    }

    public void Start() {
        if (instantiateOn == InstantiateOn.START) {
            instantiate ();
        }
    }

    public void instantiate() {
        instantiate (null, null);
    }

    public void instantiate(Action<GameObject> onSuccessPerInstantiation, Action onSuccess) {
        foreach(var instantiation in prefabs) {
            instantiation.instantiate (onSuccessPerInstantiation);
        }
        // onSuccess runs as soon as every Prefab.instantiate call has been issued, which may be
        // before asset loads through the resource database have delivered their objects.
        if (onSuccess != null) {
            onSuccess.Invoke ();
        }
        if (destroyGameObjectWhenFinished) {
            Destroy (gameObject);
        }
    }
    
    [Serializable]
    public class Instantiation
    {   
        public Prefab prefab;
        public Transform instantiateAt;
        public Transform parentToAssign;

        public void instantiate()
        {
            instantiate(null);
        }

        public void instantiate(Action<GameObject> onSuccessCallBack)
        {
            prefab.instantiate(instantiateAt, parentToAssign, onSuccessCallBack);
        }
    }
}
