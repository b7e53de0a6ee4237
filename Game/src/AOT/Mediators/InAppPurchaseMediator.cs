/*
 * Connects a store purchase client to the game's PureMVC notifications and shop proxy. On the
 * startup notification, unless a kill switch is on, it builds a client seeded with any pending
 * transaction saved on the device. It then downloads the product group on the shop thread,
 * publishes placeholder items from it and asks the store for real products, whose arrival replaces
 * the list. Purchase requests arrive as notifications and are routed by item quality. Client
 * events become notifications, alerts, device saves and tracking posts, and teardown closes the
 * client and clears the shop list.
 */
using AOT.Gui;
using AOT.SaveSystem;
using RalroTix.InAppPurchase;

using RalroTix.Logging;
using RalroTix.Resources;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System;
using AOT.MobileAppTracking;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.item;
using UnityEngine;
using static com.alvoria.anno.@global;
using com.alvoria.anno.gui;
using static com.alvoria.anno.gui.ApplicationCommand;
using static com.alvoria.anno.gui.ShopCommand;
using com.alvoria.anno.gui.model;
using RalroTix;
using RalroTix.Error;
using RalroTix.Gui;
using RalroTix.Http;
using com.alvoria.anno.cheat;
using com.alvoria.anno.communication;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.serverstate;
using mx.core;
using F = RalroTix.F;

namespace AOT.Mediators
{
    public class InAppPurchaseMediator : BaseMediator
    {
        public const string NAME = "InAppPurchaseMediator";

        /// <summary>
        /// Currency codes for which the shown price is rebuilt as "code amount" instead of using
        /// the store's formatted price; see checkForMissingCurrencies.
        /// </summary>
        static readonly string[] MISSING_CURRENCY_SYMBOLS = new string[] {"INR","ILS", "SAR", "TRL"};
        const InAppStore IN_APP_STORE = InAppStore.APPLE;
        const string PURCHASE_SERVER_APP_ID = "YOUR_PURCHASE_SERVER_APP_ID";
        const string STORE_DOMAIN = "us";
        const string ICON_NAME = "ruby";

        /// <summary>
        /// Null until handleStartup passes the kill-switch check, and null again after close; the
        /// members that use it from notifications check for null first.
        /// </summary>
        InAppPurchaseClient mClient;

        /// <summary>
        /// Registers interest in startup, three lifecycle shutdown notifications and purchase
        /// requests; handleNotification dispatches exactly these.
        /// </summary>
        public InAppPurchaseMediator() : base(STARTUP_FINISHED,
                                              AppLifecycle.TEARDOWN,
                                              AppLifecycle.ON_APPLICATION_QUIT,
                                              AppLifecycle.APP_ON_DESTROY,
                                              IN_APP_PURCHASE_REQUEST)
        {
            name = NAME;
        }

        IProductGroup productGroup
        {
            get { return mClient.productGroup; }
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case STARTUP_FINISHED:
                    handleStartup();
                    break;
                case AppLifecycle.TEARDOWN:
                case AppLifecycle.ON_APPLICATION_QUIT:
                case AppLifecycle.APP_ON_DESTROY:
                    close();
                    break;
                case IN_APP_PURCHASE_REQUEST:
                    handleInAppPurchase(n);
                    break;
            }
        }

        void handleStartup()
        {
            // Either kill switch skips client creation, so mClient stays null, later purchase
            // requests are ignored and close only clears the list.
            if (KillSwitches.isEnabled(KillSwitch.SHOP) || KillSwitches.isEnabled(KillSwitch.IAP))
            {
                log("handleStartup","IN APP PURCHASE DISABLED BY KILL SWITCH");
                return;
            }

            mClient = createClient();
            // The download runs through the client's shop-thread scheduler, and
            // requestShopProducts is the completion callback, so it sees whatever product group
            // the download left behind.
            E.execAsync(mClient.scheduleOnShopThread, () => { mClient.webDownloadProductGroup(); }, requestShopProducts);
        }

