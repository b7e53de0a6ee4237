/*
 * Builds and animates the route display for a moving ship: a route prefab between two island
 * slots, with a ship button reparented onto the route's ship anchor. Route animations are not
 * played freely; each update sets every animation state to a time derived from a progress value
 * between 0 and 1 with speed 0 and samples it, so the ship sits at that point of the path.
 * Subclasses first record the ship size and the two island positions, after which
 * createRouteDisplay, repeated updateProgress calls and removeRouteDisplay follow in that order.
 * The colonization variant derives progress from the ship's start and task time; the transport
 * variant reads it from a transport progress tracker and can add two extra legs to the home
 * island.
 */
using RalroTix.Resources;
using UnityEngine;
using AOT.Mediators;

using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.ship;
using com.alvoria.anno.go;

/// <summary>
/// Manages and keeps track of the representative route objects.
/// </summary>
public class ShipRouteData
{
    /// <summary>
    /// Handles to one instantiated route prefab: its root, the Animation on its ship anchor, and
    /// the anchor the ship button is parented to.
    /// </summary>
    public class RouteData
    {
        public GameObject root = null;
        public Animation anim = null;
        public Transform shipAnchor = null;
        public bool dirty = false;

        /// ShipButton data
        public GameObject shipButton;
    }
    /// <summary>
    /// The instantiated ship button, its root transform, and the tween on its inner ship root used
    /// for highlighting.
    /// </summary>
    public class ShipButton
    {
        public GameObject button;
        public Transform rootTransform;
        public UITweener highlightTween;
    }

    /// <summary>
    /// Animation time for the full route, in seconds; progress 0.5 maps to 0.7.
    /// </summary>
    private const float ROUTE_ANIM_TOTAL_TIME = 1.4f;

    public bool dirty = false;

    public GameObject shipButton { get { return mShipButton != null ? mShipButton.button : null; } }

    public int startIslandPosition { get; private set; }

    public int targetIslandPosition { get; private set; }

    /// <summary>
    /// Main route between start and target island; null until createRouteDisplay succeeds and after
    /// removeRouteDisplay.
    /// </summary>
    protected RouteData onRoute = null;

    private ShipButton mShipButton = null;
    private ShipSize mShipSize = null;

    /// <summary>
    /// Must run before createRouteDisplay, which fails while the ship size is still null.
    /// </summary>
    protected void initializeRouteDetails(ShipSize shipSize, int startIslandPos, int targetIslandPos)
    {
        mShipSize = shipSize;
        startIslandPosition = startIslandPos;
        targetIslandPosition = targetIslandPos;
    }

    public virtual bool createRouteDisplay(
        IslandSlotTableRoutesView routeProvider, 
        IslandSlotView startIslandSlot, 
        IslandSlotView targetIslandSlot, 
        bool highlight,
        GameObject shipClickTarget)
    {
        // Returns false without creating anything when any slot, anchor, provider or the ship size
        // is missing, or when the provider has no prefab for this island pair.
        if (routeProvider == null || startIslandSlot == null || startIslandSlot.routeAnchor == null || targetIslandSlot == null || targetIslandSlot.routeAnchor == null || mShipSize == null)
            return false;

        Prefab routePrefab = routeProvider.getRoutePrefab(startIslandPosition, targetIslandPosition);
        if (routePrefab == null)
            return false;
        
        onRoute = new RouteData();
        // The main route starts at progress 0; the ship button is then created under the anchor
        // that this instantiation fills in.
        instanciateRoutePrefabs(onRoute, routePrefab, 0, startIslandSlot.routeAnchor);
        mShipButton = createShipButton(routeProvider.ShipButtonPrefab, onRoute.shipAnchor, shipClickTarget, mShipSize);
        setShipButtonHighlight(highlight);

        return true;
    }

