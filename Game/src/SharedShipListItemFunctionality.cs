using System;
using com.alvoria.anno.gui.model;
using com.alvoria.anno;
using AOT.Mediators;
using com.alvoria.anno.task;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.ship;
using mx.collections;
using RalroTix;

/// <summary>
/// Shared ship list item functionality.
/// </summary>
/// <remarks>
/// This is used for ship details and route details.
/// </remarks>
internal class SharedShipListItemFunctionality
{
	/// <summary>
	/// Ship proxy.
	/// </summary>
	private static ShipProxy sShipProxy;

	/// <summary>
	/// Gets the captain icon name.
	/// </summary>
	/// <returns>The captain icon name.</returns>
	/// <param name="info">Info.</param>
	public static string getCaptainIconName( ShipInfo info )
	{
		// Explorer ships share the treasure hunt icons of the same tier; any other type returns an
		// empty name.
		string shipType = info.ship.type;
		if( shipType.StartsWith( "Treasure1" ) )
		{
			return "treasure_hunt_one";
		}
		else if( shipType.StartsWith( "Treasure2" ) )
		{
			return "treasure_hunt_two";
		}
		else if( shipType.StartsWith( "Treasure3" ) )
		{
			return "treasure_hunt_three";
		}
		else if( shipType.StartsWith( "Explorer1" ) )
		{
			return "treasure_hunt_one";
		}
		else if( shipType.StartsWith( "Explorer2" ) )
		{
			return "treasure_hunt_two";
		}
		else if( shipType.StartsWith( "Explorer3" ) )
		{
			return "treasure_hunt_three";
		}
		return string.Empty;
	}

	public static bool hasTask(ShipInfo info)
	{
		ShipGVO ship = info.ship;
		// A task id of -1 means the ship has no task.
		return -1 != ship.taskId;
	}

	/// <summary>
	/// Gets the first line.
	/// </summary>
	/// <returns>The first line.</returns>
	/// <param name="info">Info.</param>
	public static string getFirstLine(ShipInfo info)
	{
		if (hasTask(info))
		{
			return getFirstTaskLine(info);
		}

		// no task
		return getFirstIdleLine(info);
	}

	/// <summary>
	/// Gets the second line.
	/// </summary>
	/// <returns>The second line.</returns>
	/// <param name="info">Info.</param>
	public static string getSecondLine(ShipInfo info)
	{
		if (hasTask(info))
		{
			return getSecondTaskLine(info);
		}

		// no task
		return getSecondIdleLine(info);
	}

	/// <summary>
	/// Gets the first idle line.
	/// </summary>
	/// <returns>The first idle line.</returns>
	/// <param name="info">Info.</param>
	private static string getFirstIdleLine(ShipInfo info)
	{
		return info.ship.localizedType;
	}

	/// <summary>
	/// Gets the first task line.
	/// </summary>
	/// <returns>The first task line.</returns>
	/// <param name="info">Info.</param>
	private static string getFirstTaskLine(ShipInfo info)
	{
		ShipGVO ship = info.ship;

		// we need to find out which talent actually triggered this.
		if (ship.colonizeTaskId != -1)
		{
			return LocaExtensions.asLocalizedItemEffect("ExpertColonizer");
		}
		if (ship.exploreTaskId != -1)
		{
			return LocaExtensions.asLocalizedItemEffect("ExpertExplorer");
		}
		if (ship.tradeTaskId != -1)
		{
			return LocaExtensions.asLocalizedItemEffect("ExpertTrader");
		}
		if (ship.transportTaskId != -1)
		{
			return LocaExtensions.asLocalizedItemEffect("ExpertTransporter");
		}
		if (ship.treasureHuntTaskId != -1)
		{
			return LocaExtensions.asLocalizedItemEffect("ExpertTreasureHunter");
		}

		return LocaExtensions.asLocalizedLabel("ShipTask");
	}

