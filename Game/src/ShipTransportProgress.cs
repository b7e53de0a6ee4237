/*
 * Tracks where a ship assigned to a goods-transport route currently is, for display. Construction
 * looks up the ship and its home island once. Each update call refreshes the cached task once its
 * state has ended, then classifies the ship into a ShipTransportState from the task phase, the
 * ship state and the island the ship is at. From that state it derives three progress values
 * between 0 and 1: along the route between start and target island, between the harbour and the
 * start island, and between the target island and the harbour. The ship proxy is fetched lazily
 * and cached statically for all instances.
 */
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.task;
using com.alvoria.anno.ship;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gui.model;

public class ShipTransportProgress
{
    public enum ShipTransportState
    {
        UNDEFINED,
        IN_HARBOR,
        MOVE_FROM_HARBOR_TO_START_ISLAND,
        HANDLE_GOODS_START_ISLAND,
        MOVE_TO_TARGET_ISLAND,
        HANDLE_GOODS_TARGET_ISLAND,
        MOVE_TO_START_ISLAND,
        MOVE_TO_HARBOR_FROM_START_ISLAND,
        MOVE_TO_HARBOR_FROM_TARGET_ISLAND
    }

    private const float MIN_PROGRESS = 0f;
    private const float MAX_PROGRESS = 1f;

    private Ship mShip;
    private RouteGVO mRoute;
    private double mTaskEndTime;
    private TaskShipTransferGoodsVO mTask;

    private static ShipProxy sShipProxy;

    public ShipTransportProgress(RouteGVO route)
    {
        initializeData(route);
    }

    public int homeIslandId { get; private set; }
    public bool homeIslandIsInRoute { get; private set; }
    public float onRouteProgress { get; private set; }
    public float harborToStartIslandProgress { get; private set; }
    public float targetToHarborIslandProgress { get; private set; }
    public bool shipIsOnRoute { get; private set; }
    public ShipTransportState transportState { get; private set; }

    private static ShipProxy getShipProxy()
    {
        // The proxy is kept only once a non-null result is returned; a null result is looked up
        // again on the next call.
        return sShipProxy ?? (sShipProxy = (ShipProxy)ApplicationFacade.instance.retrieveProxy("ShipProxy"));
    }

    private void initializeData(RouteGVO route)
    {
        mTask = null;
        mTaskEndTime = 0;

        // -1 marks an unknown home island and stays set when the route is null or the ship cannot
        // be found.
        homeIslandId = -1;
        homeIslandIsInRoute = false;

        mRoute = route;
        if (mRoute == null)
        {
            return;
        }

        ShipProxy shipProxy = getShipProxy();
        if (shipProxy != null)
        {
            mShip = shipProxy.findShip(route.ship.id);
        }

        if (mShip != null)
        {
            homeIslandId = mShip.mShipVO.homeIslandId;
            // Whether the home island is one of the route's endpoints changes how task phase 0 is
            // classified.
            homeIslandIsInRoute = mRoute.startIsland.id == homeIslandId || mRoute.targetIsland.id == homeIslandId;
        }
    }

    /// <summary>
    /// The harbour values are reset to their defaults first (start leg complete, target leg not
    /// begun), so only the state being shown overrides one of them. Example: MOVE_TO_START_ISLAND
    /// at 30% of its state time gives onRouteProgress 0.7, since the return trip runs from the
    /// target end (1) back to the start end (0).
    /// </summary>
    public void update(float currentTime)
    {
        harborToStartIslandProgress = MAX_PROGRESS;
        targetToHarborIslandProgress = MIN_PROGRESS;

        updateTask(currentTime);

        transportState = getStateFromTask();
        shipIsOnRoute = isOnRoute(transportState);
        bool shipIsMoving = isMoving(transportState);

        if (shipIsOnRoute)
        {
            if (shipIsMoving)
            {
                onRouteProgress = getShipTaskProgress(currentTime) * MAX_PROGRESS;
                if (transportState == ShipTransportState.MOVE_TO_START_ISLAND)
                {
                    onRouteProgress = MAX_PROGRESS - onRouteProgress;
                }
            }
            else
            {
                // A ship handling goods sits at an end of the route: 0 at the start island, 1 at
                // the target island.
                onRouteProgress = transportState == ShipTransportState.HANDLE_GOODS_START_ISLAND ? MIN_PROGRESS : MAX_PROGRESS;
            }
        }
        else
        {
            onRouteProgress = MIN_PROGRESS;
            if (shipIsMoving)
            {
                float progress = getShipTaskProgress(currentTime) * MAX_PROGRESS;
                switch (transportState)
                {
                    case ShipTransportState.MOVE_FROM_HARBOR_TO_START_ISLAND:
                        harborToStartIslandProgress = progress;
                        break;
                    case ShipTransportState.MOVE_TO_HARBOR_FROM_START_ISLAND:
                        harborToStartIslandProgress = MAX_PROGRESS - progress;
                        break;
                    case ShipTransportState.MOVE_TO_HARBOR_FROM_TARGET_ISLAND:
                        targetToHarborIslandProgress = progress;
                        break;
                }
            }
            else if (transportState == ShipTransportState.IN_HARBOR || transportState == ShipTransportState.UNDEFINED)
            {
                harborToStartIslandProgress = MIN_PROGRESS;
                targetToHarborIslandProgress = MAX_PROGRESS;
            }
        }
    }

