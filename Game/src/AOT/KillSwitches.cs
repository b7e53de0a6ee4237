/*
 * Holds the process-wide set of feature kill-switch flags and the XML response shape that carries
 * them as an integer. initialize() replaces the whole flag set and then fires the initialized
 * event, so subscribers read the new flags. enable, disable and set change single bits afterwards.
 * Callers guard a feature with wasShown(), which shows a matching "is down" alert when the switch
 * is on. tryShowHardCurrencyShop combines the IAP and SHOP checks with the UI state of the main
 * shop button.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using AOT.Gui;
using RalroTix;
using RalroTix.Error;
using RalroTix.Gui;
using RalroTix.Http;
using RalroTix.Logging;
using RalroTix.Resources;
using RalroTix.Resources.Xml;

namespace AOT {
    [XmlRoot("response")]
    public class XmlKillSwitch {

        [XmlElement("killswitch")]
        public int killSwitch;

        public ServerError error;

        /// <summary>
        /// Reinterprets the raw integer from the response as a combination of enum flags, with no
        /// range check.
        /// </summary>
        public KillSwitch flags => (KillSwitch)killSwitch;

        public bool isOk() {
            return error == null;
        }
        
        public override string ToString() {
            return string.Format("Flags=[{0}] Error=[{1}]", KillSwitches.asString(flags), error);
        }
    }
    
    public static class KillSwitches {
        private const UiNotification.Type REQUEST_SHOW = UiNotification.Type.REQUEST_SHOW;

        public static Event initialized = null;

        public static KillSwitch flags = KillSwitch.NONE;

        /// <summary>
        /// Every declared enum value except NONE, so callers iterating it never meet the empty
        /// flag.
        /// </summary>
        public static readonly KillSwitch[] ALL = F.toArray(F.where(F.cast<KillSwitch>(Enum.GetValues(typeof(KillSwitch))), e => e != KillSwitch.NONE));

        /// <summary>
        /// Maps each enum value's integer to a name; asString falls back to the enum's own ToString
        /// for combined or unknown values that have no entry.
        /// </summary>
        private static readonly Dictionary<int, String> KILL_SWITCH_TO_STRING = E.enumToIntStringDictionary(typeof(KillSwitch));

        /// <summary>
        /// Overwrites all flags rather than merging them, and assigns before firing so handlers see
        /// the new state.
        /// </summary>
        public static void initialize(KillSwitch killSwitchFlags) {
            Log.xwarn(Log.SERVER, "KillSwitches.initialize(): {0}", asString(killSwitchFlags));
            flags = killSwitchFlags;
            initialized.fire();
        }

        public static string asString(this KillSwitch killSwitch) {
            String name;
            return KILL_SWITCH_TO_STRING.TryGetValue((int) killSwitch, out name) ? name : killSwitch.ToString();
        }

        /// <summary>
        /// Returns true only after the alert has been requested; only SHOP, IAP and TRADING have a
        /// dialog, and any other enabled switch throws from showErrorDialog.
        /// </summary>
        public static bool wasShown(this KillSwitch killSwitch) {
            if (isEnabled(killSwitch)) {
                showErrorDialog(killSwitch);
                return true;
            }
            return false;
        }

        public static bool isEnabled(this KillSwitch killSwitch) {
            // Every bit of the argument must be set: with flags SHOP|IAP, SHOP is enabled but
            // SHOP|TRADING is not; NONE is never enabled.
            return killSwitch != KillSwitch.NONE && (flags & killSwitch) == killSwitch;
        }

        public static void set(this KillSwitch killSwitch, bool state) {
            if (state) {
                enable(killSwitch);
            }
            else {
                disable(killSwitch);
            }
        }

        public static void enable(this KillSwitch killSwitch) {
            flags |= killSwitch;
            log("enable", killSwitch);
        }

        public static void disable(this KillSwitch killSwitch) {
            // Clears only the argument's bits, leaving other switches unchanged.
            flags = (KillSwitch)(((int)flags) & ~((int)killSwitch));
            log("disable", killSwitch);
        }

        public static void showErrorDialog(this KillSwitch killSwitch) {
            switch (killSwitch) {
                case KillSwitch.SHOP:
                    showAlertOkScreen(ErrorCode.SHOP_IS_DOWN);
                    break;
                case KillSwitch.IAP:
                    showAlertOkScreen(ErrorCode.IAP_IS_DOWN);
                    break;
                case KillSwitch.TRADING:
                    showAlertOkScreen(ErrorCode.TRADING_IS_DOWN);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("killSwitch");
            }
        }

        private static void showAlertOkScreen(ErrorCode errorCode) {
            ErrorMsg errorMsg = new ErrorMsg(errorCode, null);
            AlertScreenOkData screenData = new AlertScreenOkData(errorMsg, null);
            Symbols.ALERT_SCREEN_OK.requestShow(screenData);
        }

        public static void tryShowHardCurrencyShop() {
            // IAP is checked first and the || short-circuits, so at most one alert appears even
            // when both switches are on.
            if (wasShown(KillSwitch.IAP) || wasShown(KillSwitch.SHOP)) {
                return;
            }
            // When the main shop button is not enabled in the UI state, the shop-down alert is
            // shown in place of the shop.
            if (UiStateController.isEnabled(Symbols.BUTTON_MAIN_HC_SHOP)) {
                Symbols.HARDCURRENCY_SHOP.requestShow(ShopScreenView.Type.HARD_CURRENCY_SHOP);
            }
            else {
                showErrorDialog(KillSwitch.SHOP);
            }
        }

        private static void log(string funcname, KillSwitch killSwitch) {
        }
    }
}
