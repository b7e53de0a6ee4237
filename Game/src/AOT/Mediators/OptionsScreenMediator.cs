/*
 * Keeps the options screen, the saved options and the systems they drive in step. On registration
 * and on every SHOW it copies the saved options into the view while the view's change handlers are
 * detached, then attaches them again. Each handler writes one setting back to the save system,
 * saves at once and applies it: the dynamic advisor, audio, the info layer level or the quest text
 * mode. Notifications handle side tasks, such as refreshing achievements when the app returns to
 * the foreground and switching account buttons after registration. SHOW and HIDE also turn map
 * zoom off and on and announce that the screen opened or closed.
 */
using RalroTix;
using RalroTix.Gui;
using RalroTix.Logging;

using com.alvoria.anno;
using com.alvoria.anno.gui.model;
using static com.alvoria.anno.@global;

using AOT.Gui;
using AOT.SaveSystem;

using UnityEngine;
using System.Collections.Generic;

namespace AOT.Mediators {
    public class OptionsScreenMediator : UiMediator {
        /// <summary>
        /// The list names the notifications routed to handleNotification below; a case whose
        /// notification is missing from this list is never reached.
        /// </summary>
        public OptionsScreenMediator() : base(NAME, new List<string>() {
            Notifications.ENABLE_ALL_GUI,
            Notifications.APP_IN_FOREGROUND,
            Notifications.TEARDOWN,
            Notifications.STARTUP_FINISHED,
            Notifications.REGISTER_CONFIRMATION,
            Notifications.FEEDBACK_SCREEN_CLOSED
        }) {}

        /// <summary>
        /// Looked up through the facade on every access; the as cast yields null when the
        /// registered proxy is of another type.
        /// </summary>
        private DynamicAdvisorProxy dynamicAdvisorProxy {
            get { return retrieveProxy(DynamicAdvisorProxy.NAME) as DynamicAdvisorProxy; }
        }

        private SaveSystemProxy saveSystemProxy {
            get { return retrieveProxy(SaveSystemProxy.NAME) as SaveSystemProxy; }
        }

        /// <summary>
        /// The cast throws if the view component is not an OptionsScreenView.
        /// </summary>
        private OptionsScreenView view {
            get { return (OptionsScreenView)viewComponent; }
        }

        public const string NAME = "OptionsScreenMediator";
        public const string SHOW_FEEDBACK_ONLY = "SHOW_FEEDBACK_ONLY";

        override public void handleNotification(PureMVC.Interfaces.INotification n) {
            base.handleNotification(n);
            switch (n.name) {
            case Notifications.ENABLE_ALL_GUI: {
                // Sets a static flag on the UiStateController type rather than anything that
                // belongs to this screen.
                UiStateController.forceEnableAll = true;
                break;
            }
            case Notifications.APP_IN_FOREGROUND: {
                // Achievements are refreshed here only while the options screen is visible;
                // otherwise this notification does nothing.
                if (global::Views.OPTIONS.isShown()) {
                    E.startCoroutine(view.refreshAchievements());
                }
                break;
            }
            case Notifications.TEARDOWN: {
                view.deactivateLogoutButton();
                break;
            }
            case Notifications.STARTUP_FINISHED: {
                // Pushes the saved upgrade state into the client settings once startup ends; every
                // SHOW repeats this.
                updateInfoLayerLevel();
                break;
            }
            case Notifications.REGISTER_CONFIRMATION: {
                global.ui.forceMobileGuestState(false);
                // The body must be a boxed bool; any other body, including null, makes this cast
                // throw.
                var isPlayingADistinguishedGuest = (bool)n.body;
                // The server switch appears only for a distinguished guest and only while the
                // MULTIWORLD kill switch is off; the password change button below follows the
                // opposite rule and is shown only to non-guests.
                view.switchServer.SetActive(isPlayingADistinguishedGuest && !KillSwitches.isEnabled(KillSwitch.MULTIWORLD));
                view.updateRegistrationButtonVisibility(isPlayingADistinguishedGuest);
                view.toggleLogoutButtonDescription();
                view.changePassword.SetActive(!isPlayingADistinguishedGuest);
                break;
            }
            case Notifications.FEEDBACK_SCREEN_CLOSED: {
                view.feedbackScreenIsShown = false;
                break;
            }
            }
        }

        override public void onRegister() {
            base.onRegister();
            // Values are loaded before the handlers are attached, so change events raised while
            // the view is filled do not reach the handlers that save.
            setupViewFromSaveSystem();
            prepareViewEvents(Event.ADD);
            // Applies the loaded advisor setting to the proxy directly, because no change handler
            // ran for it during loading.
            dynamicAdvisorProxy.forceEnableDynamicAdvisor(view.isDynamicAdvisorEnabled);
        }

