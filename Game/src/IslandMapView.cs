/*
 * Positions a map layer under the camera each frame and manages the overlays drawn on it:
 * target-area descriptions for ships and buildings, Wally animations, floating cost and icon
 * elements, and a deposit popup. LateUpdate first sweeps away descriptions whose counter was set
 * to zero. It then rebuilds the layer's position and scale from the camera position and zoom held
 * in the shared GameInputState. The inverse of that scale sits in one ScaleUpdate object that
 * every overlay receives, so overlays can cancel the zoom and keep a steady size on screen.
 */
using System.Collections.Generic;
using com.alvoria.anno;
using com.alvoria.anno.go;
using com.alvoria.anno.map;
using com.alvoria.anno.wally;
using RalroTix;
using RalroTix.Render;
using UnityEngine;

public class IslandMapView : ViewBehaviour
{
    public Transform targetAreaDescriptionTransform;
    public Prefab targetAreaDescriptionPrefab;

    public Transform wallyAnimTransform;
    public Prefab wallyAnimPrefab;

    public Transform floatingElementTransform;
    public Prefab floatingElementPrefab;

    public DepositPopup depositPopup;

    /// <summary>
    /// Z of the layer's local position, written on every updateTransform call.
    /// </summary>
    public float zPosition = -5;

    private GameInputState mGameInputState;
    private Transform mTransform;

    /// <summary>
    /// Holds the inverse of the layer's current scale. One instance is shared by the overlays and
    /// the deposit popup, and it reports a change only in the frame the zoom changed.
    /// </summary>
    private readonly ScaleUpdate mBackScale = new ScaleUpdate();

    /// <summary>
    /// Live descriptions by owner. Entries leave these dictionaries only through the LateUpdate
    /// sweep, after their counter has been set to zero.
    /// </summary>
    private readonly Dictionary<Building, GameObject> mBuildingDescription = new Dictionary<Building, GameObject>();
    private readonly Dictionary<Ship, GameObject> mShipDescription = new Dictionary<Ship, GameObject>();
    /// <summary>
    /// Set by the add and remove calls. LateUpdate sweeps both dictionaries when either flag is
    /// set, then clears both.
    /// </summary>
    private bool mShipDescriptionDirty;
    private bool mBuildingDescriptionDirty;

    /// <summary>
    /// Zoom used for the last scale update. It starts at 0, so the first frame with a nonzero zoom
    /// always sets the scale.
    /// </summary>
    private float mCurrentZoom;

    public ExpanderCollapserInternal accessMinimizer()
    {
        return null;
    }

    protected override string prepareViewNotificationName
    {
        get { return "PREPARE_ISLANDMAP_VIEW"; }
    }

    public override void Awake()
    {
        // Caches the input state and transform, which updateTransform reads every frame.
        var gameInputReader = AotGlobals.gameInputReader;
        mGameInputState = gameInputReader.gameInputState;
        mTransform = transform;
        base.Awake();
    }

    public Vector2 getOffset()
    {
        // The camera position is negated, so the map moves opposite to the camera, then adjusted
        // by the display scale settings.
        return Configuration.render.applyDisplayScaleOffset(-mGameInputState.cameraPosition);
    }

    private void updateTransform()
    {
        var offset = getOffset();

        var render = Configuration.render;
        var height = Calculations.getAdjustedHeight();
        // Scale work is done only when the zoom changed. The position below is recomputed every
        // frame because the camera can move at any zoom.
        var dirtyScale = !Mathf.Approximately(mGameInputState.zoom, mCurrentZoom);
        mCurrentZoom = mGameInputState.zoom;
        // Map-to-screen factor at this zoom. For example, an adjusted height of 768 on a 768-pixel
        // screen gives 1 at zoom 1 and 2 at zoom 2.
        var realMap2ScreenScale = height * mCurrentZoom / Screen.height;
        // Shifts the origin left by half the adjusted height times the aspect ratio and up by half
        // the height. y is subtracted to match the negative y scale set below.
        mTransform.localPosition = new Vector3((render.displayOffsetX + offset.x) * realMap2ScreenScale - height * 0.5f * Screen.width / Screen.height,
                                               height * 0.5f - (render.displayOffsetY + offset.y) * realMap2ScreenScale,
                                               zPosition);

        if (dirtyScale)
        {
            // The negative y flips the layer's y axis. At zoom 2 with displayScale 1 this gives
            // (2, -2, 1).
            var newScale = new Vector3(realMap2ScreenScale * render.displayScale,
                                       -realMap2ScreenScale * render.displayScale,
                                       1);

            mTransform.localScale = newScale;
            // Inverse scale for overlays, e.g. (0.5, -0.5, 1) for the scale above. hasChanges
            // stays true for this frame only.
            mBackScale.scale = new Vector3(1 / newScale.x, 1 / newScale.y, 1 / newScale.z);
            mBackScale.hasChanges = true;
        }
        else
        {
            // Cleared on every unchanged frame, so needsUpdate returns true just once per zoom
            // change.
            mBackScale.hasChanges = false;
        }
    }

