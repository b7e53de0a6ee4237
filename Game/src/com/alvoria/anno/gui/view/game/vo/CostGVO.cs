using System;
using com.alvoria.anno.cost;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class CostGVO : flash.Object
	{
		// constructor
		public CostGVO()
		{
		}

		// + define constants
		// + define properties
		public string name;
		public double amount;
		public bool affordable;
		public int type;
		public ItemGVO itemGVO;
		public int id;

		// + define "r/o" accessors
		// + define methods
		// public methods
		public virtual CostGVO clone()
		{
			// id is not passed on. itemGVO is the same instance in the original and the clone.
			return new CostGVO {name = this.name, amount = this.amount, affordable = this.affordable, type = this.type, itemGVO = this.itemGVO};
		}

		// protected methods
		// private methods
	}
}
