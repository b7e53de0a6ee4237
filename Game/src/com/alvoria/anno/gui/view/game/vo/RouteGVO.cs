/*
 * Describes a ship route between two islands, with goods lists for each direction; the three
 * properties check name, ship and islands.
 */
namespace com.alvoria.anno.gui.view.game.vo {
	using com.alvoria.anno.gui.model.vo;

	using mx.collections;

	public class RouteGVO : flash.Object {
		public bool loop;
		public int id;
		public string name;
		public ShipGVO ship;
		public IslandGVO startIsland;
		public IslandGVO targetIsland;
		public ArrayList sendGoods = new ArrayList(null);
		public ArrayList returnGoods = new ArrayList(null);
		public int listNr;

		public RouteGVO() {
		}

		public bool hasValidName {
			get {
				return !(string.IsNullOrEmpty(name));
			}
		}

		public bool hasAnchoredValidShip {
			get {
				return ship != null && ship.myOwnShip && ship.anchored;
			}
		}

		public bool hasValidIslands {
			get {
				// Both islands must be set and be different objects; the comparison is by
				// reference, not by content.
				return (startIsland != null && targetIsland != null && !object.ReferenceEquals(startIsland, targetIsland));
			}
		}
	}
}
