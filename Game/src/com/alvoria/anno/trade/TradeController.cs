/*
 * Static client-side front end for trading. It keeps the last received public and own trade lists
 * in static fields and answers index and id lookups from them. It turns player actions (create,
 * accept, delete, flush, NPC accept and list requests) into messages sent through
 * global.ui.mClientMessages. Each action checks its inputs locally first and, on failure, returns
 * an ErrorCodes value without sending anything. NO_ERROR only means the message was handed off and
 * says nothing about the server's answer. Lookups see only what updateTradeList and
 * updateOwnTradeList last stored.
 */
using System;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.interserver.data.vo;

namespace com.alvoria.anno.trade
{
	public class TradeController : global::flash.Object
	{
		
		/// <summary>
		/// Last public trade list; null until updateTradeList runs, and every reader except
		/// getInterServerTradeVO checks it for null.
		/// </summary>
		private static TradeListVO mTradeList = null;
		
		private static TradeListOwnVO mOwnTradeList;
		
		/// <summary>
		/// When true, each list update also runs dumpTradelist2Console; set through logTrades and
		/// false by default.
		/// </summary>
		private static bool mLogTrades;
		
		public static void updateTradeList(TradeListVO _data)
		{
			TradeController.mTradeList = _data;
			// A null list is still stored, so later lookups find nothing, but TradeProxy is
			// updated only for a non-null list.
			if (_data != null)
			{
				TradeProxy.getInstance().updateTradeList(_data.trades);
				if (TradeController.mLogTrades)
				{
					TradeController.dumpTradelist2Console(string.Empty, TradeController.mTradeList.trades);
				}
			}
		}
		
		public static void updateOwnTradeList(TradeListOwnVO _data)
		{
			TradeController.mOwnTradeList = _data;
			if (TradeController.mLogTrades)
			{
				TradeController.dumpTradelist2Console("(OWN) - ", TradeController.mOwnTradeList.trades);
			}
		}
		
		public static void logTrades(bool _logTrades)
		{
			TradeController.mLogTrades = _logTrades;
		}
		
		public static void dumpTradelist2Console(string _header, global::flash.Vector<TradeInfoVO> _tradeList)
		{
			int length = 0;
			// A null or empty list builds no lines at all.
			if (!(_tradeList == null || _tradeList.Length == 0))
			{
				length = _tradeList.Length;
				for (int i = 0; i < length; i++)
				{
					TradeInfoVO tradeInfoVO = _tradeList[i];
					string line = _header;
					line = line + global::flash.@int.toString(i) + ") ";
					line = line + tradeInfoVO.type.toString() + " ";
					// Amounts are divided by GOODS_MULTIPLIER for display, and the total on the
					// next line is costs times that count, rounded down; e.g. costs 3 and a
					// displayed count of 2.5 give floor(7.5) = 7 Coins.
					line = line + tradeInfoVO.amount / GameSettingsVO.GOODS_MULTIPLIER + "x";
					line += GameSettingsVO.getGoodDefinitionUsingId(tradeInfoVO.tradeId).name;
					line = line + " for " + global::flash.Math.floor((tradeInfoVO.costs * tradeInfoVO.amount / GameSettingsVO.GOODS_MULTIPLIER)) + " Coins";
					line = string.Concat(new object[]
					{
						line,
						" (each:",
						tradeInfoVO.costs * GameSettingsVO.GOODS_MULTIPLIER / GameSettingsVO.GOODS_MULTIPLIER,
						")"
					});
					line = line + " (id:" + tradeInfoVO.interServerId + ")";
				}
			}
		}
		