    /// <summary>
    /// The task is re-queried only after currentTime passes the cached state's end time, so calls
    /// within one state reuse it. Without a task id or a transfer task, the cache is cleared and
    /// the end time set to 0, so the next call queries again.
    /// </summary>
    private void updateTask(float currentTime)
    {
        if (currentTime > mTaskEndTime)
        {
            if (mRoute != null && mRoute.ship.taskId > 0)
            {
                mTask = ShipController.getTaskForShip(mRoute.ship.id) as TaskShipTransferGoodsVO;

                if (mTask != null)
                {
                    mTaskEndTime = mTask.stateStartTime + mTask.stateDuration;
                    return;
                }
            }

            mTask = null;
            mTaskEndTime = 0;
        }
    }

    private ShipTransportState getStateFromTask()
    {
        // Without the task, route or ship, the ship is shown as resting in harbour.
        if (mTask == null || mRoute == null || mShip == null)
        {
            return ShipTransportState.IN_HARBOR;
        }

        ShipState state = mShip.mShipVO.state;

        bool isInVoyage = state == ShipState.ON_VOYAGE ||
                          state == ShipState.LEAVING_GARAGE ||
                          state == ShipState.ENTERING_GARAGE;
        if (isInVoyage)
        {
            // Phase 1 maps to the leg toward the target island and phase 2 to the leg back to the
            // start island. Phase 999 maps to a harbour leg chosen by the island the ship is at,
            // and unknown phases map to UNDEFINED.
            switch (mTask.phase)
            {
                case 0:
                    // In phase 0, a ship still at a home island that is not on the route is
                    // leaving the harbour. A ship at a home island that is the start island is
                    // handling goods there. Every other case counts as moving to the start island.
                    if (!homeIslandIsInRoute)
                    {
                        if (mShip.mShipVO.islandId == homeIslandId)
                        {
                            return ShipTransportState.MOVE_FROM_HARBOR_TO_START_ISLAND;
                        }
                    }
                    else if (mShip.mShipVO.islandId == homeIslandId && mRoute.startIsland.id == homeIslandId)
                    {
                        return ShipTransportState.HANDLE_GOODS_START_ISLAND;
                    }

                    return ShipTransportState.MOVE_TO_START_ISLAND;

                case 1:
                    return ShipTransportState.MOVE_TO_TARGET_ISLAND;

                case 2:
                    return ShipTransportState.MOVE_TO_START_ISLAND;

                case 999:
                    if (mShip.mShipVO.islandId == mRoute.startIsland.id)
                    {
                        return ShipTransportState.MOVE_TO_HARBOR_FROM_START_ISLAND;
                    }

                    return ShipTransportState.MOVE_TO_HARBOR_FROM_TARGET_ISLAND;

                default:
                    return ShipTransportState.UNDEFINED;
            }
        }

        // These queue and loading states count as handling goods only at one of the route's two
        // endpoints; any other island yields UNDEFINED.
        bool isAtIsland = state == ShipState.ENTER_LOADING_QUEUE ||
                          state == ShipState.WAITING_IN_LOADING_QUEUE ||
                          state == ShipState.APPROACHING_HABOUR ||
                          state == ShipState.LOADING_GOODS ||
                          state == ShipState.LEAVING_LOADING_SLOT_PART_1 ||
                          state == ShipState.LEAVING_LOADING_SLOT_PART_2;
        if (isAtIsland)
        {
            if (mShip.mShipVO.islandId == mRoute.startIsland.id)
            {
                return ShipTransportState.HANDLE_GOODS_START_ISLAND;
            }

            if (mShip.mShipVO.islandId == mRoute.targetIsland.id)
            {
                return ShipTransportState.HANDLE_GOODS_TARGET_ISLAND;
            }
        }

        return ShipTransportState.UNDEFINED;
    }

    private static bool isOnRoute(ShipTransportState transportState)
    {
        return transportState == ShipTransportState.HANDLE_GOODS_START_ISLAND ||
               transportState == ShipTransportState.HANDLE_GOODS_TARGET_ISLAND ||
               transportState == ShipTransportState.MOVE_TO_START_ISLAND ||
               transportState == ShipTransportState.MOVE_TO_TARGET_ISLAND;
    }

    private static bool isMoving(ShipTransportState transportState)
    {
        return transportState == ShipTransportState.MOVE_TO_START_ISLAND ||
               transportState == ShipTransportState.MOVE_TO_TARGET_ISLAND ||
               transportState == ShipTransportState.MOVE_FROM_HARBOR_TO_START_ISLAND ||
               transportState == ShipTransportState.MOVE_TO_HARBOR_FROM_START_ISLAND ||
               transportState == ShipTransportState.MOVE_TO_HARBOR_FROM_TARGET_ISLAND;
    }

    /// <summary>
    /// Leaving and entering the garage pin progress to 0 and 1, so these transitions show the ship
    /// at the beginning or end of its leg.
    /// </summary>
    private float getShipTaskProgress(float currentTime)
    {
        if (mShip.mShipVO.state == ShipState.LEAVING_GARAGE)
        {
            return MIN_PROGRESS;
        }

        if (mShip.mShipVO.state == ShipState.ENTERING_GARAGE)
        {
            return MAX_PROGRESS;
        }

        return getTaskStateProgress(mTask, currentTime);
    }

    /// <summary>
    /// Linear fraction of the current state's time. Example: start 100, duration 50 and current 120
    /// give 20 / 50 = 0.4. A zero duration returns 1 before any division, because timeDiff is
    /// positive past the start.
    /// </summary>
    private static float getTaskStateProgress(BaseGenericTaskVO task, float currentTime)
    {
        if (task == null || task.stateStartTime >= currentTime)
        {
            return MIN_PROGRESS;
        }

        double timeDiff = currentTime - task.stateStartTime;
        if (timeDiff >= task.stateDuration)
        {
            return MAX_PROGRESS;
        }

        return (float)(timeDiff / task.stateDuration);
    }
}
