/*
 * Gathers helpers shared by building detail views: upgrade controls, upgrade cost data, generic
 * labels and inhabitant influence figures. UpgradeCostContainer packs a building's next upgrade
 * into one value: availability, affordability of the standard costs and an optional hard-currency
 * cost. A detail view builds the container and passes it to setUpgradeControls. That method
 * rebuilds the upgrade items while the expander is closed and only refreshes their costs while it
 * is open. getPublicBuildingInfluences walks a building's influence cache and sums the residences
 * it reaches by civ level.
 */
using AOT;
using System;
using System.Collections.Generic;
using com.alvoria.anno.go;
using static com.alvoria.anno.global;
using com.alvoria.anno.building;
using com.alvoria.anno.cost;
using com.alvoria.anno.components;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.common.model.vo;
using com.alvoria.anno.player;
using com.alvoria.anno.influencearea;
using com.alvoria.anno.population;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.util;
using mx.collections;
using AOT.Gui;
using RalroTix;
using RalroTix.Gui;

public static class SharedDetailFunctionality {
    [Serializable]
    public class UpgradeControls {
        public UpgradeHolder itemHolder;
        public ExpanderCollapser expanderCollapser;
    }
    /// <summary>
    /// A value type whose fields are readonly except upgradeState; each create overload fills it
    /// once.
    /// </summary>
    public struct UpgradeCostContainer {
        public readonly bool isAvailable;
        public readonly bool isAffordable;
        public readonly ArrayCollection costs;
        public readonly CostGVO premiumCost;
        /// <summary>
        /// False when there is no hard-currency cost, so a missing premium option never counts as
        /// affordable.
        /// </summary>
        public bool isPremiumAffordable { get { return premiumCost != null && premiumCost.affordable; } }
        public Upgradeable upgradeState;

        private UpgradeCostContainer(bool isAvailable, bool isAffordable, ArrayCollection costs, CostGVO premiumCost, Upgradeable upgradeState) {
            this.isAvailable = isAvailable;
            this.isAffordable = isAffordable;
            this.costs = costs;
            this.premiumCost = premiumCost;
            this.upgradeState = upgradeState;
        }

        public static UpgradeCostContainer create(Building building, ZoneProxy zoneProxy, PlayerVO player) {
            CostGVO premiumCost = null;
            ArrayCollection costs = null;
            bool isUpgradeAvailable = false;
            UpgradeVO nextUpgrade = building.getNextUpgrade();
            if (nextUpgrade != null) {
                isUpgradeAvailable = nextUpgrade.isAvailable;
                costs = CostUtil.toArrayCollection(nextUpgrade.costs.list);
                int instantBuyCost = nextUpgrade.instantBuyCost;
                // A premium cost exists only for a positive instantBuyCost. It is affordable when
                // the player's hard currency is at least that amount; for example, 50 against a
                // cost of 50 is affordable.
                if (instantBuyCost > 0) {
                    premiumCost = new CostGVO {
                        name = CostType.HARDCURRENCY.XMLName,
                        type = CostType.HARDCURRENCY.ordinal,
                        amount = instantBuyCost,
                        affordable = (player.hardCurrency >= instantBuyCost)
                    };
                }
            }
            // Without a next upgrade, the costs stay null and the upgrade counts as unavailable.
            return create(costs, zoneProxy, player, isUpgradeAvailable, premiumCost, Upgradeable.UNDEFINED);
        }

        public static UpgradeCostContainer create(ArrayCollection upgradeCosts, ZoneProxy zoneProxy, PlayerVO player, bool isUpgradeAvailable, Upgradeable upgradeState) {
            return create(upgradeCosts, zoneProxy, player, isUpgradeAvailable, null, upgradeState);
        }

        public static UpgradeCostContainer create(UpgradeGVO upgrade, ZoneProxy zoneProxy, PlayerVO player, Upgradeable upgradeState) {
            bool isAffordable = CostUtil.updateAffordabillity(upgrade.standarsUpgradeCosts, ZoneProxy.getIslandGoodsContainer(), player);

            CostGVO payUpgradeCost = null;
            // Only the first entry of payUpgradeCosts is used as the premium cost; an empty or
            // missing list gives none.
            if (upgrade.payUpgradeCosts != null) { 
                var arrayCollection = upgrade.payUpgradeCosts.getInternalList();
                if (arrayCollection != null && arrayCollection.Count > 0) {
                    payUpgradeCost = upgrade.payUpgradeCosts.getInternalList()[0] as CostGVO;
                }
            }
            return new UpgradeCostContainer(upgrade.canUpgrade, isAffordable, upgrade.standarsUpgradeCosts, payUpgradeCost, upgradeState);
        }

