
/*
 * Manages a pair of draggable handles marking the two ends of a road being built or demolished.
 * setup configures handle B first, then handle A with B's placement as its slave. show activates
 * both handles and aims B's spring at a point offset from A. Touches move the master role:
 * pressing a handle makes it master over the other, and releasing expands the current master's
 * controls. Start must run before setup or show, because it resolves the BuildingHandle
 * components.
 */
using AOT.Render;
using AOT.Views;

using com.alvoria.anno.clientlogic;
using com.alvoria.anno.cost;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.island;

using com.alvoria.util;

using RalroTix.Ui;
using RalroTix.Util;

using System;

using UnityEngine;


public class RoadHandleView : UiViewBehaviour
{
    /// <summary>
    /// Distance in NGUI pixels that handle B springs away from handle A, along the direction from A
    /// toward the local origin.
    /// </summary>
    public const float HANDLE_SPAWN_DISTANCE_NGUI_PIXELS = 400.0f;

    /// <summary>
    /// Indexed by getIconName: 0 when building a road, 1 when deleting one.
    /// </summary>
    private readonly static string[] ICON_PREFAB_NAMES = new string[]{
        "road_placement",
        "street_demolish_handle"
    };

    public GameObject handleA, handleB;
    private BuildingHandle mHandleA, mHandleB;

    /// <summary>
    /// The casts assume both handles were set up with road parameters, so their placement is a
    /// RoadPlacement.
    /// </summary>
    private RoadPlacement placementA
    {
        get
        {
            return (RoadPlacement) mHandleA.placement;
        }
    }

    private RoadPlacement placementB
    {
        get
        {
            return (RoadPlacement) mHandleB.placement;
        }
    }

    public void Start()
    {
        mHandleA = handleA.GetComponent<BuildingHandle>();
        mHandleB = handleB.GetComponent<BuildingHandle>();
    }

    public void setup(BuildingHandle.RoadHandleParams buildParams)
    {
        bool alwaysUnderneath = buildParams.positionMode == BuildingHandle.PositionMode.UNDERNEATH_FINGER;
        if (alwaysUnderneath)
        {
            // Handle B is moved to the side of the finger
            // => The regular layout (move below the finger) doesn't apply.
            buildParams.positionMode = BuildingHandle.PositionMode.TO_RIGHT_OF_FINGER;
        }
        //Create B first, so that A is on top of B, since A is dragged by the user.
        setupHandle(mHandleB, buildParams, null);
        if (alwaysUnderneath)
        {
            // Handle A continues to position itself below the finger
            buildParams.positionMode = BuildingHandle.PositionMode.UNDERNEATH_FINGER;
        }
        setupHandle(mHandleA, buildParams, placementB);
        mHandleB.setupCosts(buildParams.buildingMetaName);

        BlockingPreview.initForStreet();
    }

    private void setupHandle(BuildingHandle handle, BuildingHandle.RoadHandleParams buildParams, BuildingPlacementBase slave)
    {
        // Delete mode selects the demolish icon. The slave passed to the handle is null for B and
        // B's placement for A.
        bool delete = buildParams.setMode == BuildingHandle.SetMode.DELETE_ROAD;

        registerEvents(handle, delete);
        handle.setRoadHandleParams(buildParams, delete, slave, buildParams.hasCosts);
        // Backgrounds might be affordability indicators, not needed for streets.
        handle.setIcon(getIconName(delete));
        handle.handleBackground.disable();
    }

    private void registerEvents(BuildingHandle view, bool delete)
    {
        view.onTouch += onHandleTouched;
    }

    private static void setSpringTarget(Transform handleATransform, SpringPositionTrigger handleBTrigger)
    {
        // Only the first spring position is retargeted.
        handleBTrigger.springPositions[0].target = calculateSpawnOffset(handleATransform);
    }

    /// <summary>
    /// Returns A's local position moved 400 units along the unit vector toward the origin; A at
    /// (300, 400, 0) gives direction (-0.6, -0.8, 0) and a target of (60, 80, 0).
    /// </summary>
    private static Vector3 calculateSpawnOffset(Transform transformHandleA)
    {
        Vector3 handleALocalPosition = transformHandleA.localPosition;

        Vector3 fromAToZero = Vector3.zero - handleALocalPosition;

        Vector3 direction = Vector3.Normalize(new Vector3(1, 1, 0)); // This only applies if the positions are identical, thus little impact
        if (fromAToZero.sqrMagnitude > 0)
        {
            direction = Vector3.Normalize(fromAToZero);
        }

        Vector3 offset = direction * HANDLE_SPAWN_DISTANCE_NGUI_PIXELS;

        return handleALocalPosition + offset;
    }

    private string getIconName(bool delete)
    {
        int i = delete ? 1 : 0;
        return ICON_PREFAB_NAMES[i];
    }

    public override void show()
    {
        loadingRoot.SetActive(true);
        handleA.SetActive(true);
        handleB.SetActive(true);

        // Hands the master role to A if B holds it, then computes B's spring target from A's
        // current position before either handle is shown.
        toggleMaster(mHandleA);
        setSpringTarget(mHandleA.transform, mHandleB.centerHandleTrigger);

        mHandleA.show();
        mHandleB.show();
    }

    /// <summary>
    /// The null checks let hide run before Start has resolved the components. Each handle's
    /// controls are collapsed before the handle is hidden and closed.
    /// </summary>
    public override void hide()
    {
        if (mHandleA != null)
        {
            mHandleA.collapseControls();
            mHandleA.hide();
            mHandleA.close();
            handleA.SetActive(false);
        }

        if (mHandleB != null)
        {
            mHandleB.collapseControls();
            mHandleB.hide();
            mHandleB.close();
            handleB.SetActive(false);
        }

        if (loadingRoot != null) loadingRoot.SetActive(false);
    }

    /// <summary>
    /// Finger down moves the master role to the touched handle; finger up expands the current
    /// master's controls, whichever handle was touched.
    /// </summary>
    private void onHandleTouched(BuildingHandle touchedHandle, bool isFingerDown)
    {
        if (isFingerDown)
        {
            toggleMaster(touchedHandle);
        }
        else
        {
            expandMaster();
        }
    }

    private void expandMaster()
    {
        if (placementA.isMaster)
        {
            mHandleA.expandControls();
        }
        else
        {
            mHandleB.expandControls();
        }
    }

    /// <summary>
    /// The master owns the other placement as its slave. On a swap, the new master takes the old
    /// one as slave, the old master drops its slave, and its controls collapse. Touching the handle
    /// that is already master changes nothing.
    /// </summary>
    private void toggleMaster(BuildingHandle touchedHandle)
    {
        if (ReferenceEquals(mHandleA, touchedHandle) && placementB.isMaster)
        {
            // B was master and A is dragged -> toggle master to A
            placementA.setSlave(placementB);
            placementB.setSlave(null);
            mHandleB.collapseControls();
        }

        if (ReferenceEquals(mHandleB, touchedHandle) && placementA.isMaster)
        {
            // A was master and B is touched -> toggle master to B
            placementA.setSlave(null);
            mHandleA.collapseControls();
            placementB.setSlave(placementA);
        }
    }
}
