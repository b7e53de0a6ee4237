using System;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class BuildingStorageUpdateGVO : flash.Object
	{
		// constructor
		public BuildingStorageUpdateGVO(com.alvoria.anno.building.BuildingVO _buildingVo, good.GoodsContainerVO _goodContainerVo)
		{
			this.goodsContainerVO = _goodContainerVo;
			this.buildingVO = _buildingVo;
		}

		// + define constants
		// + define properties
		public good.GoodsContainerVO goodsContainerVO;
		public building.BuildingVO buildingVO;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
