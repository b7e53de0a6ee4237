/*
 * Turns PureMVC notifications and asset bundle download callbacks into analytics events. Most
 * handlers first copy values from the notification body and the save data into this mediator's
 * public properties. They then create a track event, pass this mediator to its collect method and
 * hand the event to Tracking.service. Running counters such as sessions, store entries, orders,
 * purchases, ratings, tutorial steps and shares are read from the save system's tracking record,
 * increased by one, and saved back with saveProxy.save. Flags track whether a session or a store
 * is open, so that an exit is reported only after a matching entry.
 */
namespace AOT.Mediators {
	using System;

	using com.alvoria.anno.gui;
	using com.alvoria.anno.map;
	using com.alvoria.anno.player;
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.gui.view.game.vo;

	using PureMVC.Interfaces;

	using RalroTix;
	using RalroTix.Logging;
	using RalroTix.Error;
	using RalroTix.Tracking;
	using RalroTix.InAppPurchase;
	using RalroTix.Resources;

	using LocaManager = com.alvoria.anno.gui.view.LocaManager;

	/// <summary>
	/// The public properties below are the values offered to every track event through
	/// collect(this); handlers set them before each event is built.
	/// </summary>
	public class TrackingMediator : BaseMediator, RalroTix.Tracking.ITrackingService {
		public const string NAME = "TrackingMediator";
		/// <summary>
		/// Resource key passed to the resource database in loadCatalog to load the tutorial
		/// catalog.
		/// </summary>
		private const string TUTORIAL_CATALOG_DESC = "TutorialCatalog_desc";

		//start/end session
		private bool mStartSessionActive = false;
		//primary store entry and exit
		private bool mPrimaryStoreActive = false;
		//secondary store entry and exit
		private bool mSecondaryStoreActive = false;
		//Tithe house path
		private bool mStorePrepathTavern = false;

		/// <summary>
		/// Saved total play time plus the seconds since mGlobalStartTime, rebuilt on every call to
		/// updateGlobalPlayTime.
		/// </summary>
		private double mGlobalPlayTime;
		/// <summary>
		/// Start of the interval not yet added to the saved play time; updateGlobalPlayTime moves
		/// it to now so no seconds are counted twice.
		/// </summary>
		private DateTime mGlobalStartTime;
		/// <summary>
		/// Set at session start; sessionDuration and sessionStartTime are measured from it.
		/// </summary>
		private DateTime mSessionStartTime;
		//primary store
		private DateTime mPrimaryStoreEntryTime;
		//secondary store
		private DateTime mSecondaryStoreEntryTime;
		//downloads
		private DateTime mBundleDownloadStart;
		/// <summary>
		/// bundleDownloadDuration subtracts the start from this, so both must come from the same
		/// download.
		/// </summary>
		private DateTime mBundleDownloadEnd;
		//in app purchase
		private DateTime mIapStartTime;

		//downloads
		private TrackingTypes.DownloadOutcome mBundleOutcome;
		//store where you come from
		private TrackingTypes.StorePrePath mStorePrepath;
		//selected shop
		private TrackingTypes.SelectedShop mSelectedShop;
		//primary store
		private TrackingTypes.StoreOutcome mPrimaryStoreOutcome;

		/// <summary>
		/// These names are the notifications routed to doHandleNotification. packsDisplayed starts
		/// empty because handleShopItemSelected tests for string.Empty to decide whether a
		/// separator is needed. The static download events feed the download start and end events.
		/// </summary>
		public TrackingMediator() : base(
				"APP_IN_FOREGROUND",
				"APP_IN_BACKGROUND",
				"APP_ON_DESTROY",
				"ON_APPLICATION_QUIT",
				"GlobalPlayerDataInitialized",
				"ViewShop",
				"shopCategorySelected",
				"CUSTOMER_SUPPORT_MESSAGE",
				"RATE_LEVEL_REACHED",
				"RESOURCES_ALL_AVAILABLE",
				"OPTIONS_SCREEN_OPENED",
				"OPTIONS_SCREEN_CLOSED",
				"GAME_ERROR",
				"shopItemSelected",
				"TEARDOWN",
				"FACEBOOK_SHARING_DONE",
				"LEADERBOARD_CHECK",
				"LEADERBOARD_UPLOAD",
				"SHOW_HARDCURRENCY_SHOP",
				"ENTER_TAVERN",
				"SHOP_PLACE_ORDER",
				"IN_APP_PURCHASE_SUCCESS",
				"IN_APP_PURCHASE_FAIL",
				"IN_APP_PURCHASE_START",
				"IN_APP_PURCHASE_CANCEL",
				"SHOP_SCREEN_VIEW_DRAGGED",
				"SHOP_EXITED",
				"QuestRemoved"
			) {

			//Name it
			name = NAME;


			//Set members
			packsDisplayed = string.Empty;

			//Setup callbacks
			AssetBundleLoader.downloadStart += onDownloadStart;
			AssetBundleLoader.downloadFailed += onDownloadFailed;
			AssetBundleLoader.downloadSuccess += onDownloadSuccess;
		}

