/*
 * Builds and starts the game startup state machine. The order is register proxies, load savegame,
 * authenticate, connect to the server, an optional server alert, audio, game data, UI setup and
 * end of startup, then a waiting screen. A failed authentication shows an error with an OK button
 * and then tries authentication again. Every other link is a SUCCESS transition, and the server
 * alert sits between connect and audio only when alerts are shown.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

using UnityEngine;

using AOT.SaveSystem;
using AOT.Account;

using RalroTix;
using RalroTix.FSM;
using RalroTix.Resources;
using RalroTix.Alert;
using RalroTix.Error;
using RalroTix.Network;

using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.preloader;
using com.alvoria.anno.go.sets;
using com.alvoria.anno.nlib;
using com.alvoria.anno.building;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.street;
using com.alvoria.anno.serverstate;

namespace AOT.Commands
{
    public class StartupCommand : SimpleCommand
    {
        private FSM mFsm;

        public override void execute(INotification n)
        {
            mFsm = new FSM();

			ConnectToServer connectToServer = new ConnectToServer();
            InitializeGameData initGameData = new InitializeGameData();
            InitAudio initAudio = new InitAudio();
           	ShowWaiting authWait = new ShowWaiting();
			ShowError authError = new ShowError(showOkButton: true);
			Authentication authentication = new Authentication ();
            RegisterProxies regProxies = new RegisterProxies();
            EndOfStartUp endOfStartUp = new EndOfStartUp();
            UiInit uiInit = new UiInit();
            LoadSavegame loadSave = new LoadSavegame();

			mFsm.addTransition (regProxies, loadSave, TransitionSignal.SUCCESS);
			// The savegame is loaded before authentication, which reads account data from the save
			// system proxy.
			mFsm.addTransition (loadSave, authentication, TransitionSignal.SUCCESS);
			mFsm.addTransition (authentication, connectToServer, TransitionSignal.SUCCESS);
			mFsm.addTransition (authentication, authError, TransitionSignal.FAIL);
			// Confirming the auth error enters Authentication again, which repeats until it
			// succeeds.
			mFsm.addTransition (authError, authentication, TransitionSignal.SUCCESS);

			// Decided once when the machine is built, not when the states run.
			if (Globals.showAlert) {
				ShowServerAlert showServerAlert = new ShowServerAlert();
				mFsm.addTransition (connectToServer, showServerAlert, TransitionSignal.SUCCESS);
				mFsm.addTransition (showServerAlert, initAudio, TransitionSignal.SUCCESS);
			} else {
				mFsm.addTransition (connectToServer, initAudio, TransitionSignal.SUCCESS);
			}

            // Starts game initialization if nothing failed
            mFsm.addTransition(initAudio, initGameData, TransitionSignal.SUCCESS);
            mFsm.addTransition(initGameData, uiInit, TransitionSignal.SUCCESS);
            mFsm.addTransition(uiInit, endOfStartUp, TransitionSignal.SUCCESS);
            // The waiting screen follows a finished startup.
            mFsm.addTransition(endOfStartUp, authWait, TransitionSignal.SUCCESS);

            // Starts game if nothing failed
            mFsm.start(regProxies);
        }
    }
}