	/// <summary>
	/// Gets the second idle line.
	/// </summary>
	/// <returns>The second idle line.</returns>
	/// <param name="info">Info.</param>
	private static string getSecondIdleLine(ShipInfo info)
	{
		if (info.ship.canTransport && info.route != null)
		{
			return getTotalTravelTimeOrEmptyString(info.route, false);
		}
		return info.ship.localizedTravelTime;
	}

	/// <summary>
	/// Gets the second task line.
	/// </summary>
	/// <returns>The second task line.</returns>
	/// <param name="info">Info.</param>
	private static string getSecondTaskLine(ShipInfo info)
	{
		if (info.ship.canTransport && info.route != null)
		{
			// A negative task time marks a continuous task with no end.
			if (info.ship.taskTime < 0)
			{
				return LocaExtensions.asLocalizedLabel("continuous");
			}
			return getTotalTravelTimeOrEmptyString(info.route, false);
		}
		// Task time is in seconds; for example 90.5 becomes 90500 ms and is truncated to int
		// before formatting.
		return ((int) (info.ship.taskTime * 1000)).asIntDurationFromMs();
	}

	/// <summary>
	/// Gets the task time remaining.
	/// </summary>
	/// <returns>The task time remaining.</returns>
	/// <param name="info">Info.</param>
	private static string getTaskTimeRemaining(ShipInfo info)
	{
		ShipGVO ship = info.ship;
		string idle = LocaExtensions.asLocalizedLabel("idle");
		if (ship.anchored)
		{
			return idle;
		}

		if (ship.taskTime < 0)
		{
			return LocaExtensions.asLocalizedLabel("continuous");
		}

		// Seconds left multiplied into ms: for example taskTime 120, started 100 at game time 150,
		// leaves 70 s, i.e. 70000 ms. A negative value means the task is already over and shows as
		// idle.
		double taskRemainingTime = (ship.taskTime - (@global.ui.getGameTime() - ship.startTime)) * 1000;
		if (taskRemainingTime < 0)
		{
			return idle;
		}

		return LocaExtensions.asDurationFromMs(taskRemainingTime);
	}

	/// <summary>
	/// Gets the travel time.
	/// </summary>
	/// <returns>The travel time.</returns>
	/// <param name="info">Info.</param>
	private static string getTravelTime(ShipInfo info)
	{
		return (info.ship.travelTime * 1000).asIntDurationFromMs();
	}

	/// <summary>
	/// Gets the total travel time or empty string.
	/// </summary>
	/// <returns>The total travel time or empty string.</returns>
	/// <param name="route">Route.</param>
	/// <param name="onlyBetweenStartAndDestination">If set to <c>true</c> only between start and destination.</param>
	public static string getTotalTravelTimeOrEmptyString( RouteGVO route, bool onlyBetweenStartAndDestination)
	{
		string result = string.Empty;

		// Returns an empty string when there is no route or the route has no ship.
		if (route != null && route.ship != null)
		{
			ShipProxy shipProxy = (ShipProxy) ApplicationFacade.instance.retrieveProxy("ShipProxy");

			//  Computing total loading time
			double totalSendGoodsAmount = getTotalAmount(route.sendGoods);

			double totalReturnGoodsAmount = getTotalAmount(route.returnGoods);

			int sendSeconds = shipProxy.getLoadingTime(totalSendGoodsAmount);
			int returnSeconds = shipProxy.getLoadingTime(totalReturnGoodsAmount);

			// Send and return loading times are each counted once here and doubled in the total
			// below.
			int overallLoadingSeconds = sendSeconds + returnSeconds;

			// Computing total travel time
			int baseTravelTime = route.ship.travelTime * 2;

			// Extra harbor legs are added only for full non-looping routes whose start island is
			// not the home island.
			if (!onlyBetweenStartAndDestination && !route.loop)
			{
				Ship ship = shipProxy.findShip(route.ship.id);
				int homeIslandId = ship.mShipVO.homeIslandId;
				if (homeIslandId != route.startIsland.id)
				{
					bool hasReturnGoods = totalReturnGoodsAmount > 0;
					// If the target is home and nothing is carried back, the ship ends at home
					// anyway and needs no extra leg.
					if (route.targetIsland.id != homeIslandId || hasReturnGoods)
					{
						baseTravelTime += route.ship.travelTime; // add duration from harbor to start
						if (hasReturnGoods)
						{
							baseTravelTime += route.ship.travelTime; // add duration from start to harbor
						}
					}
				}
			}

			// Example: travelTime 60 with one harbor leg gives 180 s, and 10 s of loading doubled
			// gives 20 s, so 200 s becomes 200000 ms.
			int totalMilliseconds = ( baseTravelTime + ( overallLoadingSeconds * 2 ) ) * 1000;
			result = totalMilliseconds.asIntDurationFromMs();
		}
		return result;
	}

