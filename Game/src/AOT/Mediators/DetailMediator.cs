/*
 * Drives the detail window for selected buildings and ships. Selection notifications are wrapped
 * in DetailParams and turned into show or hide requests for DETAIL_WINDOW. The resulting UI SHOW
 * or HIDE notification comes back through handleUiNotification, where show and hide pick the
 * building or ship display by the params' type. Change notifications instead refresh parts of the
 * open DetailView, and collapsing either expander sends "BuildingUnselected".
 */
using AOT.Gui;
using com.alvoria.anno.building;
using com.alvoria.anno.communication;
using com.alvoria.anno.go;
using com.alvoria.anno.integration;
using com.alvoria.anno.production;
using com.alvoria.anno.trade;
using com.alvoria.anno.zone;
using RalroTix.Gui;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
namespace AOT.Mediators
{
	public class DetailMediator : UiMediator
	{
		public const string NAME = "DetailMediator";
		/// <summary>
		/// Each name passed to the base here is matched by a case in handleNotification's switch. A
		/// name listed here with no case there does nothing beyond view.initialize and the base
		/// handler.
		/// </summary>
		public DetailMediator() : base("DetailMediator", new List<string>
		{
			"BuildingSelected",
			"NOTHING_SELECTED",
			"DEPOSIT_SELECTED",
			"ShipSelected",
			"ShipChanged",
			"ProductionChanged",
			"NeedOrConsumptionChanged",
			"TransportersChanged",
			"EconomicStatisticsChanged",
			"InhabitantsChanged",
			"BankChanged",
			"StorageIncreaserChanged",
			"PierChanged",
			"DistributionHouseChanged",
			"BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY",
			"TOGGLE_NEED_DETAIL",
			"DELETE_BUILDING",
			"PRODUCTION_ORDER_PLACED",
			"ItemProductionChanged",
			"SET_ITEM_PRODUCTION_FINISHED_PENDING",
			"PlayerInfoReceived",
			"GlobalPlayerDataChanged",
			"GoodsChanged",
			"IslandGoodsChanged"
		})
		{
		}
		/// <summary>
		/// Casts viewComponent on every access, so a view component of any other type throws
		/// InvalidCastException.
		/// </summary>
		private DetailView view
		{
			get
			{
				return (DetailView)this.viewComponent;
			}
		}
		public override void onRegister()
		{
			base.onRegister();
			// Both expanders share one handler. onRemove detaches it with fresh delegates, which
			// works because delegates to the same method on the same instance compare equal.
			this.view.buildingExpander.expanderCollapser.invokeOnCollapse += new Action(this.onDetailWidgetCollapse);
			this.view.shipExpander.expanderCollapser.invokeOnCollapse += new Action(this.onDetailWidgetCollapse);
		}
		public override void onRemove()
		{
			this.view.buildingExpander.expanderCollapser.invokeOnCollapse -= new Action(this.onDetailWidgetCollapse);
			this.view.shipExpander.expanderCollapser.invokeOnCollapse -= new Action(this.onDetailWidgetCollapse);
			base.onRemove();
		}
		public override void handleNotification(INotification n)
		{
			this.view.initialize();
			base.handleNotification(n);
			switch (n.name)
			{
			// Order matters here. If the building's production is user-collectable
			// (userCollectable is not -1) and its CollectGoods info layer is shown, goods are
			// collected through the server message and the window still opens. Only when that did
			// not happen does manuallyCollectProductionByClickingOnBuilding get a chance, and a
			// true result from it skips opening the window. A body that is not a Building opens
			// the window directly.
			case "BuildingSelected":
			{
				DetailMediator.DetailParams detailParams = new DetailMediator.DetailParams(n.name, n.body);
				if (detailParams != null)
				{
					Building building = detailParams.data as Building;
					if (building != null)
					{
						bool collectedGoods = false;
						if (building.getProductionVO() != null && building.getProductionVO().productionDefinitionVO.userCollectable != -1 && building.mInfoLayerGO.hasInfoLayer(InfoLayerType.CollectGoods))
						{
							collectedGoods = true;
							IntegerVO integerVO = new IntegerVO();
							integerVO.value = building.mEntityNr;
							com.alvoria.anno.@global.ui.mClientMessages.sendMessage(COMMAND.COLLECT_GOODS_FROM_OUTPUTSLOT, integerVO);
						}
						if (!collectedGoods && DetailItemProducerView.manuallyCollectProductionByClickingOnBuilding(building))
						{
							break;
						}
					}
				}
				UiViewExtensions.requestShow(UiView.DETAIL_WINDOW, detailParams);
				break;
			}
			case "ShipSelected":
				UiViewExtensions.requestShow(UiView.DETAIL_WINDOW, new DetailMediator.DetailParams(n.name, n.body));
				break;
			case "ProductionChanged":
				this.view.refreshWorkyardDetails(n.body as ProductionVO);
				break;
			case "PlayerInfoReceived":
				this.view.refreshShipDetailsPlayerInfo(n.body as PlayerInfoVO);
				break;
			case "ShipChanged":
				this.view.refreshShipDetails();
				break;
			case "InhabitantsChanged":
			case "TransportersChanged":
			case "EconomicStatisticsChanged":
			case "NeedOrConsumptionChanged":
			case "BankChanged":
			case "PierChanged":
			case "StorageIncreaserChanged":
			case "DistributionHouseChanged":
			case "PRODUCTION_ORDER_PLACED":
			case "ItemProductionChanged":
			case "SET_ITEM_PRODUCTION_FINISHED_PENDING":
				this.view.refreshBuildingDetails();
				break;
			case "GlobalPlayerDataChanged":
			case "GoodsChanged":
			case "IslandGoodsChanged":
				this.view.refreshUpgradeCosts();
				break;
			case "BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY":
				break;
			// A null body leaves the window as it is. The hide request carries the original name
			// so that hide() unselects and collapses.
			case "DEPOSIT_SELECTED":
			case "NOTHING_SELECTED":
				if (n.body != null && UiViewExtensions.isShown(UiView.DETAIL_WINDOW))
				{
					UiViewExtensions.requestHide(UiView.DETAIL_WINDOW, new DetailMediator.DetailParams(n.name, n.body));
				}
				break;
			case "TOGGLE_NEED_DETAIL":
				this.view.toggleNeedDetail(n.body as ExpanderCollapser);
				break;
			case "DELETE_BUILDING":
				// The body must be a BuildingVO or the cast throws. The window closes only when it
				// shows the deleted building, using NOTHING_SELECTED params so that hide()
				// unselects and collapses.
				if (n.body != null && UiViewExtensions.isShown(UiView.DETAIL_WINDOW) && this.view.isBuildingEntityNrSame(((BuildingVO)n.body).entityNr))
				{
					UiViewExtensions.requestHide(UiView.DETAIL_WINDOW, new DetailMediator.DetailParams("NOTHING_SELECTED", null));
				}
				break;
			}
		}
		/// <summary>
		/// Any n.data that is not a DetailParams becomes null, which show, hide and
		/// prepareReturnToDetail all ignore; view.hide still runs on HIDE.
		/// </summary>
		protected override void handleUiNotification(UiNotification n)
		{
			DetailMediator.DetailParams data = n.data as DetailMediator.DetailParams;
			UiNotification.Type type = n.type;
			if (type != UiNotification.Type.SHOW)
			{
				if (type == UiNotification.Type.HIDE)
				{
					this.view.hide();
					this.hide(data);
				}
			}
			else
			{
				this.show(data);
				DetailMediator.prepareReturnToDetail(data);
			}
		}
		private static void prepareReturnToDetail(DetailMediator.DetailParams detailParams)
		{
			if (detailParams != null)
			{
				UiViewExtensions.tryChangeCurrentLayoutData(UiView.DETAIL_WINDOW, detailParams);
			}
		}
		private void show(DetailMediator.DetailParams detailParams)
		{
			if (detailParams != null)
			{
				string type = detailParams.type;
				if (type != null)
				{
					if (!(type == "BuildingSelected"))
					{
						if (type == "ShipSelected")
						{
							this.view.displayShipDetails(detailParams.data as Ship);
						}
					}
					else
					{
						this.view.displayBuildingDetails(detailParams.data as Building);
					}
				}
			}
		}
		private void hide(DetailMediator.DetailParams detailParams)
		{
			if (detailParams != null)
			{
				string type = detailParams.type;
				if (type != null)
				{
					// Params named BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY only unselect the
					// visualized building, and only when shallUnselect allows it. The four
					// selection names unselect and collapse, and any other name leaves the view
					// alone.
					if (!(type == "BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY"))
					{
						if (type != "ShipSelected" && type != "BuildingSelected" && type != "DEPOSIT_SELECTED" && type != "NOTHING_SELECTED")
						{
							return;
						}
						this.view.onUnselect();
						this.view.collapse();
					}
					else
					{
						Building building = detailParams.data as Building;
						if (DetailMediator.shallUnselect(building))
						{
							this.view.unselectVisualizedBuilding();
						}
					}
				}
			}
		}
		private static bool shallUnselect(Building building)
		{
			// True when no building is being moved and the building is null or not a Field. For
			// example, it returns false for a Field building, and for any building while another
			// one is being moved.
			return (building == null || building.mBuildingDefinition.type != BuildingType.Field) && com.alvoria.anno.@global.ui.mBuildingController.mCurrentMovingBuilding == null;
		}
		private void onDetailWidgetCollapse()
		{
			base.sendNotification("BuildingUnselected");
		}
		/// <summary>
		/// Pairs the originating notification name with its body. ToString gives, for example,
		/// "&lt;DetailParams: ShipSelected x&gt;", where x is the body's own text, or empty for a
		/// null body.
		/// </summary>
		private class DetailParams
		{
			public readonly string type;
			public readonly object data;
			public DetailParams(string type, object data)
			{
				this.type = type;
				this.data = data;
			}
			public override string ToString()
			{
				return string.Format("<DetailParams: {0} {1}>", this.type, this.data);
			}
		}
	}
}
