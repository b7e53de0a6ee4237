/*
 * Keeps the client-side list of island sectors as SectorGVO objects and forwards sector actions to
 * the server as commands that carry only the sector id. initWithSectorList builds the list from
 * component data and must run before any lookup. After that, the update methods push player data,
 * the island goods container and exploration times into every sector; they return early while no
 * list exists. The proxy's data slot holds the sector last passed through updateSector.
 */
namespace com.alvoria.anno.gui.model
{
	using static com.alvoria.anno.@global;
	using ComponentTypes = com.alvoria.anno.components.ComponentTypes;
	using COMMAND = com.alvoria.anno.communication.COMMAND;
	using Proxy = PureMVC.Patterns.Proxy;
	using ComponentVO = com.alvoria.anno.component.ComponentVO;
	using GoodsContainerVO = com.alvoria.anno.good.GoodsContainerVO;
	using TaskExploreSectorVO = com.alvoria.anno.task.TaskExploreSectorVO;
	using IntegerVO = com.alvoria.anno.integration.IntegerVO;
	using PlayerVO = com.alvoria.anno.player.PlayerVO;
	using SectorVO = com.alvoria.anno.map.SectorVO;
	using ZoneDataVO = com.alvoria.anno.zone.ZoneDataVO;
	using SectorGVO = com.alvoria.anno.gui.view.game.vo.SectorGVO;
	using IList = mx.collections.IList;
	using ArrayList = mx.collections.ArrayList;

	public class SectorProxy : Proxy
	{
		public const string NAME = "SectorProxy";

		private static SectorProxy mInstance;

		/// <summary>
		/// This is null until initWithSectorList runs, and each later call replaces it whole.
		/// </summary>
		private IList _sectors;

		public SectorProxy() : base(NAME, null)
		{
			mInstance = this;
		}

		public static SectorProxy getInstance()
		{
			return mInstance;
		}

		public virtual void exploreSector(int sectorId)
		{
			IntegerVO _data = null;
			// The sector id is wrapped in an IntegerVO to form the command payload.
			_data = new IntegerVO();
			_data.value = sectorId;
			ui.mClientMessages.sendMessage(COMMAND.SECTOR_EXPLORE, _data);
		}

		public virtual void buySector(int sectorId)
		{
			IntegerVO _data = null;
			_data = new IntegerVO();
			_data.value = sectorId;
			ui.mClientMessages.sendMessage(COMMAND.SECTOR_INSTANT_BUY, _data);
		}

		public virtual void finishSectorWithRubies(int sectorId)
		{
			IntegerVO _data = null;
			_data = new IntegerVO();
			_data.value = sectorId;
			ui.mClientMessages.sendMessage(COMMAND.SECTOR_INSTANT_BUY, _data);
		}

		public virtual SectorGVO findBySectorId(int id)
		{
			// Searches a copy of the list from start to end and returns null when no sector has
			// the id.
			foreach (SectorGVO _sector in _sectors.toArray())
			{
				if (_sector.id == id)
				{
					return _sector;
				}
			}
			return null;
		}

		public virtual void updateSector(SectorVO sectorVO)
		{
			// The found sector also becomes the proxy's data, so sectorGVO returns it afterwards.
			sectorGVO = findBySectorId(sectorVO.id);
			sectorGVO.updateWithSectorData(sectorVO);
		}

		public SectorGVO sectorGVO
		{
			get
			{
				// Returns null when data holds something other than a SectorGVO.
				return data as SectorGVO;
			}
			set
			{
				this.data = value;
			}
		}

		public virtual void initWithSectorList(flash.Vector<ComponentVO> sectorList)
		{
			if (flash.Object.AreNotEqual(_sectors, null))
			{
				// Exploration timers of the old sectors are stopped before the list is dropped, so
				// they do not keep running for sectors that are no longer listed.
				foreach (SectorGVO _sector in _sectors.toArray())
				{
					_sector.removeExplorationTimer();
				}
				_sectors = null;
			}
			_sectors = new ArrayList(null);
			foreach (ComponentVO _sectorVO in sectorList)
			{
				// Every entry is treated as a SectorVO, and the conversion gets the quest
				// condition amount lookup as a callback.
				_sectors.addItem((_sectorVO as SectorVO).convertFromVO(new flash.StringFromQuestDefinitionTriggerVOFunction(vo.QuestConditionVO.getConditionAmountForType)));
			}
			// The player's data and goods came before the island's sectors.
			updatePlayerVO(ui.mPlayerVO);
			updateGoodsContainer(ZoneProxy.getIslandGoodsContainer());
		}

		public virtual void updateSectorExplorationTimes()
		{
			ZoneDataVO _zoneData = null;
			if (flash.Object.AreEqual(_sectors, null))
			{
				return;
			}
			_zoneData = ui.mComponentController_Zone.getFirstComponentData(ComponentTypes.ZONE_DATA) as ZoneDataVO;
			if (flash.Object.AreEqual(_zoneData, null))
			{
				return;
			}
			foreach (SectorGVO _sectorGVO in _sectors.toArray())
			{
				// The zone modifier is a percentage: a base time of 600 with a modifier of 50
				// gives 300. Without zone data, the times are left unchanged.
				_sectorGVO.explorationTime = (_sectorGVO.baseExplorationTime * _zoneData.sectorExploreTimeModificator) / 100;
			}
		}

		public virtual void startExplorationTimer(TaskExploreSectorVO task)
		{
			SectorGVO _sector = null;
			_sector = findBySectorId(task.sectorId);
			_sector.startExplorationTimer(task.stateStartTime, task.stateDuration);
		}

		public virtual void updatePlayerVO(PlayerVO playerVO)
		{
			if (flash.Object.AreEqual(playerVO, null) || flash.Object.AreEqual(_sectors, null))
			{
				return;
			}
			foreach (SectorGVO _sector in _sectors.toArray())
			{
				_sector.playerVO = playerVO;
			}
		}

		public virtual void updateGoodsContainer(GoodsContainerVO goodsContainerVO)
		{
			if (flash.Object.AreEqual(goodsContainerVO, null) || flash.Object.AreEqual(_sectors, null))
			{
				return;
			}
			foreach (SectorGVO _sector in _sectors.toArray())
			{
				_sector.goodsContainerVO = goodsContainerVO;
				// Resources are rechecked after each new container is set, so each sector's
				// affordability follows the current goods.
				_sector.hasEnoughResources();
			}
		}
	}
}