		public static ErrorCodes createTrade(TradeRole _type, int _tradeId, double _tradeAmount, double _costs, int _shipEntityNr, int _islandId, int _warehouseEntityId)
		{
			CreateTradeMessageVO createTradeMessageVO = new CreateTradeMessageVO();
			// Only a REQUEST needs a ship, with -1 meaning no ship; this runs before the warehouse
			// lookup, so a missing ship is reported first.
			if (_type == TradeRole.REQUEST)
			{
				if (_shipEntityNr == -1)
				{
					return ErrorCodes.TRADE_SHIP_MISSING;
				}
				createTradeMessageVO.shipEntityId = _shipEntityNr;
			}
			ComponentVO warehouseComponent = global.ui.mComponentController.getComponentDataForEntityNr(_warehouseEntityId);
			if (warehouseComponent == null)
			{
				return ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
			}
			// A component that exists but is not a TradeContainerVO gives null here and is
			// rejected.
			TradeContainerVO tradeContainerVO = warehouseComponent as TradeContainerVO;
			// The warehouse must be a trade container whose role is NONE, i.e. not already bound
			// to a trade; acceptTrade and acceptNPCTrade use the same test, and
			// flushTradeContainer uses it too.
			if (tradeContainerVO == null || tradeContainerVO.role != TradeRole.NONE)
			{
				return ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
			}
			createTradeMessageVO.warehouseEntityId = _warehouseEntityId;
			// The island sent is whichever one is visible when the call is made.
			createTradeMessageVO.islandId = global.ui.mVisibleIslandId;
			createTradeMessageVO.type = _type;
			createTradeMessageVO.goodId = _tradeId;
			createTradeMessageVO.amount = _tradeAmount;
			createTradeMessageVO.costs = _costs;
			global.ui.mClientMessages.sendMessage(COMMAND.CREATE_TRADE, createTradeMessageVO);
			return ErrorCodes.NO_ERROR;
		}
		
		public static InterServerTradeVO getTradeByIdex(int _index)
		{
			InterServerTradeVO result;
			// A missing list or any out-of-range index, including a negative one, yields null
			// instead of throwing; a hit is converted with toInterServerTradeVO.
			if (TradeController.mTradeList == null || TradeController.mTradeList.trades == null || _index < 0 || _index >= TradeController.mTradeList.trades.Length)
			{
				result = null;
			}
			else
			{
				result = TradeController.mTradeList.trades[_index].toInterServerTradeVO();
			}
			return result;
		}
		
		public static InterServerTradeVO getOwnTradeByIdex(int _index)
		{
			InterServerTradeVO result;
			if (TradeController.mOwnTradeList == null || TradeController.mOwnTradeList.trades == null || _index < 0 || _index >= TradeController.mOwnTradeList.trades.Length)
			{
				result = null;
			}
			else
			{
				result = TradeController.mOwnTradeList.trades[_index].toInterServerTradeVO();
			}
			return result;
		}
		
		public static void deleteOwnTradeByTradeContainerId(int _slotId)
		{
			TradeContainerVO tradeContainerVO = global.ui.mComponentController.getComponentDataForEntityNr(_slotId) as TradeContainerVO;
			// Containers without a tradeId are skipped, and the ErrorCodes from deleteOwnTrade is
			// discarded.
			if (!(tradeContainerVO == null || tradeContainerVO.tradeId == null))
			{
				TradeController.deleteOwnTrade(tradeContainerVO.tradeId);
			}
		}
		
		public static ErrorCodes deleteOwnTrade(VODynamicType _interServerId)
		{
			DeleteTradeMessageVO deleteTradeMessageVO = new DeleteTradeMessageVO();
			// The as cast leaves interserverId null when the id is not an InterServerDataID; the
			// message is sent and NO_ERROR returned either way.
			deleteTradeMessageVO.interserverId = (_interServerId as InterServerDataID);
			global.ui.mClientMessages.sendMessage(COMMAND.DELETE_TRADE, deleteTradeMessageVO);
			return ErrorCodes.NO_ERROR;
		}
		
