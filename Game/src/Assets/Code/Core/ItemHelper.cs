/*
 * Turns an ItemGVO into display data. getItemLoca picks a localization key and reads the title and
 * description, and getIconName picks an icon name. Both switch on item.name, and depending on the
 * item kind the key comes from the name itself, the content string, the quality number,
 * displayName or displayIcon. Item texts are read from the ITL and IDT groups, resource texts from
 * RES and RED. When no mapping matches, the key helpers return an empty string. That empty key is
 * still looked up, except for coins and goods, which fall back to resource texts keyed by the raw
 * content.
 */
namespace Assets.Code.Core {
    using System;
    using com.alvoria.anno.gui.view;
    using com.alvoria.anno.gui.view.game.vo;
    using RalroTix;
    using System.Text;

    public static class ItemHelper {
        private const string ADD_COINS = "AddCoins";
        private const string ADD_GOOD = "AddGood";
        private const string ADD_ISLAND = "AddIsland";
        private const string ADD_RUBIES = "AddRubies";
        private const string ADD_SHIP = "AddShip";
        private const string BUILD_BUILDING = "BuildBuilding";
        private const string INCREASE_COINS_LIMIT = "IncreaseCoinsLimit";
        private const string INCREASE_SHIP_POINTS = "IncreaseShipPoints";
        private const string LOOTTABLE = "Loottable";
        private const string PRODUCTION_ITEM = "ProductionItem";
        private const string SHIP_CARGO = "ShipCargo";
        private const string SHIP_SPEED = "ShipSpeed";
        private const string SHIP_TRAVEL_TIME = "ShipTravelTime";
        private const string WORKYARD_PRODUCTION = "WorkyardProduction";

        /// <summary>
        /// Fetched from LocaManager.getInstance on every access rather than stored.
        /// </summary>
        public static LocaManager locaManager {
            get {
                return LocaManager.getInstance();
            }
        }

        public static LocalizedItemTexts getItemLoca(ItemGVO item) {
            LocalizedItemTexts localizedItemTexts;
            switch (item.name) {
                case ADD_ISLAND:
                    {
                        // The key is the text before the first comma, so content "A,B" gives key
                        // "A"; content without a comma is used whole.
                        var key = item.content.Split(',')[0];
                        localizedItemTexts = setItemLoca(key);
                        break;
                    }
                case ADD_SHIP:
                    {
                        var key = getShipSize(item.content);
                        localizedItemTexts = setItemLoca(key);
                        break;
                    }
                case ADD_COINS:
                case ADD_GOOD:
                    {
                        // Content EasterEggs uses the event size table and anything else uses the
                        // goods table. For example, content Wood with quality 3 gives
                        // GoodsWoodMedium. With quality 5 the key is empty, and the texts come
                        // from the resource groups with key Wood.
                        var key = item.content == "EasterEggs" ? getEasterSize(item) : getGoodsSize(item);
                        if (E.isNullOrEmpty(key)) {
                            localizedItemTexts = setResourceLoca(item.content);
                        } else {
                            localizedItemTexts = setItemLoca(key);
                        }
                        break;
                    }
                case ADD_RUBIES:
                    // Rubies have no item key and always use the resource groups with the content
                    // as key.
                    localizedItemTexts = setResourceLoca(item.content);
                    break;
                case PRODUCTION_ITEM:
                    // Production items and loottables use the item name itself as the key.
                    localizedItemTexts = setItemLoca(item.name);
                    break;
                case WORKYARD_PRODUCTION:
                    // Only an exactly empty displayName selects the quality-based key; a null
                    // displayName goes to the else branch.
                    if (item.displayName == string.Empty) {
                        var key = getProductionSize(item);
                        localizedItemTexts = setItemLoca(key);
                    } else {
                        localizedItemTexts = setItemLoca(item.displayName);
                    }
                    break;
                case INCREASE_COINS_LIMIT:
                    {
                        var key = getCoinsLimit(item);
                        localizedItemTexts = setItemLoca(key);
                        break;
                    }
                case SHIP_CARGO:
                    {
                        var key = getCargoSize(item.content);
                        localizedItemTexts = setItemLoca(key);
                        break;
                    }
                case INCREASE_SHIP_POINTS:
                    {
                        var key = getShipPoints(item);
                        localizedItemTexts = setItemLoca(key);
                        break;
                    }
                case LOOTTABLE:
                    localizedItemTexts = setItemLoca(item.name);
                    break;
                case SHIP_TRAVEL_TIME:
                    {
                        var key = getShipTravelTime(item.content);
                        localizedItemTexts = setItemLoca(key);
                        break;
                    }
                case BUILD_BUILDING:
                    // Same rule as workyard production, but the fallback key is taken from
                    // displayIcon.
                    if (item.displayName == string.Empty) {
                        var key = getBuildingName(item);
                        localizedItemTexts = setItemLoca(key);
                    } else {
                        localizedItemTexts = setItemLoca(item.displayName);
                    }
                    break;
                default:
                    // Unlisted kinds, ShipSpeed among them, use displayName as the item key.
                    localizedItemTexts = setItemLoca(item.displayName);
                    break;
            }
            return localizedItemTexts;
        }

