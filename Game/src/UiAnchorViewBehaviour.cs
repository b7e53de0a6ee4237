/*
 * Base view that, on Start, positions its object by the chosen anchor side, which is Center by
 * default.
 */
using UnityEngine;

public abstract class UiAnchorViewBehaviour : UiViewBehaviour {

    public UIAnchor.Side anchor = UIAnchor.Side.Center;

    public virtual void Start () {
        UIAnchorCameraFunctionality.CalculateAnchor (gameObject, anchor);
    }

}