		public static ErrorCodes flushTradeContainer(int _islandId, int _containerEntityId)
		{
			FlushTradeContainerVO flushTradeContainerVO = new FlushTradeContainerVO();
			ErrorCodes result;
			// A container on any island other than the visible one is rejected before it is looked
			// up.
			if (_islandId != global.ui.mVisibleIslandId)
			{
				result = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
			}
			else
			{
				TradeContainerVO tradeContainerVO = global.ui.mComponentController.getComponentDataForEntityNr(_containerEntityId) as TradeContainerVO;
				// Both a missing container and one still bound to a trade take this branch,
				// showing the still-active advisor.
				if (tradeContainerVO == null || tradeContainerVO.role != TradeRole.NONE)
				{
					GameMediator.showAdvisor("AdvisorTradeStillActiveTitle", "AdvisorTradeStillActiveText", 4u, null, string.Empty, string.Empty);
					result = ErrorCodes.TRADE_CONTAINER_IS_BLOCKED_BY_TRADE;
				}
				else
				{
					flushTradeContainerVO.islandId = _islandId;
					flushTradeContainerVO.containerEntityId = _containerEntityId;
					global.ui.mClientMessages.sendMessage(COMMAND.FLUSH_TRADE_CONTAINER, flushTradeContainerVO);
					result = ErrorCodes.NO_ERROR;
				}
			}
			return result;
		}
		
