/*
 * Turns an item's effect description into display rows, each row an ItemGVO with a name, content,
 * amount and icon, and then turns those rows into localized text and icon names. getHelperData
 * splits a "|"-separated effect string into ":"-separated parts and adds one or more rows per
 * effect, calling getExpertItems to add ship task rows. The public getEffects overloads return
 * those rows, and getLocalizedEffectTextsFrom passes each row through getEffectText and drops rows
 * that give empty text. getEffectIconName maps a row's name and content to an asset name. The
 * routines in the OLD region build rows a different way, from vectors of ItemGVO, and share
 * getExpertItems and the localization manager.
 */
using System.Collections.Generic;

using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.nlib;
using flash;
using mx.collections;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.ship;
using com.alvoria.anno.item;
using RalroTix;
using com.alvoria.anno.building;
using com.alvoria.anno.influencearea;
using com.alvoria.anno.gui.model.vo;
using AOT.Gui;

class ItemEffectGatherer
{
    /// <summary>
    /// One localization manager shared by every static method here, used for text lookup, checking
    /// whether text exists, and formatting durations and numbers.
    /// </summary>
    private static readonly LocaManager lm = LocaManager.getInstance();

    /// <summary>
    /// Parses the effect string of an ItemGVO, or a plain string, into an ArrayList of rows. Any
    /// other input type, and any empty content, gives an empty list. A ProductionItemVO is accepted
    /// but has its content set to "", so it always gives an empty list.
    /// </summary>
    private static ArrayList getHelperData(object value)
    {
        ArrayList toReturn = new ArrayList();
        ItemGVO helper;
        string content="";
        if (value is ItemGVO)content=((ItemGVO)value).content;
        else if (value is ProductionItemVO)content="";
        else if (value is string)content=(string)value;
        else return toReturn;
        if(content==""){
            return toReturn;
        }
        // Content holds effects separated by "|". Each effect is ":"-separated, with the effect
        // type first, for example "AddGood:Wood:5" gives the parts ["AddGood","Wood","5"].
        foreach (string effect in String.split(content, "|"))
        {
            Array effectParts = String.split(effect, ":");
            // The default row is named after the effect type. Cases either fill in this row or add
            // it and start further rows. Whatever row is pending when the switch ends is added at
            // the end of the loop.
            helper = new ItemGVO(false);
            helper.name = (string)effectParts[0];
                 switch ((string)effectParts[0]){
                    case "AddShip":
                        ShipDefinitionVO shipDef = GameSettingsVO.getShipDefinitionForName((string)effectParts[1]);
                        double _shipCapacity;
                        int _shipTravelTime, _shipSlotGeneral, _upkeep;
                        // With fewer than 8 parts, capacity, travel time, slots and upkeep come
                        // from the ship definition. With 8 or more, they come from parts 2, 3, 4
                        // and 7, and parts 5 and 6 are not read.
                        if (effectParts.length < 8)
                        {
                            _shipCapacity = shipDef.capacity / GameSettingsVO.GOODS_MULTIPLIER;
                            _shipTravelTime = shipDef.speed;
                            _shipSlotGeneral = shipDef.generalSlots;
                            _upkeep = (int)(shipDef.upkeep / GameSettingsVO.GOODS_MULTIPLIER);
                        }
                        else
                        {
                            _shipCapacity = Misc.ParseDouble(effectParts[2])/GameSettingsVO.GOODS_MULTIPLIER;
                            _shipTravelTime = Misc.ParseInt(effectParts[3]);
                            _shipSlotGeneral = Misc.ParseInt(effectParts[4]);
                            _upkeep = Misc.ParseInt(effectParts[7]);
                        }
                        // Each row below is added before the next one is created. The last one,
                        // ShipUpkeep, is left pending and is added after the switch.
                        helper = new ItemGVO(false);    //size
                        helper.content = "";
                        helper.name = "ShipSize" + shipDef.size.name;
                        toReturn.addItem(helper);
                        // Adds the ship task rows between the size row and the capacity row, so
                        // the display order is size, task, capacity, travel time, slots, upkeep.
                        getExpertItems(shipDef.taskType.name, toReturn);    //expert
                        helper = new ItemGVO(false);    //capacity
                        helper.name = "ShipCapacity";
                        helper.content = "" + _shipCapacity;
                        toReturn.addItem(helper);
                        helper = new ItemGVO(false);    //traveltime
                        helper.name = "ShipTravelTime";
                        // Travel time is taken as seconds and converted to milliseconds for
                        // formatDuration, for example 90 becomes 90000.
                        helper.content = lm.formatDuration(_shipTravelTime * 1000, 0);
                        toReturn.addItem(helper);
                        helper = new ItemGVO(false);    //slot general
                        helper.name = "ShipSlotGeneral";
                        helper.content = "" + _shipSlotGeneral;
                        toReturn.addItem(helper);
                        helper = new ItemGVO(false);    //upkeep
                        helper.name = "ShipUpkeep";
                        helper.content = "" + _upkeep;
                        break;
                    // Produces four rows: IslandItem, then "<part1>Size", "<part1>Fertility" and
                    // "<part1>Deposit". The Deposit row is added after the switch.
                    case "AddIsland":
                        helper = new ItemGVO(false);    //island item
                        helper.name = "IslandItem";
                        helper.content = "";
                        toReturn.addItem(helper);
                        helper = new ItemGVO(false);    //island size
                        helper.name = (string)effectParts[1] + "Size";
                        helper.content = "";
                        toReturn.addItem(helper);
                        helper = new ItemGVO(false);    //island fertility
                        helper.name = (string)effectParts[1] + "Fertility";
                        helper.content = "";
                        toReturn.addItem(helper);
                        helper = new ItemGVO(false);    //island deposits
                        helper.name = (string)effectParts[1] + "Deposit";
                        helper.content = "";
                        break;
                    // For these types the content is the type name itself, so the text lookup in
                    // getEffectText receives that name as its argument.
                    case "ShipConstructionPart":
                    case "QuestCollectible":
                    case "MonumentModifier":
                        helper.content=(string)effectParts[0];
                        break;
                    // Adds the named row, then leaves a pending "<part1>Deposit" row with empty
                    // content.
                    case "MonumentCollectible":
                    case "MonumentConstructionPart":
                        helper.content=(string)effectParts[0];

                        toReturn.addItem(helper);
                        helper = new ItemGVO(false);    //island deposits
                        helper.name = (string)effectParts[1] + "Deposit";
                        helper.content = "";
                        break;
                    // Renamed to ShipTravelTime so it gets the travel-time icon. The raw part 1 is
                    // kept as the content.
                    case "ShipSpeed":
                        helper.name=  "ShipTravelTime";
                        helper.content=(string)effectParts[1];
                        break;
                    case "ShipCapacity":
                        // Stored with a leading "+". getEffectText passes everything before the
                        // first ":" for names starting with "Ship", so "+N" is shown as is.
                        helper.content = "+" + Misc.ParseInt((string)effectParts[1]) / GameSettingsVO.GOODS_MULTIPLIER;
                        break;
                    case "AddGood":
                    case "AddCoins":
                    case "AddRubies":
                    case "AddGenericCurrency":
                    case "AddXP":
                        helper.amount = Misc.ParseInt((string)effectParts[2]);
                        helper.content = (string)effectParts[1];
                        break;
                    // Expected layout is "BuildBuilding:<building>:<level>:<amount>". Every
                    // condition below first adds the pending row and then starts a new one, so the
                    // BuildBuilding row itself is always added exactly once.
                    case "BuildBuilding":
                            helper.amount = Misc.ParseInt((string)effectParts[3]);
                            helper.content = (string)effectParts[1];
                            // The level row appears only for levels above 1. For example,
                            // "BuildBuilding:X:2:1" gives a BuildBuilding row with amount 1 and
                            // then a BuildBuildingLevel row with content "2".
                            if (Misc.ParseInt((string)effectParts[2]) > 1)
                            {
                                toReturn.addItem(helper);
                                helper = new ItemGVO(false);    //building level
                                helper.name = "BuildBuildingLevel";
                                helper.content = (string)effectParts[2];
                            }
                            // A special-effect row is added only when localized text exists under
                            // the building name in the "ITE" category.
                            if (lm.isTextAvailable("ITE", (string)effectParts[1]))
                            {
                                toReturn.addItem(helper);
                                helper = new ItemGVO(false);    //special effect (i.e. Builds Prosperity)
                                helper.name = "BuildBuildingSpecial";
                                helper.content = (string)effectParts[1];
                            }
                            BuildingDefinitionVO building;
                            building = GameSettingsVO.getBuildingDefinitionVO((string)effectParts[1]);
                            AreaDefinitionVO influenceArea;
                            // Looks up the building's base influence area. If there is none, the
                            // population row is skipped.
                            influenceArea = GameSettingsVO.getAreaDefinition(building.baseAreaDefinitionId);
                            if(influenceArea!=null){
                                if(influenceArea.name=="AttractionArea"||influenceArea.name=="AttractionAreaMuseum"){
                                    // Starts from the base area's deltaInhabitants[1] and keeps
                                    // the largest value among areas named by "areaDefinitionId"
                                    // upgrade modifiers. For example, a base of 10 and an upgrade
                                    // area of 25 shows 25.
                                    int inhabitants=influenceArea.deltaInhabitants[1];
                                    foreach (UpgradeVO upgrade in building.upgrades)
                                    {
                                        foreach (UpgradeModifierVO updateMod in upgrade.upgradeModifier)
                                        {
                                            if(updateMod.value=="areaDefinitionId"){
                                                influenceArea=GameSettingsVO.getAreaDefinitionByName(updateMod.amount);
                                                if(inhabitants<influenceArea.deltaInhabitants[1]){
                                                    inhabitants=influenceArea.deltaInhabitants[1];
                                                }
                                            }
                                        }
                                    }
                                    toReturn.addItem(helper);
                                    helper = new ItemGVO(false);    //population
                                    helper.name = "BuildBuildingPopulation";
                                    helper.content ="" + inhabitants;
                                }
                            }
                            // A range row only when the radius is positive.
                            if (building.baseAreaRadius > 0)
                            {
                                toReturn.addItem(helper);
                                helper = new ItemGVO(false);    //influence area size
                                helper.name = "BuildBuildingRange";
                                helper.content = "" + building.baseAreaRadius;
                            }
                            // The upkeep is stored raw. getEffectText divides it by
                            // GOODS_MULTIPLIER when it builds the text.
                            if (building.upkeep > 0)
                            {
                                toReturn.addItem(helper);
                                helper = new ItemGVO(false);    //upkeep
                                helper.name = "BuildBuildingUpkeep";
                                helper.content = "" + building.upkeep;
                            }
                        break;
                    case "WorkyardBuff":
                        // Content "part1:part2". getEffectText reads part2 as seconds.
                        helper.content=effectParts[1] + ":" + effectParts[2];
                        break;

                    case "AddBoughtAscensionRights":
                        helper.amount = Misc.ParseInt((string)effectParts[2]);
                        helper.content = (string)effectParts[1];
                        break;
                    // Part 1 picks the sub-effect. Most branches rename the row to that sub-effect
                    // so that getEffectText and getEffectIconName handle it by name.
                    case "AddEffect":
                        if ((string)effectParts[1] == "WorkyardBuff")
                        {
                            helper.name = "WorkyardBuff";
                            helper.content = effectParts[2] + ":" + effectParts[3];
                        }
                        else if ((string)effectParts[1] == "WorkyardOutput")
                        {
                            helper.name = (string)effectParts[1];
                            helper.content = Misc.ParseInt((string)effectParts[2]) + ":" + effectParts[3];
                        }
                        else if ((string)effectParts[1] == "ShipTraveltime")
                        {
                            helper.name = "ShipTraveltime";
                            // Stored as a percentage string, for example "-10" becomes "-10%". The
                            // lowercase-insensitive check in getEffectIconName gives this name the
                            // travel-time icon.
                            helper.content = "" + Misc.ParseInt((string)effectParts[2]) + "%";
                        }
                        else if ((string)effectParts[1] == "ShipCapacity")
                        {
                            helper.name = "ShipCapacity";
                            helper.content = "+" + Misc.ParseInt((string)effectParts[2]) / GameSettingsVO.GOODS_MULTIPLIER;
                        }
                        else if ((string)effectParts[1] == "MaxCoins")
                        {
                            helper.name = "IncreaseCoinsLimit";
                            //Value to display in money warning
                            helper.content = "IncreaseCoinsLimit:" + Misc.ParseInt((string)effectParts[2]);
                        }
                        else if ((string)effectParts[1] == "monumentBuildupSpeedMultiplier")
                        {
                            // Adds a multiplier row, then a duration row named "returns" when part
                            // 4 says so, and "oneWay" otherwise.
                            helper.name = (string)effectParts[1];
                            helper.content = (string)effectParts[2];
                            toReturn.addItem(helper);
                            helper = new ItemGVO(false);
                            // Part 3 goes to formatDuration as parsed, without the *1000
                            // seconds-to-milliseconds scaling used for ship travel time.
                            helper.content = lm.formatDuration(Misc.ParseDouble((string)effectParts[3]), 0);
                            if (effectParts.length > 4 && (string)effectParts[4] == "returns")
                            {
                                helper.name = (string)effectParts[4];
                            }
                            else
                            {
                                helper.name = "oneWay";
                            }
                        }
                        else
                        {
                            helper.name = (string)effectParts[1];
                            helper.content = (string)effectParts[2];
                        }
                        break;
                    case "ConstructionPart":
                        // Adds the ConstructionPart row with empty content, then a pending row
                        // named after part 1.
                        helper.content = "";
                        toReturn.addItem(helper);
                        helper = new ItemGVO(false);
                        helper.name = (string)effectParts[1];
                        helper.content = "";
                        break;
                    case "IncreaseItemLimit":
                        // Reverses the two values, so "IncreaseItemLimit:A:B" gives content "B:A".
                        // getEffectText uses these, split, as the text arguments in that order.
                        helper.content = effectParts[2] + ":" + effectParts[1];
                        break;
                    case "Upgrade":
                        // Layout is "Upgrade:<content>:<icon>:<name>". When there are more than 4
                        // parts, parts 4 to 6 describe a second upgrade row in the same order.
                        helper.name = (string)effectParts[3];
                        helper.icon = (string)effectParts[2];
                        helper.content = (string)effectParts[1];
                        if (effectParts.length > 4)
                        {
                            toReturn.addItem(helper);
                            helper = new ItemGVO(false);    //second upgrade
                            helper.name = (string)effectParts[6];
                            helper.icon = (string)effectParts[5];
                            helper.content = (string)effectParts[4];
                        }
                        break;
                    default:
                        // Unknown types keep the type as the name and the whole effect string,
                        // type included, as the content.
                        helper.content=effect;
                        break;
                }
            // Adds the row left pending by the switch, so every effect adds at least one row.
            toReturn.addItem(helper);
        }
        return toReturn;
    }