        private static LocalizedItemTexts setItemLoca(string key) {
            return localizedItemTexts(key, "ITL", "IDT");
        }


        private static LocalizedItemTexts setResourceLoca(string key) {
            return localizedItemTexts(key, "RES", "RED");
        }

        /// <summary>
        /// Title and description share one key but come from two separate groups.
        /// </summary>
        private static LocalizedItemTexts localizedItemTexts(string key, string titleGroup, string descriptionGroup) {
            return new LocalizedItemTexts(locaManager.getText(titleGroup, key), locaManager.getText(descriptionGroup, key));
        }

        /// <summary>
        /// Quality 4, 3 and 2 map to the Small, Medium and Large keys; any other quality, including
        /// 1, gives an empty key.
        /// </summary>
        private static string getShipPoints(ItemGVO item) {
            string result;
            switch (item.quality) {
                case 4:
                    result = "BuildingShipLimitSmall";
                    break;
                case 3:
                    result = "BuildingShipLimitMedium";
                    break;
                case 2:
                    result = "BuildingShipLimitLarge";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same quality mapping as getShipPoints: 4 gives Small, 3 Medium, 2 Large, and anything
        /// else an empty key.
        /// </summary>
        private static string getCoinsLimit(ItemGVO item) {
            string result;
            switch (item.quality) {
                case 4:
                    result = "BuildingBankUpgradeSmall";
                    break;
                case 3:
                    result = "BuildingBankUpgradeMedium";
                    break;
                case 2:
                    result = "BuildingBankUpgradeLarge";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Quality 4 to 1 give the suffixes A, B, D and C in that order, so quality 2 maps to D and
        /// quality 1 to C; other values give an empty key.
        /// </summary>
        private static string getProductionSize(ItemGVO item) {
            string result;
            switch (item.quality) {
                case 4:
                    result = "ProductionBuffWorkyardA";
                    break;
                case 3:
                    result = "ProductionBuffWorkyardB";
                    break;
                case 2:
                    result = "ProductionBuffWorkyardD";
                    break;
                case 1:
                    result = "ProductionBuffWorkyardC";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds Event, then the content, then a size. The sizes are shifted by one from
        /// getGoodsSize: quality 3, 2 and 1 give Small, Medium and Large, so quality 2 gives
        /// EventEasterEggsMedium. Other qualities return empty and discard the partly built text.
        /// </summary>
        private static string getEasterSize(ItemGVO item) {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("Event");
            stringBuilder.Append(item.content);
            switch (item.quality) {
                case 3:
                    stringBuilder.Append("Small");
                    return stringBuilder.ToString();
                case 2:
                    stringBuilder.Append("Medium");
                    return stringBuilder.ToString();
                case 1:
                    stringBuilder.Append("Large");
                    return stringBuilder.ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Quality 4, 3 and 2 append Small, Medium and Large after Goods plus the content, so
        /// content Fish with quality 4 gives GoodsFishSmall; other qualities return empty.
        /// </summary>
        private static string getGoodsSize(ItemGVO item) {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("Goods");
            stringBuilder.Append(item.content);
            switch (item.quality) {
                case 4:
                    stringBuilder.Append("Small");
                    return stringBuilder.ToString();
                case 3:
                    stringBuilder.Append("Medium");
                    return stringBuilder.ToString();
                case 2:
                    stringBuilder.Append("Large");
                    return stringBuilder.ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The lowercased content is tested for small, then medium, then large, so the first match
        /// in that order wins; content containing none of them gives an empty key.
        /// </summary>
        private static string getShipSize(string content) {
            if (content.ToLower().Contains("small")) {
                return "ShipSmall";
            }

            if (content.ToLower().Contains("medium")) {
                return "ShipMedium";
            }

            return content.ToLower().Contains("large") ? "ShipLarge" : string.Empty;
        }

        /// <summary>
        /// Matches exact strings only: 10, 20, 30 and 50 give A to D, and anything else, such as 40
        /// or " 10", gives an empty key.
        /// </summary>
        private static string getCargoSize(string content) {
            if (content == "10") {
                return "ShipCargoA";
            }

            if (content == "20") {
                return "ShipCargoB";
            }

            if (content == "30") {
                return "ShipCargoC";
            }

            return content == "50" ? "ShipCargoD" : string.Empty;
        }


        /// <summary>
        /// Exact matches that include the percent sign: 95%, 90%, 85% and 75% give A to D, so 95
        /// without the sign gives an empty key.
        /// </summary>
        private static string getShipTravelTime(string content) {
            if (content == "95%") {
                return "ShipSailA";
            }

            if (content == "90%") {
                return "ShipSailB";
            }

            if (content == "85%") {
                return "ShipSailC";
            }

            return content == "75%" ? "ShipSailD" : string.Empty;
        }

        /// <summary>
        /// Keys on displayIcon, not on content; icons not listed give an empty key.
        /// </summary>
        private static string getBuildingName(ItemGVO item) {
            string result;
            switch (item.displayIcon) {
                case "BellTower":
                    result = "BuildingEventBelltower";
                    break;
                case "WheatFarmAdvanced":
                    result = "BuildingWheatFarmAdvanced";
                    break;
                case "VirginMaryShrine":
                    result = "BuildingDecorationShrineA";
                    break;
                case "Graveyard":
                    result = "BuildingDecorationGraveyard";
                    break;
                case "Hedge01":
                    result = "BuildingDecorationHedge";
                    break;
                case "HedgeCorner01":
                    result = "BuildingDecorationHedgeCorner";
                    break;
                case "Maypole":
                    result = "BuildingDecorationMaypole";
                    break;
                case "Pillory":
                    result = "BuildingDecorationPillory";
                    break;
                case "StatueIron":
                    result = "BuildingDecorationStatueA";
                    break;
                case "StatueBronze":
                    result = "BuildingDecorationStatueB";
                    break;
                case "WaterPool":
                    result = "BuildingDecorationWaterpool";
                    break;
                case "WellLion":
                    result = "BuildingDecorationWellA";
                    break;
                case "WellKnight":
                    result = "BuildingDecorationWellB";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// This mapping is separate from getItemLoca. ShipSpeed returns the ShipTravelTime constant
        /// text as its icon name, while ShipTravelTime itself returns sail.
        /// </summary>
        public static string getIconName(ItemGVO item) {
            switch (item.name) {
                case ADD_ISLAND:
                    return getIslandIconName(item);
                case ADD_SHIP:
                    return getShipIconName(item);
                case ADD_RUBIES:
                case ADD_GOOD:
                case ADD_COINS:
                    var iconName = item.content;
                    // When splitting on a colon gives more than one part, the lowercased second
                    // part is used, so X:Fish gives fish; otherwise the content is returned
                    // unchanged, case included.
                    var parts = flash.String.split(item.content, ":");
                    if (parts.Length > 1) {
                        iconName = parts[1].ToString().ToLower();
                    }
                    return iconName;
                case PRODUCTION_ITEM:
                    return getProductionItemIconName(item);
                case INCREASE_COINS_LIMIT:
                    return getIncreaseCoinsLimitIconName(item);
                case WORKYARD_PRODUCTION:
                    return getWorkyardProductionIconName(item);
                case SHIP_CARGO:
                    return "ShipCapacity";
                case SHIP_SPEED:
                    return SHIP_TRAVEL_TIME;
                case INCREASE_SHIP_POINTS:
                    return getIncreaseShipPointsIconName(item);
                case LOOTTABLE:
                    return "loottable";
                case SHIP_TRAVEL_TIME:
                    return "sail";
                default:
                    return item.iconName();
            }
        }

        /// <summary>
        /// The content wins when it is non-empty; otherwise displayIcon is used.
        /// </summary>
        private static string getProductionItemIconName(ItemGVO item) {
            return E.isNullOrEmpty(item.content) ? item.displayIcon : item.content;
        }

        /// <summary>
        /// Large is tested before medium, and content with neither, including small, gets
        /// islandsize01.
        /// </summary>
        private static string getIslandIconName(ItemGVO item) {
            var content = item.content.ToLower();

            if (content.Contains("large")) {
                return "islandsize03";
            }

            return content.Contains("medium") ? "islandsize02" : "islandsize01";
        }

        /// <summary>
        /// Only the second colon-separated part is checked. Content without a colon, or with
        /// neither large nor medium in that part, gets ship_small.
        /// </summary>
        private static string getShipIconName(ItemGVO item) {
            var parts = flash.String.split(item.content, ":");

            if (parts.Length > 1) {
                var shipName = parts[1].ToString().ToLower();

                if (shipName.Contains("large")) {
                    return "ship_large";
                }

                if (shipName.Contains("medium")) {
                    return "ship_medium";
                }
            }
            return "ship_small";
        }

        /// <summary>
        /// Exact content 1000000 gives golden_chest and 500000 gives reinforced_chest; every other
        /// value, null included, gives old_wooden_chest.
        /// </summary>
        private static string getIncreaseCoinsLimitIconName(ItemGVO item) {
            if (item.content == "1000000") {
                return "golden_chest";
            }

            return item.content == "500000" ? "reinforced_chest" : "old_wooden_chest";
        }

        /// <summary>
        /// Quality 4 to 1 give Cake, Salad, Meal and Steak; other values give an empty name.
        /// </summary>
        private static string getWorkyardProductionIconName(ItemGVO item) {
            switch (item.quality) {
                case 4:
                    return "Cake";
                case 3:
                    return "Salad";
                case 2:
                    return "Meal";
                case 1:
                    return "Steak";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Quality 4, 3 and 2 follow the same order as getShipPoints; other values give an empty
        /// name.
        /// </summary>
        private static string getIncreaseShipPointsIconName(ItemGVO item) {
            switch (item.quality) {
                case 4:
                    return "restricted_ownership";
                case 3:
                    return "extended_ownership";
                case 2:
                    return "comprehensive_ownership";
                default:
                    return string.Empty;
            }
        }
    }
}
