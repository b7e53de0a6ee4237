namespace com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model
{
    using com.alvoria.anno.clientlogic;
    using com.alvoria.anno.component;
    using com.alvoria.anno.components;
    using com.alvoria.anno.consumption;
    using com.alvoria.anno.cost;
    using com.alvoria.anno.gameobjects;
    using com.alvoria.anno.go;
    using com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model.vo;
    using com.alvoria.anno.gui.common.model.vo;
    using com.alvoria.anno.gui.utils;
    using com.alvoria.anno.gui.view.game.vo;
    using com.alvoria.anno.population;

    using mx.collections;

    using PureMVC.Patterns;

    /// <summary>
    /// What the residence panel shows of the selected residence: its inhabitants and their class,
    /// the next upgrade, and how well the class's needs are met. Needs belong to the inhabitants'
    /// class on the island: a need served by goods (it has consumptions) is a consumable, any
    /// other an attraction.
    /// </summary>
    public class ResidenceProxy : Proxy
    {
        public const string NAME = "residenceProxy";

        public ResidenceProxy() : base(NAME)
        {
        }

        /// <summary>
        /// The residence the panel shows; null for a ruin.
        /// </summary>
        public Building selectedBuilding { get; set; }

        private static ComponentController components
        {
            get { return global.ui.mComponentController; }
        }

        /// <summary>
        /// The inhabitants of the selected residence; null without one.
        /// </summary>
        public InhabitantVO buildingInhabitant
        {
            get
            {
                return selectedBuilding != null
                    ? components.getChild(ComponentTypes.INHABITANT, selectedBuilding.mEntityNr) as InhabitantVO
                    : null;
            }
        }

        /// <summary>
        /// A residence holds up to its class's stack size of inhabitants.
        /// </summary>
        public ResidenceInhabitantsGVO getResidenceInhabitants()
        {
            var result = new ResidenceInhabitantsGVO();
            var inhabitant = buildingInhabitant;
            if (inhabitant == null)
            {
                result.inhabitantsProgres = new ProgressGVO(0, 0, 0);
                return result;
            }

            var definition = inhabitant.getPopulationDefinitionVO();
            result.civLevelName = GameSettingsVO.getCivLevelName(inhabitant.civLevel);
            result.inhabitantsProgres = new ProgressGVO(0, inhabitant.inhabitants, definition != null ? definition.ascensionStacksize : inhabitant.inhabitants);
            result.upgradeGVO = createUpgrade(inhabitant);
            return result;
        }

        /// <summary>
        /// The residence's next upgrade: its costs, its price in rubies, and whether the
        /// inhabitants are ready for it.
        /// </summary>
        private UpgradeGVO createUpgrade(InhabitantVO inhabitant)
        {
            var nextUpgrade = selectedBuilding.getNextUpgrade();
            if (nextUpgrade == null)
            {
                return new UpgradeGVO(new ArrayCollection(null), new ArrayCollection(null), true, false);
            }
            var payCosts = new ArrayCollection(null);
            if (nextUpgrade.instantBuyCost > 0)
            {
                payCosts.addItem(new CostGVO {
                    name = CostType.HARDCURRENCY.XMLName,
                    type = CostType.HARDCURRENCY.ordinal,
                    amount = nextUpgrade.instantBuyCost,
                    affordable = global.ui.mPlayerVO.hardCurrency >= nextUpgrade.instantBuyCost
                });
            }
            bool canUpgrade = nextUpgrade.isAvailable && inhabitant.upgradeable == Upgradeable.CAN_BE_UPGRADED;
            return new UpgradeGVO(CostUtil.toArrayCollection(nextUpgrade.costs.list), payCosts, false, canUpgrade);
        }

        /// <summary>
        /// The needs served by goods, each with its goods; without a market place connection no
        /// good reaches the residence, so none is met.
        /// </summary>
        public flash.Vector<StatGVO> getConsumablesStats(bool hasMarketPlaceConnection, string civLevelName)
        {
            var result = new flash.Vector<StatGVO>();
            foreach (var need in getNeeds(civLevelName))
            {
                var consumptions = components.getChildren(ComponentTypes.POPULATION_CONSUMPTION, need.entityNr);
                if (consumptions.length == 0)
                {
                    continue;
                }
                var stat = createStat(need, StatGVO.STAT_TYPE_GOOD, hasMarketPlaceConnection ? need.quota : 0);
                foreach (var component in consumptions.getInternalList())
                {
                    var consumption = component as PopulationConsumptionVO;
                    if (consumption == null || !consumption.active)
                    {
                        continue;
                    }
                    var good = GameSettingsVO.getGoodDefinitionUsingId(consumption.getPopulationConsumptionDefinitionVO().goodId);
                    stat.subStats.push(new StatGVO {
                        name = good != null ? good.name : string.Empty,
                        type = StatGVO.STAT_TYPE_GOOD,
                        progress = new ProgressGVO(0, hasMarketPlaceConnection ? consumption.internalQuotaValue : 0, 100)
                    });
                }
                result.push(stat);
            }
            return result;
        }

        /// <summary>
        /// The needs not served by goods: those met by buildings and areas around the residence.
        /// </summary>
        public flash.Vector<StatGVO> getAttractionsStats(string civLevelName)
        {
            var result = new flash.Vector<StatGVO>();
            foreach (var need in getNeeds(civLevelName))
            {
                if (components.getChildren(ComponentTypes.POPULATION_CONSUMPTION, need.entityNr).length == 0)
                {
                    result.push(createStat(need, StatGVO.STAT_TYPE_ATTRACTION, need.quota));
                }
            }
            return result;
        }

        private static StatGVO createStat(NeedVO need, int type, double quota)
        {
            var definition = need.needDefinitionVO;
            return new StatGVO {
                name = definition != null ? GameSettingsVO.getNeedName(definition.needType) : string.Empty,
                type = type,
                progress = new ProgressGVO(0, quota, definition != null ? definition.satisfiedQuota : 0)
            };
        }

        /// <summary>
        /// The active needs of the island's population of that class.
        /// </summary>
        private static System.Collections.Generic.List<NeedVO> getNeeds(string civLevelName)
        {
            var needs = new System.Collections.Generic.List<NeedVO>();
            foreach (var component in components.getComponentDataList(ComponentTypes.POPULATION).getInternalList())
            {
                var population = component as PopulationVO;
                if (population == null || GameSettingsVO.getCivLevelName(population.civLevel) != civLevelName)
                {
                    continue;
                }
                foreach (var child in components.getChildren(ComponentTypes.NEED, population.entityNr).getInternalList())
                {
                    var need = child as NeedVO;
                    if (need != null && need.active)
                    {
                        needs.Add(need);
                    }
                }
            }
            return needs;
        }
    }
}
