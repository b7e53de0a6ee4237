/*
 * Decides whether an item may be applied to a building, deposit or ship, whether two items may
 * share a stack, and builds the pipe-separated content strings that describe what an item or loot
 * table grants. isAppliable is the entry point for placement. It runs general checks on the item
 * and its target, then dispatches on the item definition's target type to the private
 * checkApplianceFor helpers or to isAppliableOnShip. Its result is an untyped Object: either an
 * ErrorCodes value or a success value, which is mostly a TargetType but for some residence, public
 * and decoration checks is the BuildingVO itself, so callers must tell these apart. canBeStacked
 * narrows to canDataBeStacked, which relies on checkParameter and checkActionValues, while
 * creatContentString and creatContentStringForLoottable call each other to expand nested loot
 * tables, with every member static and reading shared game state through global.ui and
 * GameSettingsVO.
 */
using flash;
using flash.display;

using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.loottable;
using com.alvoria.anno.nlib;
using com.alvoria.anno.population;
using com.alvoria.anno.ship;
using com.alvoria.anno.task;
using com.alvoria.anno.zone;
using com.alvoria.anno.go;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.item
{
    /// <summary>
    /// Holds only static members, so every call reads the item, the target and the global game
    /// state afresh; the one piece of mutable state is the citizenName field.
    /// </summary>
    public class ItemController : Object
    {
        private const string PARAMETER_INDICATOR = "#";

        /// <summary>
        /// Written by checkApplianceForResidence with the item's citizen parameter just before that
        /// value is passed to checkAddInhabitants; being static and shared, it keeps whatever the
        /// most recent residence check stored.
        /// </summary>
        private static string citizenName = null;


        /// <summary>
        /// Checks run in a fixed order and the first failure wins: an item already attached is
        /// rejected first, then the AddEffect tag rule, exclusivity, a running production, and
        /// finally the target-type specific checks. _componentVO may be null, and each branch that
        /// needs a building then reports ITEM_APPLIANCE_NO_BUILDING_PRESENT.
        /// componentController_Island is only forwarded to the residence, public and decoration
        /// helpers.
        /// </summary>
        public static Object isAppliable(ComponentController componentController_Island, ItemVO _itemVO, ComponentVO _componentVO)
        {
            ItemDefinitionVO itemDefinitionVO = _itemVO.getItemDefinitionVO();
            BuildingVO targetBuildingVO;
            ShipVO targetShipVO;
            string tentativeTargetName;

            // A positive parentEntityNr means the item already hangs under some entity and cannot
            // be applied again; zero or negative counts as free.
            if (_itemVO.parentEntityNr > 0)
            {
                return ErrorCodes.ITEM_APPLIANCE_ITEM_IS_ALREADY_IN_USE;
            }
            // Set once an AddEffect action is found; it later gates the exclusivity checks.
            bool isBuildingBuff = false;
            // Because of the break below, only the first AddEffect action is examined. Items
            // without any AddEffect action leave isBuildingBuff false and skip the exclusivity
            // block entirely.
            foreach (ActionVO action in _itemVO.getItemDefinitionVO().actions)
            {
                if (action.actionDefinitionId == 6) // AddEffect
                {
                    isBuildingBuff = true;
                    targetBuildingVO = _componentVO as BuildingVO;
                    // Masks the building definition's tag bits with the forbidaddeffectitem bit; a
                    // null or non-building target skips this test.
                    if (targetBuildingVO != null && Object.@bool(targetBuildingVO.buildingDefinition.tag & TagBits.forbidaddeffectitem.mBit))
                    {
                        // The exemption needs both a Building target type and a targetName
                        // parameter equal to this very building's name; any other AddEffect item
                        // on such a tagged building is rejected.
                        if (_itemVO.getItemDefinitionVO().targetType == TargetType.Building && _itemVO.getParameter("targetName") == targetBuildingVO.getBuildingName())
                        {
                            // this building has a tag forbidaddeffectitem
                            // but we can actualy put this item on anyway
                        }
                        else
                        {
                            return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET;
                        }
                    }
                    break;
                }
            }
            // An exclusive buff must be the only non-system effect on its building: the target may
            // neither show the Buffed info layer nor have any child item that is not a system
            // item.
            if (isBuildingBuff && itemDefinitionVO.exclusive)
            {
                if (Object.AreEqual(_componentVO, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;
                }
                targetBuildingVO = _componentVO as BuildingVO;
                if (targetBuildingVO != null)
                {
                    // A BuildingVO may have no visual Building, in which case the info-layer check
                    // is skipped and only the child items below decide.
                    Building building = BuildingController.getBuildingFromComponent(targetBuildingVO);
                    if (building != null)
                    {
                        if (building.mInfoLayerGO.hasInfoLayer(InfoLayerType.Buffed))
                        {
                            return ErrorCodes.ITEM_APPLIANCE_HAS_EFFECTS;
                        }
                    }
                }

                // Children are read from the UI's main component controller, whereas
                // isAppliableOnShip reads a ship's children from the zone controller.
                Vector<ComponentVO> childItems = global.ui.mComponentController.getChildren(ComponentTypes.ITEM, _componentVO.entityNr);
                foreach (ComponentVO childItem in childItems)
                {
                    ItemVO item = childItem as ItemVO;
                    if (!item.systemItem)
                    {
                        return ErrorCodes.ITEM_APPLIANCE_HAS_EFFECTS;
                    }
                }
            }
            ItemCategory category = itemDefinitionVO.category;
            // A production buff is refused while the target has an ITEM_PRODUCTION child, whatever
            // the target type.
            if (category == ItemCategory.ITEM_PRODUCTION_BUFF)
            {
                if (Object.AreEqual(_componentVO, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;
                }
                ComponentVO runningProduction = global.ui.mComponentController.getChild(ComponentTypes.ITEM_PRODUCTION, _componentVO.entityNr);
                if (runningProduction != null)
                {
                    return ErrorCodes.ITEM_APPLIANCE_TARGET_IS_PRODUCING;
                }
            }

            // Every branch below returns either an error code or a success value; a target type
            // not listed here ends in GENERAL_ERROR.
            TargetType targetType = _itemVO.data.getItemDefinition().targetType;
            if (Object.AreEqual(targetType, TargetType.Building))
            {
                targetBuildingVO = _componentVO as BuildingVO;
                if (Object.AreEqual(targetBuildingVO, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;
                }
                tentativeTargetName = _itemVO.getParameter("targetName");
                // A missing targetName parameter accepts any building; when present, it must equal
                // the building definition name exactly.
                if (tentativeTargetName != null && targetBuildingVO.buildingDefinition.name != tentativeTargetName)
                {
                    return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGNAME;
                }
                return TargetType.Building;
            }
            else if (Object.AreEqual(targetType, TargetType.BuildingType))
            {
                targetBuildingVO = _componentVO as BuildingVO;
                if (Object.AreEqual(targetBuildingVO, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;
                }
                tentativeTargetName = _itemVO.getParameter("targetName");
                // targetName selects the category check. A null or unlisted name matches no case
                // and falls through to the generic Building success, so such items pass without
                // any building type check.
                switch (tentativeTargetName)
                {
                    case "Public":
                        return checkApplianceForPublic(componentController_Island, targetBuildingVO, _itemVO);
                    case "Residence":
                        return checkApplianceForResidence(componentController_Island, targetBuildingVO, _itemVO);
                    case "Workyard":
                        return checkApplianceForWorkyard(targetBuildingVO);
                    case "DistributionHouse":
                        return checkApplianceForWarehouse(targetBuildingVO);
                    case "StorageIncreaser":
                        return checkApplianceForStorageIncreaser(targetBuildingVO);
                    case "Monument":
                        return checkApplianceForMonument(targetBuildingVO);
                    case "InputResourceMatch":
                        return checkApplianceForContentInputResource(targetBuildingVO, _itemVO);
                    case "Decoration":
                    case "AttractionDecoration":
                        return checkApplianceForDecorations(componentController_Island, targetBuildingVO, _itemVO);
                }
                return TargetType.Building;
            }
            else if (Object.AreEqual(targetType, TargetType.Deposit))
            {
                targetBuildingVO = _componentVO as BuildingVO;
                if (Object.AreEqual(targetBuildingVO, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;
                }
                // The deposit is taken from the iso map cell at the building's grid position, so
                // the item only applies when that cell holds a deposit.
                go.Deposit targetDepositVO = global.ui.mIsoDataMap.mIsoMap_list[targetBuildingVO.gridPos].mDeposit;
                if (Object.AreEqual(targetDepositVO, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;
                }
                return checkApplianceForDeposit(targetDepositVO, _itemVO);
            }
            else if (Object.AreEqual(targetType, TargetType.Ship))
            {
                // A target that is not a ship yields ILLEGAL_ITEM_FOR_TARGET rather than the
                // no-building code used by the other branches.
                targetShipVO = _componentVO as ShipVO;
                if (Object.AreEqual(targetShipVO, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET;
                }
                return isAppliableOnShip(_itemVO, targetShipVO);
            }
            else if (Object.AreEqual(targetType, TargetType.MonumentModifierSlot))
            {
                targetBuildingVO = _componentVO as BuildingVO;
                if (Object.AreEqual(targetBuildingVO, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;
                }
                // Both monument slot target types require a Monument building; any other building
                // type is an illegal target rather than a type mismatch.
                if (targetBuildingVO.buildingDefinition.type != BuildingType.Monument)
                {
                    return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_TARGET;
                }
                tentativeTargetName = _itemVO.getParameter("targetName");
                // The targetName parameter names the modification slot to look up on this
                // monument; a null result is rejected as an illegal target.
                com.alvoria.anno.monument.MonumentModificationSlotVO monumentModificationSlot = MonumentProxy.getInstance().getMonumentModificationSlot(targetBuildingVO, tentativeTargetName);
                if (Object.AreEqual(monumentModificationSlot, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_TARGET;
                }
                return TargetType.Building;
            }
            else if (Object.AreEqual(targetType, TargetType.MonumentConstructorSlot))
            {
                // Constructor-slot items only require a Monument building; unlike modifier slots,
                // no slot name is checked.
                targetBuildingVO = _componentVO as BuildingVO;
                if (Object.AreEqual(targetBuildingVO, null))
                {
                    return ErrorCodes.ITEM_APPLIANCE_NO_BUILDING_PRESENT;
                }
                if (targetBuildingVO.buildingDefinition.type != BuildingType.Monument)
                {
                    return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_TARGET;
                }
                return TargetType.Building;
            }
            return ErrorCodes.GENERAL_ERROR;
		}


        /// <summary>
        /// Validation order: expert rules for the ship's current task, then the item's ship item
        /// type and the ship's definition, then whether a task is running for the ship, and finally
        /// free slots for the item's category. Success returns TargetType.Ship; every failure
        /// returns an ErrorCodes value.
        /// </summary>
        public static Object isAppliableOnShip(ItemVO _itemVO, ShipVO _shipVO)
        {
            ItemDefinitionVO gameObjectDefinition = _itemVO.getItemDefinitionVO();
            // Without a task, at least one AddEffect action must carry a non-null field_name
            // value; if none does, the item is treated as needing an expert the ship does not
            // have.
            if (Object.AreEqual(_shipVO.visualShip.task, TaskType.NONE) == true)//Not on a task (expidition for example)
            {
                bool actionPresent = false;
                foreach (ActionVO itemAction in gameObjectDefinition.actions)//since there is no expert, we have to look if the item has
                {                                                            //any action which doesn't need an expert
                    if (itemAction.actionDefinitionId != 6)
                    {
                        continue;
                    }
                    string fieldName = _itemVO.getValue(itemAction, "field_name");
                    actionPresent = Object.AreNotEqual(fieldName, null);
                    if (actionPresent == true)
                    {
                        break;//We already found out that there is an action which doesn't need experts
                    }
                }
                if (actionPresent == false)
                {
                    return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_SHIP_HAS_NO_EXPERT;//No experts, illegal
                }
            }
            else
            {
                // With a task set, every AddEffect action's field must be allowed either without a
                // task or for the ship's current task; the first action allowed by neither rejects
                // the item.
                foreach (ActionVO itemAction in gameObjectDefinition.actions)
                {
                    if (itemAction.actionDefinitionId != 6)
                    {
                        continue;
                    }
                    if (ShipController.isAllowed(TaskType.NONE, _itemVO.getValue(itemAction, "field_name")) == false &&
                        ShipController.isAllowed(_shipVO.visualShip.task, _itemVO.getValue(itemAction, "field_name")) == false)
                    {
                        return ErrorCodes.ITEM_APPLIANCE_ITEM_IS_NOT_ALLOWED_FOR_THAT_EXPERT;
                    }
                }
            }
            // Items that map to no ship item type cannot be placed on ships at all, and a ship
            // whose definition cannot be resolved rejects every item in the same way.
            ShipItemType itemType = ShipController.getItemType(_itemVO);
            if (itemType == null)
            {
                return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET;
            }
            ShipDefinitionVO shipDefinition = GameSettingsVO.getShipDefinition(_shipVO.visualShip.definitionId);
            if (shipDefinition == null)
            {
                return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_ITEM_FOR_TARGET;
            }
            // A task found for the ship's entity number blocks the item even when slots are free.
            if (null != ShipController.getTaskForShip(_shipVO.entityNr))
            {
                return ErrorCodes.ITEM_APPLIANCE_TARGET_IS_IN_USE;
            }

            // Counts the ship's child items of the same ship item type as the new item. For
            // example, with generalSlots of 2 and two GENERAL items already attached, the count 2
            // is not below 2 and the item is rejected.
            int currentItemsOfCategory = 0;
            Vector<ComponentVO> childItems = global.ui.mComponentController_Zone.getChildren(ComponentTypes.ITEM, _shipVO.entityNr);
            foreach (ComponentVO childItem in childItems)
            {
                ItemVO itemVO = childItem as ItemVO;
                ShipItemType type = ShipController.getItemType(itemVO);
                if (Object.AreEqual(type, itemType))
                {
                    currentItemsOfCategory++;
                }
            }

            if (Object.AreEqual(itemType, ShipItemType.EPIC))
            {
                if (currentItemsOfCategory < shipDefinition.epicSlots)
                {
                    return TargetType.Ship;
                }
            }
            else if (Object.AreEqual(itemType, ShipItemType.GENERAL))
            {
                // GENERAL items additionally require a ship with a task, even when a slot is free.
                if (Object.AreEqual(_shipVO.visualShip.task, TaskType.NONE) == true)//Not on a task (expidition for example)
                {
                    return ErrorCodes.ITEM_APPLIANCE_ILLEGAL_SHIP_HAS_NO_EXPERT;
                }
                if (currentItemsOfCategory < shipDefinition.generalSlots)
                {
                    return TargetType.Ship;
                }
            }
            else if (Object.AreEqual(itemType, ShipItemType.SKILL))
            {
                if (currentItemsOfCategory < shipDefinition.skillSlots)
                {
                    return TargetType.Ship;
                }
            }
            // Reached when the category is full, and also for any ship item type outside EPIC,
            // GENERAL and SKILL, which therefore always reports too many items.
            return ErrorCodes.ITEM_APPLIANCE_TOO_MUCH_ITEMS_OF_SAME_CATEGORY;
        }


        /// <summary>
        /// Succeeds with the BuildingVO itself, not TargetType.Building, when the AddInhabitant
        /// check passes or an AddEffect action is found; if neither action exists, the result stays
        /// TargetType.Building. The loop stops at the first result that differs from
        /// TargetType.Building, so a civ level mismatch ends it with that error.
        /// </summary>
        private static Object checkApplianceForResidence(ComponentController componentController_Island, BuildingVO _buildingVO, ItemVO _itemVO)
        {
            Object returnValue = null;
            if (_buildingVO.buildingDefinition.type != BuildingType.Residence)
            {
                return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;
            }
            returnValue = TargetType.Building;
            foreach (ActionVO itemAction in _itemVO.getItemDefinitionVO().actions)
            {
                string actionName = itemAction.getActionDefinition().name;
                switch (actionName)
                {
                    case "AddInhabitant":
                        // Stores the citizen parameter in the shared static field before it is
                        // checked.
                        citizenName = _itemVO.getParameter("citizen");
                        returnValue = checkAddInhabitants(componentController_Island, _buildingVO, citizenName, _itemVO);
                        break;
                    case "AddEffect":
                        return _buildingVO;
                    default:
                        break;
                }
                if (returnValue != TargetType.Building)
                {
                    break;
                }
            }
			return returnValue;
		}


        /// <summary>
        /// Same scheme as the residence check but without inhabitants: a Public building whose item
        /// has an AddEffect action yields the BuildingVO, and otherwise TargetType.Building.
        /// </summary>
        private static Object checkApplianceForPublic(ComponentController componentController_Island, BuildingVO _buildingVO, ItemVO _itemVO)
        {
            Object returnValue = null;
            if (_buildingVO.buildingDefinition.type != BuildingType.Public)
            {
                return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;
            }
            returnValue = TargetType.Building;
            foreach (ActionVO itemAction in _itemVO.getItemDefinitionVO().actions)
            {
                string actionName = itemAction.getActionDefinition().name;
                switch (actionName)
                {
                    case "AddEffect":
                        return _buildingVO;
                    default:
                        break;
                }
                if (returnValue != TargetType.Building)
                {
                    break;
                }
            }
			return returnValue;
		}


        /// <summary>
        /// Accepts both Decoration and AttractionDecoration buildings, matching the two switch
        /// labels in isAppliable that route here; the result rules are the same as for public
        /// buildings.
        /// </summary>
        private static Object checkApplianceForDecorations(ComponentController componentController_Island, BuildingVO _buildingVO, ItemVO _itemVO)
        {
            Object returnValue = null;
            if (_buildingVO.buildingDefinition.type != BuildingType.Decoration && _buildingVO.buildingDefinition.type != BuildingType.AttractionDecoration)
            {
                return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;
            }
            returnValue = TargetType.Building;
            foreach (ActionVO itemAction in _itemVO.getItemDefinitionVO().actions)
            {
                string actionName = itemAction.getActionDefinition().name;
                switch (actionName)
                {
                    case "AddEffect":
                        return _buildingVO;
                    default:
                        break;
                }
                if (returnValue != TargetType.Building)
                {
                    break;
                }
            }
			return returnValue;
		}



		
		/// <summary>
		/// The literal citizen name Any skips the civilization check. Any other name is turned into
		/// a civ level id that must equal the level of the building's current inhabitants. Success
		/// returns the BuildingVO.
		/// </summary>
		private static Object checkAddInhabitants(ComponentController componentController_Island, BuildingVO _buildingVO, string citizenName, ItemVO _itemVO)
        {
            if (citizenName != "Any")
            {
                InhabitantVO inhab = _buildingVO.getInhabitants();
                if (GameSettingsVO.getCivLevelID(citizenName) != inhab.civLevel)
                {
                    return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_CIVLEVEL;
                }
            }
			return _buildingVO;
		}


        /// <summary>
        /// Unlike the three checks below, this one needs no visible island.
        /// </summary>
        private static Object checkApplianceForWorkyard(BuildingVO buildingVO)
        {
            if (buildingVO.buildingDefinition.type == BuildingType.Workyard)
            {
                return TargetType.Building;
            }
            else
            {
                return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;
            }
        }


        private static Object checkApplianceForWarehouse(BuildingVO buildingVO)
        {
            // Island ids below 1 are treated as no visible island, and this is checked before the
            // building type.
            if (global.ui.mVisibleIslandId < 1)
            {
                return ErrorCodes.ITEM_APPLIANCE_MISSING_ISLAND;
            }
            if (buildingVO.buildingDefinition.type == BuildingType.DistributionHouse)
            {
                return TargetType.Building;
            }
            else
            {
                return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;
            }
        }


        private static Object checkApplianceForStorageIncreaser(BuildingVO buildingVO)
        {
            if (global.ui.mVisibleIslandId < 1)
            {
                return ErrorCodes.ITEM_APPLIANCE_MISSING_ISLAND;
            }
            if (buildingVO.buildingDefinition.type == BuildingType.StorageIncreaser)
            {
                return TargetType.Building;
            }
            else
            {
                return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;
            }
        }


        private static Object checkApplianceForMonument(BuildingVO buildingVO)
        {
            if (global.ui.mVisibleIslandId < 1)
            {
                return ErrorCodes.ITEM_APPLIANCE_MISSING_ISLAND;
            }
            if (buildingVO.buildingDefinition.type == BuildingType.Monument)
            {
                return TargetType.Building;
            }
            else
            {
                return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;
            }
        }


        /// <summary>
        /// The good parameter must name one of the input goods of the building's production
        /// definition. A building without a resolvable production definition, or with no matching
        /// input, returns MISMATCHING_BUILDINGTYPE.
        /// </summary>
        private static Object checkApplianceForContentInputResource(BuildingVO buildingVO, ItemVO _itemVO)
        {
            if (global.ui.mVisibleIslandId < 1)
            {
                return ErrorCodes.ITEM_APPLIANCE_MISSING_ISLAND;
            }
            string goodName = _itemVO.getParameter("good");
            // get productionDefinition
            com.alvoria.anno.production.ProductionDefinitionVO tProductionDefinitionVO = GameSettingsVO.getProductionDefinitionVO(buildingVO.productionID);
            if (tProductionDefinitionVO != null)
            {
                foreach (com.alvoria.anno.good.GoodVO inputGood in tProductionDefinitionVO.inputGoodList)
                {
                    if (inputGood.goodDefinition.name == goodName)
                    {
                        return TargetType.Building;
                    }
                }
            }
            return ErrorCodes.ITEM_APPLIANCE_MISMATCHING_BUILDINGTYPE;
        }


        /// <summary>
        /// Each FillDeposit action's deposit value must be Any or equal the deposit type's name.
        /// The first mismatch ends the loop with MISMATCHING_DEPOSIT_NAME, and items without
        /// FillDeposit actions pass as TargetType.Deposit.
        /// </summary>
        private static Object checkApplianceForDeposit(go.Deposit depositVO, ItemVO itemVO)
        {
            Object returnValue = TargetType.Deposit;
            foreach (ActionVO itemAction in itemVO.getItemDefinitionVO().actions)
            {
                string actionName = itemAction.getActionDefinition().name;
                switch (actionName)
                {
                    case "FillDeposit":
                        string depositName = itemVO.getValue(itemAction, "deposit");
                        if (("Any" != depositName) && (depositName != depositVO.getDepositType().name))
                        {
                            returnValue = ErrorCodes.ITEM_APPLIANCE_MISMATCHING_DEPOSIT_NAME;
                        }
                        break;
                    default:
                        break;
                }
                if (returnValue != TargetType.Deposit)
                {
                    break;
                }
            }
            return returnValue;
        }


        /// <summary>
        /// Looks up the definition's parameter at index 1, preferring the value set on this item
        /// instance and falling back to the definition's default. The literal NoParameterFound is
        /// returned when the definition has no such parameter, so callers cannot tell it apart from
        /// a parameter holding that text.
        /// </summary>
        public static string getFirstParameter(ItemVO itemVO)
        {
            ItemDefinitionVO itemDefinitionVO = itemVO.getItemDefinitionVO();
            ActionValuesVO parameterDefinition = itemDefinitionVO.findParameterByIndex(1);
            if (parameterDefinition == null)
            {
                return "NoParameterFound";
            }
            string value = itemVO.getParameter(parameterDefinition.parameter);
            if (value != null)
            {
                return value;
            }
            return parameterDefinition.value;
        }

        /// <summary>
        /// Items in use and system items never stack; otherwise only their data decides.
        /// </summary>
        public static bool canBeStacked(ItemVO _first, ItemVO _second)
        {
            if (_first.inUse || _second.inUse)
            {
                return false;
            }
            if (_first.systemItem || _second.systemItem)
            {
                return false;
            }
            return canDataBeStacked(_first.data, _second.data);
        }

        /// <summary>
        /// Premium and non-premium data never stack. With the same definition id, each action value
        /// that is not ignoreForStacking and has a non-empty parameter name must hold equal
        /// parameters; with different definitions, target type, tags and all action values must
        /// agree instead. In both cases the first definition's general values are then compared the
        /// same way. For example, two items of one definition whose relevant parameter is empty on
        /// one and null on the other still stack, while 5 against 10 does not.
        /// </summary>
        public static bool canDataBeStacked(ItemDataVO _first, ItemDataVO _second)
        {
            if (_first.premium != _second.premium)
            {
                return false;
            }
            ItemDefinitionVO firstDef = _first.getItemDefinition();
            if (_first.itemDefinitionId == _second.itemDefinitionId)
            {
                foreach (ActionVO action in firstDef.actions)
                {
                    foreach (ActionValuesVO value in action.values)
                    {
                        if (value.ignoreForStacking != false || Object.AreEqual(value.parameter, null) || value.parameter.Length <= 0)
                        {
                            continue;
                        }
                        if (!checkParameter(_first, _second, value.parameter))
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                if (Object.AreNotEqual(_first.getItemDefinition().targetType, _second.getItemDefinition().targetType))
                {
                    return false;
                }
                if (_first.getItemDefinition().tags != _second.getItemDefinition().tags)
                {
                    return false;
                }
                if (!checkActionValues(_first, _second))
                {
                    return false;
                }
            }
            foreach (ActionValuesVO generalValue in firstDef.generalValues)
            {
                if (generalValue.ignoreForStacking != false || Object.AreEqual(generalValue.parameter, null) || Object.AreEqual(generalValue.parameter.Length, 0))
                {
                    continue;
                }
                if (!checkParameter(_first, _second, generalValue.parameter))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Walks the first definition's actions and finds the second's action with the same action
        /// definition name; a missing action fails. Each value is read by name from both items and
        /// compared like checkParameter, with null and empty treated as equal. Actions present only
        /// in the second definition are not visited.
        /// </summary>
        private static bool checkActionValues(ItemDataVO _first, ItemDataVO _second)
        {
            ItemDefinitionVO firstDef = _first.getItemDefinition();
            foreach (ActionVO firstAction in firstDef.actions)
            {
                ActionVO secondAction = _second.getItemDefinition().findAction(firstAction.getActionDefinition().name);
                if (Object.AreEqual(secondAction, null))
                {
                    return false;
                }
                foreach (ActionValuesVO value in firstAction.values)
                {
                    string firstValue = _first.getValue(firstAction, value.name);
                    string secondValue = _second.getValue(secondAction, value.name);
                    if (Object.AreEqual(firstValue, null) || Object.AreEqual(firstValue.Length, 0))
                    {
                        if (Object.AreNotEqual(secondValue, null) && Object.AreNotEqual(secondValue.Length, 0))
                        {
                            return false;
                        }
                    }
                    else if (firstValue != secondValue)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Null and empty count as the same unset value, so (null, "") passes and ("", "7") fails;
        /// two set values must match exactly as strings.
        /// </summary>
        public static bool checkParameter(ItemDataVO _first, ItemDataVO _second, string paramName)
        {
            string firstVal = _first.getParameter(paramName);
            string secondVal = _second.getParameter(paramName);
            if (Object.AreEqual(firstVal, null) || Object.AreEqual(firstVal.Length, 0))
            {
                if (Object.AreNotEqual(secondVal, null) && Object.AreNotEqual(secondVal.Length, 0))
                {
                    return false;
                }
            }
            else if (firstVal != secondVal)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null for an unknown table, otherwise a pipe-joined list built from every
        /// loottable in the group. Only entries with a negative prio contribute their content
        /// string, and entries producing null are skipped. An entry whose definition name equals
        /// _source puts the marker returns in front of everything collected so far, e.g. collected
        /// A|B becomes returns|A|B. Calls creatContentString, which may call back here for nested
        /// tables.
        /// </summary>
        public static string creatContentStringForLoottable(string _tableName, string _source = null)
        {
            LoottableGroupVO tableDef = GameSettingsVO.getLoottable(_tableName);
            if (Object.AreEqual(tableDef, null))
            {
                return null;
            }
            string contentString = string.Empty;
            string entryContent = string.Empty;
            Vector<LoottableVO> tables = tableDef.loottables;
            foreach (LoottableVO loottable in tables)
            {
                Vector<ItemDescriptionVO> items = loottable.items;
                foreach (ItemDescriptionVO description in items)
                {
                    if (description.data.getItemDefinition().name == _source)
                    {

                        if (contentString != string.Empty)
                        {
                            contentString = "|" + contentString;
                        }
                        contentString = "returns" + contentString;
                    }
                    else if (description.prio < 0)
                    {
                        entryContent = creatContentString(description.data);
                        if (Object.AreNotEqual(entryContent, null))
                        {
                            if (contentString != string.Empty)
                            {
                                contentString += "|";
                            }

                            contentString += entryContent;
                        }
                    }
                }
            }
            return contentString;
        }

        /// <summary>
        /// Builds one segment per displayed action, joined by |, usually ActionName:detail:amount;
        /// for example, an AddCoins action on an item with amount 500 gives AddCoins:Coins:500.
        /// Actions flagged doNotDisplay on the action or its definition are skipped. Items usable
        /// as production input or monument part get a trailing ConstructionPart segment.
        /// </summary>
        public static string creatContentString(ItemDataVO itemData)
        {
            string returnString = string.Empty;
            if (Object.AreNotEqual(itemData.getItemDefinition().actions.Length, 0))
            {
                foreach (ActionVO action in itemData.getItemDefinition().actions)
                {
                    if (!Object.AreEqual(action.getActionDefinition().doNotDisplay, false) || !Object.AreEqual(action.doNotDisplay, false))
                    {
                        continue;
                    }
                    // The separator is written before each new segment, so the first segment has
                    // no leading |.
                    if (returnString != string.Empty)
                    {
                        returnString += "|";
                    }
                    // With showContent set to the string true, the expanded table content is
                    // written in front of this action's own segment, followed by | when it is
                    // non-empty; a null table content adds nothing.
                    if (action.getActionDefinition().name == "Loottable" && itemData.getParameter("showContent") == "true")
                    {
                        string tableName = itemData.getParameter("table");
                        if (itemData.getParameter("showContent") == "true")
                        {
                            string tableContent = creatContentStringForLoottable(tableName);
                            returnString += tableContent;
                            if (Object.AreNotEqual(tableContent, null) && tableContent != string.Empty)
                            {
                                returnString += "|";
                            }
                        }
                    }

                    // MysteryBox writes only its table name, with neither the action name nor the
                    // amount.
                    if (action.getActionDefinition().name == "MysteryBox")
                    {
                        returnString += itemData.getParameter("table");
                    }
                    else
                    {
                        // Every other segment starts with the action name and a colon, and at the
                        // end gets a colon and the item amount.
                        returnString = returnString + action.getActionDefinition().name + ":";
                        switch (action.getActionDefinition().name)
                        {
                            case "AddGood":
                                string goodName = string.Empty;
                                // The item's own good parameter wins; otherwise the last action
                                // value named good supplies the default, and with neither the
                                // detail stays empty.
                                if (Object.AreNotEqual(itemData.getParameter("good"), null))
                                {
                                    goodName = itemData.getParameter("good");
                                }
                                else
                                {
                                    foreach (ActionValuesVO actionValue in action.values)
                                    {
                                        if (actionValue.name == "good")
                                        {
                                            goodName = actionValue.value;
                                        }
                                    }
                                }
                                returnString += goodName;
                                break;
                            case "AddGenericCurrency":
                                // Takes the first value of the item's first action, whichever
                                // action that is in the list.
                                returnString += itemData.getItemDefinition().actions[0].values[0].value;
                                break;
                            case "IncreaseItemLimit":
                                string itemName = itemData.getParameter("item");
                                // Writes the named item's display name plus this item's amount,
                                // then | and that item's own content string; the usual trailing
                                // amount is still appended afterwards, so the amount appears
                                // twice.
                                returnString = returnString + ItemDataVO.createNewItemDataVOFromName(itemName).getDisplayName() + ":" + itemData.amount;
                                returnString = returnString + "|" + creatContentString(ItemDataVO.createNewItemDataVOFromName(itemName));
                                break;
                            case "AddInhabitant":
                            case "AddBoughtAscensionRights":
                            case "AddProducedAscensionRights":
                                returnString += itemData.getParameter("citizen_type");
                                break;
                            case "AddRubies":
                                returnString += "HardCurrency";
                                break;
                            case "AddXP":
                                returnString += "XP";
                                break;
                            case "AddCoins":
                                returnString += "Coins";
                                break;
                            case "StartQuestpool":
                                returnString += itemData.getParameter("pool");
                                break;
                            case "AddIsland":
                                returnString += itemData.getParameter("table");
                                break;
                            case "AddShip":
                                returnString += itemData.getParameter("ship");
                                break;
                            case "ShipTask":
                                returnString += itemData.getParameterIndexString();
                                break;
                            case "IncreaseCoinsLimit":
                                returnString += flash.Number.toString(itemData.amount);
                                break;
                            case "IncreaseWarehouseCapacity":
                                // Drops the last six characters of the value parameter; a
                                // ten-character value keeps its first four.
                                returnString += flash.String.substr(itemData.getParameter("value"), 0, (itemData.getParameter("value").Length - 6));
                                break;
                            case "ShipCapacity":
                                // The capacity parameter is parsed to an integer and divided by
                                // GOODS_MULTIPLIER before being written.
                                returnString += Object.@string(Misc.ParseInt(itemData.getParameter("capacity")) / GameSettingsVO.GOODS_MULTIPLIER);
                                break;
                            case "BuildBuilding":
                                // A missing level parameter is written as 1, so the segment reads
                                // BuildBuilding:building:1:amount.
                                string level = itemData.getParameter("level");
                                if (Object.AreNotEqual(level, null))
                                {
                                    returnString = returnString + itemData.getParameter("building") + ":" + level;
                                }
                                else
                                {
                                    returnString = returnString + itemData.getParameter("building") + ":1";
                                }
                                break;
                            case "Loottable":
                                returnString += itemData.getParameter("table");
                                break;
                            // Writes no detail, only the action name and, below, the amount.
                            case "IncreaseShipPoints":
                                break;
                            case "ShipSpeed":
                                returnString += itemData.getParameter("speed");
                                break;
                            case "AddShopItem":
                                returnString += itemData.getParameter("item_id");
                                break;
                            case "WorkyardBuff":
                                returnString = returnString + itemData.getParameter("value") + ":" + itemData.getParameter("duration");
                                break;
                            case "FillUpInputStorage":
                                returnString += itemData.getParameter("good");
                                break;
                            case "ProductionItem":
                            case "ShipConstructionPart":
                            case "MonumentCollectible":
                            case "QuestCollectible":
                            case "MonumentConstructionPart":
                            case "MonumentModifier":
                                returnString += itemData.getItemDefinition().name;
                                break;
                            case "AddEffect":
                                string fieldName = itemData.getValue(action, "field_name");
                                // Field NONE means the effect changes no field; the infolayer
                                // parameter then decides between EventInfoLayer and DoNothing.
                                if(fieldName != "NONE")
                                {
                                    string value = itemData.getValue(action, "value");
                                    string duration = itemData.getValue(action, "duration");
                                    // Ship speed and capacity are relabeled ShipTraveltime and
                                    // ShipCapacity with the raw value, while the guild index and
                                    // the sail filter drop the value's last character.
                                    if (fieldName == "VisualShip:Speed")//Ship Speed
                                    {
                                        returnString += "ShipTraveltime:" + value;
                                    }
                                    else if (fieldName == "VisualShip:Capacity")
                                    {
                                        returnString += "ShipCapacity:" + value;
                                    }
                                    else if (fieldName == "VisualShip:GuildIndex")
                                    {
                                        returnString += "GuildIndex:" + flash.String.substring(value, 0, value.Length -1);
                                    }
                                    else if (fieldName == "VisualShip:SailFilter")
                                    {
                                        returnString += "SailFilter:" + flash.String.substring(value, 0, value.Length - 1);
                                    }
                                    else if (fieldName == "PRODUCTION:timeFactor")
                                    {
                                        // Production time and output factors are written with
                                        // their duration, in the same layout as the WorkyardBuff
                                        // action.
                                        returnString += "WorkyardBuff:" + value + ":" + duration;
                                    }
                                    else if (fieldName == "PRODUCTION:outputFactor")
                                    {
                                        returnString += "WorkyardOutput:" + value + ":" + duration;
                                    }
                                    else if (fieldName == "monumentBuildupSpeedMultiplier")
                                    {
                                        string reward = itemData.getValue(action, "reward");
                                        // Replaces the last character of value with %, so a
                                        // four-character value gives its first three plus %.
                                        // duration is parsed and multiplied by 1000, e.g. 60
                                        // becomes 60000, and the reward table is expanded with
                                        // this item's name as source, so an entry for this very
                                        // item shows up as the returns marker.
                                        string newVal = flash.String.substr(value, 0, value.Length - 1) + "%";
                                        returnString += "monumentBuildupSpeedMultiplier:" + newVal + ":" + (Misc.ParseInt(duration) * 1000) + ":" + creatContentStringForLoottable(reward, itemData.getItemDefinition().name);
                                    }
                                    else if (fieldName == "areaRadius")
                                    {
                                        returnString += "ModifyInfluenceAreaRadius:" + Misc.ParseInt(value);
                                    }
                                    else if (fieldName == "areaDefinitionId")
                                    {
                                        // Writes index 1 of the named area definition's
                                        // deltaInhabitants list.
                                        returnString += "ChangeAttractionArea:" + GameSettingsVO.getAreaDefinitionByName(value).deltaInhabitants[1];
                                    }
                                    else
                                    {
                                        // Other fields write the field name and the value parsed
                                        // as an integer; a % at the end of the raw value is
                                        // appended again after the number.
                                        returnString += fieldName + ":" + Misc.ParseInt(value);
                                        if (Object.AreEqual(flash.String.charAt(value, value.Length - 1), "%"))
                                        {
                                            returnString += "%";
                                        }
                                    }
                                }
                                else if (itemData.getParameter("infolayer") == "EventInfoLayer")
                                {
                                    returnString += "EventInfoLayer";
                                }
                                else
                                {
                                    returnString += "DoNothing";
                                }
                                break;
                            default:
                                break;
                        }
                        returnString = returnString + ":" + itemData.amount;
                    }
                }
            }
            if (itemData.getItemDefinition().hasUsage(ItemUsage.PRODUCTION_INPUT) || itemData.getItemDefinition().hasUsage(ItemUsage.MONUMENT))
            {
                if (returnString != string.Empty)
                {
                    returnString += "|";
                }
                // The trailing 1 is a fixed count, independent of itemData.amount.
                returnString = returnString + "ConstructionPart:" + itemData.getItemDefinition().name + ":" + 1;
            }
            return returnString;
        }

        /// <summary>
        /// Classifies a content string by its segment before the first colon, the position where
        /// creatContentString writes the action name. Several action names share a value, and both
        /// AddGenericCurrency and any unlisted name return 0.
        /// </summary>
        public static int evaluateItemType(ItemGVO itemGVO)
        {
            string actionName = flash.String.split(itemGVO.content, ":")[0] as string;
            switch (actionName)
            {
                case "AddGood":
                    return 4;
                case "AddInhabitant":
                case "AddProducedAscensionRights":
                    return 4;
                case "FillDeposit":
                    return 4;
                case "AddRubies":
                    return 1;
                case "AddXP":
                    return 3;
                case "AddCoins":
                    return 2;
                case "AddPlanks":
                case "AddBlackBeans":
                    return 8;
                case "AddGenericCurrency":
                    return 0;
                case "BuildBuilding":
                    return 5;
                case "AddKnowledgePoints":
                    return 9;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Scans the item definition's actions in order by action definition name and returns the
        /// first match, or null when none matches.
        /// </summary>
        public static ActionVO getItemActionByName(ItemVO itemVO, string actionName)
        {
            var itemActions = itemVO.data.getItemDefinition().actions;
            int size = itemActions.Length;
            for (int i = 0; i != size; i++)
            {
                if (itemActions[i].getActionDefinition().name == actionName)
                {
                    return itemActions[i];
                }
            }
            return null;
        }
    }
}
