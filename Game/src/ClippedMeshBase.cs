using UnityEngine;

/// <summary>
/// A mesh (a 3D icon) shown inside a clipped panel of the interface: it is drawn with its own
/// material so it can be clipped to the panel's area like the widgets around it, and it sits at
/// baseOffset from where it was placed. refreshState takes up a changed panel, offset or icon.
/// </summary>
public class ClippedMeshBase : MonoBehaviour
{
	public Vector3 baseOffset;
	public BoundsChecker clipper;
	/// <summary>
	/// The transform whose panel clips the mesh; this one's own when unset.
	/// </summary>
	public Transform rootTransform;

	private UIPanel mPanel;
	private Material mCustomMaterial;
	private Vector3 mPlacedPosition;
	private bool mPlaced;

	public void Awake()
	{
		remember();
	}

	public bool isClippingActive()
	{
		return mPanel != null && mPanel.clipping != UIDrawCall.Clipping.None;
	}

	/// <summary>
	/// The material the mesh is drawn with while it is clipped; a copy of its renderer's, so
	/// tinting it touches no other mesh.
	/// </summary>
	public Material getCustomMaterial()
	{
		if (mCustomMaterial == null)
		{
			var meshRenderer = GetComponentInChildren<Renderer>();
			mCustomMaterial = new Material();
			if (meshRenderer != null && meshRenderer.material != null)
			{
				mCustomMaterial.mainTexture = meshRenderer.material.mainTexture;
				mCustomMaterial.color = meshRenderer.material.color;
			}
			if (meshRenderer != null)
			{
				meshRenderer.material = mCustomMaterial;
			}
		}
		return mCustomMaterial;
	}

	public void refreshState()
	{
		remember();
		mPanel = NGUITools.FindInParents<UIPanel>(rootTransform != null ? rootTransform.gameObject : gameObject);
		transform.localPosition = mPlacedPosition + baseOffset;
		if (isClippingActive())
		{
			getCustomMaterial();
		}
		if (clipper != null)
		{
			clipper.panel = mPanel;
		}
	}

	/// <summary>
	/// Draws every mesh under the root with the material (a copy of it with clipping on, so a
	/// clipped mesh can be tinted alone).
	/// </summary>
	public static void applyMaterialToRenderersInChildren(bool clipped, GameObject root, Material material)
	{
		if (root == null || material == null)
		{
			return;
		}
		foreach (var meshRenderer in root.GetComponentsInChildren<Renderer>())
		{
			meshRenderer.material = clipped ? new Material { mainTexture = material.mainTexture, color = material.color } : material;
		}
	}

	private void remember()
	{
		if (!mPlaced)
		{
			mPlaced = true;
			mPlacedPosition = transform.localPosition;
		}
	}
}