        InAppPurchaseClient createClient()
        {
            var context = makeContext();
            // Restores a purchase that was remembered but not yet forgotten, from the receipt and
            // pending mapping kept in device data, so the new client starts with it.
            var transaction = InAppPurchaseTransaction.getTransactionFromSaveSystem(context, saveSystemProxy.deviceData.receiptXml, saveSystemProxy.deviceData.pendingMappedInAppProductStorage);

            var client = new InAppPurchaseClient(context, transaction);

            client.productListReceived += onProductListReceived;
            client.productListRequestFailed += onProductListRequestFailed;
            client.startedPurchase += onStartedPurchase;
            client.cancelledPurchase += onCancelledPurchase;
            client.successfulPurchase += onSuccessfulPurchase;
            client.failedPurchase += onFailedPurchase;
            client.rememberPurchaseTransaction += onRememberPurchaseTransaction;
            client.forgetPurchaseTransaction += onForgetPurchaseTransaction;

            return client;
        }

        void onRememberPurchaseTransaction(InAppPurchaseTransaction transaction)
        {
            Log.xwarn("IAP","onRememberPurchaseTransaction");
            // Writes the transaction into device data by ref and saves only the device part, so a
            // pending purchase survives a restart and createClient picks it up again.
            transaction.setTransactionForSaveSystem(ref saveSystemProxy.deviceData.receiptXml, ref saveSystemProxy.deviceData.pendingMappedInAppProductStorage);
            saveSystemProxy.saveOnlyDevice();
        }

        void onForgetPurchaseTransaction(InAppPurchaseTransaction transaction)
        {
            Log.xwarn("IAP","onForgetPurchaseTransaction");
            // Clearing both fields means the next createClient starts with no pending transaction.
            saveSystemProxy.deviceData.receiptXml = string.Empty;
            saveSystemProxy.deviceData.pendingMappedInAppProductStorage = null;
            saveSystemProxy.saveOnlyDevice();
        }

        static InAppPurchaseContext makeContext()
        {
            // Combines the fixed store, app id and domain constants with the server URL and
            // license key from Definitions and the player id from the application parameters.
            return new InAppPurchaseContext(IN_APP_STORE, Definitions.instance.purchaseServerUrl, PURCHASE_SERVER_APP_ID,
                                            STORE_DOMAIN, parameters.playerid, Definitions.instance.iapLicenseKey);
        }

        void requestShopProducts()
        {
            // A missing product group turns on the IAP kill switch; execution still continues, the
            // try block publishes an empty list and the store request is still made.
            if (productGroup == null)
            {
                onFatalIapError();
            }
            try
            {
                var productGroup = this.productGroup;
                // Placeholder items from the product group let the shop show entries before store
                // data arrives; they carry price "???" and quality C.
                var items = productGroup != null ? F.toList(F.select(productGroup.getValidProducts(), (p) => fromProductInfo(p))) : emptyItems();
                forwardToProxy(items);

                // Asks the store for product data; the answer comes back through
                // onProductListReceived or onProductListRequestFailed.
                mClient.shopRequestProducts();
            }
            catch (Exception e)
            {
                logError("requestShopProducts", e);
            }
        }

        void onProductListReceived(List<InAppProduct> products)
        {
            try
            {
                // Null entries are dropped and each remaining store product becomes a quality-A
                // item; the result replaces the placeholder list in the proxy.
                var items = F.toList(F.select(F.where(products, p => p != null), p => fromInAppProduct(p)));
                forwardToProxy(items);
            }
            catch (Exception e)
            {
                logError("onProductListReceived", e);
            }
        }

