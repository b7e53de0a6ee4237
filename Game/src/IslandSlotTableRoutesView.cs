/*
 * Draws ship route overlays between island slots on a 3x3 grid and keeps their progress current.
 * Transport routes and colonization ships are each mapped to a ShipRouteData, whose dirty flag
 * marks entries to hide or drop. Each Update refreshes routes from the tracked set and
 * colonization ships from the island screen mediator. updateRoutes(shipInfos) also registers newly
 * running routes and removes routes no longer reported as running. Every pass picks a capped list
 * of routes, adds the selected route to it, then creates or updates displays for listed routes and
 * removes them from the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using RalroTix;

public class IslandSlotTableRoutesView : MonoBehaviour
{
	protected static PureMVC.Interfaces.IFacade facade { get { return com.alvoria.anno.gui.ApplicationFacade.instance; } }

	/// <summary>
	/// Cap applied by updateDisplayRoutesList; forceRouteOnDisplayRoutesList can still append the
	/// selected route, so up to maxRoutesToShow + 1 routes are drawn.
	/// </summary>
	public             int                                        maxRoutesToShow = 3;
	/// <summary>
	/// Indexed by getRoutePrefabIndex, whose results run 0..24; indices at or past the array length
	/// make getRoutePrefab return null.
	/// </summary>
	public             Prefab[]                                   RoutePrefabs;
	public             Prefab                                     ShipButtonPrefab;
	/// <summary>
	/// Routes picked for drawing; emptied by setting Length to 0 at the start of each updateRoutes
	/// call and refilled within that call.
	/// </summary>
	protected          RalroTix.DynamicArray<com.alvoria.anno.gui.view.game.vo.RouteGVO, RalroTix.PersistCopy, RalroTix.GrowDouble, RalroTix.ShrinkNever> mFirstRoutes;
	/// <summary>
	/// -1 disables the island filter; any id &gt;= 0 keeps only routes that start or end on that
	/// island.
	/// </summary>
	private            int                                        mSelectedIslandId         = -1;
	private            IslandScreenView                           mIslandScreenView;
	/// <summary>
	/// updateRoutesVisualization leaves every entry dirty, so updateRoutes(shipInfos) removes any
	/// route it does not mark clean again.
	/// </summary>
	protected          Dictionary<com.alvoria.anno.gui.view.game.vo.RouteGVO, ShipRouteData>    mCurrentRoutes;
	protected          Dictionary<com.alvoria.anno.gui.view.game.vo.ShipGVO, ShipRouteData>     mColonizeShips;

	public IslandSlotTableRoutesView()
	{
		initialize();
	}

	protected void initialize()
	{
		mCurrentRoutes = new Dictionary<com.alvoria.anno.gui.view.game.vo.RouteGVO, ShipRouteData>(4);
		mColonizeShips = new Dictionary<com.alvoria.anno.gui.view.game.vo.ShipGVO, ShipRouteData>(9);
	}

	public void setIslandScreenView( IslandScreenView islandScreenView )
	{
		this.mIslandScreenView = islandScreenView;
	}

	public void Update()
	{
		updateRoutes ();
		updateShips ();
	}

	public void setSelectedIsland( int islandId )
	{
		mSelectedIslandId = islandId;
	}

	/// <summary>
	/// Uses the offset between the two slots of a 3x3 grid numbered 1-9. Column and row deltas in
	/// -2..2 are shifted to 0..4, giving rowDelta*5 + columnDelta. E.g. slot 1 to slot 9: both
	/// deltas 2, shifted to 4, index 24; slot 5 to itself gives 12. A slot outside 1-9 yields -1.
	/// </summary>
	static int getRoutePrefabIndex( int islandSlotIndexFrom, int islandSlotIndexTo )
	{
		int routePrefabIndex = -1;
		if ( islandSlotIndexFrom > 0 && islandSlotIndexFrom <= 9 && // slotIndex is 1 - 9
		     islandSlotIndexTo > 0 && islandSlotIndexTo <= 9 )
		{	
			// slotIndex is 1 - 9
			int currentColumn = (islandSlotIndexFrom - 1) % 3;
			int currentRow    = (islandSlotIndexFrom - 1) / 3;
			
			int targetColumn = (islandSlotIndexTo - 1) % 3;
			int targetRow    = (islandSlotIndexTo - 1) / 3;
			
			// Columns/Rows a negative, indexes are positive represent prefabs
			int columnDelta  = 2 + targetColumn - currentColumn;
			int rowDelta     = 2 + targetRow - currentRow;

			routePrefabIndex = (rowDelta * 5) + columnDelta;
		}

		return routePrefabIndex;
	}

	/// <summary>
	/// Remaining time: loopEndTime minus currentTime for looped routes (0 when the ship has no
	/// task), else taskTime + startTime minus currentTime. Passing currentTime 0 yields the
	/// absolute end time.
	/// </summary>
	protected virtual double getRouteTime( com.alvoria.anno.gui.view.game.vo.RouteGVO route, float currentTime )
	{
		double routeTaskTime = 0;

		if ( route.loop )
		{
			com.alvoria.anno.task.GenericShipTaskVO taskVO = com.alvoria.anno.clientlogic.ShipController.getTaskForShip(
				route.ship.id);
			if( taskVO != null)
			{			
				routeTaskTime = getLoopedTaskTime( taskVO, currentTime ); 
			}
		}
		else
		{
			routeTaskTime = getShipTime( route.ship, currentTime );
		}

		return routeTaskTime;
	}

	static double getRouteStartTime( com.alvoria.anno.gui.view.game.vo.RouteGVO route )
	{
		return route.ship.startTime;
	}

	/// <summary>
	/// True only for a looped route whose task exists and has loopEndTime 0; routeIsRunning counts
	/// it as running although its remaining time is not positive.
	/// </summary>
	static bool isRouteTimeUninitialized( com.alvoria.anno.gui.view.game.vo.RouteGVO route )
	{
		bool uninitialized = false;
		if ( route.loop )
		{
			com.alvoria.anno.task.GenericShipTaskVO taskVO = com.alvoria.anno.clientlogic.ShipController.getTaskForShip(
				route.ship.id);
			if ( taskVO != null )
			{
				return 0 == taskVO.loopEndTime;
			}
		}
		return uninitialized;
	}

	static double getLoopedTaskTime( com.alvoria.anno.task.GenericShipTaskVO taskVO, float currentTime )
	{
		return taskVO.loopEndTime - currentTime;
	}
	
	protected static double getShipTime( com.alvoria.anno.gui.view.game.vo.ShipGVO ship, float currentTime )
	{
		return ship.taskTime + ship.startTime - currentTime;
	}

	
	public Prefab getRoutePrefab( int startIslandPosition, int targetIslandPosition )
	{
		Prefab routePrefab = null;
		// Position 0 passes this check, but getRoutePrefabIndex returns -1 for it, so the result
		// is still null.
		if ( startIslandPosition >= 0 && targetIslandPosition >= 0 )
		{
			int routePrefabIndex = getRoutePrefabIndex( startIslandPosition, targetIslandPosition );
			if ( routePrefabIndex >= 0 && routePrefabIndex < RoutePrefabs.Length )
			{
				routePrefab = RoutePrefabs[routePrefabIndex];
			}
		}

		return( routePrefab );
	}
	
    protected virtual bool routeIsRunning( com.alvoria.anno.gui.view.game.vo.RouteGVO route, float currentTime )
	{
		bool routeIsRunning = false;
		if ( null != route )
		{
			if ( isRouteTimeUninitialized( route ) || getRouteTime( route, currentTime ) > 0f )
			{
				routeIsRunning = true;
			}
		}

		return routeIsRunning;			
	}

	static bool shipIsRunning( com.alvoria.anno.gui.view.game.vo.ShipGVO ship, float currentTime )
	{
		bool shipIsRunning = false;
		if ( null != ship )
		{
			if ( getShipTime( ship, currentTime ) > 0f )
			{
				shipIsRunning = true;
			}
		}

		return shipIsRunning;
	}


	/// <summary>
	/// Below the cap the route is appended. At the cap one listed route is picked as the
	/// replacement candidate: the earliest-starting looped route if any looped route is listed,
	/// otherwise the non-looped route that ends last.
	/// </summary>
	private void updateDisplayRoutesList( com.alvoria.anno.gui.view.game.vo.RouteGVO route )
	{ 
		bool filteredOut = ( mSelectedIslandId >= 0 ) 
							&& ( route.startIsland.id != mSelectedIslandId ) 
							&& ( route.targetIsland.id  != mSelectedIslandId );
		
		if ( filteredOut ) // filter issues now
		{
			return;
		}
		
		if ( mFirstRoutes.Length < maxRoutesToShow )
		{
			mFirstRoutes.push( route );
		}
		else
		{	
			double compareTime = double.MaxValue;
			double maxShipTaskTime = -1;
			int maxShipTaskTimeIndex = -1;
			bool isLoopRoute = false;


			// The first looped entry is taken unconditionally because isLoopRoute is still false;
			// after that, non-looped entries are skipped.
			for ( int i = 0; i < mFirstRoutes.Length; i++ )
			{
				var currRoute = mFirstRoutes.array[i];
				if ( currRoute.loop )
				{
					double startTime = getRouteStartTime( currRoute );
					if ( !isLoopRoute || compareTime > startTime )
					{
						maxShipTaskTimeIndex = i;
						compareTime = startTime;
						isLoopRoute = currRoute.loop;
					}
				}
				else
				{
					double routeTime = getRouteTime( currRoute, 0 );
					if ( !isLoopRoute && maxShipTaskTime < routeTime ) // non loop time
					{
						maxShipTaskTimeIndex = i;
						maxShipTaskTime = routeTime;
						isLoopRoute = currRoute.loop;
					}
				}
			}

			if ( -1 != maxShipTaskTimeIndex )
			{
				bool exchange = false;

				// A looped newcomer replaces a looped candidate only if it started later.
				// Otherwise a looped candidate is always replaced and a non-looped one only by a
				// route ending earlier: with routes ending at 100, 150 and 200 shown, a newcomer
				// ending at 120 replaces the one ending at 200.
				if ( route.loop && isLoopRoute )
				{
					double lasttime = getRouteStartTime( route );
					if ( lasttime > compareTime ) // replace loops only when the start time is later
					{
						exchange = true;
					}
				}
				else
				{
					double lasttime = getRouteTime( route, 0f );
					if ( isLoopRoute || lasttime < maxShipTaskTime ) // non loop route needs to take time into account
					{
						exchange = true;
					}
				}
				
				if ( exchange )
				{
					mFirstRoutes.array[maxShipTaskTimeIndex] = route;
				}
			}
		}
	}

	/// <summary>
	/// Returns the first item view flagged isSelected, only if its route is running and already in
	/// mCurrentRoutes, so callers may index mCurrentRoutes with the result.
	/// </summary>
	protected virtual com.alvoria.anno.gui.view.game.vo.RouteGVO getSeletedRoute( float currentTime )
	{
		if ( !ReferenceEquals( mIslandScreenView, null ) && !ReferenceEquals( mIslandScreenView.shipTableView.routeShips, null ) && !ReferenceEquals( mIslandScreenView.shipTableView.routeShips.itemViews, null ) )
		{
			var selectedView = mIslandScreenView.shipTableView.routeShips.itemViews.firstOrDefault( route => route.isSelected );
			if ( selectedView != null && selectedView.isSelected == true && routeIsRunning( selectedView.route, currentTime ) && mCurrentRoutes.ContainsKey( selectedView.route ) )
			{
				return selectedView.route;
			}
		}
		return null;
	}


	/// <summary>
	/// Every tracked route is marked clean here, so nothing is removed; routes left unlisted only
	/// lose their display in updateRoutesVisualization.
	/// </summary>
	public void updateRoutes()
	{
		mFirstRoutes.Length = 0;

		float currentTime = getCurrentTime();

		foreach ( var entry in mCurrentRoutes )
		{
			entry.Value.dirty = false;
			var route = entry.Key;
			if ( routeIsRunning( route, currentTime ) )
			{
				updateDisplayRoutesList( route );
			}
		}

		var selectedRoute = getSeletedRoute( currentTime );
		if ( null != selectedRoute )
		{
			if ( routeIsRunning( selectedRoute, currentTime ) )
			{
				forceRouteOnDisplayRoutesList( selectedRoute );
			}
		}
		
		updateRoutesVisualization( currentTime );
	}

	/// <summary>
	/// Reference comparison; appending here bypasses both the cap and the island filter.
	/// </summary>
	private void forceRouteOnDisplayRoutesList( com.alvoria.anno.gui.view.game.vo.RouteGVO route )
	{
		bool doesExist = false;
		for ( int i = 0 ; i < mFirstRoutes.Length ; ++i )
		{
			if ( mFirstRoutes.array[i] == route )
			{
				doesExist = true;
				break;
			}
		}

		if ( !doesExist )
		{
			mFirstRoutes.push( route );
		}
	}

	public void updateShips()
	{
		var islandScreenMediator = (AOT.Mediators.IslandScreenMediator)(facade.retrieveMediator("IslandScreenMediator"));
		if ( !ReferenceEquals( islandScreenMediator, null ) )
		{
			updateColonizeShips( islandScreenMediator.colonizationInfos );
		}
	}

	/// <summary>
	/// Routes that are not running in shipInfos stay dirty from the last visualization pass and are
	/// removed below.
	/// </summary>
	public void updateRoutes( List<AOT.Mediators.ShipInfo> shipInfos )
	{
		mFirstRoutes.Length = 0;
		
		float currentTime = getCurrentTime();

		foreach ( var shipInfo in shipInfos )
		{
			if ( null != shipInfo.route )
			{
				if ( routeIsRunning( shipInfo.route, currentTime ) )
				{
					if ( !mCurrentRoutes.ContainsKey( shipInfo.route ) )
					{
						mCurrentRoutes.Add( shipInfo.route, createShipRouteData( shipInfo.route ) );
					}
					
					mCurrentRoutes[ shipInfo.route ].dirty = false;
					
					updateDisplayRoutesList( shipInfo.route );
				}
			}
		}	
		
		var selectedRoute = getSeletedRoute( currentTime );
		if ( null != selectedRoute )
		{
			mCurrentRoutes[ selectedRoute ].dirty = false;
			
			forceRouteOnDisplayRoutesList( selectedRoute );
		}
		
		// Removal waits until after the scan because changing a Dictionary while enumerating it
		// throws; getNextDirtyRoute rescans from the start each time.
		for ( var routeToRemove = getNextDirtyRoute(); routeToRemove != null; routeToRemove = getNextDirtyRoute() )
		{
			removeRoute( routeToRemove );
		}
		
		updateRoutesVisualization( currentTime );
	}

	protected virtual ShipRouteData createShipRouteData( com.alvoria.anno.gui.view.game.vo.RouteGVO route )
	{
		return new ShipRouteDataTransport( route );
	}

	protected virtual ShipRouteData createShipRouteData( AOT.Mediators.ColonizationInfo info )
	{
		return new ShipRouteDataColonization( info );
	}

	private com.alvoria.anno.gui.view.game.vo.RouteGVO getNextDirtyRoute()
	{
		foreach ( var entry in mCurrentRoutes )
		{
			if ( entry.Value.dirty )
			{
				return entry.Key;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Listed routes are marked dirty once drawn. Entries still clean afterwards are tracked but
	/// unlisted, so their display is removed. Every entry ends up dirty.
	/// </summary>
	private void updateRoutesVisualization( float currentTime )
	{
		var selectedRoute = getSeletedRoute( currentTime );

		for ( int i = 0; i < mFirstRoutes.Length; i++ )
		{
			var route          = mFirstRoutes.array[i];
			var highlight      = route == selectedRoute;
			var rd             = mCurrentRoutes[ route ];
			
			if ( rd.hasRouteDisplay() )
			{
				rd.updateProgress( currentTime, highlight );
			}
			else
			{	
				createRouteDisplay( currentTime, rd, highlight );
			}
			
			mCurrentRoutes[ route ].dirty = true;
		}

		// remove grafics for not displayed routes
		foreach ( var entry in mCurrentRoutes )
		{
			if ( !entry.Value.dirty )
			{
				entry.Value.removeRouteDisplay();
				entry.Value.dirty = true;
			}
		}
	}

	protected virtual void createRouteDisplay( float currentTime, ShipRouteData rd, bool highlight )
	{
		if ( ReferenceEquals( mIslandScreenView, null ) )
		{
			return;
		}


		IslandSlotView startIsland  = mIslandScreenView.islandSlotTableView.getIslandSlotView( rd.startIslandPosition );
		IslandSlotView targetIsland = mIslandScreenView.islandSlotTableView.getIslandSlotView( rd.targetIslandPosition );

		rd.createRouteDisplay( this, startIsland, targetIsland, highlight, gameObject );

		// Progress is applied right after creation, so a new display does not wait a pass for its
		// first update.
		rd.updateProgress( currentTime, highlight );
	}
	
	private void updateColonizeShip( AOT.Mediators.ColonizationInfo colonization, float currentTime )
	{
		com.alvoria.anno.gui.view.game.vo.ShipGVO ship           = colonization.ship;

		if ( shipIsRunning( ship, currentTime ) )
		{
			ShipRouteData       rd             = mColonizeShips[ ship ];
			if ( rd.hasRouteDisplay() )
			{
				rd.updateProgress( currentTime, false );
			}
			else
			{
				createRouteDisplay( currentTime, rd, false );
			}
		}
		else
		{
			removeColonizeShip( ship );
		}
	}
	
	/// <summary>
	/// Marks all ships dirty, clears the flag for each running ship in the list, adding new ones,
	/// then removes ships still dirty, including those missing from the list.
	/// </summary>
	public void updateColonizeShips( List<AOT.Mediators.ColonizationInfo> colonizations )
	{		
		float currentTime = getCurrentTime();

		foreach ( var shipRouteData in mColonizeShips )
		{
			shipRouteData.Value.dirty = true;
		}

		foreach ( var colonization in colonizations )
		{	
			if ( shipIsRunning( colonization.ship, currentTime ) )
			{	
				if ( !mColonizeShips.ContainsKey( colonization.ship ) )
				{
					mColonizeShips.Add( colonization.ship, this.createShipRouteData( colonization ) );
				}
				
				mColonizeShips[ colonization.ship ].dirty = false;
				
				updateColonizeShip( colonization, currentTime );
			}
			
		}

		for ( var shipToRemove = getNextDirtyShip(); shipToRemove != null; shipToRemove = getNextDirtyShip() )
		{
			removeColonizeShip( shipToRemove );
		}
	}
	
	private com.alvoria.anno.gui.view.game.vo.ShipGVO getNextDirtyShip()
	{
		foreach ( var entry in mColonizeShips )
		{
			if ( entry.Value.dirty )
			{
				return entry.Key;
			}
		}
		return null;
	}

	private void removeColonizeShip( com.alvoria.anno.gui.view.game.vo.ShipGVO ship )
	{
		ShipRouteData rd = mColonizeShips[ ship ];
		rd.removeRouteDisplay();
		mColonizeShips.Remove( ship );
	}
	
	private void removeRoute( com.alvoria.anno.gui.view.game.vo.RouteGVO route )
	{
		ShipRouteData rd = mCurrentRoutes[ route ];
		rd.removeRouteDisplay();
		mCurrentRoutes.Remove( route );
	}

	/// <summary>
	/// Transport routes are checked before colonization ships, and only the first button match is
	/// handled.
	/// </summary>
	public void onShipClick( GameObject g )
	{
		foreach ( var entry in mCurrentRoutes )
		{
			var route      = entry.Key;
			var routeData  = entry.Value;
			
			if ( routeData.shipButton == g)
			{
				if ( mIslandScreenView != null )
				{
					mIslandScreenView.shipClickedOnRoute( route );
				}
				return;
			}
		}

		foreach ( var kvp in mColonizeShips )
		{
			var colonizeShip           = kvp.Key;
			var colonizeShipRouteData  = kvp.Value;

			if ( colonizeShipRouteData.shipButton == g)
			{
				if ( mIslandScreenView != null )
				{
					mIslandScreenView.shipClicked( colonizeShip );
				}
				return;
			}
		}
	}

	/// <summary>
	/// Falls back to 0 without a UI global, which turns remaining times into absolute end times.
	/// </summary>
	protected virtual float getCurrentTime()
	{
		if ( com.alvoria.anno.@global.ui != null )
		{
			return (float)com.alvoria.anno.@global.ui.getGameTimeFloat();
		}
		
		return 0f;
	}
}
