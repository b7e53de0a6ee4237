using System;
using com.alvoria.anno.gui.view.game.vo;

namespace AOT.Mediators {
    public class ShipInfo : IEquatable<ShipInfo>
    {
        public RouteGVO route;
        public ShipGVO ship;

        public ShipInfo (RouteGVO route, ShipGVO ship)
        {
            this.route = route;
            this.ship = ship;
        }

        /// <summary>
        /// A null other gives false; two infos with ship id 5 and both routes null are equal.
        /// </summary>
        public bool Equals (ShipInfo other)
        {
            bool isEqual = false;

            if (!ReferenceEquals(null, other)) {
                // Dereferences both ships, so neither may be null.
                isEqual = ship.id == other.ship.id;

                if (ReferenceEquals(route, other.route)) {
                    if (!ReferenceEquals(null, route)) {
                        isEqual |= route.id == other.route.id;
                    }
                }
                else {
                    // Routes are compared by reference first, so two separate route objects with
                    // the same id still make the infos unequal.
                    isEqual = false;
                }
            }

            return isEqual;
        }
    }
}