        private static UpgradeCostContainer create(ArrayCollection upgradeCosts, ZoneProxy zoneProxy, PlayerVO player, bool isUpgradeAvailable, CostGVO premiumCost, Upgradeable upgradeState) {
            bool isAffordable = CostUtil.updateAffordabillity(upgradeCosts, ZoneProxy.getIslandGoodsContainer(), player);
            return new UpgradeCostContainer(isUpgradeAvailable, isAffordable, upgradeCosts, premiumCost, upgradeState);
        }
    }

    public static List<InhabitantBuildingGVO> getPublicBuildingInfluences(Building _building, int _maxCivlevel) {
        // Share weight of the current residence: 1 plus each other building in its passive cache
        // with the same area definition.
        float builds = 1;
        var buildingsInfluencingPerCivLevel = new List<float>();
        var deltaInhabInfluencePerCivLevel = new List<float>();
        InfluenceCacheVO info = _building.getInfluenceCache();
        // Both lists get one entry per civ level from 0 to the maximum, so they can be indexed
        // directly by a residence's civLevel.
        for (var i = 0; i < GameSettingsVO.getMaxCivLevel() + 1; i++) {
            buildingsInfluencingPerCivLevel.Add(0);
            deltaInhabInfluencePerCivLevel.Add(0);
        }
        var areadef = (AreaDefinitionVO)null;

        var result = new List<InhabitantBuildingGVO>();
        if (info == null) return result;
        if (_building.mBuildingVO == null) return result;

        areadef = GameSettingsVO.getAreaDefinition(_building.mBuildingVO.areaDefinitionId);
        if (areadef == null) return result;

        foreach (var buildInfluence in info.buildingList) {
            // Skips entries with a zero waylen, as well as any target that is not a residence with
            // inhabitants.
            if (buildInfluence.waylen == 0) continue;
            var building = ui.mComponentController.getComponentDataForEntityNr(buildInfluence.targetEntityID) as BuildingVO;
            if (building == null) continue;
            if (building.buildingDefinition == null) continue;
            if (building.buildingDefinition.type != BuildingType.Residence) continue;
            var inhab = building.getInhabitants();
            if (inhab == null) continue;

            builds = 1;

            var cache = ui.mComponentController.getChild(ComponentTypes.PASSIVE_INFLUENCE_CACHE, building.entityNr) as PassivInfluenceCacheVO;
            if (cache != null) {
                foreach (var buildingEntityNr in cache.buildingList) {
                    // The building being inspected is excluded, so its own share is not counted
                    // twice.
                    if (buildingEntityNr == _building.mEntityNr) continue;
                    var buildingVO = ui.mComponentController.getComponentDataForEntityNr(buildingEntityNr) as BuildingVO;
                    if (buildingVO == null) continue;
                    if (buildingVO.buildingDefinition == null) continue;
                    if (buildingVO.areaDefinitionId != _building.mBuildingVO.areaDefinitionId) continue;
                    builds++;
                }
            }

            if (builds == 1) {
                buildingsInfluencingPerCivLevel[inhab.civLevel]++;
                deltaInhabInfluencePerCivLevel[inhab.civLevel] += areadef.deltaInhabitants[inhab.civLevel];
            } else {
                // A residence that several same-area buildings reach is split evenly among them.
                // With two others, builds is 3, so the count gains 1/3 and the delta gains
                // deltaInhabitants[civLevel]/3.
                buildingsInfluencingPerCivLevel[inhab.civLevel] += 1 / builds;
                deltaInhabInfluencePerCivLevel[inhab.civLevel] += areadef.deltaInhabitants[inhab.civLevel] / builds;
            }
        }
        string[] CityLevelName = new string[] { "Peasant", "Citizen", "Patrician", "Noblemen" };
        // Civ levels 1 to _maxCivlevel map to names at index civlevel-1. The summed float values
        // are truncated by the int cast, so a total of 0.9 is reported as 0.
        for (var civlevel = 1; civlevel <= _maxCivlevel; civlevel++)
        {
            result.Add(new InhabitantBuildingGVO(CityLevelName[civlevel - 1], areadef.deltaInhabitants[civlevel], (int)deltaInhabInfluencePerCivLevel[civlevel], (int)buildingsInfluencingPerCivLevel[civlevel]));
        }
        return result;
    }

    public static void setGenericBuildingDetails(UILabel buildingNameLabel, UILabel upkeepLabel, Building building) {
        buildingNameLabel.setLocalizedBuildingName(building.getMetaName());
        // Upkeep is shown negated, as a coin cost.
        upkeepLabel.setCoinsText(-building.mUpkeep);
    }