        override public void onRemove() {
            // Detaches the handlers before base cleanup, so the view's events stop calling into
            // this mediator once it is removed.
            prepareViewEvents(Event.REMOVE);
            base.onRemove();
        }

        /// <summary>
        /// Op is Event.ADD or Event.REMOVE and is applied to each view event by reference; a new
        /// view event needs a line here, or its handler is never attached or never detached.
        /// </summary>
        private void prepareViewEvents(Event.Op op) {
            op(ref view.dynamicAdvisorChanged, onDynamicAdvisorChanged);
            op(ref view.soundChanged, onSoundChanged);
            op(ref view.musicChanged, onMusicChanged);
            op(ref view.pushChanged, onPushChanged);
            op(ref view.shareChanged, onShareChanged);
            op(ref view.upgradeStatusChanged, onUpgradeStatusChanged);
            op(ref view.questTextChanged, onQuestTextChanged);
        }

        /// <summary>
        /// Each boolean option sets its view flag and collapses or expands its matching expander;
        /// upgrade status and quest text use their own slider mappings.
        /// </summary>
        private void setupViewFromSaveSystem() {
            var options = saveSystemProxy.options;
            view.isDynamicAdvisorEnabled = updateSavedValue(options.showDynamicAdvisor, view.dynamicAdvisorCollapser);
            view.isSoundEnabled = updateSavedValue(options.playSound, view.soundEnabledCollapser);
            view.isMusicEnabled = updateSavedValue(options.playMusic, view.musicEnabledCollapser);
            view.isPushEnabled = updateSavedValue(options.pushEnabled, view.pushEnabledCollapser);
            view.isShareEnabled = updateSavedValue(options.sharingEnabled, view.shareEnabledCollapser);
            setupViewUpgradeStatusFromSaveSystem();
            setupViewQuestTextFromSaveSystem();
        }

        /// <summary>
        /// Enabled collapses the expander and disabled expands it; the input comes back unchanged
        /// so the caller can assign it in the same expression.
        /// </summary>
        private static bool updateSavedValue(bool enabled, ExpanderCollapser expander) {
            if (enabled) {
                expander.collapse();
            } else {
                expander.expand();
            }
            return enabled;
        }

        /// <summary>
        /// Each toggle handler follows the same order: read the view flag, store it in the options,
        /// save, apply the effect, then log.
        /// </summary>
        private void onDynamicAdvisorChanged() {
            var enabled = view.isDynamicAdvisorEnabled;
            saveSystemProxy.options.showDynamicAdvisor = enabled;
            saveSystemProxy.save();

            dynamicAdvisorProxy.forceEnableDynamicAdvisor(enabled);

            log("onDynamicAdvisorChanged", enabled.toString());
        }

        private void onSoundChanged() {
            var enabled = view.isSoundEnabled;
            saveSystemProxy.options.playSound = enabled;
            saveSystemProxy.save();

            // The SFX category volume becomes Constants.ENABLED or Constants.DISABLED, taken from
            // the same flag that was just saved.
            AudioController.SetCategoryVolume("SFX", enabled ? Constants.ENABLED : Constants.DISABLED);

            log("onSoundChanged", enabled.toString());
        }

        private void onMusicChanged() {
            var enabled = view.isMusicEnabled;
            saveSystemProxy.options.playMusic = enabled;
            saveSystemProxy.save();

            AudioController.SetCategoryVolume("Music", enabled ? Constants.ENABLED : Constants.DISABLED);

            // PlayMusic and StopMusic are called only when the playing state actually has to
            // change, so toggling music on while the track already plays makes no call.
            if (enabled) {
                if (!AudioController.IsPlaying(Constants.BACKGROUND_MUSIC_NAME)) {
                    AudioController.PlayMusic(Constants.BACKGROUND_MUSIC_NAME);
                }
            } else {
                if (AudioController.IsPlaying(Constants.BACKGROUND_MUSIC_NAME)) {
                    AudioController.StopMusic();
                }
            }

            log("onMusicChanged", enabled.toString());
        }

        /// <summary>
        /// Push and share only store and save their flag; nothing else is applied for them here.
        /// </summary>
        private void onPushChanged() {
            var enabled = view.isPushEnabled;
            saveSystemProxy.options.pushEnabled = enabled;

            saveSystemProxy.save();

            log("onPushChanged", enabled.toString());
        }

        private void onShareChanged() {
            var enabled = view.isShareEnabled;
            saveSystemProxy.options.sharingEnabled = enabled;
            saveSystemProxy.save();

            log("onShareChanged", enabled.toString());
        }

