/*
 * Prepares the cost list shown while placing buildings or streets, with each cost marked as
 * affordable or not against the current island goods and the player. It also routes goods
 * container updates to GUI notifications. Street placement feeds mBuildCostContainerVO through
 * setBuildCostsForStreet, and every setter replaces mBuildCosts, which getBuildCosts hands out.
 * The island goods used for affordability are the global current container, which updateGoods
 * keeps up to date for the player's own island.
 */
namespace com.alvoria.anno.gui.model
{
	using com.alvoria.anno.building;
	using com.alvoria.anno.clientlogic;
	using com.alvoria.anno.component;
	using com.alvoria.anno.components;
	using com.alvoria.anno.cost;
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.go;
	using com.alvoria.anno.good;
	using com.alvoria.anno.gui.utils;
	using com.alvoria.anno.player;
	using com.alvoria.anno.street;
	
	using mx.collections;
	
	using PureMVC.Patterns;
	
	using System;
	
    public class GoodsProxy : Proxy
    {
        public const string NAME = "GoodsProxy";

        private static GoodsProxy mInstance = null;

        private ArrayList mIslandGoodsContainer = new ArrayList();

        private int mBuildCostGridPosition;

        private ArrayCollection mBuildCosts = new ArrayCollection();

        /// <summary>
        /// The street cost container that setBuildCostsForStreet fills and that setBuildCosts()
        /// uses outside building placement.
        /// </summary>
        private CostContainerVO mBuildCostContainerVO = new CostContainerVO();

        /// <summary>
        /// Remembers the last street path with at least one tile, together with
        /// mBuildCostGridPosition.
        /// </summary>
        private StreetPathVO mLastStreetPath;

        public GoodsProxy()
			: base(NAME)
		{
            GoodsProxy.mInstance = this;
        }

        public virtual void setBuildCosts(CostContainerVO costs)
        {
            var  playerVO = global.ui.mPlayerVO;
            var  buildingCostsAsArrayCollection = CostUtil.toArrayCollection(costs.list);
            CostUtil.updateAffordabillity(buildingCostsAsArrayCollection, this.getIslandGoodsContainer(), playerVO);
            this.mBuildCosts = buildingCostsAsArrayCollection;
        }

        public static GoodsProxy getInstance()
        {
            return GoodsProxy.mInstance;
        }

        public ArrayList islandGoodscontainer
        {
            get
			{
                return this.mIslandGoodsContainer;
            }
        }

        public virtual ArrayCollection getBuildCosts()
        {
            return this.mBuildCosts;
        }

        public virtual CostContainerVO getBuildCostContainerVO()
        {
            return this.mBuildCostContainerVO;
        }

        public virtual System.Int32 getBuildCostGridPosition()
        {
            return this.mBuildCostGridPosition;
        }

        public virtual StreetPathVO getLastStreetPath()
        {
            return this.mLastStreetPath;
        }

        public virtual void initBuildCostContainerForStreets()
        {
            this.mBuildCostContainerVO = new CostContainerVO();
        }

        /// <summary>
        /// Empties the current collection in place, so holders of the collection from getBuildCosts
        /// also see it emptied.
        /// </summary>
        public virtual void removeBuildCosts()
        {
            this.mBuildCosts.removeAll();
        }

        /// <summary>
        /// Has StreetController compute the path's costs into mBuildCostContainerVO, then rebuilds
        /// the displayed list from that container. An empty path leaves the last grid position and
        /// path unchanged. Otherwise the position becomes the path's final entry.
        /// </summary>
        public virtual void setBuildCostsForStreet(StreetPathVO _streetPathSimpleVO)
        {
            var playerVO = null as PlayerVO;
            var streetDefinition = null as StreetDefinitionVO;
            var streetList = null as StreetListVO;
            var buildingCostsAsArrayCollection = null as ArrayCollection;
            playerVO = global.ui.mPlayerVO;
            streetDefinition = GameSettingsVO.getStreetDefinition(_streetPathSimpleVO.streetDefinitionId);
            streetList = global.ui.mComponentController.getFirstComponentData(ComponentTypes.STREET_LIST) as StreetListVO;
            StreetController.calculateStreetCosts(this.mBuildCostContainerVO, streetList, streetDefinition, _streetPathSimpleVO);
            if (_streetPathSimpleVO.path.Length > 0)
            {
                this.mBuildCostGridPosition = _streetPathSimpleVO.path[_streetPathSimpleVO.path.Length - 1];
                this.mLastStreetPath = _streetPathSimpleVO;
            }
            buildingCostsAsArrayCollection = CostUtil.toArrayCollection(this.mBuildCostContainerVO.list);
            CostUtil.updateAffordabillity(buildingCostsAsArrayCollection, this.getIslandGoodsContainer(), playerVO);
            this.mBuildCosts = buildingCostsAsArrayCollection;
        }

