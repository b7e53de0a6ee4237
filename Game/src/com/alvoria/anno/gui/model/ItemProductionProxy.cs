/*
 * Connects item-producing buildings to the server: it reads a building's item production component
 * from @global.ui.mComponentController and sends production commands over
 * @global.ui.mClientMessages. Each order command is followed in the same call by a facade
 * notification carrying the entity id. Views can react to that notification before any server
 * reply.
 */
namespace com.alvoria.anno.gui.model {
	using com.alvoria.anno.building;
	using com.alvoria.anno.communication;
	using com.alvoria.anno.component;
	using com.alvoria.anno.component;
	using com.alvoria.anno.gui.view;
	using com.alvoria.anno.integration;
	using com.alvoria.anno.itemproduction;
	using com.alvoria.anno.production;
	using PureMVC.Patterns;
	using System;

	using com.alvoria.anno.achievement;
	using com.alvoria.anno.building;
	using com.alvoria.anno.communication;
	using com.alvoria.anno.component;
	using com.alvoria.anno.components;
	using com.alvoria.anno.cost;
	using com.alvoria.anno.deposit;
	using com.alvoria.anno.friend;
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.good;
	using com.alvoria.anno.guild;
	using com.alvoria.anno.integration;
	using com.alvoria.anno.island;
	using com.alvoria.anno.itemproduction;
	using com.alvoria.anno.monument;
	using com.alvoria.anno.production;
	using com.alvoria.anno.quest;
	using com.alvoria.anno.ship;
	using com.alvoria.anno.sound;
	using com.alvoria.anno.zone;
	using System;
	using System.Runtime.Serialization.Formatters.Binary;

	public class ItemProductionProxy : Proxy {

		public const String NAME = "ItemProductionProxy";
		/// <summary>
		/// Set by the constructor, so getInstance returns null until an instance exists and the
		/// latest one afterwards.
		/// </summary>
		private static ItemProductionProxy mInstance;

		public ItemProductionProxy()
			: base(NAME) {
			mInstance = this;
		}

		public static ItemProductionProxy getInstance() {
			return mInstance;
		}

		// business logic

		public virtual ItemProductionVO getItemProduction(int _gridId) {
			// The component is looked up by type and grid id; the "as" cast yields null when the
			// child is missing or is not an ItemProductionVO.
			ComponentVO cvo = @global.ui.mComponentController.getChild(ComponentTypes.ITEM_PRODUCTION, _gridId);

			return cvo != null ? cvo as ItemProductionVO : null;
		}

		public virtual void placeProductionOrder(ItemProductionOrderVO itemProductionOrderVO, int _entityid) {
			ChangeProductionMessageVO changeProductionMessageVO = new ChangeProductionMessageVO();
			changeProductionMessageVO.entityId = _entityid;
			changeProductionMessageVO.order = itemProductionOrderVO;
			@global.ui.mClientMessages.sendMessage(COMMAND.PRODUCE_ITEM, changeProductionMessageVO);
			// Placing an order notifies PRODUCTION_ORDER_PLACED; stopping and buying notify
			// SET_ITEM_PRODUCTION_FINISHED_PENDING instead.
			ApplicationFacade.sendNotification("PRODUCTION_ORDER_PLACED", _entityid);
		}

		public virtual void stopProductionOrder(ItemProductionOrderVO itemProductionOrderVO, int _entityid) {
			ChangeProductionMessageVO changeProductionMessageVO = new ChangeProductionMessageVO();
			changeProductionMessageVO.entityId = _entityid;
			changeProductionMessageVO.order = itemProductionOrderVO;
			@global.ui.mClientMessages.sendMessage(COMMAND.PRODUCE_ITEM_STOP, changeProductionMessageVO);
			ApplicationFacade.sendNotification("SET_ITEM_PRODUCTION_FINISHED_PENDING", _entityid);
		}

		public virtual void buyProductionOrder(ItemProductionOrderVO itemProductionOrderVO, int _entityid) {
			ChangeProductionMessageVO changeProductionMessageVO = new ChangeProductionMessageVO();
			changeProductionMessageVO.entityId = _entityid;
			changeProductionMessageVO.order = itemProductionOrderVO;
			@global.ui.mClientMessages.sendMessage(COMMAND.PRODUCE_ITEM_BUY, changeProductionMessageVO);
			ApplicationFacade.sendNotification("SET_ITEM_PRODUCTION_FINISHED_PENDING", _entityid);
		}

		public virtual void manuallyCollectProduction(BuildingVO itemProducer) {
			IntegerVO i = new IntegerVO();
			// Collection is requested by the building's entityNr alone; no component state is
			// checked here.
			i.value = itemProducer.entityNr;
			@global.ui.mClientMessages.sendMessage(COMMAND.MANUALLY_COLLECT_PRODUCED_ITEM, i);
		}

		public virtual bool isItemProducerReadyToCollect(BuildingVO itemProducer) {
			ItemProductionVO ipVO = @global.ui.mComponentController.getChild(ComponentTypes.ITEM_PRODUCTION, itemProducer.entityNr) as ItemProductionVO;

			// A missing component and a pendingCollection of 0 both count as not ready.
			if (ipVO == null || ipVO.pendingCollection == 0) {
				return false;
			}

			return true;
		}

		// returns the amount of items waiting for processing
		public virtual int getReadyToCollectAmount(BuildingVO itemProducer) {
			// Uses the same entityNr lookup as isItemProducerReadyToCollect, so a nonzero result
			// here matches that method returning true.
			ItemProductionVO ipVO = @global.ui.mComponentController.getChild(ComponentTypes.ITEM_PRODUCTION, itemProducer.entityNr) as ItemProductionVO;
			return ipVO.pendingCollection;
		}
	}
}