		//Get access to the service
		private static LocaManager locaManager {
			get {
				return LocaManager.getInstance();
			}
		}
		private static ITracking tracking {
			get {
				return Tracking.service;
			}
		}

		//access to savedata
		private SaveSystem.SaveSystemProxy saveProxy {
			// Looked up through the facade on every access rather than cached.
			get { return ApplicationFacade.retrieveProxy<SaveSystem.SaveSystemProxy>("SaveSystemProxy"); }
		}
		//get access to savedata
		private SaveSystem.Tracking saveSystem {
			get { return saveProxy.tracking; }
		}

		/// <summary>
		/// Any exception from a handler, such as a body of the wrong type, is logged under TRACKING
		/// instead of reaching the notifier.
		/// </summary>
		public override void handleNotification(INotification n) {
			try {
				doHandleNotification(n);
			} catch (Exception e) {
				Log.xerror("TRACKING", "TrackingMediator.handleNotification({0}): {1}", n, e);
			}
		}
		private void doHandleNotification(INotification n) {
			switch(n.name) {
				case "APP_IN_FOREGROUND":
					handleStartSession();
					break;
				case "ON_APPLICATION_QUIT":
				case "APP_ON_DESTROY":
				case "TEARDOWN":
				// All four shutdown or background notifications end the session, but the session
				// flag lets only the first one after a start send an end event.
				case "APP_IN_BACKGROUND":
					handleEndSession();
					break;
				// Starts a session once player data exists; handleStartSession returns early while
				// there is no player, so an earlier APP_IN_FOREGROUND may have sent nothing.
				case "GlobalPlayerDataInitialized":
					handleStartSession();
					handleResolution();
					break;
				case "GAME_ERROR":
					// Direct cast: a body of another type throws and is logged by
					// handleNotification.
					handleError((RalroTix.Error.ErrorMsg) n.body);
					break;
				case "OPTIONS_SCREEN_OPENED":
					handleOptionsScreen(n);
					break;
				case "OPTIONS_SCREEN_CLOSED":
					handleSettings(n);
					break;
				case "CUSTOMER_SUPPORT_MESSAGE":
					handleCustomerSupport();
					break;
				case "RATE_LEVEL_REACHED":
					handleRating();
					break;
				case "ENTER_TAVERN":
					handleEnterTavern();
					break;
				case "SHOP_PLACE_ORDER":
					// The order counter and item id are set first so the purchase event collects
					// the new values.
					handleSecondaryStorePlaceOrder(n);
					handleSecondaryStorePurchase();
					break;
				case "IN_APP_PURCHASE_SUCCESS":
					handleInAppPurchaseSuccess(n);
					break;
				case "IN_APP_PURCHASE_FAIL":
					handleInAppPurchaseFail(n);
					break;
				case "IN_APP_PURCHASE_START":
					handleInAppPurchaseStart(n);
					break;
				case "IN_APP_PURCHASE_CANCEL":
					handleInAppPurchaseCancel(n);
					break;
				case "SHOP_SCREEN_VIEW_DRAGGED":
					handleShopScreenViewDragged();
					break;
				case "shopCategorySelected":
					handleShopCategorySelected(n);
					break;
				case "shopItemSelected":
					handleShopItemSelected(n);
					break;
				case "SHOP_EXITED":
					// Closes the store chosen by the last category selection or tavern entry, and
					// clears the tavern flag so the next entry is reported as coming from the
					// menu.
					switch(mSelectedShop){
						case TrackingTypes.SelectedShop.PRIMARY:
							handlePrimaryStoreExit();
							mStorePrepathTavern = false;
							break;
						case TrackingTypes.SelectedShop.SECONDARY:
							handleSecondaryStoreExit();
							mStorePrepathTavern = false;
							break;
					}
					break;
				case "LEADERBOARD_CHECK":
					handleLeaderboardCheck(n);
					break;
				case "LEADERBOARD_UPLOAD":
					handleLeaderboardUpload(n);
					break;
				case "RESOURCES_ALL_AVAILABLE":
					// The catalog loaded here is required by handleTutorial.
					loadCatalog();
					break;
				case "QuestRemoved":
					handleTutorial(n);
					break;
				case "FACEBOOK_SHARING_DONE":
					handleVirality();
					break;
			}
		}