        public virtual void resetBuildCostsForStreet()
        {
            // An empty path with definition id 1 recomputes costs without moving the remembered
            // grid position or path.
            var  streetPathSimpleVO = new StreetPathVO();
            streetPathSimpleVO.streetDefinitionId = 1;
            streetPathSimpleVO.path = new flash.Vector<System.Int32>();
            this.setBuildCostsForStreet(streetPathSimpleVO);
        }

        /// <summary>
        /// Street edit modes return before doing anything, so they keep their own costs. In every
        /// other mode the displayed list is rebuilt from the building's costs while placing a
        /// building, and from the street cost container otherwise.
        /// </summary>
        public virtual void setBuildCosts()
        {
            var  costs = this.mBuildCostContainerVO;
            var  playerVO = global.ui.mPlayerVO;
            var  editMode = global.ui.mCurrentCursor.getEditMode();
            if (editMode == EditMode.ANNO_SET_BUILDING)
            {
                // The building definition is found through the sprite container named by the
                // cursor, using that container's id.
                var groupedSpriteCursorContainer = global.buildingGroup.getSpriteLibContainerFomName(global.ui.mCurrentCursor.mCursorObjectName);
                var building = GameSettingsVO.getBuildingDefinitionVOUsingId(groupedSpriteCursorContainer.mId);
                costs = building.buildCosts;
            }
            else if (editMode == EditMode.MOVE_BUILDING_IN_PROGRESS)
            {
            }
            else if (editMode == EditMode.ANNO_SET_STREET_BEGIN || editMode == EditMode.ANNO_SET_STREET_END)
            {
                return;
            }
            var  buildingCostsAsArrayCollection = CostUtil.toArrayCollection(costs.list);
            CostUtil.updateAffordabillity(buildingCostsAsArrayCollection, this.getIslandGoodsContainer(), playerVO);
            this.mBuildCosts = buildingCostsAsArrayCollection;
        }

        /// <summary>
        /// Goods containers with parent -1 belong to an island. They are only acted on when the
        /// visible zone is the player's own, and they become the current container before
        /// "IslandGoodsChanged" is sent. Any other container belongs to a building, and its parent
        /// building is sent with it as "BuildingGoodsChanged".
        /// </summary>
        public virtual void updateGoods(GoodsContainerVO goods)
        {
            var followcontainer = null as BuildingVO;
            if (this.isIslandGoodsContainer(goods))
            {
                if (global.ui.mVisibleZoneId == global.ui.mPlayerVO.playerID)
                {
                    if (flash.Object.AreNotEqual(goods, global.ui.mCurrentGoodsContainer))
                    {
                        global.ui.mCurrentGoodsContainer = goods;
                    }
                    ApplicationFacade.sendNotification("IslandGoodsChanged", goods);
                }
            }
            else
            {
                followcontainer = global.ui.mComponentController.getComponentDataForEntityNr(goods.parentEntityNr) as BuildingVO;
                ApplicationFacade.sendNotification("BuildingGoodsChanged", new gui.view.game.vo.BuildingStorageUpdateGVO(followcontainer, goods));
            }
        }

        public virtual void initializeGoods(GoodsContainerVO goods)
        {
            ApplicationFacade.sendNotification("GoodsInitialized", goods);
        }

        public virtual GoodsContainerVO getIslandGoodsContainer()
        {
            return global.ui.mCurrentGoodsContainer;
        }

        public virtual GoodsContainerVO getBuildingGoodsContainer(BuildingVO building)
        {
            var  componentVO = global.ui.mComponentController.getChild(ComponentTypes.GOODS_CONTAINER, building.entityNr);
            return componentVO as GoodsContainerVO;
        }

        /// <summary>
        /// A parent entity number of -1 marks an island container; any other value names the owning
        /// building.
        /// </summary>
        public virtual Boolean isIslandGoodsContainer(GoodsContainerVO goodsContainer)
        {
            return flash.Object.AreEqual(goodsContainer.parentEntityNr, -1);
        }
    }
}
