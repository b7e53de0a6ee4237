using UnityEngine;

/// <summary>
/// Shows an object only while it lies inside the visible area of its clipped panel, so a mesh
/// scrolled out of a list does not show over the panel's frame.
/// </summary>
public class BoundsChecker : MonoBehaviour
{
	public GameObject objectToConstrain;
	public UIPanel panel;

	public void LateUpdate()
	{
		if (objectToConstrain == null)
		{
			return;
		}
		if (panel == null)
		{
			panel = NGUITools.FindInParents<UIPanel>(objectToConstrain);
		}
		bool visible = panel == null || panel.clipping == UIDrawCall.Clipping.None
		               || panel.IsVisible(objectToConstrain.transform.position);
		foreach (var meshRenderer in objectToConstrain.GetComponentsInChildren<Renderer>())
		{
			meshRenderer.enabled = visible;
		}
	}
}
