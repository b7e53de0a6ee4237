/*
 * Turns cost entries into CostGVO display objects, formats their amounts as text and marks them as
 * affordable against what the player holds. toArray does all of the conversion, and
 * toArrayCollection and toArrayList only wrap its result. The two affordability methods change the
 * CostGVOs passed in and return whether every entry stayed affordable, so a list is converted
 * first and then updated. Names for goods, generic currencies, items and civ levels come from
 * static GameSettingsVO lookups keyed by the entry id, while other types keep their type's XML
 * name.
 */
using flash;
using mx.collections;
using com.alvoria.anno.cost;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.genericcurrency;
using com.alvoria.anno.population;
using com.alvoria.anno.item;
using com.alvoria.anno.components;
using com.alvoria.anno.player;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.gui.utils
{
	public class CostUtil : Object
	{
		public CostUtil()
		{
			
		}
		/// <summary>
		/// Builds one CostGVO per entry, in input order; entries whose type matches none of the
		/// branches are left out of the result. An empty vector gives an empty Array.
		/// </summary>
		public static Array toArray(Vector<CostEntryVO> list)
		{
			Array array = null;
			CostGVO data = null;
			GoodDefinitionVO goods = null;
			GenericCurrencyDefinitionVO genericCurrencys = null;
			ItemDefinitionVO phys = null;
			ItemGVO itemGVO = null;
			array = new Array();
			foreach (CostEntryVO cost in list)
			{
				data = new CostGVO();
				// The ordinal set here is what later comparisons against CostType.X.ordinal read,
				// and the XML name is the default name that the lookup branches below replace.
				data.type = cost.type.ordinal;
				data.name = cost.type.XMLName;
				data.id = cost.id;
				if (cost.type == CostType.COINS)
				{
					data.amount = cost.amount;
					array.push(data);
				}
				else if (cost.type == CostType.GOODS)
				{
					goods = GameSettingsVO.getGoodDefinitionUsingId(cost.id);
					data.amount = cost.amount;
					data.name = goods.name;
					array.push(data);
				}
				else if (cost.type == CostType.RIGHTS)
				{
					data.amount = cost.amount;
					data.name = GameSettingsVO.getCivLevelName(cost.id);
					array.push(data);
				}
				else if (cost.type == CostType.GENERICCURRENCY)
				{
					genericCurrencys = GameSettingsVO.getGenericCurrencyDefinitionUsingId(cost.id);
					data.amount = cost.amount;
					data.name = genericCurrencys.name;
					array.push(data);
				}
				else if (cost.type == CostType.HARDCURRENCY)
				{
					data.amount = cost.amount;
					array.push(data);
				}
				else if (cost.type == CostType.XP)
				{
					data.amount = cost.amount;
					array.push(data);
				}
				else if (cost.type == CostType.ITEM_DEFINITION)
				{
					// This branch starts from a new CostGVO, so only the fields set below are
					// filled. Quality, icon and premium flag come from the item definition, and
					// the amount is cast to int for the ItemGVO.
					data = new CostGVO();
					data.amount = cost.amount;
					phys = GameSettingsVO.getItemDefinitionVOFromId(cost.id);
					itemGVO = new ItemGVO( false );
					itemGVO.quality = phys.quality.ordinal;
					itemGVO.amount = (int)cost.amount;
					itemGVO.displayIcon = phys.getDisplayIcon();
					itemGVO.premium = phys.premium;
					data.itemGVO = itemGVO;
					data.name = phys.getDisplayName();
					data.type = CostType.ITEM_DEFINITION.ordinal;
					array.push(data);
				}
			}
			return array;
		}
		
		public static ArrayCollection toArrayCollection(Vector<CostEntryVO> list)
		{
			return new ArrayCollection(toArray(list));
		}
		
		public static ArrayList toArrayList(Vector<CostEntryVO> list)
		{
			return new ArrayList(toArray(list));
		}
		
		/// <summary>
		/// Returns the amount formatted through LocaManager, with a different second formatNumber
		/// argument for each type; goods and item costs fall through and give an empty string.
		/// </summary>
		public static string getTextStringFromCostGVO(CostGVO _cost)
		{
			string costText = null;
			double cost = 0;
			costText = "";
			cost = _cost.amount;
			if (_cost.type == CostType.HARDCURRENCY.ordinal)
			{
				costText = (costText + LocaManager.getInstance().formatNumber(cost, 3));
			}
			else if (_cost.type == CostType.COINS.ordinal)
			{
				costText = (costText + LocaManager.getInstance().formatNumber(cost, 1));
			}
			else if (_cost.type == CostType.XP.ordinal)
			{
				costText = (costText + LocaManager.getInstance().formatNumber(cost, 0));
			}
			else if (_cost.type == CostType.RIGHTS.ordinal)
			{
				costText = (costText + LocaManager.getInstance().formatNumber(cost, 0));
			}
			else if (_cost.type == CostType.GENERICCURRENCY.ordinal)
			{
				costText = (costText + LocaManager.getInstance().formatNumber(cost, 2));
			}
			return costText;
		}
		
		// Takes costgvos and sets the affordable attribute according to goodsContainer, player
		public static bool updateVectorAffordabillity(Vector<CostGVO> list, GoodsContainerVO goodsContainer, PlayerVO player)
		{
			// Entries of types not handled below (for example RIGHTS or ITEM_DEFINITION) keep
			// their previous affordable value, and that value still counts toward the result.
			bool allAffordable = false;
			
			// A null list or goods container returns false without touching any entry.
			if (list == null || goodsContainer == null)
			{
				return false;
			}
			
			allAffordable = true;
			foreach (CostGVO cost in list)
			{
				if (cost.type == CostType.HARDCURRENCY.ordinal)
				{
					cost.affordable = (cost.amount <= player.hardCurrency);
				}
				else if (cost.type == CostType.COINS.ordinal)
				{
					cost.affordable = (cost.amount <= player.coins);
				}
				else if (cost.type == CostType.GENERICCURRENCY.ordinal)
				{
					cost.affordable = (cost.amount <= GenericCurrencyProxy.getInstance().getGenericCurrencyAmount(cost.name));
				}
				else if (cost.type == CostType.GOODS.ordinal)
				{
					cost.affordable = (cost.amount <= goodsContainer.getGoodVO(cost.name).amount);
				}
				// Every entry is still visited after a failure, so all flags get refreshed, not
				// only those up to the first unaffordable one.
				if (cost.affordable == false)
				{
					allAffordable = false;
				}
			}
			
			return allAffordable;
		}
		
		// Takes arraycollection of CostGVO and sets the affordable attribute according to goodsContainer, player
		public static bool updateAffordabillity(IList list, GoodsContainerVO goodsContainer, PlayerVO player)
		{
			bool allAffordable = false;
			PopulationVO popVO = null;
			
			// Unlike the Vector version, this handles RIGHTS but not GOODS, so goods entries keep
			// their old affordable flag here.
			if (list == null || goodsContainer == null)
			{
				return false;
			}
			
			allAffordable = true;
			// The IList is copied to an array before iterating, and each element is cast to
			// CostGVO.
			foreach (CostGVO cost in list.toArray())
			{
				if (cost.type == CostType.HARDCURRENCY.ordinal)
				{
					cost.affordable = (cost.amount <= player.hardCurrency);
				}
				else if (cost.type == CostType.COINS.ordinal)
				{
					cost.affordable = (cost.amount <= player.coins);
				}
				else if (cost.type == CostType.GENERICCURRENCY.ordinal)
				{
					cost.affordable = (cost.amount <= GenericCurrencyProxy.getInstance().getGenericCurrencyAmount(cost.name));
				}
				else if (cost.type == CostType.RIGHTS.ordinal)
				{
					// The cost id is turned into a string and used as the population component
					// name; the cost is affordable if its amount fits within that population's
					// free ascension rights.
					popVO = @global.ui.mComponentController.getComponentDataForName(ComponentTypes.POPULATION, "" + cost.id) as PopulationVO;
					cost.affordable = (cost.amount <= popVO.getFreeAscensionRights());
				}
				if (cost.affordable == false)
				{
					allAffordable = false;
				}
			}
			
			return allAffordable;
		}
		
		/// <summary>
		/// Returns new CostEntryVO copies, so the input list is left unchanged.
		/// </summary>
		public static Vector<CostEntryVO> createRefundListforFloatingIcons(Vector<CostEntryVO> _costList, PlayerVO playerVO)
		{
			Vector<CostEntryVO> _refundList = null;
			CostEntryVO _costDescriptionTarget = null;
			CostType _costType = null;
			_refundList = new Vector<CostEntryVO>();
			foreach (CostEntryVO _costDescription in _costList)
			{
				_costDescriptionTarget = new CostEntryVO();
				_costDescriptionTarget.amount = _costDescription.amount;
				_costDescriptionTarget.id = _costDescription.id;
				_costDescriptionTarget.type = _costDescription.type;
				_costType = _costDescription.getType();
				// Only coins, goods and generic currency are scaled by the refund percentage;
				// other types are copied at full amount. For example, 200 coins with
				// refundQuotaForBuildings 50 gives 200 * 50 / 100 = 100.
				if (_costType == CostType.COINS || _costType == CostType.GOODS || _costType == CostType.GENERICCURRENCY)
				{
					_costDescriptionTarget.amount = ((_costDescriptionTarget.amount * playerVO.refundQuotaForBuildings) / 100d);
				}
				_refundList.push(_costDescriptionTarget);
			}
			return (_refundList);
		}
		
		public static ArrayCollection createCostsOutOfHardCurrency(int hardCurrencyCosts = 0, PlayerVO player = null)
		{
			ArrayCollection res = null;
			
			res = new ArrayCollection( null );
			// A cost of zero or less yields an empty collection rather than an entry with amount
			// 0.
			if (hardCurrencyCosts > 0)
			{
				res.addItem(getCostGVOFromHardCurrencyCost(hardCurrencyCosts, player));
			}
			
			return res;
		}
		
		
		/**
		* Creates a CostGVO with Cost.RUBIES
		* 
		* @param	hardCurrencyCosts	The cost in rubies
		* @param	player				The player VO to evaluate the affordability of the entry
		* @return						The complete CostGVO
		* */
		public static CostGVO getCostGVOFromHardCurrencyCost(int hardCurrencyCosts = 0, PlayerVO player = null)
		{
			CostGVO res = null;
			
			res = new CostGVO();
			
			res.name = CostType.HARDCURRENCY.XMLName;
			res.type = CostType.HARDCURRENCY.ordinal;
			// No definition id applies to hard currency, so -1 is used.
			res.id = -1;
			res.amount = hardCurrencyCosts;
			// Without a player the entry defaults to unaffordable; otherwise it is affordable when
			// the cost is at most the player's hardCurrency, so 5 against a balance of 5 is
			// affordable.
			res.affordable = false;
			if (player != null)
			{
				res.affordable = (hardCurrencyCosts <= player.hardCurrency);
			}
			
			return res;
		}
		
		
		
		/**
		 * Returns the (first) CostEntryVO from the given costEntries with the given type, or null of there is non with the given type.
		 * 
		 * @param	costEntries	The entries to search in
		 * @param	costType	The type to check for
		 * 
		 * @return				The first CostEntryVO with the given type, null if there is non
		 */
		public static CostEntryVO getCostEntryByCostType(Vector<CostEntryVO> costEntries, CostType costType)
		{
			// Linear scan; when several entries share the type, only the earliest is returned.
			foreach (CostEntryVO res in costEntries)
			{
				if (res.type == costType)
				{
					return res;
				}
			}
			
			return null;
		}
	}
}
