using System;

using RalroTix.InAppPurchase;
using RalroTix.Logging;

namespace AOT.MobileAppTracking
{
    /// <summary>
    /// Thin wrapper over PlatformHasOffersBinding that logs each call under the TRACKING tag and
    /// routes it through exec, so a failure in the tracking SDK is logged and never reaches game
    /// code.
    /// </summary>
    public static class HasOffersBinding
    {
        private const string TRACKING = "TRACKING";

        /**
         * Initialize the SDK with this automatically generated method.
		*HasOffers recommends that you call this method in the Start() method of the first scene loaded in your app.
		*You can also call this from the Awake() method of each individual Mono Script if your app uses multiple scenes.
		 * </summary>

        *@param advertiserId number shown at https://platform.hasoffers.com/mobile_trafic_source/file/install
        *@param conversionKey shown at https://platform.hasoffers.com/mobile_trafic_source/file/install
        *@param siteId shown at https://platform.hasoffers.com/mobile_trafic_source/sites
        *@param packageName the main project's bundle ID (android only)
        *@param debug turns on SetDelegate(), SetDebugMode() and SetAllowDuplicates(). (Optional)
        * </param>
        */
        public static void init(string advertiserId, string conversionKey, string siteId, string packageName, bool debug)
        {
            // The conversion key is masked in the log; only the advertiser and site ids are
            // written out.
            Log.xwarn(TRACKING, "HasOffersBinding.init(adId={0} convKey=*** siteId={1})", advertiserId, siteId);

            exec("init", delegate
            {
                PlatformHasOffersBinding.Init(advertiserId, conversionKey);
                PlatformHasOffersBinding.SetSiteId(siteId);
                PlatformHasOffersBinding.SetPackageName(packageName);

                // Delegate, debug mode and duplicate acceptance are switched on together and only
                // when debug is true.
                if (debug)
                {
                    PlatformHasOffersBinding.SetDelegate(true);
                    PlatformHasOffersBinding.SetDebugMode(true);
                    PlatformHasOffersBinding.SetAllowDuplicates(true);
                }
            });
        }

        /**
		*Important event notification for the Measure conversion call.
		*In your app after you have called init you can call MeasureSession() 
		*to record an install or update event. Add this code directly after the init() call.
		 * </summary> */

        public static void sendInstall()
        {
            Log.xwarn(TRACKING, "HasOffersBinding.sendInstall()");

            // Records an install or update; init is expected to have run first.
            exec("sendInstall", PlatformHasOffersBinding.MeasureSession);
        }

        /// <summary>
        /// record in-app purchase
        /// </summary>
        public static void sendInApp(InAppPurchaseTransaction transaction)
        {
            // Any missing piece (transaction, shop transaction, mapped product, receipt or
            // product) drops the event silently instead of sending partial data.
            if (transaction == null) { return; }

            var stx = transaction.successfulShopTransaction;
            var mapped = transaction.mMappedInAppProduct;
            if (stx == null || mapped == null) { return; }

            var receipt = stx.buildReceipt();
            var product = mapped.getInAppProduct();
            if (receipt == null || product == null) { return; }

            // One item per purchase with quantity 1, so unit price and revenue are both the
            // product price.
            var hasOffersItem = new PlatformHasOffersBinding.MATItem() //for now we always send exactly one in-app item for any IAP
            {
                name = product.title,
                unitPrice = product.getPrice(),
                quantity = 1,
                revenue = product.getPrice(),
            };
            var arrayOfHasOffersItems = new PlatformHasOffersBinding.MATItem[] { hasOffersItem };

            Log.xwarn(TRACKING, "HasOffersBinding.sendInApp({0}, {1})", receipt, product);

            string rec = null, sig = null;

            // Receipt data is attached only while the RECEIPT_VALIDATION kill switch is enabled;
            // otherwise rec and sig stay null and the purchase is sent without them.
            if (KillSwitches.isEnabled(KillSwitch.RECEIPT_VALIDATION))
            {
                rec = receipt.receipt;
                var maybeGR = receipt as GoogleReceipt;
                // Only Google receipts carry a signature; other receipt types send the receipt
                // with a null signature.
                if (maybeGR != null) { sig = maybeGR.signature; }
            }

            exec("sendInApp", delegate
            {
                PlatformHasOffersBinding.MeasureActionWithEventItems("purchase", arrayOfHasOffersItems, arrayOfHasOffersItems.Length, product.id, product.getPrice(), product.currencyCode, 0, rec, sig);
            });
        }

        /// <summary>
        /// Catches every exception from the action and logs it with the method name, so callers
        /// cannot tell whether the call succeeded.
        /// </summary>
        private static void exec(string funcname, Action action)
        {
            try
            {
                action();
            }
            catch (System.Exception ex)
            {
                Log.xerror(TRACKING, "HasOffersBinding.{0}(): {1}", funcname, ex);
            }
        }
    }//HasOffersBinding
}
