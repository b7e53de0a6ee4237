/*
 * Fills shipConstructionGVO from the shipyard production configuration in GameSettingsVO.
 * setGVOByProductionConfig resets it, resolves each production item's ship definition and files an
 * entry under a task category and a ship group keyed by category name plus a suffix taken from the
 * ship name. Explore ships also get size, fertility and deposit lists via the first matching
 * explore task's AddIsland reward and its island generation loot tables.
 */
namespace com.alvoria.anno.gui.model
{
	using PureMVC.Patterns;
	using com.alvoria.anno.gui.model.vo;
	using mx.collections;
	using com.alvoria.anno.go;
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.island;
	using com.alvoria.anno.ship;
	using com.alvoria.anno.task;
	using com.alvoria.anno.itemproduction;
	using com.alvoria.anno.item;
	using com.alvoria.anno.gui.utils;
	using com.alvoria.anno.gui.view;
	using flash.utils;
	
	public class ShipConstructionProxy : Proxy
	{
		public const string NAME = "ShipConstructionProxy";
		private static readonly LocaManager lm = LocaManager.getInstance();
		private static ShipConstructionProxy mInstance;
		
		public ShipConstructionGVO shipConstructionGVO = new ShipConstructionGVO();
		
		public ShipConstructionProxy() : base(NAME)
		{
			// getInstance returns the most recently constructed proxy, or null before any is
			// constructed.
			mInstance = this;
		}
		
		public flash.Vector<ItemDescriptionVO> getExplorerTaskDefinition(Ship ship)
		{
			return this.getTaskDefinition(ship.mShipDefinition.taskType, TaskCategory.EXPLORE.name);
		}
		
		public static ShipConstructionProxy getInstance()
		{
			return mInstance;
		}
		
		private ProductionConfigurationVO makeTempProductionConfiguration(ProductionConfigurationVO pcvo)
		{
			ProductionConfigurationVO lProductionConfigurationVO;
			// The shipyard entry is looked up by its fixed building key; the as cast yields null
			// when the entry is not a ProductionConfigurationVO.
			lProductionConfigurationVO = GameSettingsVO.map_BuildingName_ProductionConfigurationVO["h_shipyard"] as ProductionConfigurationVO;
			return lProductionConfigurationVO;
		}
		
		private flash.Vector<ItemDescriptionVO> getTaskDefinition(TaskType _task, string _category)
		{
			flash.Vector<TaskDefinitionVO> loTDVOs = GameSettingsVO.mTaskDefinitions;
			// The first definition in the requested category wins if its type is null, which
			// accepts any task, or equals _task; null is returned when none qualifies.
			foreach (TaskDefinitionVO loTaskDefinitions in loTDVOs)
			{
				if(loTaskDefinitions.category.name != _category)
				{
					continue;
				}
				else if(loTaskDefinitions.type != null && loTaskDefinitions.type != _task)
				{
					continue;
				}
				else
				{
					return loTaskDefinitions.rewards;
				}
			}
			return null;
		}
		
		private ArrayCollection createElementDescription(string elementName, IslandGenerationConfigVO islandGenerationConfigVO, bool localized = false)
		{
			ArrayCollection loACres;
			loACres = new ArrayCollection();
			foreach (IslandGenerationItemVO loIGIVO in islandGenerationConfigVO.getLoottable(elementName).entrys)
			{
				// Loot entries with prio zero or below are left out; localized mode replaces each
				// content key with its LAB text.
				if(loIGIVO.prio>0)
				{
					if(localized)
					{
						loACres.addItem(lm.getText("LAB",loIGIVO.content));
					}
					else
					{
						loACres.addItem(loIGIVO.content);
					}
				}
			}
			return loACres;
		}
		