    /// <summary>
    /// The button is instantiated under the route's ship anchor, the ship icon for the size is
    /// placed under the button's first child, and clicks are routed to onShipClick on
    /// messageTarget. The result is assigned inside the instantiate callback, so null is returned
    /// unless that callback has already run when instantiate returns.
    /// </summary>
    protected static ShipButton createShipButton(Prefab shipButtonPrefab, Transform shipAnchor, GameObject messageTarget, ShipSize shipSize)
    {
        if (shipAnchor == null)
        {
            return null;
        }

        Prefab shipPrefab = Ship.getShipIconPrefab(shipSize);
        if (shipPrefab == null)
        {
            return null;
        }

        ShipButton shipButton = null;

        shipButtonPrefab.instantiate(shipAnchor, shipAnchor, (GameObject shipButtonHandle) =>
        {
            Transform shipRoot = (shipButtonHandle.transform.GetChild(0) ?? shipButtonHandle.transform);
            shipPrefab.instantiate(shipRoot, shipRoot, null);

            if (messageTarget != null)
            {
                UIButtonMessage buttonMessage = shipButtonHandle.GetComponent<UIButtonMessage>();
                if (buttonMessage != null)
                {
                    buttonMessage.target = messageTarget;
                    buttonMessage.functionName = "onShipClick";
                }
            }

            shipButton = new ShipButton
            {
                button = shipButtonHandle,
                rootTransform = shipButtonHandle.transform
            };
            // A highlight tween is looked up only on a separate inner root, never on the button's
            // own transform.
            if (shipButton.rootTransform != shipRoot)
            {
                shipButton.highlightTween = shipRoot.GetComponent<UITweener>();
            }
        });

        return shipButton;
    }

    /// <summary>
    /// Assumes the prefab root has a first child whose own first child is the ship anchor that
    /// carries the route Animation.
    /// </summary>
    protected static void instanciateRoutePrefabs(RouteData rd, Prefab routePrefab, float routeProgress, Transform routeAnchor)
    {
        if (rd == null || routePrefab == null || routeAnchor == null)
        {
            return;
        }

        routePrefab.instantiate(
            routeAnchor,
            routeAnchor,
            (GameObject handle) =>
            {
                rd.root = handle;

                Transform routeRoot = handle.transform.GetChild(0);
                rd.shipAnchor = routeRoot.GetChild(0);

                rd.anim = rd.shipAnchor.gameObject.GetComponent<Animation>();
                if (rd.anim != null)
                {
                    // The pose is set before Play so the first frame already shows the ship at
                    // routeProgress.
                    updateRouteProgressInternal(rd.anim, routeProgress);
                    rd.anim.Play();
                }
            }
            );
    }

    public virtual bool hasRouteDisplay()
    {
        return onRoute != null && onRoute.root != null;
    }

    public virtual void removeRouteDisplay()
    {
        removeRouteDisplay(onRoute);
        onRoute = null;

        if (mShipButton != null)
        {
            if (mShipButton.button != null)
            {
                Object.Destroy(mShipButton.button);
            }
            mShipButton = null;
        }
    }

    protected static void removeRouteDisplay(RouteData routeData)
    { 
        // A missing or already destroyed root makes this a no-op, so repeated removal is harmless.
        if (routeData == null || routeData.root == null)
        {
            return;
        }

        if (routeData.root != null)
        {
            Object.Destroy(routeData.root);
        }
        routeData.root = null;
        routeData.anim = null;
    }

    public virtual void updateProgress(float currentTime, bool highlight)
    {
        setShipButtonHighlight(highlight);
    }

    /// <summary>
    /// The tween is reset to its start and enabled or disabled only when the requested state
    /// differs from the current one, so calling this every update does not restart a running
    /// highlight.
    /// </summary>
    protected virtual void setShipButtonHighlight(bool highlight)
    {
        if (mShipButton == null || mShipButton.highlightTween == null)
        {
            return;
        }

        UITweener tween = mShipButton.highlightTween;
        if (tween != null)
        {
            if (highlight != tween.enabled)
            {
                tween.ResetToStart();
                tween.enabled = highlight;
            }
        }
    }

    /// <summary>
    /// Places the ship button on this route, mirrored when flipped, then poses the route animation
    /// at progress.
    /// </summary>
    protected void updateRouteProgressInternal(RouteData rd, float progress, bool flipped)
    {
        if (rd == null || rd.anim == null)
        {
            return;
        }

        setShipButtonOnRoute(rd, flipped);
        updateRouteProgressInternal(rd.anim, progress);
    }

    private void setShipButtonOnRoute(RouteData routeData, bool flipped)
    {
        if (routeData == null || routeData.shipAnchor == null || mShipButton == null || mShipButton.rootTransform == null)
        {
            return;
        }

        // Makes the sign of the x scale match flipped: with x = 1 and flipped, x becomes -1; with
        // x = -1 and not flipped, it becomes 1.
        if ((mShipButton.rootTransform.localScale.x > 0 && flipped) || ((mShipButton.rootTransform.localScale.x < 0) && !flipped))
        {
            Vector3 scaleAdjusted = mShipButton.rootTransform.localScale;
            scaleAdjusted.x *= -1;
            mShipButton.rootTransform.localScale = scaleAdjusted;
        }

        // The button is reparented only when it moves to a different route, so repeated updates on
        // the same route keep its transform.
        if (mShipButton.rootTransform.parent == routeData.shipAnchor)
        {
            return;
        }

        setParentTransform(mShipButton.rootTransform, routeData.shipAnchor, flipped);
    }

