using UnityEngine;

/// <summary>
/// Tells a ScaleUpdater when and to what scale its transform is set.
/// </summary>
public interface IScaleUpdateGetter
{
    bool needsUpdate();
    Vector3 getScaleUpdate();
}