    public void LateUpdate()
    {
        //so elements that are added or removed this frame are not deleted
        if (mBuildingDescriptionDirty || mShipDescriptionDirty)
        {
            removeAllBuildingTargetAreaDescriptions();
            removeAllShipTargetAreaDescriptions();
            mBuildingDescriptionDirty = false;
            mShipDescriptionDirty = false;
        }
        updateTransform();
    }

    public void addShipDescription(Ship ship)
    {
        // The flag is set even for an add, so any entries zeroed earlier are swept in this frame's
        // LateUpdate.
        mShipDescriptionDirty = true;
        GameObject found;
        // An existing description for this ship is re-initialized instead of creating a second
        // object.
        if (mShipDescription != null && mShipDescription.TryGetValue(ship, out found))
        {
            var targetAreaDescription = found.GetComponent<TargetAreaDescription>();
            targetAreaDescription.initialize(ship, mBackScale);
            return;
        }

        if (targetAreaDescriptionPrefab != null)
        {
            // The dictionary entry is added only inside the instantiate callback, so the ship is
            // not in mShipDescription until the prefab exists.
            targetAreaDescriptionPrefab.instantiate(targetAreaDescriptionTransform, targetAreaDescriptionTransform, prefab =>
            {
                // Places the description 80 map units from the ship's position along y.
                var shipOffset = new Vector2(0, 80);
                prefab.transform.localPosition = new Vector3(ship.mPositionX + shipOffset.x, ship.mPositionY + shipOffset.y, 0);

                var targetAreaDescription = prefab.GetComponent<TargetAreaDescription>();
                targetAreaDescription.initialize(ship, mBackScale);
                mShipDescription.Add(ship, prefab);
            });
        }
    }

    public void removeShipDescription(Ship ship)
    {
        GameObject found;
        if (mShipDescription == null || !mShipDescription.TryGetValue(ship, out found))
        {
            return;
        }
        mShipDescriptionDirty = true;

        // A zero counter only marks the object for the next LateUpdate sweep; nothing is destroyed
        // here. Ships without an entry are ignored.
        found.GetComponent<TargetAreaDescription>().counter = 0;
    }

    public void removeAllShipDescriptions()
    {
        markAllShipDescriptionsForRemove();
    }

    private void markAllShipDescriptionsForRemove()
    {
        mShipDescriptionDirty = true;
        // Only marks entries. The objects stay in the dictionary and on screen until the sweep.
        foreach (GameObject go in mShipDescription.select(keyValuePair => keyValuePair.Value))
        {
            go.GetComponent<TargetAreaDescription>().counter = 0;
        }
    }

    private void removeAllShipTargetAreaDescriptions()
    {
        var numShips = mShipDescription.Count;
        // Walks from the last index down, so removing entry i happens after all higher indices
        // have been visited.
        for (int i = numShips - 1; i >= 0; i--)
        {
            GameObject go = mShipDescription.elementAt(i).Value;
            if ( go.GetComponent<TargetAreaDescription>().counter == 0 )
            {
                // Unity defers Destroy to the end of the frame, while the dictionary entry is
                // removed at once.
                GameObject.Destroy(go);
                Ship ship = mShipDescription.elementAt(i).Key;
                mShipDescription.Remove(ship);
            }
        }
    }

    public void addBuildingDescription(Building building)
    {
        mBuildingDescriptionDirty = true;
        GameObject found;
        if (mBuildingDescription != null && mBuildingDescription.TryGetValue(building, out found))
        {
            var targetAreaDescription = found.GetComponent<TargetAreaDescription>();
            // Buildings also carry their zone production, looked up by entity number each time the
            // description is initialized.
            targetAreaDescription.initialize(building, mBackScale, zoneProxy.getProduction(building.mEntityNr));
            return;
        }

        if (targetAreaDescriptionPrefab != null)
        {
            targetAreaDescriptionPrefab.instantiate(targetAreaDescriptionTransform, targetAreaDescriptionTransform, prefab =>
            {
                // Buildings use the renderer's building offset rather than the fixed ship offset.
                var buildingOffset = IslandRender.instance.getBuildingOffset();
                prefab.transform.localPosition = new Vector3(building.mX + buildingOffset.x, building.mY + buildingOffset.y, 0);

                var targetAreaDescription = prefab.GetComponent<TargetAreaDescription>();
                targetAreaDescription.initialize(building, mBackScale, zoneProxy.getProduction(building.mEntityNr));
                mBuildingDescription.Add(building, prefab);
            });
        }
    }

