/*
 * Fills an ArrayList with ItemInputResourceGVO rows that show what an item needs and how much of
 * each input the zone holds. refreshInputResources clears the list, reads each cost's owned amount
 * from ZoneProxy, scales goods and coins down by GameSettingsVO.GOODS_MULTIPLIER, and passes each
 * row to addInputResource, which multiplies the needed value by the item count. It can also load
 * an item icon into a button.
 */
using flash;
using mx.collections;
using com.alvoria.anno.cost;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.genericcurrency;
using com.alvoria.anno.item;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.gui.utils
{
	public class ItemProducerUtil : Object
	{
		public ItemProducerUtil()
		{
			
		}
		
		/// <summary>
		/// The stored value is the per-item value times itemAmount, and storage goes into maximum.
		/// When no icon is given, the resource name doubles as the icon key.
		/// </summary>
		public static void addInputResource(ArrayList inputList, string resource, double value, int itemAmount, double storage = 1, string icon = null, bool good = true, ItemQuality itemQuality = null)
		{
			ItemInputResourceGVO input = null;
			
			input = new ItemInputResourceGVO();
			input.maximum = storage;
			input.resource = resource;
			input.value = value * itemAmount;
			input.good = good;
			input.itemQuality = itemQuality;
			
			if (icon != null)
			{
				input.icon = icon;
			}
			else
			{
				input.icon = input.resource;
			}
			
			inputList.addItem(input);
		}
		
		/// <summary>
		/// Need is first multiplied by multiplier and rounded up, and only then multiplied by
		/// itemAmount. For example, need 3, multiplier 1.5 and itemAmount 2 give ceil(4.5) = 5 and
		/// then 10.
		/// </summary>
		public static void refreshInputResources(ArrayList inputList, Vector<CostEntryVO> costs, int itemAmount = 1, string displayIcon = null, InventoryItemButton itemButton = null, double multiplier = 1)
		{
			ZoneProxy zoneP = null;
			int j = 0;
			CostEntryVO cost = null;
			double need = 0;
			double owned = 0;
			GoodDefinitionVO good = null;
			GenericCurrencyDefinitionVO genericCurrency = null;
			ItemDefinitionVO phys = null;
			// The list is emptied even when costs is null, so a null cost list leaves no rows.
			inputList.removeAll();
			if (costs != null)
			{
				zoneP = ZoneProxy.getInstance();
				
				for (j = 0; j < costs.Length; j++)
				{
					cost = costs[j];
					need = cost.amount;
					
					owned = zoneP.getOwnedForCost(cost, null);
					
					if (cost.type == CostType.GOODS)
					{
						good = GameSettingsVO.getGoodDefinitionUsingId(cost.id);
						
						if (good != null)
						{
							// Goods need and owned amounts are both divided by GOODS_MULTIPLIER so
							// they are shown on the same scale; a good id with no definition adds
							// no row.
							ItemProducerUtil.addInputResource(inputList, good.name, Math.ceil(need / GameSettingsVO.GOODS_MULTIPLIER * multiplier), itemAmount, owned / GameSettingsVO.GOODS_MULTIPLIER, null, true, null);
						}
					}
					else if (cost.type == CostType.GENERICCURRENCY)
					{
						genericCurrency = GameSettingsVO.getGenericCurrencyDefinitionUsingId(cost.id);
						
						if (genericCurrency != null)
						{
							ItemProducerUtil.addInputResource(inputList, genericCurrency.name, Math.ceil(need * multiplier), itemAmount, owned, null, true, null);
						}
					}
					else if (cost.type == CostType.COINS)
					{
						ItemProducerUtil.addInputResource(inputList, CostType.COINS.XMLName, Math.ceil(need / GameSettingsVO.GOODS_MULTIPLIER * multiplier), itemAmount, owned / GameSettingsVO.GOODS_MULTIPLIER, null, true, null);
					}
					else if (cost.type == CostType.ITEM_DEFINITION)
					{
						// Item rows use the definition's display name and icon, are marked as not
						// goods and carry the cost's item quality.
						phys = GameSettingsVO.getItemDefinitionVOFromId(cost.id);
						ItemProducerUtil.addInputResource(inputList, phys.getDisplayName(), Math.ceil(need * multiplier), itemAmount, owned, phys.getDisplayIcon(), false, cost.itemQuality);
					}
					else
					{
						// Any other cost type is shown with the entry's own display name and icon
						// fields.
						ItemProducerUtil.addInputResource(inputList, cost.displayName, Math.ceil(need * multiplier), itemAmount, owned, cost.diplayIcon, false, cost.itemQuality);
					}
				}
			}
			// The icon loads whenever a button is given, whether or not any costs were present.
			if (itemButton != null)
			{
				AssetManager.getStreamedItemIcon(displayIcon, itemButton.iconImage);
			}
		}
	}
}