		//switch state variables to entry state
		private void handleStartSession() {
			// Without a player the session flag stays false, so a later end notification sends no
			// end event either.
			if (player == null) {
				return;
			}

			//user is playing again
			mStartSessionActive = true;

			//save data access
			var save = saveProxy.tracking;

			//update members
			sessionNumber = save.sessions + 1;
			// Restarts both the play time interval and the session clock at the same instant.
			initializeTimeStamps(DateTime.UtcNow);
			// Seeded from the saved in-app purchase count.
			primaryStoreOrderNumber = save.inAppPurchases;

			StartSessionTrackEvent start = new StartSessionTrackEvent();
			start.collect(this);
			// sessionNumber is the saved count plus one, for example 4 saved gives session 5; the
			// event sees the new number before it is written back below.
			tracking.trackEvent(start);

			//update save system
			save.sessions = sessionNumber;
			saveProxy.save();
		}
		private void handleEndSession() {
			//We need a start session before
			if (!mStartSessionActive) {
				return;
			}
			//Close last session
			mStartSessionActive = false;

			//setup track event
			EndSessionTrackEvent end = new EndSessionTrackEvent();
			end.collect(this);
			tracking.trackEvent(end);
		}

		//Save entry timestamp for global und session start time
		private void initializeTimeStamps (DateTime utcNow) {
			mGlobalStartTime = utcNow;
			mSessionStartTime = utcNow;
		}

		//access to the global player
		private static PlayerVO player {
			get {
				GeneralInterface ui = com.alvoria.anno.@global.ui;
				return ui != null ? ui.mPlayerVO : null;
			}
		}
		//global play time is a global counter since creation of an account
		private int updateGlobalPlayTime () {
			TimeSpan globalDiffTime = DateTime.UtcNow - mGlobalStartTime;
			int playTime = 0;

			//global play time is stored in savesystem
			SaveSystem.Tracking save = saveProxy.tracking;
			// Reloaded from the save each time, so the in-memory total starts from the stored one.
			mGlobalPlayTime = save.globalPlayTime;
			mGlobalPlayTime += globalDiffTime.TotalSeconds;
			mGlobalStartTime = DateTime.UtcNow;

			//is the playtime in range
			if(mGlobalPlayTime < Int32.MaxValue && mGlobalPlayTime > Int32.MinValue) {
				//set playing time
				save.globalPlayTime = Convert.ToInt32(mGlobalPlayTime);
				playTime = Convert.ToInt32(mGlobalPlayTime);
			}
			//reset play time
			else{
				save.globalPlayTime = 0;
			}

			saveProxy.save();

			return playTime;
		}

		private void handleResolution() {
			var ev = new ResolutionTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}

		//send track event for start session and end session
		public double globalPlayTime { get { return updateGlobalPlayTime(); } }
		/// <summary>
		/// Seconds since the last handleStartSession.
		/// </summary>
		public double sessionDuration { get { return (DateTime.UtcNow - mSessionStartTime).TotalSeconds; } }
		/// <summary>
		/// These player values read 0 when no player exists.
		/// </summary>
		public double hardCurrency { get { return player != null ? player.hardCurrency : 0; } }
		public double coins { get { return player != null ? player.coins : 0; } }
		public int playerLevel{ get { return player != null ? player.level : 0; } }

		//TRACKING START//

		//player setup
		public int sessionNumber { get; private set; }

		//general game settings
		public string gameLanguage { get { return locaManager.currentLanguage; } }

		//menu
		public double primaryStoreVisitTime { get; private set; }
		public int primaryStoreEntryNumber { get; private set; }
		public double secondaryStoreVisitTime { get; private set; }
		public int secondaryStoreEntryNumber { get; private set; }
		//store
		public TrackingTypes.StorePrePath storePrepath {
			get { return mStorePrepath; }
		}