        private void setupViewUpgradeStatusFromSaveSystem() {
            var upgradeState = saveSystemProxy.options.upgradeState;
            // Maps the saved state onto an inverted slider: state 0 gives 1.0, state 1 gives 0.5
            // and state 2 gives 0.0.
            view.upgradeStatusSliderValue = 1.0f - upgradeState * 0.5f;
            view.setupUpgradeStatusLabels(upgradeState);
        }

        private void onUpgradeStatusChanged() {
            var value = view.upgradeStatusSliderValue;
            // Inverse of the setup mapping: a slider value of 0.5 gives 2 - 1 = 1.0 before
            // M.round, and 0.0 gives 2.0, so a higher slider value means a lower state.
            var upgradeState = M.round(2.0f - 2.0f * value);
            // The new level goes to the client settings and to the saved options, so both agree
            // before the labels are refreshed.
            global.ui.mClientSettings.infolayerLevel = upgradeState;
            saveSystemProxy.options.upgradeState = upgradeState;
            saveSystemProxy.save();

            view.setupUpgradeStatusLabels(upgradeState);

            log("onUpgradeStatusChanged", upgradeState.toString());
        }

        private void setupViewQuestTextFromSaveSystem() {
            var textMode = QuestScreenView.getSavedQuestTextMode();
            // Unlike the upgrade slider this one is not inverted: a mode whose integer value is 1
            // maps to 0.5, and 2 maps to 1.0.
            view.questTextSliderValue = (int)textMode * 0.5f;
            view.setupQuestTextLabels(textMode);
        }

        private void onQuestTextChanged() {
            var value = view.questTextSliderValue;
            // Inverse of the setup mapping: a value of 0.5 gives 1.0 before M.round, and the
            // result is then cast to the mode enum.
            var textMode = (QuestScreenView.QuestTextMode)M.round(value * 2.0f);
            // The quest text mode is stored through QuestScreenView, not through the save system
            // proxy, so no saveSystemProxy.save call is made for it.
            QuestScreenView.saveQuestTextMode(textMode);
            view.setupQuestTextLabels(textMode);

            log("onQuestTextChanged", textMode);
        }

        override protected void handleUiNotification(UiNotification n) {
            switch(n.type) {
                case UiNotification.Type.SHOW: {
                    // Zoom stays off while this screen is open; HIDE turns it back on.
                    InputGameInterface.enableZoom = false;

                    // Applies the saved upgrade state again on every opening, not only at startup.
                    updateInfoLayerLevel();

                    /* force onChange event on activeToggles, otherwise view will be empty: */
                    prepareViewEvents(Event.REMOVE);
                    setupViewFromSaveSystem(); 
                    prepareViewEvents(Event.ADD);

                    var platformFacade = RalroTix.Achievements.AchievementPlatformFacade.instance;
                              // Achievement-Cache neuerlich versenden, falls er beim regulären Aufruf aus
                              // irgendwelchen Gründen nicht ankam:
                    platformFacade.postCachedAchievements(saveSystemProxy.deviceData.achievementCache);

                    // The view is shown before OPTIONS_SCREEN_OPENED is sent, so listeners receive
                    // a view that has already been shown.
                    view.show();
                    this.sendNotification(Notifications.OPTIONS_SCREEN_OPENED, view);
                    break;
                }
                case UiNotification.Type.HIDE: {
                    InputGameInterface.enableZoom = true;

                    view.hide();
                    this.sendNotification(Notifications.OPTIONS_SCREEN_CLOSED, view);
                    break;
                }
            }
        }

        /// <summary>
        /// Guarded by null checks because this runs on STARTUP_FINISHED and on SHOW; when the UI or
        /// its client settings are missing, the level stays unchanged and only a warning is logged.
        /// </summary>
        private void updateInfoLayerLevel() {
            var ui = global.ui;
            if (ui != null && ui.mClientSettings != null) {
                ui.mClientSettings.infolayerLevel = saveSystemProxy.options.upgradeState;
                return;
            }
            Log.xwarn(Tags.MEDIATOR, "OptionsScreenMediator.updateInfoLayerLevel(): global.ui.mClientSettings NOT AVAILABLE");
        }

        /// <summary>
        /// Writes an info entry under the MEDIATOR tag in the form
        /// OptionsScreenMediator.funcname(arg).
        /// </summary>
        private static void log(string funcname, object arg) {
            Log.xinfo(Tags.MEDIATOR, "OptionsScreenMediator.{0}({1})", funcname, arg);
        }
    }
}
