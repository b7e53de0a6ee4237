/*
 * Feeds economic statistics into the FinancesScreenView and handles its show and hide requests.
 */
using AOT.Gui;
using com.alvoria.anno.gui;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
	public class FinancesScreenMediator : UiMediator
	{
		public FinancesScreenMediator()
			: base( NAME, new System.Collections.Generic.List< string > { "EconomicStatisticsInitialized", "EconomicStatisticsChanged" } )
		{
			
		}
		
		
		//================================================================================
		// consts
		//--------------------------------------------------------------------------------
		
		public const string NAME													            = "FinancesScreenMediator";


		//================================================================================
		// private methods
		//--------------------------------------------------------------------------------
		
		private FinancesScreenView view                                                  { get { return (FinancesScreenView) this.viewComponent; } }

        public override void handleNotification( INotification n )
        {
            // Base handling runs before the statistics cases.
            base.handleNotification( n );
            switch ( n.name )
            {
                case "EconomicStatisticsInitialized":
		        // Initial and changed statistics take the same path, and the body is cast, so it
		        // must be an EconomicStatisticsVO.
		        case "EconomicStatisticsChanged":  view.onEconomicStatisticsChanged((com.alvoria.anno.zone.EconomicStatisticsVO) n.body ); break;
            }
        }


        protected override void handleUiNotification( UiNotification n )
        {
            switch ( n.type )
            {
                // Showing announces FINANCES_WIDGET_EXPANDED and fills the view from ZoneProxy's
                // current statistics before it appears, so it does not wait for the next
                // statistics notification.
                case UiNotification.Type.SHOW:      this.sendNotification( "FINANCES_WIDGET_EXPANDED" );
                                                    view.onEconomicStatisticsChanged( com.alvoria.anno.gui.model.ZoneProxy.getEconomicStatisticsOfZone() );
                                                    view.show();                                                                                break;
                case UiNotification.Type.HIDE:      view.hide();                                                                                break;
            }
        }
	}
}
