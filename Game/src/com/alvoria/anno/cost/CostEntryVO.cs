/*
 * Holds one cost line with display data. init copies another entry's amount, icon, name, id,
 * quality and type, and getAmount converts the stored amount to an int.
 */
using System;
using flash;

namespace com.alvoria.anno.cost
{
	public class CostEntryVO : BaseCostEntryVO
	{
		public CostEntryVO()
		{
		}

		public string name
		{
			get
			{
				return displayName;
			}
		}
		
		public string freeIconName;
		public string freeText;
		
		/// <summary>
		/// freeIconName and freeText are not copied.
		/// </summary>
		public virtual CostEntryVO init(CostEntryVO src)
		{
			amount = src.amount;
			diplayIcon = src.diplayIcon;
			displayName = src.displayName;
			id = src.id;
			itemQuality = src.itemQuality;
			type = src.type;
			return this;
		}
		
		public virtual CostType getType()
		{
			return type;
		}
		
		public virtual int getId()
		{
			return id;
		}
		
		public virtual int getAmount()
		{
			return flash.Object.@int(amount);
		}

	}
}
