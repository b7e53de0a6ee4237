/*
 * Drives the building handle view from building placement and deletion results and from UI show
 * and hide requests. A static flag shared by all instances lets base registration run only once
 * until onRemove clears it. A show request carries either handle or move parameters, and the view
 * is given them before it appears.
 */
using System.Collections.Generic;
using com.alvoria.anno.building;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using PureMVC.Interfaces;
using AOT.Gui;

namespace AOT.Mediators
{
    public class BuildingHandleMediator : UiMediator
    {
        public new const string NAME = "BuildingHandleMediator";

        /// <summary>
        /// Static, so a second instance registering while the first is still registered skips
        /// base.onRegister.
        /// </summary>
        private static bool sInitialized;

        public BuildingHandleMediator()
            : base(NAME, new List<string>
                {
                    "PlacedBuilding",
                    "PLACED_BUILDING_FAIL",
                    "DELETE_BUILDING"
                })
        {
        }

        private BuildingHandleView view
        {
            get { return (BuildingHandleView)viewComponent; }
        }

        public override void onRegister()
        {
            if (!sInitialized)
            {
                base.onRegister();
                sInitialized = true;
            }
        }

        public override void onRemove()
        {
            sInitialized = false;
            base.onRemove();
        }

        public override void handleNotification(INotification n)
        {
            // The base class sees every notification before the building-specific responses run.
            base.handleNotification(n);
            switch (n.name)
            {
                case "PlacedBuilding":
                    view.buildingPlacedResponse();
                    break;

                case "PLACED_BUILDING_FAIL":
                    view.buildingPlacedFail();
                    break;

                case "DELETE_BUILDING":
                    // The body is cast directly, so it must be a BuildingVO, or an
                    // InvalidCastException is thrown.
                    view.buildingDeleteResponse((BuildingVO)n.body);
                    break;
            }
        }

        protected override void handleUiNotification(AOT.Gui.UiNotification n)
        {
            switch (n.type)
            {
                case UiNotification.Type.SHOW:
                    // A SHOW request with no data, or with data of another type, leaves the view
                    // hidden and unconfigured.
                    if (n.data != null)
                        if (n.data is BuildingHandle.BuildingHandleParams)
                        {
                            BuildingHandle.BuildingHandleParams param = n.data as BuildingHandle.BuildingHandleParams;
                            view.setBuildingHandleParams(param);
                            view.show();
                        }
                        else if (n.data is BuildingHandle.BuildingMoveParams)
                        {
                            BuildingHandle.BuildingMoveParams param = n.data as BuildingHandle.BuildingMoveParams;
                            view.setBuildingMoveParams(param);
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
