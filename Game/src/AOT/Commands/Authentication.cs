/*
 * Startup FSM state that decides whether the player is logged in. When the auth method uses
 * accounts, enter asks for token validation by notification and then waits. The static callbacks
 * (validation succeeded or failed, loginFinished, fakeLogin) later move the machine on through
 * sFsm. All outcomes meet in authenticationFinished, which signals the FSM and then the finished
 * listeners. enter must run before any callback, because the callbacks use the stored sFsm.
 */
using System;

using RalroTix;
using RalroTix.FSM;
using RalroTix.Error;
using RalroTix.Resources;
using RalroTix.Network;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using com.alvoria.anno;
using com.alvoria.anno.gui;
using com.alvoria.anno.communication;
using com.alvoria.anno.gui.view;

using AOT.SaveSystem;
using AOT.Account;

namespace AOT.Commands
{
	public class Authentication : IState
	{
		/// <summary>
		/// Static so the static callbacks can reach the machine; it holds the FSM from the latest
		/// enter.
		/// </summary>
		static IFSM sFsm;

		/// <summary>
		/// Set only by loginFinished; reset clears it.
		/// </summary>
		public static bool isUserLoggedIn = false;
		public static Action<bool> finished;
		public static ErrorMsg loginFailure { get; set; }

		public string name() { return "Authentication"; }

		public static void reset()
		{
			isUserLoggedIn = false;
		}

		public void exit() { }

		public void enter(IFSM fsm, object obj)
		{
			sFsm = fsm;
			// Without account auth, the state succeeds at once with no error.
			if (Definitions.instance.annoAuthMethod.usesAccount()) {
				sendNotification("ACCOUNT_REQUEST_AUTH_TOKEN_VALIDATION");
			} else {
				authenticationFinished(true, null);
			}
		}

		/**
		 * If user has local account and if he already logged in
		 * e.g come from resume from background
		 **/
		public static void tryLogin() {
			if (Definitions.instance.annoAuthMethod.usesAccount()) {
				sendNotification("ACCOUNT_REQUEST_AUTH_TOKEN_VALIDATION");
			}
		}

		public static void authTokenValidationSucceeded()
		{
			authenticationFinished(true, null);
		}

		public static void authTokenValidationFailed(bool userHasAccount, MobileAuthResult result)
		{
			// Known account: server down or maintenance ends in FAIL, while any other failure asks
			// the user to log in or register.
			if (userHasAccount) {
				if (result.isAuthServerOffline() || result.isGameworldInMaintenance()) {
					sFsm.signal(TransitionSignal.FAIL, result.error);
				} else {
					// Request login/register
					sendNotification("SHOW_WELCOME_BUTTONS");
				}
			} else if (result.ok) {
				sendNotification("SHOW_WELCOME_BUTTONS");
			} else {
				// No account and a failed result: the welcome buttons are hidden only when the
				// auth server is offline, and the state fails either way.
				if (result.isAuthServerOffline())
					sendNotification("HIDE_WELCOME_BUTTONS");
				sFsm.signal(TransitionSignal.FAIL, result.error);
			}
		}

		public static void fakeLogin()
		{
			loginFailure = null;
			// Clears loginFailure so that only a failure recorded while this notification is
			// handled counts.
			sendNotification("ACCOUNT_REQUEST_GUEST_CREATE",
				AccountRequest.load(ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy")));
			// Success means loginFailure is still null after the notification returns.
			authenticationFinished(loginFailure == null, loginFailure);
		}
		
		public static void loginFinished(MobileAuthResult result)
		{
			isUserLoggedIn = result.ok;
			authenticationFinished(result.ok, result.error);
		}

		static void authenticationFinished(bool success, ErrorMsg error)
		{
			// The FSM is signalled before the finished listeners run.
			sFsm.signal(success ? TransitionSignal.SUCCESS : TransitionSignal.FAIL, error);
			E.call(finished, success);
		}

		static void sendNotification(string notificationName, object body = null)
		{
			ApplicationFacade.sendNotification(notificationName, body);
		}
	}
}
