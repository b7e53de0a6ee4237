/*
 * Keeps a static list of Pier objects that mirrors the PIER components held by the UI component
 * controller, and decides whether a pier building may be erased. onInitIsland rebuilds the list
 * from scratch, updatePier inserts or updates an entry matched by entityNr, and deletePier removes
 * one. onInitIsland must run before updatePier or deletePier, because both read mPierVector and it
 * starts out null. canBeErased reads the component controllers directly and does not use the list.
 */
using System.Collections.Generic;
using flash;

namespace com.alvoria.anno.pier
{
    public class PierController : flash.Object
    {
	    /// <summary>
	    /// Null until onInitIsland assigns it. Entries are matched by pier.mPierVO.entityNr.
	    /// </summary>
	    public static Vector<com.alvoria.anno.pier.Pier> mPierVector = null;

	    public static void onInitIsland()
	    {
		    Vector<com.alvoria.anno.component.ComponentVO> pierComponents = null;
		    com.alvoria.anno.component.ComponentVO componentVO = null;
		    com.alvoria.anno.pier.Pier pier = null;
		    // Replaces any earlier list, so each call rebuilds it from the current PIER
		    // components.
		    mPierVector = new Vector<com.alvoria.anno.pier.Pier>() { };

		    pierComponents = @global.ui.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.PIER);
		    List<com.alvoria.anno.component.ComponentVO>.Enumerator pierEnumerator = GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(pierComponents);
		    while (GetValueFromEnumerator(ref pierEnumerator, ref componentVO))
		    {
			    pier = new com.alvoria.anno.pier.Pier() { };
			    pier.updatePier(componentVO as com.alvoria.anno.ship.PierVO);
			    mPierVector.push(pier);
		    }
	    }

	    /// <summary>
	    /// Linear scan by entityNr. The first match is updated and the method returns. If nothing
	    /// matches, a new Pier is appended, so an unknown pier is added rather than ignored.
	    /// </summary>
	    public static void updatePier(com.alvoria.anno.ship.PierVO _pierVO)
	    {
		    com.alvoria.anno.pier.Pier pier = null;
		    List<com.alvoria.anno.pier.Pier>.Enumerator pierEnumerator = GetForEachEnumerator<com.alvoria.anno.pier.Pier>(mPierVector);
		    while (GetValueFromEnumerator(ref pierEnumerator, ref pier))
		    {
			    if (pier.mPierVO.entityNr == _pierVO.entityNr)
			    {
				    pier.updatePier(_pierVO);
				    return;
			    }
		    }

		    // Reached only when no existing pier has this entityNr.
		    pier = new com.alvoria.anno.pier.Pier() { };
		    pier.updatePier(_pierVO);
		    mPierVector.push(pier);
	    }

	    /// <summary>
	    /// Removes the first pier whose entityNr matches, and does nothing if none matches. Its
	    /// landscape objects are removed before it leaves the list. The return straight after
	    /// splice keeps the loop from reading the shifted indices.
	    /// </summary>
	    public static void deletePier(com.alvoria.anno.ship.PierVO _pierVO)
	    {
		    com.alvoria.anno.pier.Pier pier = null;
		    int i = 0;
		    for (i = 0; i < mPierVector.Length; i++)
		    {
			    pier = mPierVector[i];
			    if (pier.mPierVO.entityNr == _pierVO.entityNr)
			    {
				    pier.removeLandscapeObjects();
				    mPierVector.splice(i, 1);
				    return;
			    }
		    }
	    }

	    /// <summary>
	    /// Returns the first SHIP_SLOT child of the given entity whose pierIndex equals _index, or
	    /// null. Example: a pier whose slots have pierIndex 0 and 1, asked for index 1, returns the
	    /// second slot.
	    /// </summary>
	    public static com.alvoria.anno.ship.ShipSlotVO getShipSlotForPier(int _entityId, int _index)
	    {
		    Vector<com.alvoria.anno.component.ComponentVO> slotComponents = null;
		    com.alvoria.anno.component.ComponentVO componentVO = null;
		    com.alvoria.anno.ship.ShipSlotVO shipSlotVO = null;

		    slotComponents = @global.ui.mComponentController.getChildren(com.alvoria.anno.components.ComponentTypes.SHIP_SLOT, _entityId);
		    List<com.alvoria.anno.component.ComponentVO>.Enumerator slotEnumerator = GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(slotComponents);
		    while (GetValueFromEnumerator(ref slotEnumerator, ref componentVO))
		    {
			    shipSlotVO = componentVO as com.alvoria.anno.ship.ShipSlotVO;
			    if (shipSlotVO.pierIndex == _index)
			    {
				    return shipSlotVO;
			    }
		    }
		    return null;
	    }