    public void removeBuildingDescription(Building building)
    {
        GameObject found;
        if (mBuildingDescription == null || !mBuildingDescription.TryGetValue(building, out found))
        {
            return;
        }
        mBuildingDescriptionDirty = true;

        found.GetComponent<TargetAreaDescription>().counter = 0;
    }

    public void removeAllBuildingDescriptions()
    {
        markAllBuildingDescriptionsForRemove();
    }

    private void markAllBuildingDescriptionsForRemove()
    {
        mBuildingDescriptionDirty = true;
        foreach (GameObject go in mBuildingDescription.select(keyValuePair => keyValuePair.Value))
        {
            go.GetComponent<TargetAreaDescription>().counter = 0;
        }
    }

    private void removeAllBuildingTargetAreaDescriptions()
    {
        var numBuildings = mBuildingDescription.Count;
        for (int i = numBuildings - 1; i >= 0; i--)
        {
            GameObject go = mBuildingDescription.elementAt(i).Value;
            if (go.GetComponent<TargetAreaDescription>().counter == 0)
            {
                GameObject.Destroy(go);
                Building building = mBuildingDescription.elementAt(i).Key;
                mBuildingDescription.Remove(building);
            }
        }
    }

    public void addWallyAnimation(WallyReferenceVO wallyRef)
    {
        // Does nothing without a reference or a prefab to instantiate.
        if (wallyRef == null || wallyAnimPrefab == null ) return;
        int wallyGridIndex = wallyRef.gridIndex;
        this.addWallyAnimation(wallyGridIndex);
    }

    private void addWallyAnimation(int wallyGridIndex)
    {
        wallyAnimPrefab.instantiate(wallyAnimTransform, wallyAnimTransform, prefab =>
        {
            var position = Calculations.convertGridIndexToCursorPos(wallyGridIndex);
            // Moves the point 21 units along y, the same offset the floating elements use.
            position.y += 21;
            // Added to the position the prefab already has, not replacing it.
            prefab.transform.localPosition += new Vector3(position.x, position.y, 0);
            var scaleUpdater = prefab.GetComponent<ScaleUpdater>();
            // Gives the animation the shared inverse scale so it can cancel the layer's zoom.
            scaleUpdater.scaleUpdateGetter = mBackScale;
        });
    }

    public void addFloatingCosts(FloatingCostsElementItem costs)
    {
        floatingElementPrefab.instantiate(floatingElementTransform, floatingElementTransform, prefab =>
        {
            var buildingCostsController = prefab.GetComponent<BuildingCostsVisualizer>();
            // Passes the grid position on, where addFloatingIcons passes -1.
            buildingCostsController.initialize(costs.costList, costs.color, costs.color, mBackScale, true, true, true, costs.gridPos);

            var position = Calculations.convertGridIndexToCursorPos(costs.gridPos);
            position.y += 21;
            prefab.transform.localPosition += new Vector3(position.x, position.y, 0);
        });
    }

    public void addFloatingIcons(FloatingCostsElementItem costs)
    {
        floatingElementPrefab.instantiate(floatingElementTransform, floatingElementTransform, prefab =>
        {
            var buildingCostsController = prefab.GetComponent<BuildingCostsVisualizer>();
            buildingCostsController.initialize(costs.costList, costs.color, costs.color, mBackScale, true, true, true, -1);

            var position = Calculations.convertGridIndexToCursorPos(costs.gridPos);
            position.y += 21;
            // When the cell is reported blocked, the icon moves a further 42 units, twice the base
            // offset.
            if (BuildingCostsVisualizer.isGridPositionCurrentlyBlocked(costs.gridPos))
            {
                position.y += 42;
            }
            prefab.transform.localPosition += new Vector3(position.x, position.y, 0);
        });
    }

    public void showDepositPopup(Deposit deposit)
    {
        // The scale source is set before showing and cleared after hiding, so the popup follows
        // the zoom only while shown.
        depositPopup.setScaleUpdate(mBackScale);
        depositPopup.showPopup(deposit);
    }

    public void hideDepositPopup()
    {
        depositPopup.hidePopup();
        depositPopup.setScaleUpdate(null);
    }

    #region Scale Update
    /// <summary>
    /// Exposes the layer's inverse scale through IScaleUpdateGetter. Its fields are written only by
    /// updateTransform.
    /// </summary>
    private class ScaleUpdate : IScaleUpdateGetter
    {
        public Vector3 scale;
        public bool hasChanges;

        public bool needsUpdate()
        {
            return hasChanges;
        }

        public Vector3 getScaleUpdate()
        {
            return scale;
        }
    }
    #endregion
}
