/*
 * Scene-wide registry of island rendering materials: water, landscape passes and render
 * configuration. Awake publishes the instance through the static global. Icon materials are not
 * assigned in the inspector; loadIconMaterialsFromDummyIconMeshRendererPrefab requests the
 * "icons01_materials" asset from the resource database, and setIconMaterials copies them from its
 * MeshRenderer. Until that callback runs, the icon properties return null.
 */
using RalroTix;
using RalroTix.Resources;
using UnityEngine;

public class IslandMaterials : MonoBehaviour {

    [System.Serializable]
    public class Landscape {
        public Material renderColor;
        public Material updateColor;
        public Material updateColorFog;
        public Material updateMask;
        public Material updateMaskFog;
        public Material clear;
        public Material renderAnimation;
        public Material renderAnimationHilight;
        public Material renderHighlight;
        public Material renderPlacement;
        public Material renderGrid;
        
    }

    public Material water;
    private Material mIconMaterial;
    private Material mIconClipMaterial;

    public Landscape landscape;

    public RalroTix.Render.Configuration.Materials renderMaterials;

    public static IslandMaterials global = null;

    public Material iconMaterial
    {
        get { return mIconMaterial; }
    }

    public Material iconClipMaterial
    {
        get { return mIconClipMaterial; }
    }

    public void Awake() {
        global = this;
    }

    /// <summary>
    /// Loads the icon materials from the asset "icons01_materials".
    /// </summary>
    public void loadIconMaterialsFromDummyIconMeshRendererPrefab()
    {
        ResourceDatabase database = ResourceBehaviour.resourceDatabase;
        if (database != null)
        {
            // Asynchronous lookup with success and failure callbacks; nothing is requested while
            // the resource database is null.
            database.getAsset<GameObject>("icons01_materials", setIconMaterials, failedToLoadMaterials, false);
        }        
    }    

    private void setIconMaterials(Object loadedObject)
    {
        GameObject dummyIcon = loadedObject as GameObject;
        MeshRenderer meshRenderer = dummyIcon.GetComponent<MeshRenderer>();
        // Accepts the renderer only with exactly two materials: index 0 becomes the icon material
        // and index 1 the clipping one; otherwise the previous values stay.
        if (meshRenderer != null && meshRenderer.materials != null && meshRenderer.materials.Length == 2)
        {
            mIconMaterial = meshRenderer.materials[0];
            mIconClipMaterial = meshRenderer.materials[1];
        }
    }

    private void failedToLoadMaterials(string errorMsg)
    {
    }
		
}