	    /// <summary>
	    /// Returns the first blocking reason it finds, in this order: last transfer hub, a ship in
	    /// the loading or queue slot, an active trade role, goods or coins in the container, or a
	    /// pending trade execution. If none applies it returns NO_ERROR.
	    /// </summary>
	    public static com.alvoria.anno.enums.ErrorCodes canBeErased(com.alvoria.anno.building.BuildingVO _building)
	    {
		    com.alvoria.anno.island.IslandOverviewVO islandOverviewVO = null;
		    Vector<com.alvoria.anno.component.ComponentVO> pierComponents = null;
		    com.alvoria.anno.component.ComponentVO componentVO = null;
		    com.alvoria.anno.ship.PierVO pierVO = null;
		    int j = 0;
		    com.alvoria.anno.ship.ShipSlotVO loadingSlot = null;
		    Vector<com.alvoria.anno.component.ComponentVO> shipComponents = null;
		    com.alvoria.anno.ship.ShipVO shipVO = null;
		    com.alvoria.anno.component.ComponentVO component = null;
		    com.alvoria.anno.trade.TradeContainerVO container = null;
		    Vector<com.alvoria.anno.component.ComponentVO> tradeExecutionComponents = null;
		    com.alvoria.anno.component.ComponentVO tradeExecutionComponent = null;
		    com.alvoria.anno.trade.TradeExecutionDataVO tradeExecutionDataVO = null;

		    // Check only for last transfer hub
		    if (_building.buildingDefinition.shipSlotType == com.alvoria.anno.ship.ShipSlotType.LOADING_SLOT)
		    {
			    islandOverviewVO = @global.ui.mComponentController_Zone.getComponentDataForName(com.alvoria.anno.components.ComponentTypes.ISLAND_OVERVIEW, flash.@int.toString(@global.ui.mVisibleIslandId)) as com.alvoria.anno.island.IslandOverviewVO;
			    // A missing overview for the visible island is treated the same as a single hub.
			    // For example, transferHubs == 1 refuses the erase, while 2 lets the checks
			    // continue.
			    if (islandOverviewVO == null || islandOverviewVO.transferHubs == 1)
			    {
				    return com.alvoria.anno.enums.ErrorCodes.PIER_LAST_TRANSFER_HUB_IS_NOT_ERASEABLE;
			    }
		    }

		    pierComponents = @global.ui.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.PIER);
		    List<com.alvoria.anno.component.ComponentVO>.Enumerator pierEnumerator = GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(pierComponents);
		    while (GetValueFromEnumerator(ref pierEnumerator, ref componentVO))
		    {
			    pierVO = componentVO as com.alvoria.anno.ship.PierVO;
			    // j is the building's position in the pier's building list, and it doubles as the
			    // pierIndex used to find that position's slot. Every pier and position that holds
			    // the building is checked.
			    for (j = 0; j < pierVO.buildingsEntityList.Length; j++)
			    {
				    if (pierVO.buildingsEntityList[j] != _building.entityNr)
				    {
					    continue;
				    }

				    // May be null. In that case only the queue-slot check below applies, and the
				    // trade checks are skipped.
				    loadingSlot = getShipSlotForPier(pierVO.entityNr, j);

				    // Check no ship on that pier
				    shipComponents = @global.ui.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.SHIP);
				    List<com.alvoria.anno.component.ComponentVO>.Enumerator shipEnumerator = GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(shipComponents);
				    while (GetValueFromEnumerator(ref shipEnumerator, ref shipVO))
				    {
					    // Ships on other islands are ignored, because slot ids are compared only
					    // within the visible island.
					    if (shipVO.islandId != @global.ui.mVisibleIslandId)
					    {
						    continue;
					    }

					    if (loadingSlot != null && shipVO.slotId == loadingSlot.entityNr)
					    {
						    return com.alvoria.anno.enums.ErrorCodes.PIER_BLOCKED_BY_SHIP;
					    }

					    // The pier's queue slot blocks the erase even when no loading slot was
					    // found.
					    if (shipVO.slotId == pierVO.queueSlotEntityId)
					    {
						    return com.alvoria.anno.enums.ErrorCodes.PIER_BLOCKED_BY_SHIP;
					    }
				    }

				    // Check no trade data exist at this point
				    if (loadingSlot != null && loadingSlot.shipSlot == com.alvoria.anno.ship.ShipSlotType.TRADING_SLOT)
				    {
					    component = @global.ui.mComponentController.getChild(com.alvoria.anno.components.ComponentTypes.TRADE_CONTAINER, loadingSlot.entityNr);
					    if (component != null)
					    {
						    container = component as com.alvoria.anno.trade.TradeContainerVO;
						    // Any role other than NONE counts as an ongoing trade.
						    if (container.role != com.alvoria.anno.trade.TradeRole.NONE)
						    {
							    return com.alvoria.anno.enums.ErrorCodes.PIER_BLOCKED_BY_TRADE;
						    }

						    if (container.amount > 0 || container.coins > 0)
						    {
							    return com.alvoria.anno.enums.ErrorCodes.PIER_BLOCKED_BY_GOODS;
						    }

						    tradeExecutionComponents = @global.ui.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.TRADE_EXECUTION_DATA);
						    List<com.alvoria.anno.component.ComponentVO>.Enumerator tradeExecutionEnumerator = GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(tradeExecutionComponents);
						    while (GetValueFromEnumerator(ref tradeExecutionEnumerator, ref tradeExecutionComponent))
						    {
							    tradeExecutionDataVO = tradeExecutionComponent as com.alvoria.anno.trade.TradeExecutionDataVO;
							    // A pending execution blocks only if it targets this container on
							    // the visible island.
							    if (tradeExecutionDataVO.tradeContainerEntityId == component.entityNr && tradeExecutionDataVO.tradeContainerIslandId == @global.ui.mVisibleIslandId)
							    {
								    return com.alvoria.anno.enums.ErrorCodes.PIER_BLOCKED_BY_TRADE;
							    }
						    }
					    }
				    }
			    }
		    }

		    return com.alvoria.anno.enums.ErrorCodes.NO_ERROR;
	    }
    }
}