    /// <summary>
    /// Appends rows for a ship task type name to the given list. The prefix checks use index 0 and
    /// form an else-if chain, so only the first matching prefix counts. A name matching none of
    /// them adds nothing.
    /// </summary>
    private static void getExpertItems(string _expert, ArrayList _items) {
        ItemGVO expertItem;
        if (String.indexOf(_expert, "EXPLORE") == 0) {
            expertItem = new ItemGVO(false);
            expertItem.name = "ExpertExplorer";
            expertItem.content = "";
            _items.addItem(expertItem);
            // The size words may appear anywhere in the name, and the checks are independent. A
            // name containing both LARGE and SMALL adds both groups of three rows.
            if (String.indexOf(_expert, "LARGE") != -1) {
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertExplorerLargeSize";
                expertItem.content = "";
                _items.addItem(expertItem);
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertExplorerLargeFertility";
                expertItem.content = "";
                _items.addItem(expertItem);
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertExplorerLargeDeposit";
                expertItem.content = "";
                _items.addItem(expertItem);
            }
            if (String.indexOf(_expert, "MEDIUM") != -1) {
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertExplorerMediumSize";
                expertItem.content = "";
                _items.addItem(expertItem);
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertExplorerMediumFertility";
                expertItem.content = "";
                _items.addItem(expertItem);
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertExplorerMediumDeposit";
                expertItem.content = "";
                _items.addItem(expertItem);
            }
            if (String.indexOf(_expert, "SMALL") != -1) {
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertExplorerSmallSize";
                expertItem.content = "";
                _items.addItem(expertItem);
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertExplorerSmallFertility";
                expertItem.content = "";
                _items.addItem(expertItem);
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertExplorerSmallDeposit";
                expertItem.content = "";
                _items.addItem(expertItem);
            }
        } else if (String.indexOf(_expert, "COLONIZE") == 0) {
            expertItem = new ItemGVO(false);
            expertItem.name = "ExpertColonizer";
            expertItem.content = "";
            _items.addItem(expertItem);
            if (String.indexOf(_expert, "LARGE") != -1) {
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertColonizerLarge";
                expertItem.content = "";
                _items.addItem(expertItem);
            }
        } else if (String.indexOf(_expert, "PLAYER_TRADE") == 0) {
            expertItem = new ItemGVO(false);
            expertItem.name = "ExpertTrader";
            expertItem.content = "";
            _items.addItem(expertItem);
        } else if (String.indexOf(_expert, "ISLAND_TRADE") == 0) {
            expertItem = new ItemGVO(false);
            expertItem.name = "ExpertTransporter";
            expertItem.content = "";
            _items.addItem(expertItem);
        } else if (String.indexOf(_expert, "TRANSFER") == 0) {
            // TRANSFER uses the row name ShipTaskTransport, not an Expert name, so
            // getEffectIconName gives it the "Ship" icon branch.
            expertItem = new ItemGVO(false);
            expertItem.name = "ShipTaskTransport";
            expertItem.content = "";
            _items.addItem(expertItem);
        } else if (String.indexOf(_expert, "TREASURE") == 0) {
            expertItem = new ItemGVO(false);
            expertItem.name = "ExpertTreasureHunt";
            expertItem.content = "";
            _items.addItem(expertItem);
            // EASTER adds a second row after the general treasure hunt row.
            if (String.indexOf(_expert, "EASTER") != -1) {
                expertItem = new ItemGVO(false);
                expertItem.name = "ExpertTreasureHuntEaster";
                expertItem.content = "";
                _items.addItem(expertItem);
            }
        }
        else if (String.indexOf(_expert, "ORIENTAL_TRADE") == 0)
        {
            expertItem = new ItemGVO(false);
            expertItem.name = "ExpertOrientalTrader";
            expertItem.content = "";
            _items.addItem(expertItem);
        }
    }

