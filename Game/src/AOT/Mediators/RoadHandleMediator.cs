using System.Collections.Generic;

using AOT.Gui;

namespace AOT.Mediators
{
    /// <summary>
    /// Brings up the two road handles when a road is to be built or erased; SHOW carries the
    /// road's parameters, and a SHOW without them leaves the handles hidden.
    /// </summary>
    public class RoadHandleMediator : UiMediator
    {
        public const string NAME = "RoadHandleMediator";

        public RoadHandleMediator()
            : base(NAME, new List<string>())
        {
        }

        private RoadHandleView view
        {
            get { return (RoadHandleView)viewComponent; }
        }

        protected override void handleUiNotification(UiNotification n)
        {
            switch (n.type)
            {
                case UiNotification.Type.SHOW:
                    var roadParams = n.data as BuildingHandle.RoadHandleParams;
                    if (roadParams != null)
                    {
                        view.setup(roadParams);
                        view.show();
                    }
                    break;
                case UiNotification.Type.HIDE:
                    view.hide();
                    break;
            }
        }
    }
}
