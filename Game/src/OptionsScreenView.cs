/*
 * Runs the options screen. show rebuilds which entries are visible from the guest check, the kill
 * switches and the achievement platform state, then expands the panel; hide collapses it and
 * closes an open feedback screen. Each on/off setting is an ExpanderCollapser whose collapsed
 * state means enabled. Awake hooks their toggle callbacks to the internal events, OnDestroy
 * unhooks them, and slider changes raise their events from the second change on. Other handlers
 * drive Google Play sign-in and sign-out, achievements, leaderboards, feedback, restart and
 * logout. resetPanel decides whether the next show scrolls the panel back to the top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AOT;
using AOT.Avatar;
using AOT.Gui;
using AOT.Mediators;
using AOT.SaveSystem;
using RalroTix;
using RalroTix.Achievements;
using RalroTix.Error;
using RalroTix.Gui;
using UnityEngine;
using static com.alvoria.anno.@global;

using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;

public class OptionsScreenView : UiAnchorViewBehaviour
{
    public ExpanderCollapser expanderCollapser;
    public ExpanderCollapser dynamicAdvisorCollapser;
    public ExpanderCollapser soundEnabledCollapser;
    public ExpanderCollapser musicEnabledCollapser;
    public ExpanderCollapser pushEnabledCollapser;
    public ExpanderCollapser shareEnabledCollapser;
    public GameObject logoutButtonGuest;
    public GameObject logoutButtonRegistered;
    public UISlider upgradeStatusSlider;
    public GameObject onUpgradeStatusLabel;
    public GameObject offUpgradeStatusLabel;
    public GameObject noUpgradeSymbolsLabel;
    public UISlider questTextSlider;
    public GameObject gradualQuestLabel;
    public GameObject instantQuestLabel;
    public GameObject offQuestLabel;
    public UITable contentTable;
    
    /// <summary>
    /// These events are fired from the toggle callbacks and slider handlers below.
    /// </summary>
    internal RalroTix.Event dynamicAdvisorChanged;
    internal RalroTix.Event soundChanged;
    internal RalroTix.Event musicChanged;
    internal RalroTix.Event pushChanged;
    internal RalroTix.Event shareChanged;
    internal RalroTix.Event upgradeStatusChanged;
    internal RalroTix.Event questTextChanged;
    
    public GameObject registerEntry;
    public GameObject sharing;
    public GameObject feedback;

    public GameObject switchServer;
    public GameObject gameCenter;
    public GameObject googlePlayLogin;
    public GameObject googlePlayLogout;
    public GameObject changePassword;
    public UIDraggablePanel optionsPanel;

    /// <summary>
    /// These count calls to each slider handler: the first call is ignored, and later calls fire
    /// the change event. The counts never reset.
    /// </summary>
    private uint mUpdateStatusSliderChangeCount;
    private uint mQuestTextSliderChangeCount;
    /// <summary>
    /// This flag stays set across hide, so the next show reopens the feedback screen instead of
    /// resetting the scroll.
    /// </summary>
    internal bool feedbackScreenIsShown;

    /// <summary>
    /// Set from updateRegistrationButtonVisibility and applied only on the next show.
    /// </summary>
    private bool mShouldShowRegister = true;
    /// <summary>
    /// Restart, credits and register clear this so that the following show keeps the scroll
    /// position; show then sets it back to true.
    /// </summary>
    private bool resetPanel = true;

    //-------------------------------------------------------------------------
    private SaveSystemProxy saveSystemProxy
    {
        get { return ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy"); }
    }
    
    //-------------------------------------------------------------------------
    internal float upgradeStatusSliderValue
    {
        get { return upgradeStatusSlider.sliderValue; }
        set { upgradeStatusSlider.sliderValue = value; }
    }

    //-------------------------------------------------------------------------
    internal float questTextSliderValue
    {
        get { return questTextSlider.sliderValue; }
        set { questTextSlider.sliderValue = value; }
    }

    //-------------------------------------------------------------------------
    internal bool isDynamicAdvisorEnabled
    {
        get { return isEnabled(dynamicAdvisorInternal); }
        set { set(dynamicAdvisorInternal, value); }
    }

    internal bool isSoundEnabled
    {
        get { return isEnabled(soundInternal); }
        set { set(soundInternal, value); }
    }

    internal bool isMusicEnabled
    {
        get { return isEnabled(musicInternal); }
        set { set(musicInternal, value); }
    }

    internal bool isPushEnabled
    {
        get { return isEnabled(pushInternal); }
        set { set(pushInternal, value); }
    }

    internal bool isShareEnabled
    {
        get { return isEnabled(shareInternal); }
        set { set(shareInternal, value); }
    }

    //-------------------------------------------------------------------------
    private static bool isEnabled(ExpanderCollapserInternal expander)
    {
        // A setting counts as enabled when its expander is collapsed; for example, sound is on
        // when soundInternal.IsExpanded is false.
        return !expander.IsExpanded;
    }

    private static void set(ExpanderCollapserInternal expander, bool value)
    {
        // Toggles only on a real change, so setting the current value does nothing; set(sound,
        // true) while sound is collapsed leaves it untouched.
        if(value != isEnabled(expander))
        {
            expander.toggle();
        }
    }

    //-------------------------------------------------------------------------
    public override void hide()
    {
        // Closes the feedback screen first, and keeps the flag so that show can restore it.
        if(feedbackScreenIsShown)
        {
            Views.FEEDBACK.hide();
        }
        
        expanderCollapser.collapse();
    }

    public override void show()
    {
        bool guestActive = ui.isGuestAccountActive();
        toggleLogoutButtonDescription();
        // Guests get the register entry while it is still allowed, but no server switch and no
        // password change. Registered players get the reverse, with server switching also subject
        // to the MULTIWORLD kill switch.
        registerEntry.SetActive(guestActive && mShouldShowRegister);
        switchServer.SetActive(!guestActive && !KillSwitches.isEnabled(KillSwitch.MULTIWORLD));
        changePassword.SetActive(!guestActive);

        setAchievements();

        feedback.SetActive(!KillSwitches.isEnabled(KillSwitch.FEEDBACK));
        sharing.SetActive(!KillSwitches.isEnabled(KillSwitch.SOCIAL_SHARING));

        // Requests a table re-layout, because entries were just activated or deactivated.
        contentTable.repositionNow = true;
        expanderCollapser.expand();
        
        // With feedback open, show reopens it and returns before the scroll reset, leaving
        // resetPanel as it was.
        if(feedbackScreenIsShown)
        {
            showFeedbackScreen();
            return;
        }

        if(resetPanel)
        {
            optionsPanel.ResetPosition();
        }

        // Re-arms the scroll reset for the following show.
        resetPanel = true;
    }

    private void showFeedbackScreen()
    {
        feedbackScreenIsShown = true;
        Views.FEEDBACK.show("DISABLE_LAYOUT_HANDLING");
    }

    private void showFAQ()
    {
        // The browser is opened from the first callback, which ignores its arguments; the second
        // callback slot is null.
        var alertScreenOkCancelData = new AlertScreenOkCancelData(
            "OpenBrowser_Title".asLocalizedLabel(),
            "OpenBrowser_Message".asLocalizedLabel(),
            "ok".asLocalizedLabel(),
            "cancel".asLocalizedLabel(),
            (btnPressed, s) => Application.OpenURL("http://www.game-site.example/"),
            null,
            false);

        Views.ALERT_SCREEN_OK_CANCEL.requestShow(alertScreenOkCancelData);
    }

    private void setAchievements()
    {
        AchievementPlatformFacade achievementFacade = AchievementPlatformFacade.instance;
        // A kill switch or a missing facade sends control to the last branch, which hides all
        // three platform buttons.
        if(!KillSwitches.isEnabled(KillSwitch.ACHIEVEMENTS) && achievementFacade != null)
        {
            // For Google Play, signed in shows logout, signed out shows login, and unavailable
            // hides both. The activeInHierarchy checks skip the swap and its re-layout when the
            // wanted button is already active.
            if (achievementFacade.isAvailable(AchievementPlatformType.GOOGLE_PLAY))
            {
                if (achievementFacade.isAuthenticated(AchievementPlatformType.GOOGLE_PLAY))
                {
                    //-- someone has been logged in on nonprivacy mode before
                    //-- may happen if the user uninstalled the game without being signed out
                    //-- this may also happen, of achievement platform did not finish signing out before destroyed (screen orientation, language or homescreen was selected while android signout activity was running)
                    if (!googlePlayLogout.activeInHierarchy)
                    {
                        enableGooglePlayLogOut();
                    }
                }
                else
                {
                    if (!googlePlayLogin.activeInHierarchy)
                    {
                        enableGooglePlayLogIn();
                    }
                }
            }
            else
            {
                //-- someone has been logged in on privacy mode before
                googlePlayLogout.SetActive(false);
                googlePlayLogin.SetActive(false);
            }

            // The Game Center button shows only when that platform is both available and
            // authenticated.
            if (achievementFacade.isAvailable(AchievementPlatformType.GAME_CENTER))
            {
                if (achievementFacade.isAuthenticated(AchievementPlatformType.GAME_CENTER))
                {
                    gameCenter.SetActive(true);
                }
                else
                {
                    gameCenter.SetActive(false);
                }
            }
            else
            {
                gameCenter.SetActive(false);
            }
        }
        else
        {
            googlePlayLogout.SetActive(false);
            googlePlayLogin.SetActive(false);
            gameCenter.SetActive(false);
        }
    }

    //-
    public void onGooglePlayLogIn()
    {
        // The result arrives through the two callbacks below.
        AchievementPlatformFacade.instance.authenticate(AchievementPlatformType.GOOGLE_PLAY, googlePlaySignInSuccess, googlePlaySignInFailure);
    }

    private void googlePlaySignInSuccess(IAchievementPlatform platform)
    {
        var platformTypeKey = RalroTix.E.toString((int) platform.TargetPlatformType);
        // Stores a per-platform auto-login flag, keyed by the platform type's integer as text: 1
        // after success and 0 after failure. The buttons change only on success.
        saveSystemProxy.deviceData.platformCloudServicesAutoLogin[platformTypeKey] = 1;
        enableGooglePlayLogOut();			
        // Posts the achievements held in the device data cache.
        AchievementPlatformFacade.instance.postCachedAchievements(saveSystemProxy.deviceData.achievementCache);
    }

    private void googlePlaySignInFailure(IAchievementPlatform platform, string errorMsg)
    {
        var platformTypeKey = RalroTix.E.toString((int) platform.TargetPlatformType);
        saveSystemProxy.deviceData.platformCloudServicesAutoLogin[platformTypeKey] = 0;
    }			
    //-

    public void onGooglePlayLogOut()
    {
        logoutFromGooglePlay();
    }

    private void logoutFromGooglePlay()
    {
        AchievementPlatformFacade.instance.signOut(AchievementPlatformType.GOOGLE_PLAY);
        // The buttons and the auto-login flag change only after the coroutine below sees the
        // platform signed out.
        RalroTix.E.startCoroutine(waitForGooglePlaySignOut());
    }

    private IEnumerator waitForGooglePlaySignOut()
    {
        // Polls once per resume until authentication ends; if it never ends, the loop keeps
        // waiting.
        while (AchievementPlatformFacade.instance.isAuthenticated(AchievementPlatformType.GOOGLE_PLAY))
        {
            yield return null;
        }

        string key = RalroTix.E.toString((int)AchievementPlatformType.GOOGLE_PLAY);
        // Uses the same key format as the sign-in callbacks, so this overwrites their flag with 0.
        saveSystemProxy.deviceData.platformCloudServicesAutoLogin[key] = 0;
        enableGooglePlayLogIn();
    }
    
    private void enableGooglePlayLogOut()
    {
        // Leaves exactly one of the two Google Play buttons active, followed by a re-layout.
        googlePlayLogin.SetActive(false);
        googlePlayLogout.SetActive(true);
        contentTable.repositionNow = true;
    }

    private void enableGooglePlayLogIn()
    {
        googlePlayLogin.SetActive(true);
        googlePlayLogout.SetActive(false);
        contentTable.repositionNow = true;
    }

    public IEnumerator refreshAchievements()
    {
        // Yields the 0.3-second wait, then rebuilds the achievement buttons and requests a
        // re-layout.
        yield return RalroTix.E.waitForSeconds(0.3f);
        setAchievements();
        contentTable.repositionNow = true;
    }

    public override void Awake()
    {
        base.Awake();
        // Awake subscribes and OnDestroy unsubscribes through the same prepareEvents list, so each
        // callback is added and removed in pairs.
        prepareEvents(RalroTix.Event.ADD);
    }

    public override void OnDestroy()
    {
        prepareEvents(RalroTix.Event.REMOVE);
        base.OnDestroy();
    }

    private void prepareEvents(RalroTix.Event.Op op)
    {
        // Each op call adds or removes one handler on the toggle delegate of that setting's
        // internal expander. The serialized collapser fields must already be set when Awake runs.
        op(ref dynamicAdvisorInternal.invokeOnToggle, onToggleDynamicAdvisor);
        op(ref soundInternal.invokeOnToggle, onToggleSound);
        op(ref musicInternal.invokeOnToggle, onToggleMusic);
        op(ref pushInternal.invokeOnToggle, onTogglePush);
        op(ref shareInternal.invokeOnToggle, onToggleShare);
    }

    private ExpanderCollapserInternal dynamicAdvisorInternal
    {
        get { return dynamicAdvisorCollapser.expanderCollapser; }
    }

    private ExpanderCollapserInternal soundInternal
    {
        get { return soundEnabledCollapser.expanderCollapser; }
    }

    private ExpanderCollapserInternal musicInternal
    {
        get { return musicEnabledCollapser.expanderCollapser; }
    }

    private ExpanderCollapserInternal pushInternal
    {
        get { return pushEnabledCollapser.expanderCollapser; }
    }

    private ExpanderCollapserInternal shareInternal
    {
        get { return shareEnabledCollapser.expanderCollapser; }
    }

    //-------------------------------------------------------------------------
    private void onToggleDynamicAdvisor()
    {
        dynamicAdvisorChanged.fire();
    }

    private void onToggleSound()
    {
        soundChanged.fire();
    }

    private void onToggleMusic()
    {
        musicChanged.fire();
    }

    private void onTogglePush()
    {
        pushChanged.fire();
    }

    private void onToggleShare()
    {
        shareChanged.fire();
    }

    //-------------------------------------------------------------------------
    public void onShowFeedbackScreen()
    {
        showFeedbackScreen();
    }

    public void onShowFAQ()
    {
        showFAQ();
    }

    public void onShowAchievements()
    {
        // The achievements are shown once the platform has them; without them an alert says so.
        ProgressUtil.showProgressDialog(ApplicationFacade.MSG_LOADING);
        AchievementPlatformFacade.instance.requestAchievements(onAchievementsReceived, onAchievementReceiveError);
    }

    private void onAchievementsReceived(IAchievementPlatform platform)
    {
        // The progress dialog is closed on both outcomes before any alert appears.
        ProgressUtil.hideProgressDialog();
        try
        {
            // A throw from showAchievements becomes the ACHIEVEMENT_ERROR alert instead of
            // propagating.
            AchievementPlatformFacade.instance.showAchievements();
        }
        catch (Exception)
        {
            AlertScreenOkData alertScreenOkData = new AlertScreenOkData(ErrorCode.ACHIEVEMENT_ERROR, null);
            Views.ALERT_SCREEN_OK.requestShow(alertScreenOkData);
        }            
    }

    private void onAchievementReceiveError(IAchievementPlatform platform, string error)
    {
        ProgressUtil.hideProgressDialog();     
        AlertScreenOkData alertScreenOkData = new AlertScreenOkData(ErrorCode.ACHIEVEMENT_RECEIVE_ERROR, null);
        Views.ALERT_SCREEN_OK.requestShow(alertScreenOkData);          
    }

    public void onShowLeaderboards()
    {
        // The notification goes out before the leaderboards are shown.
        ApplicationFacade.sendNotification("CHECK_LEADERBOARDS");
        AchievementPlatformFacade.instance.showLeaderboards();
    }

    public void onShowFacebook()
    {
        var alertScreenOkCancelData = new AlertScreenOkCancelData(
            "OpenBrowser_Title".asLocalizedLabel(),
            "OpenBrowser_Message".asLocalizedLabel(),
            "ok".asLocalizedLabel(),
            "cancel".asLocalizedLabel(),
            (btnPressed, s) => Application.OpenURL("https://www.facebook.com/ExampleGamePage/"),
            null,
            false);

        Views.ALERT_SCREEN_OK_CANCEL.requestShow(alertScreenOkCancelData);
    }
    
    //-------------------------------------------------------------------------
    public void onRestart()
    {
        var yesText = LocaManager.instance.getText("LAB", "GUEST_RESTARTWARNING_OK", null);
        var noText = LocaManager.instance.getText("LAB", "GUEST_RESTARTWARNING_CANCEL", null);

        // The answer arrives in onRestartConfirmed. resetPanel is cleared so that the next show
        // keeps the scroll position.
        GameMediator.showAdvisor("GUEST_RESTARTWARNING_TITLE", "GUEST_RESTARTWARNING_MESSAGE", 12u, onRestartConfirmed, yesText, noText);
        resetPanel = false;
    }
	
    private void onRestartConfirmed(uint result)
    {
        // Every result other than 4u aborts. Confirmation wipes all saved state, then tears the
        // application down.
        if(result != 4u)
        {
            return;
        }
		
        saveSystemProxy.resetAll();
        ApplicationFacade.sendNotification("TEARDOWN");
    }

    public void onLogout()
    {
        // Logout takes the same reset and teardown path as a confirmed restart, but without
        // asking.
        saveSystemProxy.resetAll();
        ApplicationFacade.sendNotification("TEARDOWN");
    }
    
    //-------------------------------------------------------------------------
    public void onUpdateStatusSliderChange(float sliderValue)
    {
        // The counter is pre-incremented: the first call makes it 1 and fires nothing, and the
        // second makes it 2 and fires. The slider value is not used.
        if(++mUpdateStatusSliderChangeCount > 1)
        {
            upgradeStatusChanged.fire();
        }
    }

    public void onQuestTextSliderChange(float sliderValue)
    {
        if(++mQuestTextSliderChangeCount > 1)
        {
            questTextChanged.fire();
        }
    }

    //-------------------------------------------------------------------------
    public void onCreditsClicked()
    {
        resetPanel = false;
    }

    public void onRegister()
    {
        resetPanel = false;
    }

    public void onServerSelectionClicked()
    {
        sendNotification("REQUEST_SERVER_SELECTION");
    }

    //-------------------------------------------------------------------------
    internal void setupUpgradeStatusLabels(int upgradeState)
    {
        // Each state shows one label: 0 on, 1 no symbols, 2 off. Any other value hides all three.
        onUpgradeStatusLabel.SetActive(upgradeState == 0);
        noUpgradeSymbolsLabel.SetActive(upgradeState == 1);
        offUpgradeStatusLabel.SetActive(upgradeState == 2);
    }

    internal void setupQuestTextLabels(QuestScreenView.QuestTextMode mode)
    {
        // Each mode shows exactly one label, and a mode outside these three hides them all.
        offQuestLabel.SetActive(mode == QuestScreenView.QuestTextMode.OFF);
        instantQuestLabel.SetActive(mode == QuestScreenView.QuestTextMode.INSTANT);
        gradualQuestLabel.SetActive(mode == QuestScreenView.QuestTextMode.GRADUAL);
    }

    internal void deactivateLogoutButton()
    {
        // Only the UiNotificationSender components are disabled; both buttons stay visible.
        disableNotificationSender(logoutButtonGuest);
        disableNotificationSender(logoutButtonRegistered);
    }

    private static void disableNotificationSender(GameObject button)
    {
        var notificationSender = button.GetComponent<UiNotificationSender>();
        // ReferenceEquals tests for a true C# null, bypassing the overloaded equality of
        // UnityEngine.Object.
        if (!ReferenceEquals(notificationSender, null))
        {
            notificationSender.enabled = false;
        }
    }

    internal void updateRegistrationButtonVisibility(bool toggle)
    {
        // Passing true hides the register entry, but only from the next show; the re-layout
        // request runs now.
        mShouldShowRegister = !toggle;
        contentTable.repositionNow = true;
    }

    internal void toggleLogoutButtonDescription()
    {
        // Exactly one logout button is active, chosen by the same guest check that show uses.
        bool isGuest = ui.isGuestAccountActive();
        logoutButtonGuest.SetActive(isGuest);
        logoutButtonRegistered.SetActive(!isGuest);
    }
}