    /// <summary>
    /// Builds the display text for one row, picking the format from the row name. It returns ""
    /// when the text is meant to stay hidden, and callers drop those rows.
    /// </summary>
    public static string getEffectText(ItemGVO data){
        string result="";
        // These are the content's ":"-separated values, read by the Workyard cases.
        Array values = String.split(data.content, ":");
        switch(data.name){
        case "AddGood":
        case "AddCoins":
        case "AddRubies":
        case "AddGenericCurrency":
        case "AddXP":
            // For example, a row from "AddGood:Wood:5" has amount 5 and gives "+5". The good name
            // in the content is not used here.
            result="+" + data.amount;
            break;
        case "ShipUpkeep":
            // Shown with a leading minus to mark a cost.
            result="-" + data.content;
            break;
        case "BuildBuildingSpecial":
            result=lm.getText("ITE", data.content);
            break;
        case "BuildBuildingLevel":
            result=lm.getText("ITE", "BuildBuildingLevel", new Array(data.content));
            break;
        case "WorkyardBuff":
        case "WorkyardOutput":
            // Content "a:b" supplies a and the duration of b seconds. For example, "2:30" passes
            // "2" and the formatted 30000 ms.
            result=lm.getText("ITE", data.name, new Array(values[0], lm.formatDuration(Misc.ParseInt((string)values[1]) * 1000, 0)));
            break;
        case "WorkyardBuffFriend":
            // The friend variant shows 1.5 times the duration, for example 60 seconds becomes
            // 90000 ms.
            float multiplier = 1.5f;
            result=lm.getText("ITE", "WorkyardBuffFriend", new Array(lm.formatDuration(Misc.ParseInt(values[1]) * 1000 * multiplier,0)));
            break;
        case "MonumentBuff":
        case "MonumentTime":
            // The content is whole seconds, converted to milliseconds.
            result=lm.formatDuration(Misc.ParseInt(data.content) * 1000);
            break;
        case "MonumentFriendHelp":
        case "MonumentUnlockHelper":
            result=data.content;
            break;
        case "AddBoughtAscensionRights":
            result=lm.getText("ITE", "AddBoughtAscensionRights", new Array(data.content, data.amount));
            break;
        case "IncreaseWarehouseCapacity":
        case "IncreaseCoinsLimit":
            // Reads the number after the first ":". The MaxCoins branch of getHelperData builds
            // the content in the form "IncreaseCoinsLimit:N" for this.
            result=lm.getText("ITE", data.name, new Array(lm.formatNumber(Misc.ParseInt(String.split(data.content, ":")[1]))));
            break;
        case "limitCooldown":
            // Here the content is the text key and the amount holds the seconds.
            result=lm.getText("ITE", data.content, new Array(lm.formatDuration(data.amount * 1000)));
            break;
        case "StartQuestpool":
        case "BuildBuilding":
        case "BuildBuildingRange":
        case "BuildBuildingPopulation":
            result=lm.getText("ITE", data.name, new Array(data.content));
            break;
        case "BuildBuildingUpkeep":
            int upkeep = Misc.ParseInt(data.content);
            // Reverses the goods scaling that getHelperData left in the stored upkeep.
            upkeep /= GameSettingsVO.GOODS_MULTIPLIER;
            result=lm.getText("ITE", data.name, new Array("" + upkeep));
            break;
        case "FillUpInputStorage":
            // Needs at least three ":"-separated values, and uses the second and third.
            result=lm.getText("ITE", data.name, new Array(String.split(data.content, ":")[1], String.split(data.content, ":")[2]));
            break;
        case "IncreaseShipPoints":
            result=lm.getText("ITE", data.name, new Array(String.split(data.content, ":")[2]));
            break;
        case "IncreaseItemLimit":
            result=lm.getText("ITE", data.name, String.split(data.content, ":"));
            break;
        case "ShipTask":
            // Looks up the second value in the "ITL" category, not "ITE".
            result=lm.getText("ITL", (string)String.split(data.content, ":")[1]);
            break;
        case "ConstructionTarget":
            result=lm.getText("ITE", data.name, new Array(String.split(data.content, ":")[1]));
            break;
        default:
            // The prefix checks run in this order: "Text", then Ship/Expert/Island, then "Pop",
            // then everything else.
            if (String.indexOf(data.name, "Text") == 0) {
                if (data.name == "TextEmpty") {
                    // An empty result makes getLocalizedEffectTextsFromHelperData drop this row.
                    result="";
                } else {
                    // The second and third content values are the key and the argument in the
                    // "TTE" category.
                    result=lm.getText("TTE", (string)String.split(data.content, ":")[1], new Array(String.split(data.content, ":")[2]));
                }
            } else if (String.indexOf(data.name, "Ship") == 0 || String.indexOf(data.name, "Expert") == 0 || String.indexOf(data.name, "Island") == 0) {
                // Only the part of the content before the first ":" is passed, for example "+N"
                // for ShipCapacity or a formatted duration for ShipTravelTime.
                result=lm.getText("ITE", data.name, new Array(String.split(data.content, ":")[0]));
            } else if (String.indexOf(data.name, "Pop") == 0) {
                // Drops the three-letter prefix and looks up the rest in "LAB", for example
                // "PopXyz" becomes "Xyz".
                result=lm.getText("LAB", String.substring(data.name, 3), String.split(data.content, ":"));
            } else {
                // The fallback passes every ":"-separated value of the content as an argument.
                result=lm.getText("ITE", data.name, String.split(data.content, ":"));
            }
            break;
        }
        return result;
    }
    /// <summary>
    /// Maps a row to an icon or asset name, mostly by its name. It returns null when the row should
    /// have no icon.
    /// </summary>
    public static string getEffectIconName(ItemGVO data){
        switch (data.name){
            case "BuildBuilding":
                return "buildings/" + data.content;
            case "BuildBuildingSpecial":
                return data.displayIcon;
            case "BuildBuildingUpkeep":
                return "buildings_cost";
            case "BuildBuildingRange":
                return "icon_influence_area";
            case "BuildBuildingPopulation":
                return "inhabitants";
            case "WorkyardBuff":
            case "WorkyardOutput":
            case "WorkyardBuffFriend":
                return "increase_production";
            case "MonumentBuff":
            case "MonumentTime":
                return "active_quests";
            case "ShipUpkeep":
                return "buildings_cost";
            case "IncreaseCoinsLimit":
                return "money_cap";
            case "IncreaseShipPoints":
                return "icon_shiplimit01";
            case "ProductionItem":
                return "building_material";
            case "AddBoughtAscensionRights":
                // The checks go in order Peasant, Citizen, Patrician, and the first match wins. If
                // none match, control leaves the switch and the method returns null.
                if (String.indexOf(data.content, "Peasant") != -1)
                     return  "citizen_ascension_rights";
                else if (String.indexOf(data.content, "Citizen") != -1)
                    return  "patrician_ascension_rights";
                else if (String.indexOf(data.content, "Patrician") != -1)
                    return  "noblemen_ascension_rights";
                break;
            case "FillUpInputStorage":
                // The second ":"-separated value of the content names the good.
                return AssetManager.getGoodIconName((string)String.split(data.content, ":")[1], true);
            case "MonumentFriendHelp":
                return "options_menu_icon_account";
            case "AddGood":
            case "AddShip":
            case "AddCoins":
            case "AddAscensionRights":
            case "AddGenericCurrency":
            case "AddRubies":
            case "AddXP":
                // The reward icon depends on both the type and the content, for example the good's
                // name for AddGood.
                return AssetManager.getRewardIconName(data.name, data.content);
            case "MonumentUnlockHelper":
                return AssetManager.getGoodIconName("HardCurrency", true);
            case "ModifyInfluenceAreaRadius":
                return "icon_influence_area";
            case "ChangeAttractionArea":
                return "inhabitants";
            default:
                if (String.indexOf(data.name, "Ship") == 0)
                {
                    // The comparison is case-insensitive so that both ShipTravelTime and
                    // ShipTraveltime rows get the travel-time icon.
                    if (String.indexOf(String.toLowerCase(data.name), "shiptraveltime") == 0) {
                        return "travel_time_prefab";
                    }
                    if (String.indexOf(data.name, "ShipSize") == 0) {
                        return "ship_capacity_prefab";
                    }
                    if (String.indexOf(data.name, "ShipCapacity") == 0) {
                        return "ship_capacity_prefab";
                    }
                    // Any other name starting with "Ship", such as ShipSlotGeneral or ShipUpkeep
                    // here, gets the generic ship icon.
                    return "ship_ocean";
                }
                if (String.indexOf(data.name, "Expert") == 0) {
                    return "ship_task_tool_prefab";
                }
                if (String.indexOf(data.name, "Island") == 0) {
                    // Checked in order: Size, Fertility, Deposit. An island row matching none of
                    // them, such as IslandItem, falls back to the fertility icon.
                    if (String.indexOf(data.name, "Size") != -1) {
                        return "island_size";
                    }
                    if (String.indexOf(data.name, "Fertility") != -1) {
                        return "island_fertility_prefab";
                    }
                    if (String.indexOf(data.name, "Deposit") != -1) {
                        return "island_deposit";
                    }
                    return "island_fertility_prefab";
                };
                if (String.indexOf(data.name, "TreasureHunt") == 0) {
                    return "treasure_box01";
                };
                // Unlike getEffectText, this matches "Text" anywhere in the name, and picks the
                // icon from the first content value.
                if (String.indexOf(data.name, "Text") != -1) {
                    if ((string)String.split(data.content, ":")[0] == "TextFail") {
                        return "close";
                    }
                    if ((string)String.split(data.content, ":")[0] == "TextSuccess") {
                        return "ok";
                    }
                    return null;
                };
                if (data.icon != null && String.indexOf(data.icon, "Upgrade") == 0) {
                    // Strips the seven-character "Upgrade" prefix, for example "UpgradeFoo" gives
                    // "Foo".
                    return (String.substring(data.icon, 7));
                };
                // Rows without a displayIcon get no icon. The rows built by getHelperData never
                // set displayIcon, so they reach this point with none set.
                if (data.displayIcon == null || data.displayIcon=="" ) {
                    return null;
                }
                return AssetManager.getRewardIconName(data.name, data.content);
        }
        return null;
    }

