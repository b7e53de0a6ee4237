using com.alvoria.anno.cost;

namespace com.alvoria.anno.map
{
	/// <summary>
	/// What is shown floating over a building on the cursor: its costs and the people it brings,
	/// drawn the given number of pixels above it.
	/// </summary>
	public class FloatingBuildingInfo : flash.Object
	{
		public CostContainerVO mCostContainer;
		public flash.Vector<int> mPopulationAmountList;
		public int mYOffset;

		public FloatingBuildingInfo()
		{
		}

		public virtual void reset()
		{
			mCostContainer = null;
			mPopulationAmountList = null;
			mYOffset = 0;
		}

		public virtual void setCostContainer(CostContainerVO _costContainer)
		{
			mCostContainer = _costContainer;
		}

		public virtual void setPopulationAmountList(flash.Vector<int> _populationAmountList)
		{
			mPopulationAmountList = _populationAmountList;
		}

		public virtual void setYOffset(int _yOffset)
		{
			mYOffset = _yOffset;
		}
	}
}
