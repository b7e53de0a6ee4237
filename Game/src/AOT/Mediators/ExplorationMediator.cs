/*
 * Drives the sector exploration panel. A selected sector is pushed into SectorProxy, and the
 * resulting SectorGVO decides which state the view shows (prerequisites, costs or progress) and
 * whether exploring or buying is allowed. The mediator holds one current SectorGVO and subscribes
 * to its timer and completion events, swapping the subscription when the sector changes and
 * dropping it on completion or removal. Goods and player changes go to the proxy and are
 * re-evaluated against the current sector. The view's buttons call buySector,
 * buySectorInsufficientFunds and exploreSector, which act on the current sector.
 */
using UnityEngine;
using com.alvoria.anno.good;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.map;
using com.alvoria.anno.player;
using com.alvoria.anno.task;

namespace AOT.Mediators
{
	public class ExplorationMediator : UiMediator
	{
		public ExplorationMediator()
			: base( NAME, new System.Collections.Generic.List< string > { "SectorSelected", "sectorUpdateGui", "SectorStatusChanged", "sectorStartTimer"
                                                                        , "GoodsInitialized", "IslandGoodsChanged", "GlobalPlayerDataInitialized", "GlobalPlayerDataChanged", "IslandSwitched" } )
		{
			
		}
		
		
		//================================================================================
		// consts
		//--------------------------------------------------------------------------------
		
		public const string NAME													= "ExplorationMediator";


		//================================================================================
		// variables
		//--------------------------------------------------------------------------------

		private const string ADVISOR_BUY_SECTOR_TITLE                               = "AdvisorBuySectorTitle";
        private const string ADVISOR_BUY_SECTOR_TEXT                                = "AdvisorBuySectorText";
        private const string ADVISOR_INSUFFICIENT_FUNDS_TEXT                        = "TRADE_TO_LESS_GOODS";

		/// <summary>
		/// Fetched in onRegister; every handler that uses it assumes registration has already
		/// happened.
		/// </summary>
		private SectorProxy											mSectorProxy;
		/// <summary>
		/// The sector whose events this mediator is subscribed to; it is set only by
		/// updateEventRegistrationFor and cleared by resetCurrentSector.
		/// </summary>
		private com.alvoria.anno.gui.view.game.vo.SectorGVO						mCurrentSector;


		//================================================================================
		// private methods
		//--------------------------------------------------------------------------------

		private ExplorationView											view					{ get { return (ExplorationView) viewComponent; } }

		
		//================================================================================
		// public methods
		//--------------------------------------------------------------------------------

		public override void onRegister()
		{
			base.onRegister();

			// Read after base registration and kept for the mediator's lifetime.
			retrieveSectorProxy();
		}

		public override void onRemove()
		{
			// Unsubscribes from the current sector before base removal, so its events no longer
			// reach this mediator.
			resetCurrentSector();
			base.onRemove();
		}

		public override void handleNotification( PureMVC.Interfaces.INotification n )
		{
			// Base handling runs first, then the cases below.
			base.handleNotification( n );
			switch ( n.name )
			{
				// sector notifications
				case "sectorUpdateGui":					    onSectorUpdateGUI( n.body as SectorVO );	break;
				// Selection does not show the panel directly: it goes through requestShow for the
				// EXPLORATION view, passing the sector as data, and handleUiNotification reads a
				// SectorVO from the SHOW data.
				case "SectorSelected":                        AOT.Gui.UiViewExtensions.requestShow( RalroTix.Gui.UiView.EXPLORATION, n.body ); break;

				// other proxies notifications
                case "GoodsInitialized":
                case "IslandGoodsChanged":                 onGoodsChangedOrInitialized( n.body as GoodsContainerVO )      ; break;
                case "GlobalPlayerDataInitialized":
                case "GlobalPlayerDataChanged":                       onPlayerDataChangedOrInitialized( n.body as PlayerVO )       ; break;
                case "sectorStartTimer":                    mSectorProxy.startExplorationTimer( n.body as TaskExploreSectorVO ) ; break;
				// A status change hides the panel through the UI request path and also clears its
				// visibility at once.
				case "SectorStatusChanged":                 AOT.Gui.UiViewExtensions.tryHideRequest( RalroTix.Gui.UiView.EXPLORATION );
                                                            view.visible = false                                                ; break;
                case "IslandSwitched":                        view.visible = false                                                ; break;
			}
		}