    /// <summary>
    /// Returns the parsed rows as a plain list. It is empty when the item's content is empty.
    /// </summary>
    public static List<object> getEffects(ItemGVO item){
        return getHelperData(item).getInternalList();
    }
    public static List<object> getEffects(ShopItemGVO shopItem){
        // Passes itemDescriptions to the parser. getHelperData only parses it when it is an
        // ItemGVO or a string, and otherwise returns an empty list.
        return getHelperData(shopItem.itemDescriptions).getInternalList();
    }
    public static List<object> getEffects(ProductionItemVO prod){
        // getHelperData turns a ProductionItemVO into empty content, so this returns an empty
        // list.
        return getHelperData(prod).getInternalList();
    }
    public static List<string> getLocalizedEffectTextsFrom(ItemGVO item){
        ArrayList helperData = getHelperData(item);
        return getLocalizedEffectTextsFromHelperData(helperData);
    }
    public static List<string> getLocalizedEffectTextsFrom(ShopItemGVO shopItem){
        ArrayList helperData = getHelperData(shopItem.itemDescriptions);
        return getLocalizedEffectTextsFromHelperData(helperData);
    }
    public static List<string> getLocalizedEffectTextsFrom(ProductionItemVO prod){
        ArrayList helperData = getHelperData(prod);
        return getLocalizedEffectTextsFromHelperData(helperData);
    }
    /// <summary>
    /// Converts each row to text in the same order and keeps only non-empty texts, so the result
    /// can be shorter than the list of rows.
    /// </summary>
    private static List<string> getLocalizedEffectTextsFromHelperData(ArrayList helperData){
        List<string> result= new List<string>();
        foreach(ItemGVO effect in helperData.getInternalList()){
            string effectText = getEffectText(effect);
            if (effectText == "") // hidden content check
            {
                continue;
            }
            result.Add(effectText);
        }
        return result;
    }
    #region OLD
    /// <summary>
    /// Alternative parser. It first turns an ItemGVO or ProductionItemVO into a vector of ItemGVO
    /// rows, then expands the AddShip, ShipTask and Island rows into several display rows and
    /// passes the others through with a displayIcon filled in.
    /// </summary>
    private static ArrayList getHelperDataOld(object value)
    {
        if (value is ItemGVO)
        {
            value = handleItemGVO(value);
        }

        if (value is ProductionItemVO)
        {
            value = handleProductionItemVo(value);
        }

        ArrayList arrDataList = new ArrayList();
        // Any input not converted above must already be a Vector of ItemGVO, because the cast here
        // assumes it.
        for (int i = 0; i < ((Vector<ItemGVO>)value).length; i++)
        {
            ItemGVO helper = ((Vector<ItemGVO>)value)[i];
            ItemGVO icon = null;
            Array parameters = null;

            // Matches when the content starts with "AddShip". handleItemGVO builds an 8-part
            // content for short AddShip entries, so in that case the stats come from its fields.
            if (String.indexOf(helper.content, "AddShip") == 0)
            {
                Array shipParameters = String.split(helper.content, ":");
                ShipDefinitionVO ship = GameSettingsVO.getShipDefinitionForName(shipParameters[1] as string);

                float shipCargo;
                int shipTravelTime;
                int shipSlotGeneral;
                int upkeep;
                if (shipParameters.length < 8)
                {
                    shipCargo = (float)(ship.capacity / GameSettingsVO.GOODS_MULTIPLIER);
                    shipTravelTime = ship.speed;
                    shipSlotGeneral = ship.generalSlots;
                    upkeep = (int)(ship.upkeep / GameSettingsVO.GOODS_MULTIPLIER);
                }
                else
                {
                    // ParseFloatFromString keeps only digits and dots, so suffixes in these parts
                    // are ignored.
                    shipCargo = ParseFloatFromString(shipParameters[2] as string);
                    shipTravelTime = (int)ParseFloatFromString(shipParameters[3] as string);
                    shipSlotGeneral = (int)ParseFloatFromString(shipParameters[4] as string);
                    upkeep = (int)ParseFloatFromString(shipParameters[7] as string);
                }

                icon = new ItemGVO(false);//size
                icon.content = "";
                icon.displayIcon = "ShipSize";
                icon.name = "ShipSize" + (ship.size.name);
                arrDataList.addItem(icon);

                getExpertItems(ship.taskType.name, arrDataList);

                icon = new ItemGVO(false);//capacity
                icon.name = "ShipCapacity";
                icon.displayIcon = "ShipCapacity";
                icon.content = "" + shipCargo;
                arrDataList.addItem(icon);

                icon = new ItemGVO(false);//traveltime
                icon.name = "ShipTravelTime";
                icon.displayIcon = "ShipTravelTime";
                icon.content = lm.formatDuration(shipTravelTime * 1000);
                arrDataList.addItem(icon);

                icon = new ItemGVO(false);//slot general
                icon.name = "ShipSlotGeneral";
                icon.displayIcon = "ShipSlotGeneral";
                icon.content = "" + shipSlotGeneral;
                arrDataList.addItem(icon);

                icon = new ItemGVO(false);//upkeep
                icon.name = "ShipUpkeep";
                icon.displayIcon = "ShipUpkeep";
                icon.content = "" + upkeep;
                arrDataList.addItem(icon);
            }
            else if (String.indexOf(helper.content, "ShipTask") == 0)
            {
                parameters = String.split(helper.content, ":");
                // Expected layout is "ShipTask:<task type>:<content>:<travel time>:<capacity>".
                // The task type selects the expert rows.
                string expert = String.split(helper.content, ":")[1] as string;

                icon = new ItemGVO(false);//expert
                icon.name = "Expert";
                icon.displayIcon = "Expert";
                icon.content = parameters[2] as string;
                arrDataList.addItem(icon);
                getExpertItems(expert, arrDataList);

                icon = new ItemGVO(false);//capacity
                icon.name = "ExpertCapacity";
                icon.displayIcon = "ShipCapacity";
                // Capacity is divided by GOODS_MULTIPLIER for display. The travel time below is
                // copied unformatted.
                icon.content = "" + (Misc.ParseInt(parameters[4] as string) / GameSettingsVO.GOODS_MULTIPLIER);
                arrDataList.addItem(icon);

                icon = new ItemGVO(false);//traveltime
                icon.name = "ExpertTravelTime";
                icon.displayIcon = "ShipTravelTime";
                icon.content = parameters[3] as string;
                arrDataList.addItem(icon);
            }
            else if (String.indexOf(helper.content, "Island") == 0)
            {
                // Split on "," rather than ":". Without a comma, part 0 is the whole content.
                parameters = String.split(helper.content, ",");
                icon = new ItemGVO(false);//island item
                icon.name = "IslandItem";
                icon.displayIcon = "IslandFertility";
                icon.content = "";
                arrDataList.addItem(icon);

                icon = new ItemGVO(false);//island size
                icon.name = (parameters[0] as string) + "Size";
                icon.displayIcon = "IslandSize";
                icon.content = "";
                arrDataList.addItem(icon);

                icon = new ItemGVO(false);//island fertility
                icon.name = (parameters[0] as string) + "Fertility";
                icon.displayIcon = "IslandFertility";
                icon.content = "";
                arrDataList.addItem(icon);

                icon = new ItemGVO(false);//island deposits
                icon.name = (parameters[0] as string) + "Deposit";
                icon.displayIcon = "IslandDeposit";
                icon.content = "";

                int depositNumber = 2;
                // Keeps adding deposit rows Deposit, Deposit2, Deposit3 and so on while the "ITE"
                // text for the current name does not start with "[". The first name that fails is
                // built but not added.
                while (String.charAt(lm.getText("ITE", icon.name), 0) != "[")
                {
                    arrDataList.addItem(icon);

                    icon = new ItemGVO(false);//island deposits
                    icon.name = (parameters[0] as string) + "Deposit" + depositNumber;
                    icon.displayIcon = "IslandDeposit";
                    icon.content = "";
                    depositNumber++;
                }
            }
            else
            {
                // Rows with no displayIcon use their name as the icon key, and ShipCargo is mapped
                // onto the capacity icon.
                if (E.isNullOrEmpty(helper.displayIcon))
                {
                    helper.displayIcon = helper.name;
                }

                if (helper.displayIcon == "ShipCargo")
                {
                    helper.displayIcon = "ShipCapacity";
                }

                arrDataList.addItem(helper);
            }
        }

        return arrDataList;
    }