	/// <summary>
	/// Get the total amount of all items.
	/// </summary>
	/// <returns>The total amount.</returns>
	/// <param name="cargoItems">Items.</param>
	private static double getTotalAmount(ArrayList cargoItems)
	{
		// Only MarketHouseItemGVO entries are counted; other entries add nothing, and an empty
		// list sums to 0.
		return cargoItems.getInternalList()
			.ofType<MarketHouseItemGVO>()
			.select(item => item.amount)
			.sum();
	}

	/// <summary>
	/// Gets the route time.
	/// </summary>
	/// <returns>The route time.</returns>
	/// <param name="route">Route.</param>
	/// <param name="currentTime">Current time.</param>
	public static double getRouteTime(RouteGVO route, float currentTime)
	{
		double result = 0;

		// Looped routes measure time until loopEndTime; others use the ship's own task end. A
		// looped route with no task returns 0, which counts as not running.
		if (route.loop)
		{
			GenericShipTaskVO taskForShip = ShipController.getTaskForShip(route.ship.id);
			if (taskForShip != null)
			{
				result = getLoopedTaskTime(taskForShip, currentTime);
			}
		}
		else
		{
			result = getShipTime(route.ship, currentTime);
		}
		return result;
	}

	/// <summary>
	/// Determines whether the specified route is running at <c>currentTime</c>.
	/// </summary>
	/// <returns><c>true</c> if route is running; otherwise, <c>false</c>.</returns>
	/// <param name="route">Route.</param>
	/// <param name="currentTime">Current time.</param>
	public virtual bool routeIsRunning(RouteGVO route, float currentTime)
	{
		bool result = false;
		if (route != null)
		{
			// A looped route whose loopEndTime is still 0 counts as running even though its
			// computed time would be negative.
			result = isRouteTimeUninitialized(route) 
				|| getRouteTime(route, currentTime) > 0;
		}
		return result;
	}

	/// <summary>
	/// Determines whether a ship is running at the specified time.
	/// </summary>
	/// <returns><c>true</c> if ship is running ; otherwise, <c>false</c>.</returns>
	/// <param name="ship">Ship.</param>
	/// <param name="currentTime">Current time.</param>
	public static bool shipIsRunning(ShipGVO ship, float currentTime)
	{
		bool result = false;
		if (ship != null)
		{
			result = getShipTime(ship, currentTime) > 0;
		}
		return result;
	}


	/// <summary>
	/// Determines whether the loop end time of a looped route is not yet set.
	/// </summary>
	public static bool isRouteTimeUninitialized(RouteGVO route)
	{
		bool result = false;

		if (route.loop)
		{
			GenericShipTaskVO taskForShip = ShipController.getTaskForShip(route.ship.id);
			if (taskForShip != null)
			{
				return 0 == taskForShip.loopEndTime;
			}
		}

		return result;
	}

	/// <summary>
	/// Gets the looped task time.
	/// </summary>
	/// <returns>The looped task time.</returns>
	/// <param name="taskVO">Task VO.</param>
	/// <param name="currentTime">Current time.</param>
	public static double getLoopedTaskTime(GenericShipTaskVO taskVO, float currentTime)
	{
		return taskVO.loopEndTime - currentTime;
	}