    static void updateRouteProgressInternal(Animation anim, float progress)
    {
        foreach (AnimationState animState in anim)
        {
            // Speed 0 freezes each state at the computed time, and Sample applies the pose right
            // away instead of on the next animation tick.
            animState.time = progress * ROUTE_ANIM_TOTAL_TIME;
            animState.speed = 0;
            animState.weight = 1;
            animState.enabled = true;
        }
        anim.Sample();
    }

    /// <summary>
    /// Returns -1 when the zone proxy cannot be retrieved; otherwise the island's slot position
    /// from the zone data.
    /// </summary>
    protected static int getColonizedIslandPosition(int islandId)
    {
        ZoneProxy zoneProxy = ApplicationFacade.getInstance().retrieveProxy("ZoneProxy") as ZoneProxy;
        if (zoneProxy == null)
        {
            return -1;
        }

        IslandGVO island = zoneProxy.findIslandGVO(islandId, true);
        return island.position;
    }

    private static void setParentTransform(Transform child, Transform newParent, bool flipped)
    {
        child.parent = newParent;
        // The button is snapped onto the anchor with an identity local transform, and its x scale
        // is set to -1 when flipped.
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;

        if (flipped)
        {
            Vector3 scaleAdjusted = Vector3.one;
            scaleAdjusted.x *= -1;
            child.localScale = scaleAdjusted;
        }
    }
}

public class ShipRouteDataColonization : ShipRouteData
{
    private ColonizationInfo mRoute;

    public ShipRouteDataColonization(ColonizationInfo colonizationInfo)
    {
        mRoute = colonizationInfo;
        initialize();
    }

    private void initialize()
    {
        // Without a ship or target slot the route details stay unset, so createRouteDisplay later
        // returns false.
        if (mRoute.ship == null || mRoute.slot == null)
            return;

        int startIslandPosition = getColonizeShipStartSlot(mRoute.ship);
        initializeRouteDetails(mRoute.ship.size, startIslandPosition, mRoute.slot.position);
    }

    /// <summary>
    /// Looks up the ship's current island through the zone component data; -1 when the ship or its
    /// data is missing.
    /// </summary>
    int getColonizeShipStartSlot(ShipGVO ship)
    {
        int islandPosition = -1;
        if (ship != null)
        {
            ShipVO shipData = com.alvoria.anno.global.ui.mComponentController_Zone.getComponentDataForEntityNr(ship.id) as ShipVO;
            if (shipData != null)
            {
                islandPosition = getColonizedIslandPosition(shipData.islandId);
            }
        }
        return islandPosition;
    }

    public override void updateProgress(float currentTime, bool highlight)
    {
        base.updateProgress(currentTime, highlight);

        // A task time of zero or less is skipped, which keeps the division below from dividing by
        // zero.
        if (!hasRouteDisplay() || mRoute.ship == null || mRoute.ship.taskTime <= 0)
            return;

        // With start time 100, task time 50 and current time 125 the progress is 0.5; at 200 it
        // would be 2 and is clamped to 1.
        double timePassed = currentTime - mRoute.ship.startTime;
        float progress = Mathf.Clamp01((float)(timePassed / mRoute.ship.taskTime));

        // Colonization ships always travel in the unflipped direction.
        updateRouteProgressInternal(onRoute, progress, false);
    }
    
}
public class ShipRouteDataTransport : ShipRouteData
{
    private RouteGVO mRoute;
    /// <summary>
    /// Stays -1 when the home island is already start or target of the route.
    /// </summary>
    private int mHomeIslandPosition = -1;

    private ShipTransportProgress mProgress;
    
    // Move ship (e.g. transport resources) from start island to harbor to target island.
    private RouteData mStartIslandToHarbor;
    /// <summary>
    /// Both harbor legs exist only when the home island is not part of the route; otherwise they
    /// stay null.
    /// </summary>
    private RouteData mTargetIslandToHarbor;

    public ShipRouteDataTransport(RouteGVO route)
    {
        mRoute = route;
        initialize();
    }

    private void initialize()
    {
        if (mRoute == null)
        {
            return;
        }

        initializeRouteDetails(mRoute.ship.size, mRoute.startIsland.position, mRoute.targetIsland.position);

        mProgress = new ShipTransportProgress(mRoute);
        if (!mProgress.homeIslandIsInRoute)
        {
            // Separate route is only needed when the home island is not already part of the route
            // e.g. A->B is the visible route, but without home island or ships already built.
            mHomeIslandPosition = getColonizedIslandPosition(mProgress.homeIslandId);
        }
    }

