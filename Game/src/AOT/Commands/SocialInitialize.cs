/*
 * Adds each supported achievement platform to the AchievementPlatformFacade. Platforms that may
 * auto-login are authenticated, and for platforms that allow disabling auto-login, the saved
 * per-device choice decides whether to prompt or skip. CONTINUE is signalled at once through
 * checkForDoneAuthentication, which also starts a frame-counted coroutine. Once successes equal
 * requests, that coroutine posts cached achievements and requests them. The static counters and
 * the public in-progress flag are shared with loadAchievements and with any code reading the flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AOT.Gui;
using AOT.SaveSystem;
using com.alvoria.anno.gui;
using RalroTix;
using RalroTix.Achievements;
using RalroTix.Error;
using RalroTix.FSM;
using RalroTix.Logging;
using RalroTix.Resources;

namespace AOT.Commands
{
    public class SocialInitialize : GcState, IState
    {
        /// <summary>
        /// Counted in coroutine iterations, one per frame, not in seconds. At 60 fps, 3600
        /// iterations last about 60 seconds.
        /// </summary>
        private const int WAIT_FOR_SUCCESSFULL_AUTHORIZATION_TIME_OUT = 60 * 60;

        private IFSM mFsm;
        /// <summary>
        /// Static, so the counts persist across instances of this state. loadAchievements reads
        /// mNumAuthRequests to decide whether to request anything.
        /// </summary>
        private static int mNumAuthRequests = 0;
        private static int mNumAuthSuccesses = 0;
        public static bool mAuthorizationIsStillInProgress = false;
        /// <summary>
        /// 0 means no wait coroutine has run, the timeout value means one is counting down, and -1
        /// tells it to stop.
        /// </summary>
        private int mWaitforSuccesfullAuthorizationRunningCounter = 0;
        private bool mRequestAchievementsActive = false;
        /// <summary>
        /// Each achievement error decrements this. Failure handling starts only when it drops below
        /// zero, which is the fourth error.
        /// </summary>
        private int mRequestAchievementsTrials = 3;

        private SaveSystemProxy saveProxy { get { return ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy"); } }

        public void enter(IFSM fsm, object obj)
        {
            this.mFsm = fsm;

            if ( "MOCK_PROVIDER" == Definitions.instance.achievementPlatformProvider ) {
                Log.xwarn("SOCIAL", "SocialInitialize.enter() - achievement platform provider is set to MOCK_PROVIDER.");
            }

            // Set before any platform check, so the flag is true even when no platforms exist. The
            // coroutine then clears it.
            mAuthorizationIsStillInProgress = true;
            IAchievementPlatformProvider provider    = AchievementPlatformProvider.instance;
            var                          supportedPlatformTypes = provider.supportedPlatformTypes;
            
            // With no platforms, checkForDoneAuthentication still runs. The coroutine then finds 0
            // successes equal to 0 requests and clears the flag.
            if (F.any(supportedPlatformTypes))
            {
                addSupportedPlatforms(supportedPlatformTypes, provider);
            }
            else
            {
                checkForDoneAuthentication();
            }
        }
        
        private void addSupportedPlatforms(IEnumerable<AchievementPlatformType> supportedPlatformTypes,
                                           IAchievementPlatformProvider         provider)
        {
            AchievementPlatformFacade platformFacade = AchievementPlatformFacade.instance;

            foreach (AchievementPlatformType platformType in supportedPlatformTypes)
            {
                IAchievementPlatform platform         = provider.getPlatform(platformType);
                bool                 startAuthenticating = true;
                if (platform.supportsAutoLoginDisable())
                {                
                    // TryGetValue leaves this at 0 when no entry exists, so an unknown platform
                    // counts as never asked.
                    int autoLoginState                = 0;
                    var deviceData             = saveProxy.deviceData;
                    var platformCloudServicesAutoLogin = deviceData.platformCloudServicesAutoLogin;
                    // The key is the enum's integer as text. onGooglePlayLogin and
                    // onGooglePlayCancel write under this same key.
                    string key = E.toString((int) platformType);
                    platformCloudServicesAutoLogin.TryGetValue(key, out autoLoginState);
                   
                    // Value 0 shows the login prompt. It counts the request now and authenticates
                    // only if the user accepts. Value 1 falls through to automatic authentication,
                    // and any other value, such as the 2 stored on cancel, skips the platform
                    // without counting it.
                    if (0 == autoLoginState)
                    {
                        startAuthenticating = false;
                        mNumAuthRequests++;
                        showGooglePlayLogin(platform);
                    }
                    else if (1 != autoLoginState)
                    {
                        startAuthenticating = false;
                    }
                               
                }
                                 
                // Every platform is added to the facade, whether or not it authenticates in this
                // run.
                platformFacade.addAchievementPlatform(platform);
                
                if (startAuthenticating)
                {
                    mNumAuthRequests++;
                    platform.authenticate(onPlatformAuthenticated, onPlatformAuthenticationFailed);
                }
            }
            checkForDoneAuthentication();
        }

        /// <summary>
        /// Clears the in-progress flag and signals FAIL with a platform-specific ErrorMsg.
        /// </summary>
        private void onPlatformAuthenticationFailed(IAchievementPlatform platform, string errorMessage)
        {
            mAuthorizationIsStillInProgress = false;
            signalFailure(platform);
        }

        private void onPlatformAuthenticated(IAchievementPlatform platform)
        {
            // Requests achievements for this platform at once. The coroutine may still issue its
            // own facade-wide request once all requests have succeeded.
            platform.requestAchievements(onAchievementsReceivedCoroutine, onAchievementReceiveErrorCoroutine);              

            mNumAuthSuccesses++;
            checkForDoneAuthentication();
        }
       
        /// <summary>
        /// Signals CONTINUE on every call, including after each successful authentication. It
        /// starts the wait coroutine only while the counter is 0. A counter left at -2 by a stop
        /// does not restart it, but one that ran down to 0 does.
        /// </summary>
        private void checkForDoneAuthentication()
        {
            signalNext();     
      
           if (mWaitforSuccesfullAuthorizationRunningCounter == 0) {
             mWaitforSuccesfullAuthorizationRunningCounter = WAIT_FOR_SUCCESSFULL_AUTHORIZATION_TIME_OUT;
             E.startCoroutine(this.waitforSuccesfullAuthorization());
           }
        }
                    
        private IEnumerator waitforSuccesfullAuthorization()
        {        
            // Because of the pre-decrement, a start of 3600 runs the body 3599 times. Setting the
            // counter to -1 makes the next check -2, which ends the loop.
            while ( --mWaitforSuccesfullAuthorizationRunningCounter > 0 ) {
                yield return 0;
                // Pending prompts count as requests, so the two counts stay unequal until the user
                // answers.
                if (mNumAuthSuccesses == mNumAuthRequests)
                {
                    // Nothing was requested, so there is nothing to wait for. The flag clears and
                    // the loop ends.
                    if (mNumAuthRequests == 0)
                    {
                        mWaitforSuccesfullAuthorizationRunningCounter        = -1;
                        mAuthorizationIsStillInProgress = false;
                    }
                    else
                    {
                        // Allows one outstanding facade request at a time. The error callback
                        // clears this flag, so a later frame can try again.
                        if ( !mRequestAchievementsActive ) {                    
                            mRequestAchievementsActive = true;
                    
                            var                    achievementPlatformFacade = AchievementPlatformFacade.instance;
                            var                    data = saveProxy.deviceData;
                            List<string> cache                  = data.achievementCache;
                            // Cached achievements are posted before the fresh request.
                            achievementPlatformFacade.postCachedAchievements(cache);                            
                            achievementPlatformFacade.requestAchievements(
                                onAchievementsReceivedCoroutine, onAchievementReceiveErrorCoroutine);
                        }
                    }
                }   
 
            }
        }
        
        /// <summary>
        /// Any successful achievement response ends the wait and clears the in-progress flag.
        /// </summary>
        private void onAchievementsReceivedCoroutine(IAchievementPlatform platform)
        {
          mWaitforSuccesfullAuthorizationRunningCounter        = -1;
          mAuthorizationIsStillInProgress = false;             
        }
        
        private void onAchievementReceiveErrorCoroutine(IAchievementPlatform platform,
                                                         string               error)
        {
            mRequestAchievementsActive = false;
            mRequestAchievementsTrials--;
            // Starting from 3, the first three errors leave 2, 1 and 0 and return so the coroutine
            // can retry. The fourth leaves -1 and shows the alert.
            if (mRequestAchievementsTrials >= 0) 
                return;
            
            mWaitforSuccesfullAuthorizationRunningCounter = -1;
            mAuthorizationIsStillInProgress = false;
            // A null platform makes this comparison false, which selects the SOCIAL error.
            if (platform?.TargetPlatformType == AchievementPlatformType.GOOGLE_PLAY)
            {
                var errorMsg = new ErrorMsg(ErrorCode.GGPS_COULD_NOT_CONNECT);
                // Confirming the alert signals CONTINUE through onConfirmClicked.
                AlertScreenOkData data = new AlertScreenOkData( errorMsg, (s, go) => { onConfirmClicked(); });
                UiViewExtensions.requestShow(UiState.ALERT_OK_SCREEN, data);
            }
            else
            {
                var errorMsg = new ErrorMsg(ErrorCode.SOCIAL_COULD_NOT_AUTHENTICATE);
                AlertScreenOkData data = new AlertScreenOkData( errorMsg, (s, go) => { onConfirmClicked(); });
                UiViewExtensions.requestShow(UiState.ALERT_OK_SCREEN, data);
            }
        }
        
        private void onConfirmClicked()
        {            
            this.mFsm.signal(TransitionSignal.CONTINUE);
        }
            

        
        /// <summary>
        /// Returns false when no authentication is counted as requested. Prompts add to that count
        /// and cancellations subtract from it. Otherwise it posts the cached achievements, then
        /// requests achievements with the caller's callbacks.
        /// </summary>
        public static bool loadAchievements(Action<IAchievementPlatform> _onAchievementsReceived,
                                            Action<IAchievementPlatform,
                                                      string>           _onAchievementReceiveError)
        {
            if (mNumAuthRequests == 0)
            {
                return false;
            }
           
            AchievementPlatformFacade platformFacade = AchievementPlatformFacade.instance;
            SaveSystemProxy           saveProxy      =
                ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy");
            var    data = saveProxy.deviceData;
            List<string> cache          = data.achievementCache;
            platformFacade.postCachedAchievements(cache);
            platformFacade.requestAchievements(_onAchievementsReceived, _onAchievementReceiveError);
            return true;
        }
        
        private void showGooglePlayLogin(IAchievementPlatform platform)
        {
            // Accepting the prompt runs onGooglePlayLogin and cancelling runs onGooglePlayCancel,
            // each with the same platform.
            AlertScreenOkCancelData data = new AlertScreenOkCancelData(
                "GPGS_StartupLogin_Title".asLocalizedLabel(),
                "GPGS_StartupLogin_Message".asLocalizedLabel(),
                "GPGS_Login_Button".asLocalizedLabelButton(),
                "GUEST_RESTARTWARNING_CANCEL".asLocalizedLabel(),
                (s,go) => { onGooglePlayLogin(platform); }, (s,go) => { onGooglePlayCancel(platform); },
                true);
            UiViewExtensions.requestShow(UiState.ALERT_OK_CANCEL_SCREEN, data);
        }
        
        private void onGooglePlayLogin(IAchievementPlatform platform)
        {
            string id = E.toString((int) platform.TargetPlatformType);
            // Storing 1 means later runs authenticate without a prompt. The request was already
            // counted when the prompt appeared.
            saveProxy.deviceData.platformCloudServicesAutoLogin[id] = 1;               
            platform.authenticate(onPlatformAuthenticated, onPlatformAuthenticationFailed);
        }
        
        private void onGooglePlayCancel(IAchievementPlatform platform)
        {
            string id = E.toString((int) platform.TargetPlatformType);
            // Storing 2 makes later runs skip this platform silently. The decrement undoes the
            // count added when the prompt was shown, so successes can still equal requests.
            saveProxy.deviceData.platformCloudServicesAutoLogin[id] = 2;
            
            mNumAuthRequests--;
            mAuthorizationIsStillInProgress = false;
            signalNext();
        }

        public string name()
        {
            return "SocialInitialize";
        }
        
        /// <summary>
        /// Called without a platform, this defaults to the SOCIAL_COULD_NOT_AUTHENTICATE error.
        /// </summary>
        private void signalFailure(IAchievementPlatform platform = null)
        {
            ErrorMsg errorMsg;
            
            if (platform?.TargetPlatformType == AchievementPlatformType.GOOGLE_PLAY)
            {
                errorMsg = new ErrorMsg(ErrorCode.GGPS_COULD_NOT_CONNECT);
            }
            else
            {
                errorMsg = new ErrorMsg(ErrorCode.SOCIAL_COULD_NOT_AUTHENTICATE);
            }
            
            this.mFsm.signal(TransitionSignal.FAIL, errorMsg);
        }

        private void signalNext()
        {
            this.mFsm.signal(TransitionSignal.CONTINUE);
        }
    }
}
