/*
 * Bundles a ship with two island values, one held as slot and one as pending, in one struct.
 */
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;

namespace AOT.Mediators
{
	public struct ColonizationInfo
	{
		public ShipGVO ship;

		public IslandGVO slot;

		public IslandGVO pending;
	}
}