    /// <summary>
    /// Copies an ItemGVO into a new one-element vector and normalises its name and content. The
    /// name is the content up to the first ":", or the whole content when there is no ":".
    /// </summary>
    private static object handleItemGVO(object value)
    {
        ItemGVO helpItem = value as ItemGVO;
        ItemGVO data = new ItemGVO(false);

        data.amount = helpItem.amount;
        data.displayIcon = helpItem.displayIcon;
        data.displayName = helpItem.displayName;
        data.icon = helpItem.icon;
        data.id = helpItem.id;
        data.quality = helpItem.quality;

        int parameterStartPosition = String.indexOf(helpItem.content, ":");

        data.name = parameterStartPosition >= 0 ? String.substr(helpItem.content, 0, parameterStartPosition) : helpItem.content;

        if (data.name == "AddShip")
        {
            // A short AddShip entry ("AddShip:<ship>") is expanded from the ship definition into
            // "AddShip:size:capacity:speed:generalSlots:epicSlots:taskType:upkeep". That has 8
            // parts, so getHelperDataOld reads the stats from the parts.
            if (String.split(helpItem.content, ":").Length < 3)
            {
                // Skips the 8 characters of "AddShip:" to get the ship name.
                ShipDefinitionVO def = GameSettingsVO.getShipDefinitionForName(String.substr(helpItem.content, 8));

                int capacity = (int)def.capacity;
                int speed = def.speed;
                int generalSlots = def.generalSlots;
                int epicSlots = def.epicSlots;
                string taskType = def.taskType.name;
                int upkeep = (int)(def.upkeep / GameSettingsVO.GOODS_MULTIPLIER);

                data.content = "AddShip:" + def.size.name + ":" + capacity + ":" + speed + ":" + generalSlots + ":" + epicSlots + ":" + taskType + ":" + upkeep;
            }
            else
            {
                data.content = helpItem.content;
            }
        }
        else if (helpItem.name == "Loottable")
        {
            data.name = helpItem.name;
            data.content = "loottable";
        }
        else if (helpItem.name == "ShipCargo")
        {
            data.name = "ShipCargo";
            data.content = helpItem.content;
            handleShipCapacity(data);
        }
        else if (helpItem.name == "ProductionItem")
        {
            data.content = helpItem.name;
        }
        else if (data.name != "ShipTask" && data.name != "Island")
        {
            // Keeps everything after the first ":". With no ":", indexOf gives -1, so the whole
            // content is kept.
            data.content = String.substr(helpItem.content, (String.indexOf(helpItem.content, ":") + 1));

            if (data.name == "ShipSpeed")
            {
                handleShipSpeed(data);
            }

            if (data.name == "ShipCapacity")
            {
                handleShipCapacity(data);
            }

            // For these names the original name and the full, unsplit content are restored,
            // undoing the split above.
            if (helpItem.name == "AddGood" ||
                helpItem.name == "AddCoins")
            {
                data.name = helpItem.name;
                data.content = helpItem.content;
            }
            else if (helpItem.name == "BuildBuilding")
            {
                // Prefers the icon found by IconFinder. If there is none, the content is used as
                // the displayIcon, but only when the item had no displayIcon already.
                string icon = IconFinder.getIconFromItemGVO(helpItem);
                data.name = helpItem.name;
                if (E.isNullOrEmpty(icon))
                {
                    if (E.isNullOrEmpty(data.displayIcon))
                    {
                        data.displayIcon = helpItem.content;
                    }
                }
                else
                {
                    data.icon = icon;
                    data.displayIcon = icon;
                }
            }
            else if (helpItem.name == "WorkyardProduction")
            {
                data.name = helpItem.name;
                data.content = helpItem.content;
            }
        }
        else
        {
            // ShipTask and Island contents are kept whole, so getHelperDataOld can match them by
            // their prefix.
            data.content = helpItem.content;
        }