		//primary store
		public TrackingTypes.StoreOutcome primaryStoreOutcome {
			get { return mPrimaryStoreOutcome; }
		}
		public int primaryStoreOrderNumber { get; private set; }

		//in app purchase
		public double iapDuration { get; private set; }
		public float iapPrice { get; private set; }
		public string iapCurrency { get; private set; }
		public int inAppPurchaseNumber{ get; private set; }
		public float totalMoneySpentInAppPurchase { get { return saveProxy.tracking.moneySpent; } }
		public int iapItemId{ get; private set; }
		//transactions
		public String transactionId { get; private set; }

		//secondary store
		public int secondaryStoreOrderNumber { get; private set; }
		public int secondaryStoreQuantity { get; private set; }
		public int secondaryStoreItemId { get; private set; }

		//player purchase behaviour
		public string selectedShopCategory { get; private set; }
		public string packsDisplayed { get; private set; }
		public bool shopScreenViewDragged { get; private set; }

		//player settings
		public bool musicEnabledEntry { get; private set; }
		public bool musicEnabledExit { get; private set; }
		public bool soundEnabledEntry { get; private set; }
		public bool soundEnabledExit { get; private set; }
		public bool pushEnabledEntry { get; private set; }
		public bool pushEnabledExit { get; private set; }

		//downloads
		public TrackingTypes.DownloadOutcome bundleOutcome {
			get { return mBundleOutcome; }
		}
		/// <summary>
		/// Seconds between the last download start and its success or failure.
		/// </summary>
		public double bundleDownloadDuration { get { return (mBundleDownloadEnd - mBundleDownloadStart).TotalSeconds; } }
		public int bundleDownloadSize { get; private set; }

		//leaderboard
		public LeaderboardData leaderboardData { get; private set; }

		//ratings
		public int rateDisplayNumber { get; private set; }

		//Error
		public string gameError { get; private set; }

		//Tutorial
		public TutorialCatalog tutorialCatalog { get; private set; }
		public string objectiveId { get; private set; }
		public double tutorialStepReached { get; private set; }

		//Virality
		public int viralitySharingCount { get; private set; }
		public double sharingRegularity { get; private set; }
		public DateTime sessionStartTime { get { return mSessionStartTime; } }

		//TRACKING END//

		private void onDownloadStart() {
			mBundleDownloadStart = DateTime.UtcNow;
			handleDownloadStart();
		}
		/// <summary>
		/// Only success sets the size; after a failure the size from the previous successful
		/// download remains.
		/// </summary>
		private void onDownloadSuccess(int downloadSize) {
			mBundleOutcome = TrackingTypes.DownloadOutcome.SUCCESS;
			mBundleDownloadEnd = DateTime.UtcNow;
			bundleDownloadSize = downloadSize;
			handleDownloadEnd();
		}
		private void onDownloadFailed() {
			mBundleOutcome = TrackingTypes.DownloadOutcome.FAILED;
			mBundleDownloadEnd = DateTime.UtcNow;
			handleDownloadEnd();
		}
		private void handleDownloadStart(){
			var ev = new DownloadStartTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}
		private void handleDownloadEnd(){
			var ev = new DownloadEndTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}

		private void handleError (ErrorMsg error){
			// Stores the error code as text for the event.
			gameError = error.code.ToString();

			ErrorTrackEvent ev = new ErrorTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}

		private void handleLeaderboardCheck (INotification n){
			// Bodies that are not LeaderboardData are ignored without an event.
			LeaderboardData data = n.body as LeaderboardData;
			//error check
			if (data == null){
				return;
			}
			leaderboardData = data;
			LeaderboardCheckTrackEvent ev = new LeaderboardCheckTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}
		private void handleLeaderboardUpload (INotification n){
			LeaderboardData data = n.body as LeaderboardData;
			//error check
			if (data == null){
				return;
			}
			leaderboardData = data;
			LeaderboardUploadTrackEvent ev = new LeaderboardUploadTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}

		//player settings on screen open
		private void handleOptionsScreen(INotification n){
			// Only records the settings on opening; handleSettings later sends one event holding
			// both the entry and the exit values.
			OptionsScreenView optionsScreenView = n.body as OptionsScreenView;
			//error check
			if (optionsScreenView == null){
				return;
			}

			musicEnabledEntry = optionsScreenView.isMusicEnabled;
			soundEnabledEntry = optionsScreenView.isSoundEnabled;
			pushEnabledEntry = optionsScreenView.isPushEnabled;
		}
		//player settings on screen close
		private void handleSettings (INotification n) {
			OptionsScreenView optionsScreenView = n.body as OptionsScreenView;
			//error check
			if (optionsScreenView == null){
				return;
			}
			musicEnabledExit = optionsScreenView.isMusicEnabled;
			soundEnabledExit = optionsScreenView.isSoundEnabled;
			pushEnabledExit = optionsScreenView.isPushEnabled;

			//send track event
			SettingsTrackEvent ev = new SettingsTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}

