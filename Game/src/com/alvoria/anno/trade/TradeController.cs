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
	/// <summary>
	/// Static holder of the last received public and own trade lists; every method here builds a
	/// client message or reads those cached lists.
	/// </summary>
	public class TradeController : global::flash.Object
	{
		
		private static TradeListVO mTradeList = null;
		
		private static TradeListOwnVO mOwnTradeList;
		
		private static bool mLogTrades;
		
		/// <summary>
		/// Caches the list even when null, so a null update makes getTradeByIdex return null until
		/// the next list arrives.
		/// </summary>
		public static void updateTradeList(TradeListVO _data)
		{
			TradeController.mTradeList = _data;
			bool flag = _data != null;
			if (flag)
			{
				// Only a non-null list is passed to the proxy; a null update leaves the proxy's
				// previous trades in place.
				TradeProxy.getInstance().updateTradeList(_data.trades);
				bool flag2 = TradeController.mLogTrades;
				if (flag2)
				{
					TradeController.dumpTradelist2Console(string.Empty, TradeController.mTradeList.trades);
				}
			}
		}
		
		/// <summary>
		/// Unlike updateTradeList, this does not check for null, so logging with a null list throws
		/// when it reads trades.
		/// </summary>
		public static void updateOwnTradeList(TradeListOwnVO _data)
		{
			TradeController.mOwnTradeList = _data;
			bool flag = TradeController.mLogTrades;
			if (flag)
			{
				TradeController.dumpTradelist2Console("(OWN) - ", TradeController.mOwnTradeList.trades);
			}
		}
		
		public static void logTrades(bool _logTrades)
		{
			TradeController.mLogTrades = _logTrades;
		}
		
		/// <summary>
		/// Builds one line per trade. Amounts are stored multiplied by GOODS_MULTIPLIER, so with a
		/// multiplier of 100, an amount of 250 and costs of 2, the line reads 2.5x and 5 Coins.
		/// </summary>
		public static void dumpTradelist2Console(string _header, global::flash.Vector<TradeInfoVO> _tradeList)
		{
			int length = 0;
			// A null or empty list produces no output.
			bool flag = _tradeList == null || _tradeList.Length == 0;
			if (!flag)
			{
				length = _tradeList.Length;
				for (int i = 0; i < length; i++)
				{
					TradeInfoVO tradeInfoVO = _tradeList[i];
					string text = _header;
					text = text + global::flash.@int.toString(i) + ") ";
					text = text + tradeInfoVO.type.toString() + " ";
					text = text + (double)tradeInfoVO.amount / (double)GameSettingsVO.GOODS_MULTIPLIER + "x";
					text += GameSettingsVO.getGoodDefinitionUsingId(tradeInfoVO.tradeId).name;
					text = text + " for " + global::flash.Math.floor((tradeInfoVO.costs * tradeInfoVO.amount / (double)GameSettingsVO.GOODS_MULTIPLIER)) + " Coins";
					text = string.Concat(new object[]
					{
						text,
						" (each:",
						tradeInfoVO.costs * (double)GameSettingsVO.GOODS_MULTIPLIER / (double)GameSettingsVO.GOODS_MULTIPLIER,
						")"
					});
					text = text + " (id:" + tradeInfoVO.interServerId + ")";
				}
			}
		}
		
		/// <summary>
		/// Sends a create request without waiting for a reply, so NO_ERROR only means the message
		/// was sent. A request must name a ship (-1 means none); an offer needs no ship.
		/// </summary>
		public static ErrorCodes createTrade(TradeRole _type, int _tradeId, double _tradeAmount, double _costs, int _shipEntityNr, int _islandId, int _warehouseEntityId)
		{
			CreateTradeMessageVO createTradeMessageVO = new CreateTradeMessageVO();
			bool flag = _type == TradeRole.REQUEST;
			if (flag)
			{
				bool flag2 = _shipEntityNr == -1;
				if (flag2)
				{
					return ErrorCodes.TRADE_SHIP_MISSING;
				}
				createTradeMessageVO.shipEntityId = _shipEntityNr;
			}
			ComponentVO componentDataForEntityNr = global.ui.mComponentController.getComponentDataForEntityNr(_warehouseEntityId);
			bool flag3 = componentDataForEntityNr == null;
			if (flag3)
			{
				return ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
			}
			// A component that exists but is not a TradeContainerVO gives null here and is
			// rejected.
			TradeContainerVO tradeContainerVO = componentDataForEntityNr as TradeContainerVO;
			// The warehouse must have no trade role yet; a container already used by a trade is
			// rejected.
			bool flag4 = tradeContainerVO == null || tradeContainerVO.role != TradeRole.NONE;
			if (flag4)
			{
				return ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
			}
			createTradeMessageVO.warehouseEntityId = _warehouseEntityId;
			// The island id is always the visible island, and _islandId is ignored.
			createTradeMessageVO.islandId = global.ui.mVisibleIslandId;
			createTradeMessageVO.type = _type;
			createTradeMessageVO.goodId = _tradeId;
			createTradeMessageVO.amount = _tradeAmount;
			createTradeMessageVO.costs = _costs;
			global.ui.mClientMessages.sendMessage(COMMAND.CREATE_TRADE, createTradeMessageVO);
			return ErrorCodes.NO_ERROR;
		}
		
		/// <summary>
		/// Returns null for any index outside the cached list or when no list has arrived.
		/// </summary>
		public static InterServerTradeVO getTradeByIdex(int _index)
		{
			bool flag = TradeController.mTradeList == null || TradeController.mTradeList.trades == null || _index < 0 || _index >= TradeController.mTradeList.trades.Length;
			InterServerTradeVO result;
			if (flag)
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
			bool flag = TradeController.mOwnTradeList == null || TradeController.mOwnTradeList.trades == null || _index < 0 || _index >= TradeController.mOwnTradeList.trades.Length;
			InterServerTradeVO result;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = TradeController.mOwnTradeList.trades[_index].toInterServerTradeVO();
			}
			return result;
		}
		
		/// <summary>
		/// Does nothing when the entity is not a trade container or has no trade attached.
		/// </summary>
		public static void deleteOwnTradeByTradeContainerId(int _slotId)
		{
			ComponentVO componentDataForEntityNr = global.ui.mComponentController.getComponentDataForEntityNr(_slotId);
			TradeContainerVO tradeContainerVO = componentDataForEntityNr as TradeContainerVO;
			bool flag = tradeContainerVO == null || tradeContainerVO.tradeId == null;
			if (!flag)
			{
				TradeController.deleteOwnTrade(tradeContainerVO.tradeId);
			}
		}
		
		public static ErrorCodes deleteOwnTrade(VODynamicType _interServerId)
		{
			DeleteTradeMessageVO deleteTradeMessageVO = new DeleteTradeMessageVO();
			deleteTradeMessageVO.interserverId = ((object)_interServerId as InterServerDataID);
			global.ui.mClientMessages.sendMessage(COMMAND.DELETE_TRADE, deleteTradeMessageVO);
			return ErrorCodes.NO_ERROR;
		}
		
		/// <summary>
		/// Emptying is allowed only for a container on the visible island that no trade is using. A
		/// used or missing container shows the advisor and returns the blocked code.
		/// </summary>
		public static ErrorCodes flushTradeContainer(int _islandId, int _containerEntityId)
		{
			FlushTradeContainerVO flushTradeContainerVO = new FlushTradeContainerVO();
			bool flag = _islandId != global.ui.mVisibleIslandId;
			ErrorCodes result;
			if (flag)
			{
				result = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
			}
			else
			{
				TradeContainerVO tradeContainerVO = global.ui.mComponentController.getComponentDataForEntityNr(_containerEntityId) as TradeContainerVO;
				bool flag2 = tradeContainerVO == null || tradeContainerVO.role != TradeRole.NONE;
				if (flag2)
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
		
		/// <summary>
		/// A computer trade is looked up in the zone component store, but the warehouse is looked
		/// up in the island store.
		/// </summary>
		public static ErrorCodes acceptNPCTrade(int _aiTraderEntityId, int _tradeAmount, int _shipEntityId, int _warehouseEntityId)
		{
			ComponentVO componentDataForEntityNr = global.ui.mComponentController_Zone.getComponentDataForEntityNr(_aiTraderEntityId);
			bool flag = componentDataForEntityNr == null;
			ErrorCodes result;
			if (flag)
			{
				result = ErrorCodes.TRADE_NOT_FOUND;
			}
			else
			{
				AITradeVO aITradeVO = componentDataForEntityNr as AITradeVO;
				bool flag2 = aITradeVO == null;
				if (flag2)
				{
					result = ErrorCodes.TRADE_NOT_FOUND;
				}
				else
				{
					// Asking for more than the trader holds is rejected before the warehouse is
					// checked.
					bool flag3 = (double)_tradeAmount > aITradeVO.amount;
					if (flag3)
					{
						result = ErrorCodes.TRADE_TO_LESS_GOODS;
					}
					else
					{
						ComponentVO componentDataForEntityNr2 = global.ui.mComponentController.getComponentDataForEntityNr(_warehouseEntityId);
						bool flag4 = componentDataForEntityNr2 == null;
						if (flag4)
						{
							result = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
						}
						else
						{
							TradeContainerVO tradeContainerVO = componentDataForEntityNr2 as TradeContainerVO;
							bool flag5 = tradeContainerVO == null || tradeContainerVO.role != TradeRole.NONE;
							if (flag5)
							{
								result = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
							}
							else
							{
								// An amount below 1 means take everything: zero or a negative
								// value becomes the full amount the trader offers, converted to
								// int.
								bool flag6 = _tradeAmount < 1;
								if (flag6)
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
		/// Returns the first trade whose interServerId equals the given id, or null. It does not
		/// check mTradeList for null, so callers must make sure a list has arrived.
		/// </summary>
		public static TradeInfoVO getInterServerTradeVO(VODynamicType _interServerId)
		{
			TradeInfoVO result = null;
			TradeInfoVO tradeInfoVO = null;
			foreach (TradeInfoVO current in TradeController.mTradeList.trades)
			{
				bool flag = global::flash.Object.AreEqual((object)current.interServerId, (object)_interServerId);
				if (flag)
				{
					tradeInfoVO = current;
					break;
				}
			}
			bool flag2 = tradeInfoVO != null;
			if (flag2)
			{
				result = tradeInfoVO;
			}
			return result;
		}
		
		/// <summary>
		/// Applies the same checks as acceptNPCTrade against the cached public list. Accepting an
		/// offer also needs a ship, which is checked only after the amount has been defaulted.
		/// </summary>
		public static ErrorCodes acceptTrade(VODynamicType _interServerId, int _tradeAmount, int _shipEntityNr, int _warehouseEntityId)
		{
			TradeInfoVO result = null;
			bool flag = TradeController.mTradeList == null || TradeController.mTradeList.trades == null;
			ErrorCodes result2;
			if (flag)
			{
				result2 = ErrorCodes.TRADE_NOT_FOUND;
			}
			else
			{
				result = TradeController.getInterServerTradeVO(_interServerId);
				bool flag2 = result == null;
				if (flag2)
				{
					result2 = ErrorCodes.TRADE_NOT_FOUND;
				}
				else
				{
					bool flag3 = (double)_tradeAmount > result.amount;
					if (flag3)
					{
						result2 = ErrorCodes.TRADE_TO_LESS_GOODS;
					}
					else
					{
						ComponentVO componentDataForEntityNr = global.ui.mComponentController.getComponentDataForEntityNr(_warehouseEntityId);
						bool flag4 = componentDataForEntityNr == null;
						if (flag4)
						{
							result2 = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
						}
						else
						{
							TradeContainerVO tradeContainerVO = componentDataForEntityNr as TradeContainerVO;
							bool flag5 = tradeContainerVO == null || tradeContainerVO.role != TradeRole.NONE;
							if (flag5)
							{
								result2 = ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING;
							}
							else
							{
								// An amount below 1 means accept the trade's whole remaining
								// amount.
								bool flag6 = _tradeAmount < 1;
								if (flag6)
								{
									_tradeAmount = global::flash.Object.@int(result.amount);
								}
								AcceptTradeMessageVO acceptTradeMessageVO = new AcceptTradeMessageVO();
								bool flag7 = result.type == TradeRole.OFFER;
								if (flag7)
								{
									bool flag8 = _shipEntityNr == -1;
									if (flag8)
									{
										return ErrorCodes.TRADE_SHIP_MISSING;
									}
									acceptTradeMessageVO.shipEntityId = _shipEntityNr;
								}
								acceptTradeMessageVO.interserverId = result.interServerId;
								acceptTradeMessageVO.amount = _tradeAmount;
								acceptTradeMessageVO.warehouseEntityId = _warehouseEntityId;
								acceptTradeMessageVO.islandId = global.ui.mVisibleIslandId;
								global.ui.mClientMessages.sendMessage(COMMAND.ACCEPT_TRADE, acceptTradeMessageVO);
								result2 = ErrorCodes.NO_ERROR;
							}
						}
					}
				}
			}
			return result2;
		}
		
		/// <summary>
		/// Asks the server for a fresh list; the answer comes back later through updateTradeList.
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
		
		/// <summary>
		/// Returns the first execution record whose container id matches and that belongs to the
		/// visible island, or null if none does.
		/// </summary>
		public static TradeExecutionDataVO getTradeExecutionData(int _containerEntityId)
		{
			global::flash.Vector<ComponentVO> componentDataList = global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.TRADE_EXECUTION_DATA);
			foreach (ComponentVO current in componentDataList)
			{
				TradeExecutionDataVO tradeExecutionDataVO = current as TradeExecutionDataVO;
				bool flag = tradeExecutionDataVO == null;
				if (!flag)
				{
					bool flag2 = tradeExecutionDataVO.tradeContainerEntityId != _containerEntityId;
					if (!flag2)
					{
						bool flag3 = tradeExecutionDataVO.tradeContainerIslandId != global.ui.mVisibleIslandId;
						if (!flag3)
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
