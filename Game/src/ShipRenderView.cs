/*
 * Unity component that draws a ship in immediate mode from its definition's per-direction list of
 * sprite layers, filtered by the public layer switches. setShipDefinition only marks the view
 * dirty, and Update rebuilds the part list when the direction, the combined switch mask or the
 * dirty flag has changed. OnGUI then steps and draws the sprites through a batcher under the
 * object's transform with the y axis flipped, scaled by scale over the global scale factor.
 */
using UnityEngine;


using com.alvoria.anno.go;
using com.alvoria.anno.ship;
using AOT.Render;
using RalroTix.Render;
using RalroTix.Resources;

public class ShipRenderView : MonoBehaviour
{
    public int direction = 0;
    public float offsetX = 0;
    public float offsetY = 0;
    public float scale = 1.0f;
    public bool layerNone = true;
    public bool layerSkill = true;
    public bool layerCapacity = true;
    public bool layerWaveAnim = true;
    public bool layerStandAnim = true;
    public bool layerBanner = true;
    public bool layerSpeed = true;

    /// <summary>
    /// Opaque white, passed by ref to every draw call.
    /// </summary>
    Color mColor = new Color(1, 1, 1, 1);
    Material mMaterial = null;
    GoSprites mGoSprites = null;
    /// <summary>
    /// One instance is reused for every part added in addShipPart.
    /// </summary>
    GO mPartGo = null;
    /// <summary>
    /// Direction and layer mask of the last successful build, compared against the public fields
    /// each frame.
    /// </summary>
    int mDirection = 0;
    int mLayerDef = 0;
    ShipDefinitionVO mShipDefinition;
    bool mDirty = true;
    RenderBatcher mRenderBatcher = null;

    void Start() { }

    // Use this for initialization
    void Awake()
    {
        mPartGo = new GO();
        mRenderBatcher = new RenderBatcher();

        mGoSprites = new GoSprites(10);
        mMaterial = IslandMaterials.global.landscape.updateColor;
        // No definition is set yet at this point, so this only clears the sprite list; the real
        // build happens in Update once setShipDefinition has run.
        initShip(direction);
    }

    // Update is called once per frame
    void Update()
    {
        // While no definition is set, initShip leaves mDirty true, so this condition holds and the
        // list is cleared again every frame.
        if (direction != mDirection || mLayerDef != getLayerDef() || mDirty)
        {
            initShip(direction);
        }
    }

    public void setShipDefinition(ShipDefinitionVO shipDefinition)
    {
        mShipDefinition = shipDefinition;
        mDirty = true;
    }

    public void initShip(int _direction)
    {
        // Old parts are dropped first, so a rebuild never stacks new parts on the previous ones.
        mGoSprites.setDynamicArrayLength(0);

        if (mShipDefinition != null)
        {
            ShipLayerDefinitionVO layerInfos = mShipDefinition.layerInfos;
            // _direction must be a valid index into the definition's direction list; a null entry
            // yields an empty ship but still counts as built.
            ShipDirectionDefinitionVO dirData = layerInfos.list[_direction];

            if (dirData != null)
            {
                // Counts only included layers, so draw order stays dense: with layers SKILL,
                // BANNER, NONE and layerSkill off, BANNER gets 0 and NONE gets 1.
                int layer = 0;
                foreach (ShipLayerEntryDefinitionVO entry in dirData.layer.getInternalList())
                {
                    if (shouldIncludeLayer(entry.type))
                    {
                        addShipPart(layer, entry.file);
                        layer++;
                    }
                }
            }

            mDirection = _direction;
            mLayerDef = getLayerDef();
            mDirty = false;
        }
    }

    /// <summary>
    /// Packs the seven switches into a bitmask so a change to any of them is seen in Update; all on
    /// gives 127, only layerNone and layerSkill give 1 + 2 = 3.
    /// </summary>
    int getLayerDef()
    {
        int layerDef = 0;

        layerDef += layerNone ? 1 : 0;
        layerDef += layerSkill ? 2 : 0;
        layerDef += layerCapacity ? 4 : 0;
        layerDef += layerWaveAnim ? 8 : 0;
        layerDef += layerStandAnim ? 16 : 0;
        layerDef += layerBanner ? 32 : 0;
        layerDef += layerSpeed ? 64 : 0;
        return layerDef;
    }

    bool shouldIncludeLayer(ShipLayerType layerType)
    {
        if (layerType == ShipLayerType.SKILL)
        {
            return layerSkill;
        }
        else if (layerType == ShipLayerType.CAPACITY)
        {
            return layerCapacity;
        }
        else if (layerType == ShipLayerType.WAVE_ANIM)
        {
            return layerWaveAnim;
        }
        else if (layerType == ShipLayerType.STAND_ANIM)
        {
            return layerStandAnim;
        }
        else if (layerType == ShipLayerType.BANNER)
        {
            return layerBanner;
        }
        else if (layerType == ShipLayerType.SPEED)
        {
            return layerSpeed;
        }
        // Any layer type other than the six listed falls back to the layerNone switch.
        return layerNone;
    }

    void addShipPart(int index, string name)
    {
        setGO(mPartGo, name);

        // The same object and the same hash code go in for every part; only the index argument
        // differs between parts.
        mGoSprites.addGo(mPartGo, mPartGo.GetHashCode(), 0, 0, 0, 0, 0, (uint)index, isVariation : false);
    }

    static void setGO(GO go, string name)
    {
        int nr = com.alvoria.anno.global.shipGroup.getNrFromName(name);
        // Names not found in the ship group yield -1, and the part is then added without being set
        // up from a group entry.
        if (nr != -1)
        {
            go.initFromNr(com.alvoria.anno.global.shipGroup, nr);
            go.setLevelEnumObjectType(com.alvoria.anno.enums.LevelEnumObjectType.SHIP);
            go.setAnim(go.getGOContainer().mAnimationSpeed, true);
        }
    }

    public void OnGUI()
    {
        GL.PushMatrix();
        GL.LoadIdentity();
        Matrix4x4 m = transform.localToWorldMatrix;
        // Negating the second row flips the y output, turning the upward Unity transform into the
        // downward screen coordinates used when drawing here.
        m.m10 *= -1;
        m.m11 *= -1;
        m.m12 *= -1;
        m.m13 *= -1;
        GL.MultMatrix(m);

        // With scale 1 and a scale factor of 2, parts are drawn at 0.5.
        float drawScale = scale / ScaleFactorIndicator.scaleFactor;

        mGoSprites.update();
        mGoSprites.draw(mRenderBatcher, mMaterial, ref mColor, drawScale, offsetX, offsetY);

        // The batch is flushed before PopMatrix so it is drawn under the flipped matrix pushed
        // above.
        mRenderBatcher.endRendering();

        GL.PopMatrix();
    }
}