		private void handleCustomerSupport () {
			CustomerSupportTrackEvent ev = new CustomerSupportTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}

		private void handleRating () {
			SaveSystem.Tracking save = saveProxy.tracking;
			// Saved count plus one, for example 2 gives 3, written back after the event.
			rateDisplayNumber = save.rateCount + 1;

			RatingTrackEvent ev = new RatingTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);

			//update save system
			save.rateCount = rateDisplayNumber;
			saveProxy.save();
		}

		private void handleShopCategorySelected(INotification n){
			// "IAP" selects the primary store and any other category the secondary store.
			// Switching closes the open store with an exit event and opens the chosen one if it is
			// not open yet; for example, selecting IAP while the secondary store is open sends a
			// secondary exit and then a primary entry.
			selectedShopCategory = n.body.ToString();
			//2 shops (hard and soft currency shop) 1. start 2 end
			if (selectedShopCategory == "IAP") {
				mSelectedShop = TrackingTypes.SelectedShop.PRIMARY;
				if(mSecondaryStoreActive){
					handleSecondaryStoreExit();
				}
				if(!mPrimaryStoreActive){
					handlePrimaryStoreEntry();
				}
			} else {
				mSelectedShop = TrackingTypes.SelectedShop.SECONDARY;
				if(mPrimaryStoreActive){
					handlePrimaryStoreExit();
				}
				if(!mSecondaryStoreActive){
					handleSecondaryStoreEntry();
				}
			}
		}

		private void handleShopItemSelected(INotification n){
			ShopItemGVO itemVo = n.body as ShopItemGVO;
			//error check
			if (itemVo == null){
				return;
			}

			// Uses the in-app product title when there is one, otherwise the localized text of the
			// item name.
			var itemName = itemVo.inAppProduct == null ? locaManager.getText("ITL", itemVo.name, null) : itemVo.inAppProduct.title;

			//add to displayed packs
			if(packsDisplayed == string.Empty){
				packsDisplayed = itemName;
			}else{
				packsDisplayed = packsDisplayed + ", " + itemName;
			}
		}

		//primary store
		private void handlePrimaryStoreEntry() {
			// Set before the secondary check so the primary store counts as open while the other
			// store exits.
			mPrimaryStoreActive = true;
			if(mSecondaryStoreActive){
				handleSecondaryStoreExit();
			}

			//save data access
			SaveSystem.Tracking save = saveProxy.tracking;

			// TAVERN only between ENTER_TAVERN and the next SHOP_EXITED, otherwise MENU.
			mStorePrepath =  mStorePrepathTavern ? TrackingTypes.StorePrePath.TAVERN : TrackingTypes.StorePrePath.MENU;
			mPrimaryStoreEntryTime = System.DateTime.UtcNow;
			// Saved entry count plus one, written back after the event.
			primaryStoreEntryNumber = save.primaryStoreEntries + 1;

			PrimaryStoreEntryTrackEvent ev = new PrimaryStoreEntryTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);