		public static ErrorCodes acceptNPCTrade(int _aiTraderEntityId, int _tradeAmount, int _shipEntityId, int _warehouseEntityId)
		{
			// The AI trader comes from the zone component controller, while the warehouse below
			// comes from the island one.
			ComponentVO aiTradeComponent = global.ui.mComponentController_Zone.getComponentDataForEntityNr(_aiTraderEntityId);
			ErrorCodes result;
			if (aiTradeComponent == null)
			{
				result = ErrorCodes.TRADE_NOT_FOUND;
			}
			else
			{
				AITradeVO aITradeVO = aiTradeComponent as AITradeVO;
				if (aITradeVO == null)
				{
					result = ErrorCodes.TRADE_NOT_FOUND;
				}
				else
				{
					// This runs before the warehouse checks, so an amount that is too large is
					// reported even when the warehouse is also invalid.
					if (_tradeAmount > aITradeVO.amount)
					{
						result = ErrorCodes.TRADE_TO_LESS_GOODS;
					}
					else
					{
						ComponentVO warehouseComponent = global.ui.mComponentController.getComponentDataForEntityNr(_warehouseEntityId);
						if (warehouseComponent == null)
						{
							result = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
						}
						else
						{
							TradeContainerVO tradeContainerVO = warehouseComponent as TradeContainerVO;
							if (tradeContainerVO == null || tradeContainerVO.role != TradeRole.NONE)
							{
								result = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
							}
							else
							{
								// An amount below 1 means take everything; e.g. 0 against a trader
								// holding 40 sends 40.
								if (_tradeAmount < 1)
								{
									_tradeAmount = global::flash.Object.@int(aITradeVO.amount);
								}
								AcceptNPCTradeMessageVO acceptNPCTradeMessageVO = new AcceptNPCTradeMessageVO();
								acceptNPCTradeMessageVO.amount = _tradeAmount;
								acceptNPCTradeMessageVO.islandId = global.ui.mVisibleIslandId;
								acceptNPCTradeMessageVO.aiTraderEntityId = _aiTraderEntityId;
								acceptNPCTradeMessageVO.shipEntityId = _shipEntityId;
								acceptNPCTradeMessageVO.warehouseEntityId = _warehouseEntityId;
								global.ui.mClientMessages.sendMessage(COMMAND.ACCEPT_NPC_TRADE, acceptNPCTradeMessageVO);
								result = ErrorCodes.NO_ERROR;
							}
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Linear search that returns the first trade whose interServerId matches by AreEqual, or
		/// null. mTradeList and its trades must be non-null; acceptTrade checks this before
		/// calling.
		/// </summary>
		public static TradeInfoVO getInterServerTradeVO(VODynamicType _interServerId)
		{
			TradeInfoVO result = null;
			TradeInfoVO tradeInfoVO = null;
			foreach (TradeInfoVO trade in TradeController.mTradeList.trades)
			{
				if (global::flash.Object.AreEqual(trade.interServerId, _interServerId))
				{
					tradeInfoVO = trade;
					break;
				}
			}
			if (tradeInfoVO != null)
			{
				result = tradeInfoVO;
			}
			return result;
		}
		
		public static ErrorCodes acceptTrade(VODynamicType _interServerId, int _tradeAmount, int _shipEntityNr, int _warehouseEntityId)
		{
			TradeInfoVO tradeInfoVO = null;
			ErrorCodes result;
			if (TradeController.mTradeList == null || TradeController.mTradeList.trades == null)
			{
				result = ErrorCodes.TRADE_NOT_FOUND;
			}
			else
			{
				tradeInfoVO = TradeController.getInterServerTradeVO(_interServerId);
				if (tradeInfoVO == null)
				{
					result = ErrorCodes.TRADE_NOT_FOUND;
				}
				else
				{
					// Checks run in this order: trade found, amount not above the listed amount,
					// warehouse a free trade container, then ship. Each failure returns before
					// anything is sent.
					if (_tradeAmount > tradeInfoVO.amount)
					{
						result = ErrorCodes.TRADE_TO_LESS_GOODS;
					}
					else
					{
						ComponentVO warehouseComponent = global.ui.mComponentController.getComponentDataForEntityNr(_warehouseEntityId);
						if (warehouseComponent == null)
						{
							result = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
						}
						else
						{
							TradeContainerVO tradeContainerVO = warehouseComponent as TradeContainerVO;
							if (tradeContainerVO == null || tradeContainerVO.role != TradeRole.NONE)
							{
								result = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
							}
							else
							{
								// As in acceptNPCTrade, an amount below 1 takes the whole listed
								// amount.
								if (_tradeAmount < 1)
								{
									_tradeAmount = global::flash.Object.@int(tradeInfoVO.amount);
								}
								AcceptTradeMessageVO acceptTradeMessageVO = new AcceptTradeMessageVO();
								// A ship is required only when the listed trade is an OFFER, the
								// opposite role to the one createTrade checks.
								if (tradeInfoVO.type == TradeRole.OFFER)
								{
									if (_shipEntityNr == -1)
									{
										return ErrorCodes.TRADE_SHIP_MISSING;
									}
									acceptTradeMessageVO.shipEntityId = _shipEntityNr;
								}
								// The id sent is the one stored on the matched trade, not the
								// caller's argument.
								acceptTradeMessageVO.interserverId = tradeInfoVO.interServerId;
								acceptTradeMessageVO.amount = _tradeAmount;
								acceptTradeMessageVO.warehouseEntityId = _warehouseEntityId;
								acceptTradeMessageVO.islandId = global.ui.mVisibleIslandId;
								global.ui.mClientMessages.sendMessage(COMMAND.ACCEPT_TRADE, acceptTradeMessageVO);
								result = ErrorCodes.NO_ERROR;
							}
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Nothing is returned here; getTradeByIdex and acceptTrade see only the list last passed
		/// to updateTradeList.
		/// </summary>
		public static void getTrades(TradeRole _type, int _tradeId, double _minAmount)
		{
			ListTradesVO listTradesVO = new ListTradesVO();
			listTradesVO.type = _type;
			listTradesVO.tradeId = _tradeId;
			listTradesVO.amount = _minAmount;
			global.ui.mClientMessages.sendMessage(COMMAND.LIST_TRADES, listTradesVO);
		}
		
		public static void getOwnTrades()
		{
			global.ui.mClientMessages.sendMessage(COMMAND.LIST_OWN_TRADES, null);
		}
		
		public static TradeExecutionDataVO getTradeExecutionData(int _containerEntityId)
		{
			// Returns the first entry that matches both the container entity id and the visible
			// island, or null; entries that are not TradeExecutionDataVO are skipped.
			global::flash.Vector<ComponentVO> componentDataList = global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.TRADE_EXECUTION_DATA);
			foreach (ComponentVO component in componentDataList)
			{
				TradeExecutionDataVO tradeExecutionDataVO = component as TradeExecutionDataVO;
				if (tradeExecutionDataVO != null)
				{
					if (tradeExecutionDataVO.tradeContainerEntityId == _containerEntityId)
					{
						if (tradeExecutionDataVO.tradeContainerIslandId == global.ui.mVisibleIslandId)
						{
							return tradeExecutionDataVO;
						}
					}
				}
			}
			return null;
		}
	}
}
