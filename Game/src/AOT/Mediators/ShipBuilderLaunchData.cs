/*
 * Pairs a building with a nullable ship type, so the type can be left unset.
 */
using com.alvoria.anno.go;

namespace AOT.Mediators
{
	public struct ShipBuilderLaunchData
	{
		public Building building;

		public ShipBuilderView.ShipType? shipType;
	}
}