        protected override void handleUiNotification( AOT.Gui.UiNotification n )
        {
            switch ( n.type )
            {
                // The sector is loaded into the view before show, so the panel opens with current
                // data.
                case AOT.Gui.UiNotification.Type.SHOW: onSectorSelected( n.data as SectorVO ); view.show(); break;
                case AOT.Gui.UiNotification.Type.HIDE: view.hide(); break;
            }
        }

		private void retrieveSectorProxy()
		{
			mSectorProxy                                                = (SectorProxy) facade.retrieveProxy( "SectorProxy" );
		}

		private void onSectorSelected( SectorVO sectorVO )
		{
			updateSector( sectorVO );
			view.visible = true;
		}
		
		private void onSectorUpdateGUI( SectorVO sectorVO )
		{
			updateSector( sectorVO );
		}

		/// <summary>
		/// The proxy turns the SectorVO into its sectorGVO; the view state and the event
		/// subscription are set from that object before the view renders it.
		/// </summary>
		private void updateSector( SectorVO sectorVO )
		{
			mSectorProxy.updateSector( sectorVO );

			updateViewState( mSectorProxy.sectorGVO );

			view.updateSector( mSectorProxy.sectorGVO );
		}

        private void onGoodsChangedOrInitialized( GoodsContainerVO goods )
        {
            mSectorProxy.updateGoodsContainer( goods );

            updateViewState();
        }

        private void onPlayerDataChangedOrInitialized( PlayerVO player )
        {
            mSectorProxy.updatePlayerVO( player );

            updateViewState();
        }

        /// <summary>
        /// Re-evaluates the current sector after goods or player data changed. The full redraw
        /// happens only while the panel is visible and the sector is still undiscovered.
        /// </summary>
        private void updateViewState()
        {
            updateViewState( mCurrentSector );

            if ( shallUpdateViewForNonDiscoveredCurrentSector() )
            {
                view.updateSector( mCurrentSector );
            }
        }

        private bool shallUpdateViewForNonDiscoveredCurrentSector()
        {
                return view.visible && mCurrentSector != null && mCurrentSector.status == SectorStatus.NOT_DISCOVERED;
        }

        private void updateViewState( com.alvoria.anno.gui.view.game.vo.SectorGVO sectorGVO )
		{
			// Kept for an undiscovered sector with unmet prerequisites and for any status other
			// than the two handled below.
			AOT.Views.ExplorationState viewState = AOT.Views.ExplorationState.PREREQUISITES;

			// A null sector changes nothing, not even the event subscription.
			if ( sectorGVO == null )
			{
				return;
			}

			updateViewExplorationAuthorization( sectorGVO );

            updateViewBuySectorAuthorization( sectorGVO );
			
            if ( com.alvoria.anno.map.SectorStatus.NOT_DISCOVERED == sectorGVO.status )
			{
				if ( sectorGVO.areAllPrerequisitesMet() )
				{
					viewState = AOT.Views.ExplorationState.COSTS;
					
					// explorationTime is scaled by 1000 for formatDuration, which elsewhere
					// receives remainingTimeMilliSeconds; 90 becomes 90000.
					string duration = LocaManager.getInstance().formatDuration(sectorGVO.explorationTime * 1000, 0);
					view.setDuration(duration);
				}
			}
			else if ( com.alvoria.anno.map.SectorStatus.DISCOVERY_IN_PROGRESS == sectorGVO.status )
			{
				viewState = AOT.Views.ExplorationState.IN_PROGRESS;
				
				setProgressOnView( sectorGVO );
				
				setRemainingTimeOnView( sectorGVO );
			}
			
			view.setState ( viewState );
			
			updateEventRegistrationFor( sectorGVO );
		}

        private void updateViewExplorationAuthorization( com.alvoria.anno.gui.view.game.vo.SectorGVO sectorGVO )
        {
            // Exploring needs both met prerequisites and enough resources; exploreSector clears
            // this flag until the next update sets it again.
            view.allowExploring = ( sectorGVO.areAllPrerequisitesMet() && sectorGVO.hasEnoughResources() );
        }