	public static int refreshIsoDataMapIfNecessary(BuildingDetailVisualizerBehaviour visualizer, Building newlySelectedBuilding, int previousUpgradeLevel) {
		// The iso data map is redrawn only when the same building stays selected and its upgrade
		// level has changed since the last call. For example, a previous level of 2 and a current
		// level of 3 trigger a redraw. The current level is returned, and the caller stores it for
		// the next call.
		if (visualizer.visualizedBuilding != null && visualizer.visualizedBuilding == newlySelectedBuilding && previousUpgradeLevel != newlySelectedBuilding.mCurrentUpgradeLevel) {
			IslandRender.instance.updateIsoDataMap(true);
		}
		return newlySelectedBuilding.mCurrentUpgradeLevel;
	}

    public static void setUpgradeControls(UpgradeControls upgrades, BuildingDetailVisualizerBehaviour detailView, Building building, UpgradeCostContainer upgradeCosts) {
        setUpgradeControls(upgrades, detailView, building, upgradeCosts, null);
    }
    public static void setUpgradeControls(UpgradeControls upgrades, BuildingDetailVisualizerBehaviour detailView, Building building, UpgradeCostContainer upgradeCosts, string[] achievedIconIds) {
        // While the upgrade list is expanded, only costs are refreshed; the items are not rebuilt.
        if(upgrades.expanderCollapser.expanderCollapser.IsExpanded) {
            updateUpgradeControlCosts(upgrades, building, upgradeCosts);   
        } else {
            var holder = upgrades.itemHolder;

            holder.setParent(detailView);

            // The holder already has its parent at this point, but without definition or VO data
            // no items are set.
            if(building.mBuildingDefinition == null || building.mBuildingDefinition.upgrades == null || building.mBuildingVO == null) {
                return;
            }

            var buildingUpgradeLevel = building.mBuildingVO.upgradeLevel;
            holder.setItems(building.mBuildingDefinition.upgrades.getInternalList());

            foreach(var item in holder.itemViews) {
                item.setup(buildingUpgradeLevel, upgradeCosts, upgrades.expanderCollapser, achievedIconIds);
            }

            var scrollableTable = holder.itemTable;
            if(null != scrollableTable && !scrollableTable.hasBeenStarted) {
                // A table that has not started yet does not reposition now.
                scrollableTable.repositionNow = false;
            }
        }
    }

    public static void updateUpgradeControlCosts(UpgradeControls upgrades, Building building, UpgradeCostContainer upgradeCosts) {
        // Without building VO data there is no upgrade level to compare against, so the items keep
        // their current data.
        if(building.mBuildingVO == null) {
            return;
        }

        var itemHolder = upgrades.itemHolder;
        var buildingUpgradeLevel = building.mBuildingVO.upgradeLevel;

        // Each upgrade item receives the new level and costs, and then every standard and premium
        // cost view in it is refreshed.
        foreach(var item in itemHolder.itemViews) {
            item.updateUpgradeData(buildingUpgradeLevel, upgradeCosts);

            foreach(var cost in item.costs.itemViews) {
                cost.commonUpdate(true, false);
            }
            foreach(var premiumCost in item.premiumCosts.itemViews) {
                premiumCost.commonUpdate(true, false);
            }
        }
    }

    /// <summary>
    /// closeNow picks the immediate collapse over the normal collapse for every item's cost popup.
    /// </summary>
    public static void collapseCostPopups(UpgradeControls upgrades, bool closeNow = false) {
        var items = upgrades.itemHolder.itemViews;
        foreach(var item in items) {
            if(closeNow) {
                item.popup.collapseNow();
            } else {
                item.popup.collapse();
            }
        }
    }

    public static void unlockLevel(ZoneProxy zoneProxy, int entityId, bool useHardCurrency)
    {
        // A hard-currency upgrade first shows the localized upgrade message. The upgrade request
        // below is sent in both cases.
        if (useHardCurrency)
        {
            var localizationManager = LocaManager.getInstance();
            var messageStruct = new PurchasePopupView.GenericMessage
            {
                title = localizationManager.getText("LAB", "PopupUpgradeTitle"),
                text = localizationManager.getText("LAB", "PopupUpgradeMessage"),
                icon = "Upgrade"
            };
            ApplicationFacade.sendNotification("SHOW_NOTIFICATION_MESSAGE", messageStruct);
        }

        zoneProxy.upgradeBuildingByEntityId(entityId, useHardCurrency);
    }
}
