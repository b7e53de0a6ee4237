/*
 * Extends IDetailVisualizer with updates from a Ship and from a PlayerInfoVO.
 */
using com.alvoria.anno.go;
using com.alvoria.anno.trade;

namespace AOT.Views
{
	public interface IShipDetailVisualizer : IDetailVisualizer
	{
		void updateSharedShipDetails(Ship ship);

		void updatePlayerInfo(PlayerInfoVO playerInfo);
	}
}