	/// <summary>
	/// Gets the ship time.
	/// </summary>
	/// <returns>The ship time.</returns>
	/// <param name="ship">Ship.</param>
	/// <param name="currentTime">Current time.</param>
	public static double getShipTime(ShipGVO ship, float currentTime)
	{
		// Positive while the task end (startTime + taskTime) is still ahead of currentTime.
		return ship.taskTime + ship.startTime - currentTime;
	}

	/// <summary>
	/// Gets the current time.
	/// </summary>
	/// <returns>The current time.</returns>
	public static float getCurrentTime()
	{
		if (@global.ui != null)
		{
			return (float)@global.ui.getGameTimeFloat();
		}
		// Before the game UI exists, time is reported as 0.
		return 0;
	}

	/// <summary>
	/// Gets the ship proxy.
	/// </summary>
	/// <returns>The ship proxy.</returns>
	private static ShipProxy getShipProxy()
	{
		// The proxy is looked up once and cached for all later calls.
		return sShipProxy ??
			(sShipProxy = (ShipProxy)ApplicationFacade.instance.retrieveProxy("ShipProxy"));
	}

	/// <summary>
	/// Gets the state of the ship transport.
	/// </summary>
	/// <returns>The ship transport state.</returns>
	/// <param name="ship">Ship.</param>
	/// <param name="route">Route.</param>
	/// <param name="task">Task.</param>
	public static ShipTransportProgress.ShipTransportState getShipTransportState(ShipGVO ship, RouteGVO route, TaskShipTransferGoodsVO task)
	{
		// Any missing input is treated as the ship being in harbor.
		if (ship == null || route == null || task == null)
		{
			return ShipTransportProgress.ShipTransportState.IN_HARBOR;
		}

		ShipProxy shipProxy = getShipProxy();
		Ship proxyShip = shipProxy.findShip(ship.id);
		int homeIslandId = proxyShip.mShipVO.homeIslandId;
		bool startOrTargetIsHome = route.startIsland.id == homeIslandId 
			|| route.targetIsland.id == homeIslandId;
		ShipState shipState = proxyShip.mShipVO.state;
		bool shipIsMoving = shipState == ShipState.ON_VOYAGE 
			|| shipState == ShipState.LEAVING_GARAGE
			|| shipState == ShipState.ENTERING_GARAGE;
		if (shipIsMoving)
		{
			switch (task.phase)
			{
				case 0:
					// In phase 0, a ship that is still at home while the route does not touch home
					// is taken to be on its way from the harbor.
					if ( !startOrTargetIsHome && proxyShip.mShipVO.islandId == homeIslandId)
					{
						return ShipTransportProgress.ShipTransportState.MOVE_FROM_HARBOR_TO_START_ISLAND;
					}
					return ShipTransportProgress.ShipTransportState.MOVE_TO_START_ISLAND;
				case 1:
					return ShipTransportProgress.ShipTransportState.MOVE_TO_TARGET_ISLAND;
				case 2:
					return ShipTransportProgress.ShipTransportState.MOVE_TO_START_ISLAND;
				// Phase 999 is the trip back to the harbor; the island the ship is on decides
				// which leg is reported.
				case 999:
					{
						if (proxyShip.mShipVO.islandId == route.startIsland.id)
						{
							return ShipTransportProgress.ShipTransportState.MOVE_TO_HARBOR_FROM_START_ISLAND;
						}
						return ShipTransportProgress.ShipTransportState.MOVE_TO_HARBOR_FROM_TARGET_ISLAND;
					}
			}
		}

		// A ship that is not moving, or a phase not handled above, gives UNDEFINED.
		return ShipTransportProgress.ShipTransportState.UNDEFINED;
	}

	/// <summary>
	/// Gets the nearest island identifier.
	/// </summary>
	/// <returns>The nearest island identifier.</returns>
	/// <param name="ship">Ship.</param>
	public static int getNearestIslandId(ShipGVO ship)
	{
		ShipProxy shipProxy = getShipProxy();
		Ship proxyShip = shipProxy.findShip(ship.id);

		return proxyShip.mShipVO.islandId;
	}
}