    public override bool createRouteDisplay(
        IslandSlotTableRoutesView routeProvider, 
        IslandSlotView startIslandSlot, 
        IslandSlotView targetIslandSlot,
        bool highlight,
        GameObject shipClickTarget)
    {
        bool result = base.createRouteDisplay(routeProvider, startIslandSlot, targetIslandSlot, highlight, shipClickTarget);
        if (!result)
            return false;
        
        // The base call fails first when initialize returned early, since the ship size then was
        // never set.
        if (mRoute == null)
            return false;
        
        // Each harbor leg is anchored at its island slot and posed at progress 0 until the first
        // progress update.
        if (!mProgress.homeIslandIsInRoute)
        {
            Prefab routeStartToHarbor = routeProvider.getRoutePrefab(mRoute.startIsland.position, mHomeIslandPosition);
            mStartIslandToHarbor = new RouteData();
            instanciateRoutePrefabs(mStartIslandToHarbor, routeStartToHarbor, 0f, startIslandSlot.routeAnchor);
            
            Prefab routeTargetToHarbor = routeProvider.getRoutePrefab(mRoute.targetIsland.position, mHomeIslandPosition);
            mTargetIslandToHarbor = new RouteData();
            instanciateRoutePrefabs(mTargetIslandToHarbor, routeTargetToHarbor, 0f, targetIslandSlot.routeAnchor);
        }

        return true;
    }

    public override void removeRouteDisplay()
    {
        base.removeRouteDisplay();

        removeRouteDisplay(mStartIslandToHarbor);
        removeRouteDisplay(mTargetIslandToHarbor);
        mStartIslandToHarbor = null;
        mTargetIslandToHarbor = null;
    }

    public override void updateProgress(float currentTime, bool highlight)
    {
        // The highlight is applied even when no route is displayed yet.
        base.updateProgress(currentTime, highlight);

        if (!hasRouteDisplay())
        {
            return;
        }

        // The tracker must be updated before any of its states or progress values are read below.
        mProgress.update(currentTime);

        if (mProgress.shipIsOnRoute)
        {
            // The ship is mirrored on the way back to the start island.
            updateRouteProgressInternal(onRoute, mProgress.onRouteProgress, mProgress.transportState == ShipTransportProgress.ShipTransportState.MOVE_TO_START_ISLAND);
        }
        else if (mProgress.homeIslandIsInRoute)
        {
            if (mProgress.transportState == ShipTransportProgress.ShipTransportState.MOVE_TO_HARBOR_FROM_TARGET_ISLAND)
            {
                updateRouteProgressInternal(onRoute, 1f - mProgress.targetToHarborIslandProgress, true);
            }
            else
            {
                updateRouteProgressInternal(onRoute, 1f - mProgress.harborToStartIslandProgress, false);
            }
        }

        if (!mProgress.homeIslandIsInRoute)
        {
            // The start leg is shown while the ship travels to or from the start island through
            // the harbor or waits in the harbor, and is mirrored only on the way from the harbor
            // to the start island.
            if (mStartIslandToHarbor != null && mStartIslandToHarbor.root != null)
            {
                bool mShouldBeActive = 
                    mProgress.transportState == ShipTransportProgress.ShipTransportState.MOVE_FROM_HARBOR_TO_START_ISLAND ||
                    mProgress.transportState == ShipTransportProgress.ShipTransportState.MOVE_TO_HARBOR_FROM_START_ISLAND ||
                    mProgress.transportState == ShipTransportProgress.ShipTransportState.IN_HARBOR;

                mStartIslandToHarbor.root.SetActive(mShouldBeActive);

                if (mShouldBeActive)
                {
                    bool flipped = mProgress.transportState == ShipTransportProgress.ShipTransportState.MOVE_FROM_HARBOR_TO_START_ISLAND;
                    updateRouteProgressInternal(mStartIslandToHarbor, 1f - mProgress.harborToStartIslandProgress, flipped);
                }
            }
            if (mTargetIslandToHarbor != null && mTargetIslandToHarbor.root != null)
            {
                // The target leg is shown only while the ship returns from the target island to
                // the harbor, and its progress is not inverted.
                bool mShouldBeActive = mProgress.transportState == ShipTransportProgress.ShipTransportState.MOVE_TO_HARBOR_FROM_TARGET_ISLAND;

                mTargetIslandToHarbor.root.SetActive(mShouldBeActive);

                if (mShouldBeActive)
                {
                    updateRouteProgressInternal(mTargetIslandToHarbor, mProgress.targetToHarborIslandProgress, false);
                }
            }
        }
    }

}