        static ShopItemGVO fromProductInfo(IProductInfo productInfo)
        {
            // Quality C marks these as placeholders, which handleInAppPurchase grants through a
            // cheat message instead of a store purchase.
            return new ShopItemGVO()
                   {
                       isIAPItem = true,
                       itemId = productInfo.getUniqueId(),
                       name = productInfo.getStoreId(),
                       formattedPrice = "???",
                       hardCash = productInfo.getInGameAmount(),
                       quality = ItemQuality.C,
                       iconName = ICON_NAME,
                       limit = -1
                   };
        }

        ShopItemGVO fromInAppProduct(InAppProduct inAppProduct)
        {
            // Matches the store id back to the product group; with no match the item still appears
            // and can be bought, but gets itemId -1 and hardCash 0.
            IProductInfo productInfo = productGroup.search(inAppProduct.id);

            // For example, currency "INR" with price 99.0 gives "INR 99"; any code not in the list
            // returns null and the store's own formatted string is used.
            var formattedPrice = checkForMissingCurrencies(inAppProduct.currencyCode, inAppProduct.getPrice()) 
                                    ?? inAppProduct.formattedPrice;

            return new ShopItemGVO()
                   {
                       isIAPItem = true,
                       itemId = productInfo != null ? productInfo.getUniqueId() : -1,
                       name = inAppProduct.title,
                       formattedPrice = formattedPrice,
                       hardCash = productInfo != null ? productInfo.getInGameAmount() : 0,
                       productIdentifier = inAppProduct.id,
                       quality = ItemQuality.A,
                       iconName = ICON_NAME,
                       limit = -1,
                       inAppProduct = inAppProduct
                   };
        }

        static string checkForMissingCurrencies(string code, double price)
        {
            // Exact, case-sensitive comparison; a null code matches nothing and yields null.
            var isMissingCurrency = F.any(MISSING_CURRENCY_SYMBOLS, (t) => code == t);

            if (isMissingCurrency)
            {
                var priceString = string.Format("{0} {1}", code, price);
                return priceString;
            }

            return null;
        }

        void onStartedPurchase(InAppPurchaseTransaction transaction)
        {
            // The start, cancel and success notifications all carry the transaction as their body.
            sendNotification(IN_APP_PURCHASE_START, transaction);
        }

        void onCancelledPurchase(InAppPurchaseTransaction transaction)
        {
            sendNotification(IN_APP_PURCHASE_CANCEL, transaction);
        }

        void onSuccessfulPurchase(InAppPurchaseTransaction transaction)
        {
            sendNotification(IN_APP_PURCHASE_SUCCESS, transaction);
            // One refresh goes out at once, then the coroutine sends four more at five-second
            // intervals, about twenty seconds in all.
            ClientMessagesII.sendRefreshMobile();
            E.startCoroutine(refreshMobileforCertainTime(5f, 4));

            // The attribution call runs only while its kill switch is off.
            if (!KillSwitches.isEnabled(KillSwitch.HASOFFERS))
                HasOffersBinding.sendInApp(transaction);

            // The thank-you message comes before tracking, and trackPurchase catches its own
            // errors, so a tracking failure cannot stop the message.
            showThankYouMessage();
            trackPurchase(transaction);
        }

        /// <summary>
        /// The same WaitForSeconds instance is reused, and the wait comes before each refresh: with
        /// (5f, 4), refreshes go out at about 5, 10, 15 and 20 seconds. A count of zero or less
        /// sends nothing.
        /// </summary>
        public static IEnumerator refreshMobileforCertainTime(float _secondsDelay, int _amountRefreshes)
        {
            var waitSeconds = new WaitForSeconds(_secondsDelay);

            for (int i = 0; i < _amountRefreshes; i++)
            {
                yield return waitSeconds;
                ClientMessagesII.sendRefreshMobile();
            }
        }

        void trackPurchase(InAppPurchaseTransaction transaction)
        {
            // Both trackers share one catch, so an exception in the first skips the second.
            try
            {
                trackGooglePurchase(transaction);
                trackFacebookPurchase(transaction);
            }
            catch (Exception e)
            {
                logError("trackPurchase", e);
            }
        }

