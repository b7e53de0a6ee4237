/*
 * Drives the ship builder view and decides where the player is sent to get a missing input
 * resource. A UI SHOW notification turns off zoom, builds launch data from the notification
 * payload and opens the view on the construction GVO for the given dock. Goods and player-data
 * changes only refresh the view's cost items. A requested resource goes to the item production
 * screen of an idle local naval engineer when that building can make it; otherwise it goes to the
 * shop screen listing every shop item whose name or description matches it. `canAcquire` checks
 * the same two routes without opening anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AOT.Gui;
using PureMVC.Interfaces;
using F = RalroTix.F;
using com.alvoria.anno.building;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.gameobjects;

namespace AOT.Mediators
{
	public class ShipBuilderMediator : UiMediator
	{
		public new const string NAME = "ShipBuilderMediator";

		/// <summary>
		/// One key serves two lookups: filtering this island's buildings by definition name, and
		/// fetching the production configuration from `GameSettingsVO`.
		/// </summary>
		private const string NAVAL_ENGINEER_DEFINITION_NAME = "h_s_item_producer";

		/// <summary>
		/// Both subscribed notifications lead to the same cost-item refresh in
		/// `handleNotification`.
		/// </summary>
		public ShipBuilderMediator() : base(NAME, new List<string>{"IslandGoodsChanged", "GlobalPlayerDataChanged"}) {}


		private ShipBuilderView view { get { return (ShipBuilderView)viewComponent; } }

		private ShopProxy shopProxy { get { return (ShopProxy)retrieveProxy("ShopProxy"); } }

		private ShipConstructionProxy shipConstructionProxy { get { return (ShipConstructionProxy)retrieveProxy("ShipConstructionProxy"); } }

		private PendingItemProductionMediator pendingItemProductionMediator { get { return (PendingItemProductionMediator)ApplicationFacade.instance.retrieveMediator("PendingItemProductionMediator"); } }

		/// <summary>
		/// The list is rebuilt from the component controller on every read. It keeps only
		/// `BuildingVO` entries with the naval engineer definition, maps each entity number to its
		/// live `Building`, and drops entities that have no building.
		/// </summary>
		private IEnumerable<Building> localNavalEngineerBuildings 
		{
			get 
			{
				flash.Vector<ComponentVO> buildingComponentData = com.alvoria.anno.@global.ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING);
				return F.where(
					F.select(
						F.where(
							F.ofType<BuildingVO>(buildingComponentData.getInternalList()),
							buildingVO => NAVAL_ENGINEER_DEFINITION_NAME == buildingVO.buildingDefinition.name
						),
						buildingVO => BuildingController.getBuildingFromEntityId(buildingVO.entityNr)
					),
					building => null != building
				);
			}
		}


		public override void handleNotification (INotification n)
		{
			// The base handler runs first so `UiMediator` can process the notification before the
			// cost refresh.
			base.handleNotification (n);
			
			switch (n.name)
			{
			case "GlobalPlayerDataChanged":
			case "IslandGoodsChanged":
				view.updateCostItems();
				break;
			}
		}
		
		
		protected override void handleUiNotification(UiNotification n)
		{
			if (n != null) {
				switch (n.type) {
				case UiNotification.Type.SHOW:
					InputGameInterface.enableZoom = false;
					ShipBuilderLaunchData launchData;
					// Item production requests pass a `ProductionInfo`, and only its building is
					// kept. Any other payload must be a `ShipBuilderLaunchData`, or the cast
					// throws.
					if (n.data is ProductionInfo)
					{
						ProductionInfo productionInfo = (ProductionInfo) n.data;
						Building productionBuilding = productionInfo.productionBuilding;
						launchData = new ShipBuilderLaunchData {building = productionBuilding};
					}
					else launchData = (ShipBuilderLaunchData) n.data;
					showShipBuilder(launchData);
					// The parameterless `show` runs even when `showShipBuilder` skipped its own
					// call because no dock was given.
					view.show();
					break;
				case UiNotification.Type.HIDE:
					InputGameInterface.enableZoom = true;
					view.hide();
					break;
				}
			}
		}

		private void showShipBuilder(ShipBuilderLaunchData launchData)
		{
			Building idleDock = launchData.building;

			if (idleDock != null)
			{
				// The proxy is called with a null configuration before its construction GVO is
				// read, so the view gets the GVO as it is after that call.
				shipConstructionProxy.setGVOByProductionConfig(null);
				view.show(shipConstructionProxy.shipConstructionGVO, idleDock, launchData);
			}
		}

		public void navigateToItemInputResource(ItemInputResourceGVO resource)
		{
			// The naval engineer route is tried first. The shop is the fallback, and when neither
			// matches, nothing opens.
			if (!tryShowingItemInNavalEngineer(resource))
			{
				showItemInShop(resource);
			}
		}

		public bool canAcquire(ItemInputResourceGVO inputResource)
		{
			// This is true exactly when `navigateToItemInputResource` would open a screen: an idle
			// engineer can produce the item, or at least one shop item matches.
			return getProductionItemInfoOrDefault(inputResource).HasValue || getShopItemIdsMatching(inputResource).Any();
		}

		public bool navalEngineerExists(ItemInputResourceGVO inputResource)
		{
			// The argument is ignored. Any naval engineer building counts, whether busy or idle.
			return localNavalEngineerBuildings.Any();
		}

		private bool tryShowingItemInNavalEngineer(ItemInputResourceGVO resource)
		{
			ProductionInfo? productionInfo = getProductionItemInfoOrDefault(resource);
			if (productionInfo != null) {
				RalroTix.Gui.UiView.ITEM_PRODUCTION_SCREEN.requestShow(productionInfo.Value);
			}
			return productionInfo != null;
		}

		private ProductionInfo? getProductionItemInfoOrDefault(ItemInputResourceGVO resource)
		{
			// Goods never route to the naval engineer. Only non-good items found in its production
			// list and passing `IS_NO_CAPTAIN` are considered.
			if (!resource.good)
			{
				ProductionItemVO itemProducerItem = getItemProducerItem(resource.resource);
				if (itemProducerItem != null && ItemProducerScreenView.IS_NO_CAPTAIN(itemProducerItem))
				{
					// Idleness comes from the pending item production mediator, and the first idle
					// building wins. For example, with buildings A (busy) and B (idle), the info
					// is built for B.
					Building firstNavalEngineerBuilding = F.firstOrDefault(localNavalEngineerBuildings,building => pendingItemProductionMediator.isIdle(building.mEntityNr));
					if (firstNavalEngineerBuilding != null) {
						return buildSingleProductionItemInfo(itemProducerItem, firstNavalEngineerBuilding);
					}
				}
			}
			return null;
		}

		private void showItemInShop(ItemInputResourceGVO resource)
		{
			List<int> itemIds = getShopItemIdsMatching(resource);

			// When no shop item matches, the shop screen is not opened.
			if (F.any(itemIds))
			{
				RalroTix.Gui.UiView.SHOP_SCREEN_VIEW.requestShow(itemIds);
			}
		}

		private List<int> getShopItemIdsMatching(ItemInputResourceGVO resource)
		{
			List<int> itemIds = new List<int>();

			foreach(ShopItemGVO shopItem in shopProxy.shopItems)
			{
				// An item matches on its display name or on its description content. Each shop
				// item is added at most once, in shop order.
				bool nameMatches = shopItem.name == resource.resource || shopItem.itemDescriptions.content == resource.resource;

				if (nameMatches)
				{
					itemIds.Add(shopItem.itemId);
				}
			}
			return itemIds;
		}

		private void closeView()
		{
			this.view.expander.expanderCollapser.collapse();
		}

		/// <summary>
		/// This is a linear scan of the naval engineer's production items. It returns the first
		/// item whose name equals the argument, or null when none does.
		/// </summary>
		private static ProductionItemVO getItemProducerItem(string name)
		{
			ProductionItemVO productionItemVO = null;
			ProductionConfigurationVO navalEngineerProductionConfig = (ProductionConfigurationVO) GameSettingsVO.map_BuildingName_ProductionConfigurationVO[NAVAL_ENGINEER_DEFINITION_NAME];
			foreach (ProductionItemVO productionItem in navalEngineerProductionConfig.productionItems.getInternalList())
			{
				if (productionItem.name == name) {
					productionItemVO = productionItem;
					break;
				}
			}
			return productionItemVO;
		}

		private static ProductionInfo buildSingleProductionItemInfo(ProductionItemVO productionItemVO, Building firstNavalEngineerBuilding)
		{
			// The info lists one item and no separators, so the production screen opens focused on
			// just that item in the chosen building.
			return new ProductionInfo
			{
				availableItems = new List<ProductionItemVO>(){productionItemVO},
				separators = new List<ItemProducerScreenView.ItemProducerItemSeparatorDescription>(),
				productionBuilding = firstNavalEngineerBuilding
			};
		}
	}
}
