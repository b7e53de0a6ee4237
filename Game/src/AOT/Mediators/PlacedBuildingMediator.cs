/*
 * Records whether PLACED_TEMPORARY_BUILDING has arrived since the last prepare call, so a caller
 * resets the flag with prepare, runs an action and then reads hasBeenCalled.
 */
using PureMVC.Interfaces;

namespace AOT.Mediators {
  public class PlacedBuildingMediator : BaseMediator {
    public PlacedBuildingMediator() : base(new string[] {
      Notifications.PLACED_TEMPORARY_BUILDING
    }) {
      name = NAME;
    }

    public const string NAME = "PlacedBuildingMediator";

    private bool mHasBeenCalled = false;

    public void prepare() {
      mHasBeenCalled = false;
    }

    public bool hasBeenCalled() {
      return mHasBeenCalled;
    }

    override public void handleNotification(INotification n) {
      switch (n.name) {
      case Notifications.PLACED_TEMPORARY_BUILDING: {
        mHasBeenCalled = true;
        break;
      }
      }
    }
  }
}