		private flash.Vector<ArrayCollection> setShipRewards(TaskType shipTask)
		{
			flash.Vector<ItemDescriptionVO> ldVO = getTaskDefinition(shipTask, TaskCategory.EXPLORE.name);
			flash.Vector<ArrayCollection> lrewards = new flash.Vector<ArrayCollection>();
			ActionVO loActionVO;
			string l_tableVO;
			IslandGenerationConfigVO loIGCVO;

			foreach (ItemDescriptionVO loIDVO in ldVO)
			{
				loActionVO = loIDVO.findAction("AddIsland");
				if(loActionVO != null)
				{
					l_tableVO = loIDVO.data.getValue(loActionVO, "table");
					loIGCVO = GameSettingsVO.getIslandGenerationConfig(l_tableVO);
					// Slots are fixed: 0 holds localized sizes, 1 fertilities, 2 deposit types,
					// matching the reads in setGVOByProductionConfig.
					lrewards[0] = createElementDescription("Size", loIGCVO, true);
					lrewards[1] = createElementDescription("Fertilities", loIGCVO);
					lrewards[2] = createElementDescription("DepositTypes", loIGCVO);
					// Only the first reward carrying an AddIsland action is used.
					break;
				}
			}
			return lrewards;
		}
		
		private string getShipGroup(string shipName){
			flash.Array match = flash.String.match(shipName, new flash.RegExp("/\\d/"));
			if(match != null){
				return flash.Object.@string(match[0]);
			}
			// Without a match the suffix is empty, so such ships share a group named by the
			// category alone.
			return "";
		}
		
		public virtual void setGVOByProductionConfig(ProductionConfigurationVO _productionConfigurationVO)
		{
			Dictionary tempCatMap = new Dictionary();
			Dictionary tempShiptaskMap = new Dictionary();
			ProductionConfigurationVO lppVO = makeTempProductionConfiguration(_productionConfigurationVO);
			ShipDefinitionVO loSDVO;
			// Stays true until the first ship group is created, so only the first task category
			// and its first group are added as first elements.
			bool isFirstElement = true;
			shipConstructionGVO.clear();
			shipConstructionGVO.creationMode = true;
			shipConstructionGVO.generateShipName();
			shipConstructionGVO.generalSlots.removeAll();
			shipConstructionGVO.epicSlots.removeAll();
			
			foreach (ProductionItemVO loPIVO in lppVO.productionItems)
			{
				loSDVO = GameSettingsVO.getShipDefinitionForName(loPIVO.name);
				
				// Production items whose name has no ship definition are skipped entirely.
				if(loSDVO == null) {
					continue;
					
				};
				string loSCategoryName = GameSettingsVO.calculateShipCategory(loSDVO.taskType).name;
				// One task category per category name, created and registered on first sight and
				// named ShipCommand plus that name.
				ShipConstructionTaskGVO taskCategory = tempShiptaskMap[loSCategoryName] as ShipConstructionTaskGVO;
				if(taskCategory == null) {
					 taskCategory = new ShipConstructionTaskGVO();
					tempShiptaskMap[loSCategoryName] = taskCategory;
					taskCategory.name= "ShipCommand"+loSCategoryName;
					shipConstructionGVO.addCategory(taskCategory,isFirstElement);
				}
					
				ShipConstructionEntryGVO loSCGVO = new ShipConstructionEntryGVO(shipConstructionGVO);
				loSCGVO.shipDefinitionVO = loSDVO; 
				loSCGVO.productionItemVO = loPIVO;
				loSCGVO.taskCategory = GameSettingsVO.calculateShipCapabilities(loSDVO.taskType); 
				if(loSCategoryName==TaskCategory.EXPLORE.name)
				{
					flash.Vector<ArrayCollection> loRewardVecAC = setShipRewards(loSDVO.taskType);
					loSCGVO.deposits=loRewardVecAC[2];
					loSCGVO.fertilities=loRewardVecAC[1];
					loSCGVO.islands=loRewardVecAC[0];
				}
	
				ItemProducerUtil.refreshInputResources(loSCGVO.costs, loPIVO.costs.list);
				
				string groupName = getShipGroup(loSDVO.name);
				ShipConstructionCategoryGVO shipCategory = tempCatMap[loSCategoryName+groupName] as ShipConstructionCategoryGVO;
				if (shipCategory == null) {
					shipCategory = new ShipConstructionCategoryGVO();
					tempCatMap[loSCategoryName+groupName] = shipCategory;
					// A group takes its sortID from the production item that opened it; later
					// items with the same key only add entries.
					shipCategory.sortID  =loPIVO.id;
					shipCategory.name = loSCategoryName+groupName;
					shipCategory.addEntry(loSCGVO);
					
					taskCategory.addEntry(shipCategory,isFirstElement);
					isFirstElement = false;
				} else {
					shipCategory.addEntry(loSCGVO);
				}
			}
		}
	}
	
}