        static void trackFacebookPurchase(InAppPurchaseTransaction transaction)
        {
        }

        void trackGooglePurchase(InAppPurchaseTransaction transaction)
        {
            // The receipt text is sent for any receipt type, but the signature is filled only when
            // the web receipt is a GoogleReceipt and is otherwise an empty string.
            var receipt = transaction.getWebReceipt().receipt;
            var signature = string.Empty;

            var google = transaction.getWebReceipt() as GoogleReceipt;
            if (google != null)
            {
                signature = google.signature;
            }

            var url = "https://purchase-tracking.example/partners/google/";
            var data = new NameValueCollection();

            // These fields are URL-encoded into the POST body by sendTrackRequest.
            data.Add("action", "transaction");
            data.Add("content", transaction.productIdentifier);
            data.Add("platform", "3");
            data.Add("receipt", receipt);
            data.Add("publickey", Definitions.instance.iapLicenseKey);
            data.Add("signature", signature);

            sendTrackRequest(url, data);
        }

        void sendTrackRequest(string url, NameValueCollection data)
        {
            // Without a client there is no shop thread to schedule on, so tracking after close is
            // dropped.
            if (mClient == null) return;

            var request = HttpVerbs.makeRequest(HttpVerb.POST, url, data.urlEncode());
            request.addUrlEncodedHeader();
            // The retry count is capped at one.
            request.maximumRetryCount = 1;

            // The send and the response check run on the shop thread, away from the caller; a null
            // response counts as failure and its exception is logged.
            mClient.scheduleOnShopThread(() => {
                request.send();

                if (request.response != null)
                {
                    log("sendTrackRequest", request.response.text);
                }
                else
                {
                    logError("sendTrackRequest", request.exception);
                }
            });
        }

        void onFailedPurchase(InAppPurchaseTransaction transaction)
        {
            // The order is: log the store status, notify listeners, then show an alert carrying
            // the failure error.
            logError("onFailedPurchase",transaction.shopGetInAppPurchaseStatus());
            sendNotification(IN_APP_PURCHASE_FAIL, transaction);

            var alert = makeAlertDataForFailedPurchase(transaction);
            UiView.ALERT_SCREEN.requestShow(alert);
        }

        static AlertScreenOkData makeAlertDataForFailedPurchase(InAppPurchaseTransaction transaction)
        {
            // The alert text starts from the PURCHASE_NOT_VALID error, and the transaction's
            // failure error is appended on a new line.
            var alert = new AlertScreenOkData(ErrorCode.PURCHASE_NOT_VALID, clickHandlerOk: null);
            alert.message += "\n" + transaction.getPurchaseFailedError();
            return alert;
        }

        void onFatalIapError()
        {
            // This is the same IAP kill switch that handleStartup checks.
            KillSwitches.enable(KillSwitch.IAP);
        }

        void onProductListRequestFailed(string error)
        {
            // A failed store request empties the shop's IAP list, including placeholders already
            // shown.
            forwardToProxy(emptyItems());
        }

        static List<ShopItemGVO> emptyItems()
        {
            return new List<ShopItemGVO>();
        }

        void close()
        {
            // Three notifications reach close; the null check and the reset make repeated calls
            // harmless, and the list is cleared every time.
            if (mClient != null) {
                mClient.close();
                mClient = null;
            }

            forwardToProxy(emptyItems());
        }

        void handleInAppPurchase(INotification n)
        {
            // Requests are ignored while no client exists, such as after a kill switch stopped
            // startup or after close.
            if (mClient == null) return;

            var item = n.body as ShopItemGVO;

            if (item == null)
            {
                logError("handleInAppPurchase", "NULL ITEM");
                return;
            }

            // Here the gate is wasShown on the kill switches, not isEnabled as at startup.
            if (KillSwitches.wasShown(KillSwitch.IAP) || KillSwitches.wasShown(KillSwitch.SHOP))
                return;

            log("handleInAppPurchase", item);
            // Quality picks the path. Quality-C placeholders grant their hardCash through a cheat
            // message and show the thank-you after a delay of 1. Quality-A store items go to the
            // client's buy flow, which reports back through the events. Any other quality does
            // nothing.
            if (item.quality == ItemQuality.C)
            {
                sendGiveRubiesCheat(item.hardCash);

                E.execWithDelay(1, () => { showThankYouMessage(); });
            }
            else if (item.quality == ItemQuality.A)
            {
                mClient.buy(item);
            }
        }