        value = new Vector<ItemGVO>();
        (value as Vector<ItemGVO>).push(data);

        return value;
    }

    /// <summary>
    /// Builds at most one row from a production item's descriptions, with amount and quality fixed
    /// at 1.
    /// </summary>
    private static object handleProductionItemVo(object value)
    {
        ProductionItemVO helpItem = value as ProductionItemVO;
        ItemGVO data = new ItemGVO(false);
        data.amount = 1;
        data.displayIcon = helpItem.displayIcon;
        data.displayName = helpItem.displayName;
        data.icon = helpItem.displayIcon;
        data.id = helpItem.id;
        data.quality = 1;

        bool foundExpectedEntry = false;

        Vector<ItemDescriptionVO> descriptions = helpItem.itemDescriptions;
        // Each description overwrites the name and content of the same row, so the row ends up
        // with the last description's values as changed by the handlers.
        for (int i = 0; i < descriptions.length; i++)
        {
            ItemDescriptionVO description = descriptions[i];
            int parameterStartPosition = String.indexOf(description.content, ":");

            data.name = parameterStartPosition >= 0 ? String.substr(description.content, 0, parameterStartPosition) : description.content;
            data.content = String.substr(description.content, (String.indexOf(description.content, ":") + 1));

            // handleShipSpeed renames the row, so the ShipCapacity check right after it does not
            // match this description.
            if (data.name == "ShipSpeed")
            {
                foundExpectedEntry = true;
                handleShipSpeed(data);
            }

            if (data.name == "ShipCapacity")
            {
                foundExpectedEntry = true;
                handleShipCapacity(data);
            }
            else if (data.name == "WorkyardProduction")
            {
                foundExpectedEntry = true;
            }
        }

