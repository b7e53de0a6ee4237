/*
 * Merges cost entries into the inherited list. add folds an entry, scaled by a multiplier, into
 * the first existing entry of the same type, and for goods, rights, item definitions and generic
 * currency also of the same id. If nothing matches, it appends a scaled copy. addAll pushes every
 * source entry through add, and the remaining methods rewrite amounts in place or return the list
 * itself.
 */
using flash;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.cost
{
	public class CostContainerVO : BaseCostContainerVO
	{
		public CostContainerVO()
		{
		}
		
		public void setAmountsToZero()
		{
			foreach(CostEntryVO entry in list)
				entry.amount = 0;
		}
		
		public virtual CostContainerVO addAll(CostContainerVO _source, double _multiplier)
		{
			foreach(CostEntryVO costEntry in _source.list)
				add(costEntry, _multiplier);
			return this;
		}
		
		public virtual void add(CostEntryVO _entry, double _multiplier)
		{
			double diff = 0;
			// Each merge branch returns at once, so only the first matching entry is updated.
			// Types without a branch below, such as XP or FREE, never merge and end up as a new
			// entry.
			foreach(CostEntryVO costEntry in list)
			{
				if(costEntry.type == _entry.getType())
				{
					CostType entryType = _entry.getType();
					if(entryType == CostType.GOODS)
					{
						if(costEntry.id == _entry.id)
						{
							// For non-negative values this rounds the scaled amount up to whole
							// units of GOODS_MULTIPLIER. If GOODS_MULTIPLIER were 10 and amount *
							// _multiplier were 23, diff = floor(32 / 10) = 3, so 30 is added.
							diff = System.Math.Floor(((_entry.amount * _multiplier) + GameSettingsVO.GOODS_MULTIPLIER - 1.0) / GameSettingsVO.GOODS_MULTIPLIER);
							
							costEntry.amount += diff * GameSettingsVO.GOODS_MULTIPLIER;
							return;
						}
					}
					else if(entryType == CostType.RIGHTS || entryType == CostType.ITEM_DEFINITION)
					{
						if(costEntry.id == _entry.id)
						{
							costEntry.amount += _entry.amount * _multiplier;
							return;
						}
					}
					else if(entryType == CostType.COINS)
					{
						// Coins merge into the first coin entry whatever its id, with the same
						// round-up as goods.
						diff = System.Math.Floor(((_entry.amount * _multiplier) + GameSettingsVO.GOODS_MULTIPLIER - 1.0) / GameSettingsVO.GOODS_MULTIPLIER);
						
						costEntry.amount += diff * GameSettingsVO.GOODS_MULTIPLIER;
						return;
					}
					else if(entryType == CostType.HARDCURRENCY)
					{
						// Hard currency merges regardless of id and without rounding.
						costEntry.amount += _entry.amount * _multiplier;
						return;
					}
					else if(entryType == CostType.GENERICCURRENCY)
					{
						if(costEntry.id == _entry.id)
						{
							costEntry.amount += _entry.amount * _multiplier;
							return;
						}
					}
				}
			}
			
			// The appended entry is a copy, scaled but not rounded, so the caller's entry is not
			// modified.
			CostEntryVO cost = new CostEntryVO().init(_entry);
			cost.amount = cost.amount * _multiplier; 
			list.push(cost);
		}
		
		public virtual void setValuesNegative()
		{
			foreach(CostEntryVO entry in list)
				entry.amount = -entry.amount;
		}
		
		public virtual Vector<CostEntryVO> getList()
		{
			return list;
		}
	}
}
