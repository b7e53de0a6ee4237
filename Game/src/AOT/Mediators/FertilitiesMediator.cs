/*
 * Keeps the FertilitiesView in step with the current island. On an island switch or an island data
 * update, it passes the fertility list of ZoneProxy's current island to the view.
 */
using PureMVC.Interfaces;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.zone;

namespace AOT.Mediators
{
	public class FertilitiesMediator : BaseMediator
	{
		public const string			NAME					            = "FertilitiesMediator";
		
		
		//================================================================================
		// Variables
		//--------------------------------------------------------------------------------
		
		private ZoneProxy							mZoneProxy;
		
		
		//================================================================================
		// Private Methods
		//--------------------------------------------------------------------------------
		
		private FertilitiesView						view				{ get { return (FertilitiesView) viewComponent; } }
		
		
		//================================================================================
		// Public Methods
		//--------------------------------------------------------------------------------
		
		public FertilitiesMediator() : base(new[] { "IslandSwitched", "IslandDataUpdated" })
		{

		}
		
		public override void onRegister()
		{
			base.onRegister();
			
			// Set at registration; handleNotification relies on it being present.
			mZoneProxy                                                  = (ZoneProxy) retrieveProxy( "ZoneProxy" );
		}
		
		public override void handleNotification( INotification n )
		{
			switch ( n.name )
			{
				case "IslandSwitched":
				case "IslandDataUpdated":                   view.onFertilitiesChanged( mZoneProxy.getActualIslandGVO().fertilitiesList.getInternalList() ); break;
			}
		}
	}
}