			//update save system
			save.primaryStoreEntries = primaryStoreEntryNumber;
			saveProxy.save();
		}
		private void handlePrimaryStoreExit() {
			mPrimaryStoreActive = false;
			primaryStoreVisitTime = (DateTime.UtcNow - mPrimaryStoreEntryTime).TotalSeconds;

			//setup track event
			PrimaryStoreExitTrackEvent ev = new PrimaryStoreExitTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);

			// Clears the per-visit values only after the exit event has collected them.
			resetStoreValues();
		}
		//secondary store
		private void handleSecondaryStoreEntry() {
			mSecondaryStoreActive = true;
			if(mPrimaryStoreActive){
				handlePrimaryStoreExit();
			}

			//save data access
			SaveSystem.Tracking save = saveProxy.tracking;

			mStorePrepath =  mStorePrepathTavern ? TrackingTypes.StorePrePath.TAVERN : TrackingTypes.StorePrePath.MENU;
			mSecondaryStoreEntryTime = System.DateTime.UtcNow;
			secondaryStoreEntryNumber = save.secondaryStoreEntries + 1;

			//update save system
			save.secondaryStoreEntries = secondaryStoreEntryNumber;
			saveProxy.save();
		}
		private void handleSecondaryStoreExit() {
			mSecondaryStoreActive = false;
			// Seconds since the last secondary store entry.
			secondaryStoreVisitTime = (DateTime.UtcNow - mSecondaryStoreEntryTime).TotalSeconds;

			SecondaryStoreExitTrackEvent ev = new SecondaryStoreExitTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);

			resetStoreValues();
		}
		//in app purchase success
		private void handleInAppPurchaseSuccess(INotification n) {
			// Returns early unless the body holds a transaction with a mapped product and an
			// in-app product.
			if (!isValidIapTransaction(n)) { return; }
			//receipt
			InAppPurchaseTransaction transaction = n.body as InAppPurchaseTransaction;
			if(transaction!=null){
				transactionId = transaction.getWebReceipt().receipt;
			}

			//save data access
			SaveSystem.Tracking save = saveProxy.tracking;

			// Measured from the last purchase start.
			iapDuration = (DateTime.UtcNow - mIapStartTime).TotalSeconds;
			mPrimaryStoreOutcome = TrackingTypes.StoreOutcome.PURCHASED;
			// Only a successful purchase increases the saved count; fail, start and cancel report
			// the current count.
			inAppPurchaseNumber = save.inAppPurchases + 1;

			//update save system
			save.inAppPurchases = inAppPurchaseNumber;
			// Must run before the money total is updated, because iapPrice is set here; otherwise
			// the previous purchase's price would be added.
			setIapMembers(transaction.mMappedInAppProduct);
			//user total Iap money
			save.moneySpent = save.moneySpent + iapPrice;
			saveProxy.save();

			handleInAppPurchase("handleInAppPurchaseSuccess");
		}
		//in app purchase fail
		private void handleInAppPurchaseFail(INotification n) {
			if (!isValidIapTransaction(n)) { return; }

			iapDuration = (DateTime.UtcNow - mIapStartTime).TotalSeconds;
			mPrimaryStoreOutcome = TrackingTypes.StoreOutcome.FAIL;
			inAppPurchaseNumber = saveProxy.tracking.inAppPurchases;
			setIapMembers(((InAppPurchaseTransaction)n.body).mMappedInAppProduct);

			handleInAppPurchase("handleInAppPurchaseFail");
		}
		//in app purchase start
		private void handleInAppPurchaseStart(INotification n) {
			if (!isValidIapTransaction(n)) { return; }

			// Starts the purchase clock; the outcome stays ABANDON until success or failure
			// replaces it.
			mIapStartTime = System.DateTime.UtcNow;
			mPrimaryStoreOutcome = TrackingTypes.StoreOutcome.ABANDON;
			inAppPurchaseNumber = saveProxy.tracking.inAppPurchases;
			setIapMembers(((InAppPurchaseTransaction)n.body).mMappedInAppProduct);

			handleInAppPurchase("handleInAppPurchaseStart");
		}
		//in app purchase cancel
		private void handleInAppPurchaseCancel(INotification n) {
			if (!isValidIapTransaction(n)) { return; }

			iapDuration = (DateTime.UtcNow - mIapStartTime).TotalSeconds;
			mPrimaryStoreOutcome = TrackingTypes.StoreOutcome.ABANDON;
			inAppPurchaseNumber = saveProxy.tracking.inAppPurchases;
			setIapMembers(((InAppPurchaseTransaction)n.body).mMappedInAppProduct);

			handleInAppPurchase("handleInAppPurchaseCancel");
		}
		/// <summary>
		/// The price is narrowed to float; its currency code travels with it.
		/// </summary>
		private void setIapMembers(MappedInAppProduct mappedInAppProduct){
			iapItemId = mappedInAppProduct.getItemId();
			iapPrice = (float) mappedInAppProduct.getInAppProduct().getPrice();
			iapCurrency = mappedInAppProduct.getInAppProduct().currencyCode;
		}
		private bool isValidIapTransaction(INotification n){
			InAppPurchaseTransaction transaction = n.body as InAppPurchaseTransaction;
			// Checks every object that setIapMembers dereferences.
			if (transaction != null && transaction.mMappedInAppProduct != null && transaction.mMappedInAppProduct.getInAppProduct() != null) {
				return true;
			}
			// we do not have a transaction to take infos from
			return false;
		}
		/// <summary>
		/// One event type covers every purchase stage; primaryStoreOutcome tells them apart.
		/// </summary>
		private void handleInAppPurchase (string funcName){
			var ev = new InAppPurchaseTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}

		//secondary store purchases
		private void handleSecondaryStorePlaceOrder(INotification n){
			//save data access
			SaveSystem.Tracking save = saveProxy.tracking;
			// The counter rises and is saved even when the body is not a ShopItemGVO; in that case
			// the item id keeps its previous value. Quantity is always 1.
			secondaryStoreOrderNumber =  save.secondaryStoreOrders + 1;
			secondaryStoreQuantity = 1;

			//update save system
			save.secondaryStoreOrders = secondaryStoreOrderNumber;
			saveProxy.save();

			//error check
			ShopItemGVO itemVo = n.body as ShopItemGVO;
			if (itemVo == null){
				return;
			}

			double sum = 0;
			foreach (CostGVO cost in itemVo.cost.getInternalList()) {
				sum = cost.amount;
			}

			// Item id of the ordered shop item for the purchase event.
			secondaryStoreItemId = itemVo.itemId;
		}
		private void handleSecondaryStorePurchase(){
			var ev = new SecondaryStorePurchaseTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}

		private void handleEnterTavern(){
			// Marks the tavern path so the entry and a later primary entry report TAVERN.
			mSelectedShop = TrackingTypes.SelectedShop.SECONDARY;
			mStorePrepathTavern = true;
			handleSecondaryStoreEntry();
		}

		private void handleShopScreenViewDragged(){
			shopScreenViewDragged = true;
		}

		/// <summary>
		/// Per-visit values that each store exit clears.
		/// </summary>
		private void resetStoreValues(){
			packsDisplayed = string.Empty;
			shopScreenViewDragged = false;
			secondaryStoreQuantity = 0;
		}

		private void loadCatalog(){
			// Loads asynchronously; loadedCatalog stores the result and the error callback does
			// nothing.
			ResourceBehaviour.resourceDatabase.getAsset<TutorialCatalog>(TUTORIAL_CATALOG_DESC, loadedCatalog, (string s) => { }, false);
		}

		//Callback function when the tutorial catalog is loaded
		private void loadedCatalog (TutorialCatalog catalog) {
			tutorialCatalog = catalog;
		}

		private void handleTutorial(INotification n) {
			QuestGVO questGVO = n.body as QuestGVO;
			//error check
			if (questGVO == null){
				return;
			}
			//save data access
			SaveSystem.Tracking save = saveProxy.tracking;

			//Objective has to be there
			objectiveId = questGVO.definition.name;
			// Needs the catalog from loadCatalog; if it is still null the exception is logged by
			// handleNotification. Quests not in the catalog send no event.
			if (tutorialCatalog.checkQuest(objectiveId)) {
				save.tutorialStepsTaken++;
				// Percentage of catalog steps taken, to two decimals: 3 of 12 gives 25, 1 of 3
				// gives 33.33.
				tutorialStepReached = Math.Round((save.tutorialStepsTaken / (double) tutorialCatalog.count) * 100, 2);
				saveProxy.save();
			} else {
				return;
			}

			//setup track event
			var ev = new TutorialTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);
		}

		private void handleVirality() {
			//save data access
			SaveSystem.Tracking save = saveProxy.tracking;

			//calc sharing interval
			DateTime date = DateTime.UtcNow;
			// Date of the previous share, replaced with now before the interval is computed.
			string oldDateString = save.viralitySharingRegularity;

			//set new date to savesystem
			save.viralitySharingRegularity = date.toString();

			//check for last date
			DateTime oldDate;
			// On the first share there is no stored date, so the interval is 0.
			if (oldDateString.hasChars()) {
				oldDate = oldDateString.parseDateTimeFromString();
			} else {
				oldDate = date;
			}

			//set sharing interval
			sharingRegularity = (date - oldDate).TotalDays;
			// Saved share count plus one, written back after the event.
			viralitySharingCount = save.viralityShares + 1;

			//setup track event
			ViralityTrackEvent ev = new ViralityTrackEvent();
			ev.collect(this);
			tracking.trackEvent(ev);

			//update save system
			save.viralityShares = viralitySharingCount;
			saveProxy.save();
		}
	}
}
