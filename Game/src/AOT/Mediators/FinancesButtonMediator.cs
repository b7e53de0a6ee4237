/*
 * Forwards player data, building-cost and drag-handle notifications to the FinancesButtonView,
 * turning the way a handle disappeared into a confirm or cancel of the shown costs.
 */
using AOT.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using PureMVC.Interfaces;

using com.alvoria.anno.cost;
using com.alvoria.anno.player;

namespace AOT.Mediators
{
    public class FinancesButtonMediator : UiMediator
    {

        public FinancesButtonMediator()
            : base( NAME, new System.Collections.Generic.List< string > { "GlobalPlayerDataInitialized", "GlobalPlayerDataChanged", "BUILDING_COST_DETERMINED", 
                                                                              "BUILDING_HANDLE_DISAPPEARED", "DRAG_HANDLE_DISAPPEARED" } )
        {

        }


        //================================================================================
        // consts
        //--------------------------------------------------------------------------------

        public const string NAME = "FinancesButtonMediator";


        //================================================================================
        // private methods
        //--------------------------------------------------------------------------------

        private FinancesButtonView view { get { return (FinancesButtonView) this.viewComponent; } }

        public override void handleNotification(INotification n)
        {
            // Base handling runs before the view updates.
            base.handleNotification(n);

            switch (n.name)
            {
                case "GlobalPlayerDataInitialized": 
                // Bodies are cast directly, so a body of another type throws instead of being
                // ignored.
                case "GlobalPlayerDataChanged":                      view.onPlayerChanged((PlayerVO) n.body);                                  break;
                case "BUILDING_COST_DETERMINED":         view.onBuildingCostsDetermined( (CostContainerVO) n.body );               break;
                case "BUILDING_HANDLE_DISAPPEARED":
                case "DRAG_HANDLE_DISAPPEARED":                 this.onBuildingHandleDisappeared( (DragHandleView.DisappearanceReason) n.body ); break;
            }
        }

        /// <summary>
        /// Only ACCEPTED and CANCELLED affect the view; any other reason leaves the shown costs as
        /// they are.
        /// </summary>
        private void onBuildingHandleDisappeared( DragHandleView.DisappearanceReason reason )
        {
            switch ( reason )
            {
                case DragHandleView.DisappearanceReason.ACCEPTED:    view.onCostsConfirmed();                                                  break;
                case DragHandleView.DisappearanceReason.CANCELLED:   view.onCostsCancelled();                                                  break;
            }
        }
    }
}