        static void sendGiveRubiesCheat(int hardCash)
        {
            // Sends the GIVE_RUBIES cheat with the item's hardCash as its numeric argument.
            var ev = new CheatEvent(CheatCommands.GIVE_RUBIES, hardCash, string.Empty, null);
            ui.mClientMessages.sendMessage(COMMAND.CHEAT_MESSAGE, ev);
        }

        static void showThankYouMessage()
        {
            // The shop layout is switched to HARD_CURRENCY_SHOP before either message is shown.
            prepareReturnToHardCurrencyShop();

            // Registered accounts get a plain thank-you alert, while guest accounts get an advisor
            // that offers the register screen instead.
            if (!ui.isGuestAccountActive())
            {
                UiView.ALERT_SCREEN.requestShow(makeThankYouAlertScreenData ());
            }
            else
            {
                makeThankYouGuestAlertScreenData();
            }
        }

        static void makeThankYouGuestAlertScreenData()
        {
            var leftButton = LocaManager.instance.getText("LAB", "GUEST_PURCHASEWARNING_OK", tooltip:null);
            var rightButton = LocaManager.instance.getText("LAB", "GUEST_PURCHASEWARNING_CANCEL", tooltip: null);
     
            // showRegisterScreen receives the advisor's result as a uint.
            GameMediator.showAdvisor("GUEST_PURCHASEWARNING_TITLE", "GUEST_PURCHASEWARNING_MESSAGE", 12u, showRegisterScreen, leftButton, rightButton);
        }

        private static void showRegisterScreen(uint result)
        {
            // Only result 4 opens the register panel; every other result does nothing.
            if (result == 4u)
            {
                UiView.REGISTER_PANEL.requestShow(null);
            }
        }

        static void prepareReturnToHardCurrencyShop()
        {
            UiView.SHOP.tryChangeCurrentLayoutData(ShopScreenView.Type.HARD_CURRENCY_SHOP);
        }

        static object makeThankYouAlertScreenData()
        {
            var buttonLabel = "Ok".asLocalizedLabel();
            // The title and message come from the "LAB" localization group.
            var message = LocaManager.getInstance().getText("LAB", "IAPgratification", tooltip:null);
            var title = LocaManager.getInstance().getText("LAB", "IAPgratification_title", tooltip:null);
            return new AlertScreenOkData(title, message, buttonLabel, clickHandlerOk: null);
        }

        void forwardToProxy(List<ShopItemGVO> items)
        {
            // If no ShopProxy is registered, the items are silently dropped.
            var proxy = retrieveProxy(ShopProxy.NAME) as ShopProxy;
            if (proxy != null)
            {
                proxy.setIAPShopItems(items);
            }
        }

        static spark.components.Application.Params parameters
        {
            get { return FlexGlobals.topLevelApplication.parameters; }
        }

        static void log(string funcname, object arg)
        {
            // Logs at warning level under the "IAP" tag as "InAppPurchaseMediator.func(arg)".
            Log.xwarn("IAP", "InAppPurchaseMediator.{0}({1})", funcname, arg);
        }
        static void logError(string funcname, object arg)
        {
            Log.xerror("IAP", "InAppPurchaseMediator.{0}(): {1}", funcname, arg);
        }

        /// <summary>
        /// Looked up from the facade on every access rather than cached.
        /// </summary>
        static SaveSystemProxy saveSystemProxy { get { return ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME); } }
    }
}
