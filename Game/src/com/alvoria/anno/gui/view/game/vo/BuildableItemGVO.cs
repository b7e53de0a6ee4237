using com.alvoria.anno.cost;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class BuildableItemGVO : ItemGVO
	{
		// constructor
		public BuildableItemGVO() : base(false)
		{
		}

		// + define constants
		// + define properties
		public int productionTime;
		public CostContainerVO costs;
		public string unlockLevel;
		public bool enabled = true;
		/// <summary>
		/// -1 marks that no instant-finish cost is set.
		/// </summary>
		public int instantFinishCost = -1;
		public int categoryNr;
		public int categoryItemNr;
		/// <summary>
		/// -1 marks that no limit is set.
		/// </summary>
		public int limit = -1;
		public bool isAbortable = true;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
