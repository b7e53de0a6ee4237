/*
 * Shuts down a running game session. It disables picking and zoom and stops music, then disconnect
 * clears the local save unless reconnecting, stops long polling and schedules marker callbacks on
 * the NORMAL and LONGPOLL AMF queues. A coroutine waits until both markers have run or a frame
 * limit passes, then waits ten more frames. It then resets scripts, game singletons, AMF ids and
 * timers, GUI camera children and the facade's recorded registrations. Memory is freed last, with
 * gotoNextState as the callback that signals CONTINUE.
 */
using System.Collections;
using System.Collections.Generic;
using flash.utils;
using UnityEngine;
using com.alvoria.anno;
using com.alvoria.anno.advisor;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.map;
using com.alvoria.anno.serverstate;
using com.alvoria.anno.userTrigger;
using RalroTix;
using RalroTix.FSM;
using AOT.Gui;
using AOT.SaveSystem;
using com.alvoria.anno.gui;
using AMFContext = mx.amf.AMFContext;
using RequestMode = mx.amf.RequestMode;

namespace AOT.Commands
{
    class Teardown : IState
    {
        private const string GUI_CAMERA_NAME = "GUI Camera";
        /// <summary>
        /// Counted in coroutine frames: shallWaitForStoppedRequests gives up after 300 calls even
        /// if the flags were never set.
        /// </summary>
        private const int LONG_POLL_TIMEOUT = 5 * 60;

        private IFSM mFsm;
        /// <summary>
        /// Set by the callbacks scheduled on the AMF queues and read every frame by
        /// shallWaitForStoppedRequests.
        /// </summary>
        private volatile bool mStoppedNormalRequests;
        private volatile bool mStoppedLongPollRequests;
        private volatile bool mAutoReconnect;
        private volatile int mPollTimeout;

        /// <summary>
        /// Private, so callers must pick the autoReconnect mode through the public constructor.
        /// </summary>
        private Teardown()
        {
        }
        
        public Teardown(bool autoReconnect)
        {
            this.mAutoReconnect = autoReconnect;
        }

        private static Main main
        {
            get { return AotGlobals.main; }
        }

        private static IslandRender islandRender
        {
            get { return IslandRender.instance; }
        }

        private static ScreenReactor screenReactor
        {
            get { return AotGlobals.screenReactor; }
        }

        private static GameInputReader gameInputReader
        {
            get { return AotGlobals.gameInputReader; }
        }

        public string name()
        {
            return "Tear down state";
        }

        public void enter(IFSM fsm, object obj)
        {
            this.mFsm = fsm;
            // Input is turned off first so the player cannot pick or zoom while the world is being
            // torn down.
            InputGameInterface.enablePicking = false;
            InputGameInterface.enableZoom = false;

            // Music has to be stopped before tear down
            AudioController.StopMusic();

            // disconnect is public. Here it uses the mode given to the constructor.
            disconnect(mAutoReconnect);
        }

        public void disconnect(bool autoReconnect)
        {
            if (!autoReconnect)
            {
                // Only a full disconnect clears the local save data. A reconnect keeps it.
                ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy").resetLocal();
            }

            islandRender.disableAll();
            stopLongPolling();
            // Each queue gets a callback that only sets its flag. The coroutine takes both flags
            // being set as the sign that those queues have been reached.
            AMFContext.scheduleRequest(RequestMode.NORMAL, stopNormalRequests);
            AMFContext.scheduleRequest(RequestMode.LONGPOLL, stopLongPollRequests);
            E.startCoroutine(resetAfterStoppedRequests(autoReconnect));
        }

        private static void stopLongPolling()
        {
            GeneralInterface generalInterface = @global.ui;
            // When ui is null, nothing is stopped here. Otherwise update messages are disabled
            // before the client messages stop long polling.
            if (generalInterface != null)
            {
                generalInterface.mDisableUpdatesMessages = true;
                if (generalInterface.mClientMessages != null)
                {
                    generalInterface.mClientMessages.stopLongPolling();
                }
            }
        }

        private void stopNormalRequests()
        {
            this.mStoppedNormalRequests = true;
        }

        private void stopLongPollRequests()
        {
            this.mStoppedLongPollRequests = true;
        }
        
        private IEnumerator resetAfterStoppedRequests(bool autoReconnect)
        {
            // The counter is reset at the start of each run, so every teardown gets the full frame
            // limit.
            mPollTimeout = 0;
            while (shallWaitForStoppedRequests())
            {
                yield return null;
            }

            // Ten more frames pass after the wait, before any reset runs.
            int extraFrames = 10;
            for (int i = 0; i < extraFrames; i++)
            {
                yield return null;
            }

            // Resets run in a fixed order: scripts, game state, flash state, GUI and then facade
            // registrations. Memory is freed afterwards.
            resetScripts();
            resetGame(autoReconnect);
            resetFlash();
            removeGUIElements();
            removeFacadeRegistrations();
                       
            Memory.freeUp(gotoNextState);
        }

        private bool shallWaitForStoppedRequests()
        {
            // One call per frame, so the 301st call returns false and ends the wait regardless of
            // the flags.
            mPollTimeout++;
            if (mPollTimeout > LONG_POLL_TIMEOUT)
            {
                return false;
            }
            return !(mStoppedNormalRequests && mStoppedLongPollRequests);
        }

        private static void resetScripts()
        {
            main.reset();
            screenReactor.ensureEventHandlersAreAdded();
            gameInputReader.resetInputState();
            DebugOSD.reset();
        }

        private static void resetGame(bool autoReconnect)
        {
            InitZone.reset();
            GameSettingsVO.reset();
            ConnectionManager.reset();
            BigBrotherMessage.reset();
            AdvisorDefinitionManager.reset();
            AdvisorManager.reset();
            UserTriggerController.reset();

            @global.reset();
            Globals.reset();
        
            IslandRender.enableIslandRendering(true);
            AMFContext.resetTaskProcessing();
            // Globals.autoReconnect is set after Globals.reset so the reset does not clear it.
            // Without reconnect, Authentication is reset instead.
            if (autoReconnect)
            {
                Globals.autoReconnect = true;
            }
            else
            {
                Authentication.reset();
            }
        }
        
        private static void resetFlash()
        {
            AMFContext.clearIds();
            Timer.clearAll();
        }

        private static void removeGUIElements()
        {
            // Requires a GameObject named "GUI Camera". GameObject.Find returns null otherwise,
            // and reading transform on it then throws.
            IEnumerable<Transform> guiCameraChildren = GameObject.Find(GUI_CAMERA_NAME).transform.cast<Transform>();
            // The children are copied into an array before Destroy runs, and the one named
            // "ScreenCenter" is kept.
            guiCameraChildren.select(t => t.gameObject).where(t => t.name != "ScreenCenter").toArray().applyToAll(go => { Object.Destroy(go); });;
            UiStateController.reset();
        }

        private static void removeFacadeRegistrations()
        {
            ApplicationFacade facade = ApplicationFacade.instance as ApplicationFacade;
            facade.removeRecordedRegistrations();
        }

        private void gotoNextState()
        {
            // When disconnect ran without enter, no FSM is stored, so exit runs instead of a
            // transition.
            if (this.mFsm != null)
            {
                this.mFsm.signal(TransitionSignal.CONTINUE);
            }
            else
            {
                exit();
            }
        }

        /// <summary>
        /// Forces a garbage collection after the teardown's resets.
        /// </summary>
        public void exit()
        {
            E.collectGarbage();
            
            logUsageStatistics();
        }

        private static void logUsageStatistics()
        {
        }
    }
}