        value = new Vector<ItemGVO>();
        // The row is returned only if some description was ShipSpeed, ShipCapacity or
        // WorkyardProduction. Otherwise the vector is empty.
        if (foundExpectedEntry)
        {
            (value as Vector<ItemGVO>).push(data);
        }

        return value;
    }

    /// <summary>
    /// Renames the row to ShipTravelTime and drops the last three characters of the content, for
    /// example "1500" becomes "1".
    /// </summary>
    private static void handleShipSpeed(ItemGVO helper)
    {
        helper.name = "ShipTravelTime";
        helper.displayIcon = "ShipTravelTime";
        helper.content = String.substr(helper.content, 0, (helper.content.Length - 3));
    }

    /// <summary>
    /// Cuts the content to the length that countDigits gives and points the displayIcon at the
    /// capacity icon.
    /// </summary>
    private static void handleShipCapacity(ItemGVO helper)
    {
        helper.content = String.substr(helper.content, 0, E.countDigits(helper.content));
        helper.displayIcon = "ShipCapacity";
    }

    /// <summary>
    /// Keeps only digit and dot characters and parses them, for example "12.5x" gives 12.5 and "-3"
    /// gives 3. With no such characters it returns 0.
    /// </summary>
    private static float ParseFloatFromString(string str)
    {
        string returnVal = "";
        for (int i = 0; i < str.Length; i++)
        {
            if (char.IsDigit(str[i]) || str[i] == '.')
            {
                returnVal += str[i];
            }
        }
        if (returnVal.Length > 0)
        {
            return float.Parse(returnVal);
        }
        return 0;
    }
    #endregion // OLD
}
