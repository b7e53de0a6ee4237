/*
 * Keeps the transform's local scale in step with an IScaleUpdateGetter, applying it on assignment,
 * on the first Update and whenever needsUpdate reports true.
 */
using UnityEngine;

public class ScaleUpdater: MonoBehaviour {

    IScaleUpdateGetter mScaleUpdateGetter;
    Transform mTransform;   
    bool mFirstTime;

    public ScaleUpdater(IScaleUpdateGetter _scaleUpdateGetter) {
        scaleUpdateGetter = _scaleUpdateGetter;
    }

    public IScaleUpdateGetter scaleUpdateGetter { 
        get {
            return mScaleUpdateGetter;
        } 
        set {
            mScaleUpdateGetter = value;
            // Assigning before Awake has run calls Awake to cache the transform, so the scale can
            // be applied at once.
            if (mTransform == null) {
                Awake();
            }
            updateScale();
        }
    }   

    public void Awake() {
        mTransform = transform;
        mFirstTime = true;
    }

    public void Update() {
        if (scaleUpdateGetter != null) {
            // Because of the || order, needsUpdate is evaluated every frame, before mFirstTime.
            if (scaleUpdateGetter.needsUpdate() || mFirstTime) {
                mFirstTime=false;
                updateScale();
            }
        }
    }
    
    public void updateScale() {
        if (mTransform != null && scaleUpdateGetter != null) {
            mTransform.localScale = scaleUpdateGetter.getScaleUpdate();
        }
    }   
}
