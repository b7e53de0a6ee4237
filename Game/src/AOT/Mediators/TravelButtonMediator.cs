/*
 * Registers a UI mediator under a fixed name with an empty list of notifications.
 */
using System.Collections.Generic;

namespace AOT.Mediators {

    public class TravelButtonMediator : UiMediator {

        public const string NAME = "TravelButtonMediator";

        public TravelButtonMediator() : base(NAME, new List<string>()) {

        }
    }
}
