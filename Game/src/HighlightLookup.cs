/*
 * Builds and holds the catalogue of tutorial highlight chains. Each chain is a named sequence of
 * steps, and each step holds HighlightItems that pair a UI mediator name with the name of the
 * element to highlight inside it. init fills mLookup through addChain and the small factory
 * helpers; most building chains are one shared five-item step followed by a finish step. The
 * constructor stores itself in the static instance, which the static queries use to find the
 * active chain and its current item, so a HighlightLookup must be constructed before any of them
 * are called. execNextFrameForActiveHighlight delays a callback by one frame and runs it only if a
 * chain with a current item is active at that point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.alvoria.anno.gui;
using UnityEngine;
using RalroTix;

public class HighlightLookup
{
	// Static Start
	public const String ADD_NORTHBURGH_AS_FRIEND = "addNorthburghAsFriend";
	public const String VISIT_NORTHBURGH_ISLAND = "visitNorthburghIsland";

	// Static Ui
	public const String CHAT_DRAG_HANDLE = "ChatDragHandle";

	// Dynamic Uis
	private const String AVATAR = "AvatarMediator";
	private const String BUILDING_BUTTON = "BuildingButtonMediator";
	private const String BUILDING_DETAIL = "DetailMediator";
	private const String BUILDING_LIST = "BuildingListMediator";
	private const String FINANCES_BUTTON = "FinancesButtonMediator";
	private const String HAVE_BUTTON = "HaveButtonMediator";
	private const String QUEST_DETAIL = "QuestDetailMediator";
	private const String RESOURCE_LIST = "ResourceListMediator";
	private const String SHOP_BUTTON = "ShopWidgetMediator";
	private const String TRAVEL_BUTTON = "TravelButtonMediator";
	private const String PRODUCTION_CHAIN = "ProductionChainMediator";
	private const String CHAT_WIDGET = "ChatWidgetMediator";
	private const String CHAT_SCREEN = "ChatScreenMediator";
	private const String ADD_FRIEND_BUTTON = "AddFriendButtonMediator";
	private const String ISLAND_BUTTON = "IslandInfoButtonMediator";

	/// <summary>
	/// Holds the last constructed lookup; each constructor call overwrites it, and the static
	/// methods here dereference it without a null check.
	/// </summary>
	public static HighlightLookup instance;
	/// <summary>
	/// Chains in the order init adds them; lookups scan from the front, so the first chain that
	/// matches a name or the active flag wins.
	/// </summary>
	private readonly List<HighlightChain> mLookup = new List<HighlightChain>();


	public HighlightLookup()
	{
		instance = this;
	}

	/// <summary>
	/// Returns false both when no chain is active and when the active chain has another name.
	/// </summary>
	public static bool isActiveChainNamed(String name)
	{
		HighlightChain chain = instance.getActiveChain();
		return chain != null && chain.name == name;
	}

	/// <summary>
	/// Returns null when no chain is active, otherwise whatever item the active chain currently
	/// points at.
	/// </summary>
	public static HighlightItem getActiveHighlightItem()
	{
		HighlightChain chain = instance.getActiveChain();
		return chain != null ? chain.currentItem : null;
	}

	/// <summary>
	/// Hands executeNextFrame to E.startCoroutine and returns at once, so the caller cannot tell
	/// whether the callback ran.
	/// </summary>
	public static void execNextFrameForActiveHighlight(
	    	Action<HighlightChain, HighlightItem> callback)
	{
		E.startCoroutine(executeNextFrame(callback));
	}

	private static IEnumerator executeNextFrame(Action<HighlightChain, HighlightItem> callback)
	{
		// don't work without yield. use null as a boost.
		yield return null;

		// Read after the yield, so the callback sees the chain that is active one frame later, not
		// the one active at call time.
		HighlightChain chain = instance.getActiveChain();
		if (chain != null)
		{
			HighlightItem item = chain.currentItem;
			if (item != null)
			{
				callback(chain, item);
			}
		}
	}

	/// <summary>
	/// Exact ordinal string match; if several chains shared a name, only the earliest added would
	/// be returned.
	/// </summary>
	public HighlightChain getChainByName(String chainName)
	{
		return mLookup.firstOrDefault(c => c.name == chainName);
	}

	public HighlightChain getActiveChain()
	{
		// If more than one chain were flagged active, only the earliest in init order would be
		// reported.
		return mLookup.firstOrDefault(c => c.active);
	}

	/// <summary>
	/// Produces a two-step chain: the shared building step, then finish. locaFallback is passed by
	/// name so that placeName keeps its default "place" and the fallback lands on the build button
	/// item. Example: buildBakery gives [BuildButton, BuildingsFoodTab, b_w_bakery in the building
	/// list, b_w_bakery in the production chain, place] then [finish].
	/// </summary>
	private void addBuildingChain(String name, HighlightItem tab, String buildingName, String locaFallback = null)
	{
		addChain(name, buildingHighlights(tab, buildingName, locaFallback: locaFallback), finish());
	}

	/// <summary>
	/// Builds one step in fixed order: build button, category tab, the building entry, its
	/// production chain entry under the same key, then the placement item with no mediator.
	/// placeName lets multi-part chains such as buildFisherman tell the hut placement apart from
	/// the road placement.
	/// </summary>
	private static List<HighlightItem> buildingHighlights(HighlightItem tab, String buildingName, String placeName = "place", String locaFallback = null)
	{
		return new List<HighlightItem> { buildButton(locaFallback), tab, building(buildingName), production(buildingName), place(placeName) };
	}

	/*
	 * A chain is a list of "highlightable steps".
	 * Each step is again a List of HighlightItems. Mostly just one item.
	 */
	private void addChain(String name, params List<HighlightItem>[] highlights)
	{
		// Each params element is handed over as one step in the order given, including an empty
		// list such as the first step of buildPeasantBuilding2.
		mLookup.Add(new HighlightChain(name, highlights));
	}

	/// <summary>
	/// Placement items have no mediator; only the name tells place, place_hut and place_road apart.
	/// </summary>
	private static HighlightItem place(String name = "place")
	{
		return item(null, name);
	}

	/// <summary>
	/// Wraps a single finish item with no mediator in its own step; an optional fallback can be
	/// attached to it, as clickResourceBar does.
	/// </summary>
	private static List<HighlightItem> finish(String locaFallback = null)
	{
		return new List<HighlightItem> { item(null, "finish", locaFallback) };
	}


	/// <summary>
	/// The fallback given to addBuildingChain ends up on this item, the first item of the chain.
	/// </summary>
	private static HighlightItem buildButton(String locaFallback = null)
	{
		return item(BUILDING_BUTTON, "BuildButton", locaFallback);
	}

	private static HighlightItem haveButton()
	{
		return item(HAVE_BUTTON, "HaveButton");
	}

	/// <summary>
	/// Same mediator as haveButton but with the item name finish; it forms the closing step of
	/// clickShop.
	/// </summary>
	private static HighlightItem haveButtonFinish()
	{
		return item(HAVE_BUTTON, "finish");
	}

	private static HighlightItem shopButton()
	{
		return item(SHOP_BUTTON, "ShopButton");
	}

	/// <summary>
	/// Each tab helper targets a category tab of the building list mediator. The item name ends in
	/// Tab, and UiHighlight uses that suffix to tell tab clicks apart from building entries.
	/// </summary>
	private static HighlightItem buildingsFoodTab()
	{
		return item(BUILDING_LIST, "BuildingsFoodTab");
	}

	private static HighlightItem buildingsPublicTab()
	{
		return item(BUILDING_LIST, "BuildingsPublicTab");
	}

	private static HighlightItem buildingsClothingTab()
	{
		return item(BUILDING_LIST, "BuildingsClothingTab");
	}

	private static HighlightItem buildingsDrinksTab()
	{
		return item(BUILDING_LIST, "BuildingsDrinksTab");
	}

	private static HighlightItem buildingsSpecialTab()
	{
		return item(BUILDING_LIST, "BuildingsSpecialTab");
	}

	private static HighlightItem buildingsMaterialTab()
	{
		return item(BUILDING_LIST, "BuildingsMaterialTab");
	}

	/// <summary>
	/// Resource list tab helpers, each named ResourcesTab plus a category.
	/// </summary>
	private static HighlightItem resourcesTabMaterial()
	{
		return item(RESOURCE_LIST, "ResourcesTabMaterial");
	}

	private static HighlightItem resourcesTabFood()
	{
		return item(RESOURCE_LIST, "ResourcesTabFood");
	}

	private static HighlightItem resourcesTabDrinks()
	{
		return item(RESOURCE_LIST, "ResourcesTabDrinks");
	}

	private static HighlightItem resourcesTabClothing()
	{
		return item(RESOURCE_LIST, "ResourcesTabClothing");
	}

	private static HighlightItem resourcesTabReligion()
	{
		return item(RESOURCE_LIST, "ResourcesTabReligion");
	}

	private static HighlightItem resourcesTabEvent()
	{
		return item(RESOURCE_LIST, "ResourcesTabEvent");
	}

	/// <summary>
	/// Items with a free name in the resource list, building list and production chain mediators;
	/// buildingHighlights gives building and production the same building key.
	/// </summary>
	private static HighlightItem resource(String name)
	{
		return item(RESOURCE_LIST, name);
	}

	private static HighlightItem building(String name)
	{
		return item(BUILDING_LIST, name);
	}

	private static HighlightItem production(String name)
	{
		return item(PRODUCTION_CHAIN, name);
	}

	/// <summary>
	/// Every factory helper ends up in this constructor call; a null mediatorName marks items that
	/// belong to no mediator, such as place, finish and DynamicAdvisor.
	/// </summary>
	private static HighlightItem item(String mediatorName, String itemName, String locaFallback = null)
	{
		return new HighlightItem(mediatorName, itemName, locaFallback);
	}

	/// <summary>
	/// Appends to mLookup. A second call would add a second copy of every chain, and name lookups
	/// would keep returning the first copy.
	/// </summary>
	public void init()
	{
		addBuildingChain("buildBakery", buildingsFoodTab(), "b_w_bakery");
		addBuildingChain("buildButcher", buildingsFoodTab(), "b_w_butchery");
		addBuildingChain("buildCarpenter", buildingsPublicTab(), "b_w_carpenter");
		addBuildingChain("buildCathedral", buildingsPublicTab(), "ImperialCathedral");
		addBuildingChain("buildCattleFarm", buildingsFoodTab(), "b_w_cattlefarm");
		// This fallback is carried by the BuildButton item of the chain's first step, not by
		// finish.
		addBuildingChain("buildChapel", buildingsPublicTab(), "b_o_chapel", locaFallback: "AdvisorLuciusStory1");
		addBuildingChain("buildChurch", buildingsPublicTab(), "b_o_church");
		addBuildingChain("buildCiderfarm", buildingsDrinksTab(), "b_w_ciderfarm");
		addBuildingChain("buildCooperage", buildingsDrinksTab(), "b_w_barrel_cooperage");
		addBuildingChain("buildFirestation", buildingsPublicTab(), "b_s_firestation");

		// Three steps: place the hut, then reuse the building step with the dirt road tile from
		// the special tab and place_road, then finish.
		addChain("buildFisherman",
			buildingHighlights(buildingsFoodTab(), "b_w_fishermans_hut", "place_hut"),
		    buildingHighlights(buildingsSpecialTab(), "dirt", "place_road"),
		    finish());

		addBuildingChain("buildFoodSaltMine", buildingsFoodTab(), "b_w_salt_mine");
		addBuildingChain("buildFoodSaltWorks", buildingsFoodTab(), "b_w_salt_works");
		addBuildingChain("buildFoodWheatFarm", buildingsFoodTab(), "b_w_wheat_farm");
		addBuildingChain("buildForestGlassworks", buildingsMaterialTab(), "b_w_forest_glassworks");
		addBuildingChain("buildFurriersWorkshop", buildingsClothingTab(), "b_w_furriers_workshop");
		addBuildingChain("buildGlassSmelter", buildingsMaterialTab(), "b_w_glass_smelter");
		addBuildingChain("buildGoatfarm", buildingsDrinksTab(), "b_w_goatfarm");
		// The field-and-place step appears twice before finish, so the chain goes through two goat
		// fields; clickFieldButton below uses the same step only once.
		addChain("buildGoatfarm2",
		         new List<HighlightItem> { item(BUILDING_DETAIL, "AddGoatField"), place() },
		         new List<HighlightItem> { item(BUILDING_DETAIL, "AddGoatField"), place() },
		         finish());

		addChain("clickFieldButton",
		         new List<HighlightItem> { item(BUILDING_DETAIL, "AddGoatField"), place() },
		         finish());

		addBuildingChain("buildWell", buildingsPublicTab(), "b_a_well");
		addBuildingChain("buildGoldMine", buildingsClothingTab(), "b_w_gold_mine");
		addBuildingChain("buildGoldOreSmelter", buildingsClothingTab(), "b_w_goldore_smelter");
		addBuildingChain("buildHempPlantation", buildingsClothingTab(), "b_w_hemp_plantation");
		addBuildingChain("buildItemProducer", buildingsSpecialTab(), "h_s_item_producer");
		addBuildingChain("buildIronMine", buildingsMaterialTab(), "b_w_iron_mine");
		addBuildingChain("buildIronOreSmelter", buildingsMaterialTab(), "b_w_ironore_smelter");

		addChain("buildLumberjack",
		         buildingHighlights(buildingsMaterialTab(), "b_w_lumberjacks_hut", "place_hut"),
		         buildingHighlights(buildingsSpecialTab(), "dirt", "place_road"),
		         finish());

		addBuildingChain("buildMoreLumberjacks", buildingsMaterialTab(), "b_w_lumberjacks_hut");
		addBuildingChain("buildMarkethouse", buildingsSpecialTab(), "b_s_markethouse");
		addBuildingChain("buildMarketplaceLarge", buildingsSpecialTab(), "b_s_marketplace_l_civ03");
		addBuildingChain("buildMarketplaceMedium", buildingsSpecialTab(), "b_s_marketplace_m_civ02");
		addBuildingChain("buildMarketplaceSmall", buildingsSpecialTab(), "b_s_marketplace_s_civ01");
		addBuildingChain("buildMarketplaceXL", buildingsSpecialTab(), "b_s_marketplace_xl_civ04");
		addBuildingChain("buildMason", buildingsMaterialTab(), "b_w_stonemason");
		addBuildingChain("buildMedicus", buildingsPublicTab(), "b_s_surgery");
		addBuildingChain("buildMill", buildingsFoodTab(), "b_w_mill");
		addBuildingChain("buildMonasteryBrewery", buildingsDrinksTab(), "b_w_monaster_brewery");
		addBuildingChain("buildMonasteryGarden", buildingsDrinksTab(), "b_w_monastery_garden");
		addBuildingChain("buildPeasantBuilding", buildingsSpecialTab(), "b_r_peasant_residence");
		// The fourth argument is locaFallback, since addBuildingChain has no placeName parameter.
		addBuildingChain("buildWarehouse", buildingsSpecialTab(), "h_s_storageincreaser", "advisortutbuildstorageincreaser");
		// An empty first step followed by finish.
		addChain("buildPeasantBuilding2", new List<HighlightItem>(), finish());
		addBuildingChain("buildPeasantBuilding3", buildingsSpecialTab(), "b_r_peasant_residence");
		addBuildingChain("buildPeasantBuilding4", buildingsSpecialTab(), "b_r_peasant_residence", "AdvisorTutBuildMoreResidences");
		addBuildingChain("buildPigFarm", buildingsClothingTab(), "b_w_pig_farm");
		addBuildingChain("buildPrison", buildingsPublicTab(), "b_s_debtors_prison");
		addBuildingChain("buildRoad", buildingsSpecialTab(), "dirt");
		addBuildingChain("buildRoadTB", buildingsSpecialTab(), "dirt");
		addBuildingChain("buildSaltMine", buildingsClothingTab(), "b_w_salt_mine");
		addBuildingChain("buildSaltWorks", buildingsClothingTab(), "b_w_salt_works");
		addBuildingChain("buildSheepFarm", buildingsClothingTab(), "b_w_sheepfarm");
		addBuildingChain("buildShipyard", buildingsSpecialTab(), "h_shipyard");
		addBuildingChain("buildSilkWeavingMill", buildingsClothingTab(), "b_w_silk_weaving_mill");
		addBuildingChain("buildSpinnersHut", buildingsClothingTab(), "b_w_spinnershut");
		addBuildingChain("buildTannery", buildingsClothingTab(), "b_w_tannery");
		addBuildingChain("buildTavern", buildingsPublicTab(), "b_s_tavern");
		addBuildingChain("buildToolsmaker", buildingsMaterialTab(), "b_w_toolmakers_workshop");
		addBuildingChain("buildTournamentArena", buildingsPublicTab(), "b_o_tournamentarena");
		addBuildingChain("buildTrappersLodge", buildingsClothingTab(), "b_w_trappers_lodge");
		addBuildingChain("buildVineyard", buildingsDrinksTab(), "b_w_vineyard");
		addBuildingChain("buildWeaversHut", buildingsClothingTab(), "b_w_weavershut");
		addBuildingChain("buildWheatFarm", buildingsDrinksTab(), "b_w_wheat_farm");
		addBuildingChain("buildWinepress", buildingsDrinksTab(), "b_w_winepress");

		addBuildingChain("buildTreasury", buildingsSpecialTab(), "b_s_bank");
		addBuildingChain("buildProvisionHouse", buildingsSpecialTab(), "b_s_provision_house");

		// A single step with two items and no finish step; clickShop uses the same pair but ends
		// on the have button's finish item.
		addChain("buyWoodHS",
			new List<HighlightItem> { haveButton(), shopButton() });


		// The second step targets DynamicAdvisor, which has no mediator.
		addChain("clickCashButton",
			new List<HighlightItem> { item(FINANCES_BUTTON, "CashFlowButton") },
			new List<HighlightItem> { item(null, "DynamicAdvisor") });

		addChain("clickInventoryButton",
			new List<HighlightItem> { haveButton() });

		// bar and clickAvatar build identical single-step chains under different names.
		addChain("bar",
			new List<HighlightItem> { item(AVATAR, "AvatarCreatorButton") });

		addChain("clickAvatar",
		   new List<HighlightItem> { item(AVATAR, "AvatarCreatorButton") });

		// Here the fallback sits on the finish item rather than on a button.
		addChain("clickResourceBar",
			new List<HighlightItem> { haveButton() },
			finish("clickResourceBar_HaveButton"));

		addChain("clickShop",
			new List<HighlightItem> { haveButton(), shopButton() },
			new List<HighlightItem> { haveButtonFinish() });

		addChain("clickSomeButtons",
			new List<HighlightItem> { item(QUEST_DETAIL, "QuestBookButton") });

		addChain("clickTravelButton",
			new List<HighlightItem> { item(TRAVEL_BUTTON, "TravelButton") });
		
		addChain("clickPopulationUI",
			new List<HighlightItem> { item(ISLAND_BUTTON, "IslandButton") });
		
		addChain(ADD_NORTHBURGH_AS_FRIEND,
			new List<HighlightItem>
			{
				item(ADD_FRIEND_BUTTON, "AddFriendButton"),
				item(ADD_FRIEND_BUTTON, "AddFriendButton") // highlight twice.
			},
			finish());

		// One step spanning two mediators: the chat drag handle, then two named entries in the
		// chat screen.
		addChain(VISIT_NORTHBURGH_ISLAND,
			new List<HighlightItem>
			{
				item(CHAT_WIDGET, CHAT_DRAG_HANDLE),
				item(CHAT_SCREEN, "Northburgh"),
				item(CHAT_SCREEN, "visitNorthburgh")
			},
			finish());
	}
}