        private void updateViewBuySectorAuthorization( com.alvoria.anno.gui.view.game.vo.SectorGVO sectorGVO )
        {
            view.allowSectorBuying = sectorGVO.hasEnoughHardCurrency();
        }

        private void setProgressOnView( com.alvoria.anno.gui.view.game.vo.SectorGVO sectorGVO )
		{
			view.setProgressInPercent(sectorGVO.explorationPercentage);
		}
		
		private void setRemainingTimeOnView( com.alvoria.anno.gui.view.game.vo.SectorGVO sectorGVO )
		{
			view.setRemainingTime(LocaManager.getInstance().formatDuration(sectorGVO.remainingTimeMilliSeconds, 0));
		}

		private void updateEventRegistrationFor( com.alvoria.anno.gui.view.game.vo.SectorGVO sector )
		{
			// A different sector drops the handlers on the old one first and subscribes to the new
			// one. The same sector keeps its handlers, so each event calls them once.
			if ( !System.Object.ReferenceEquals( sector, mCurrentSector )  )
			{
				resetCurrentSector();
				
				registerEventsOn(sector);
			}
			
			mCurrentSector = sector;
		}
		
		private void registerEventsOn( com.alvoria.anno.gui.view.game.vo.SectorGVO sector )
		{
			sector.remainingTimeChanged                             += this.onRemainingTimeChanged;
			sector.explorationComplete                              += this.onExplorationComplete;
		}
		
		private void unregisterEventsOn( com.alvoria.anno.gui.view.game.vo.SectorGVO sector )
		{
			sector.remainingTimeChanged                             -= this.onRemainingTimeChanged;
			sector.explorationComplete                              -= this.onExplorationComplete;
		}

		/// <summary>
		/// Timer ticks refresh both the remaining time and the progress, and are ignored once the
		/// sector has been reset.
		/// </summary>
		private void onRemainingTimeChanged()
		{
			if ( mCurrentSector != null )
			{
				setRemainingTimeOnView( mCurrentSector );
				setProgressOnView( mCurrentSector );
			}
		}

		/// <summary>
		/// Completion only drops the subscription and the current sector; the view is not touched
		/// here.
		/// </summary>
		private void onExplorationComplete()
		{
			resetCurrentSector();
		}

		private void resetCurrentSector()
		{
			// Does nothing when no sector is held, so a second call does not unsubscribe again.
			if ( mCurrentSector != null )
			{
				unregisterEventsOn( mCurrentSector );
				
				mCurrentSector = null;
			}
		}

        //================================================================================
        // callbacks of view components
        //--------------------------------------------------------------------------------

        public void buySector()
        {
            // Asks for confirmation through the advisor dialog; the purchase itself happens in
            // onBuySectorAndConfirmed.
            if ( mCurrentSector != null )
            {
                GameMediator.showAdvisor(ADVISOR_BUY_SECTOR_TITLE, ADVISOR_BUY_SECTOR_TEXT, 12, this.onBuySectorAndConfirmed );
            }
            else
            {
                warnNoSelectedSector();
            }
        }

        public void buySectorInsufficientFunds()
        {
            if ( mCurrentSector != null )
            {
                // With too little hard currency, the shop is offered instead of a purchase.
                KillSwitches.tryShowHardCurrencyShop();

            }
            else
            {
                warnNoSelectedSector();
            }
        }

        public void exploreSector()
        {
            if ( mCurrentSector != null )
            {
                // Cleared before the request so the button cannot send a second request before
                // updateViewExplorationAuthorization sets it again.
                view.allowExploring = false;
                mSectorProxy.exploreSector( mCurrentSector.id );
            }
            else
            {
                warnNoSelectedSector();
            }
        }

        private static void warnNoSelectedSector()
        {
        }

        private void onBuySectorAndConfirmed( uint result )
        {
            // Buys only for the checked result code, and only while a sector whose id is not -1 is
            // still current. The null check matters because onExplorationComplete or onRemove can
            // clear the sector while the dialog is open.
            if ( result == 4 && this.mCurrentSector != null && this.mCurrentSector.id != -1 )
            {
                this.view.allowSectorBuying = false;
                this.mSectorProxy.buySector( this.mCurrentSector.id );
            }
        }
	}
}
