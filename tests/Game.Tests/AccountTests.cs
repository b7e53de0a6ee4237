using System;
using System.IO;
using AOT.Account;
using AOT.Commands;
using AOT.Gui;
using AOT.Mediators;
using AOT.SaveSystem;
using com.alvoria.anno;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gui;
using RalroTix.Error;
using RalroTix.FSM;
using RalroTix.Gui;
using RalroTix.Resources;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The account (job 2) and the server selection (job 3) on the started program, against the
	/// sign-in stand-in (the settings' USE_MOBILE_AUTH).
	/// </summary>
	public class AccountTests
	{
		private const string EMAIL = "new@player.test";
		private const string PASSWORD = "secret";

		/// <summary>The view of that type in the scene once it is shown as asked.</summary>
		private static T shown<T>(Func<T, bool> visible) where T : UnityEngine.Object
		{
			T view = null;
			StartedGame.runUntil(() => (view = UnityEngine.Object.FindObjectOfType<T>()) != null && visible(view));
			return view;
		}

		private static MobileAuthAccount account(string email, string password)
		{
			return new MobileAuthAccount(new AccountRequest { eMail = email, uPlayPassword = password, acceptAGB = true });
		}

		private static SaveSystemProxy save
		{
			get { return ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME); }
		}

		private static bool hudShown()
		{
			return Globals.isIslandLoaded && "HUD" == UiViewStateMediator.getCurrentLayoutItem().layout.name;
		}

		[Fact]
		public void APlayerLogsInAfterAWrongPasswordThenChangesHisPasswordAndBlocksAPlayer()
		{
			using (var game = new StartedGame(false))
			{
				// Made earlier on other devices: a guest, and a registered player (the next id).
				account(null, null).createGuestUser("Foe");
				account(EMAIL, PASSWORD).registerGuest(string.Empty);

				UnityEngine.Object.FindObjectOfType<LoadingView>().onLoginPressed();
				LoginScreenView login = shown<LoginScreenView>(v => v.loadingRoot.activeSelf);
				login.email.text = EMAIL;
				login.uPlayPassword.text = "wrong";
				login.gameObject.SendMessage("onSubmitPressed");
				AlertScreenOkView alert = shown<AlertScreenOkView>(v => v.loadingRoot.activeSelf);
				Assert.Equal(new ErrorMsg(ErrorCode.INVALID_USER).msg, alert.alertText.text);
				alert.alertOkButtonCallback.OnClick();

				login.uPlayPassword.text = PASSWORD;
				login.gameObject.SendMessage("onSubmitPressed");
				StartedGame.runUntil(() => Globals.isIslandLoaded && UiView.FIRST_CONTACT.isShown());
				Assert.Equal(int.Parse(Definitions.instance.annoAuthUser) + 1, @global.ui.mPlayerVO.playerID);

				// The alert gone, a tap at the screen's centre reaches the island (the warehouse).
				IslandRender.instance.gameInputState.center(BuildingController.getBuildingFromEntityId(13).getBuildingGrid());
				var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
				AotGlobals.generalInputReader.tapRecognizer.feedFingerDown(centre);
				AotGlobals.generalInputReader.tapRecognizer.feedTap(centre);
				StartedGame.runUntil(() => UiView.GaugeDetail.isShown());

				UiView.CHANGE_PASSWORD_VIEW.requestShow();
				ChangePasswordView change = shown<ChangePasswordView>(v => v.gameObject.activeInHierarchy);
				change.oldPassword.text = PASSWORD;
				change.newPassword1.text = change.newPassword2.text = "better";
				change.onNewPassword1Changed();
				change.onNewPassword2Changed();
				change.onChangePasswordClicked();
				StartedGame.runUntil(() => save.sensibleData.password == "better");
				Assert.True(account(EMAIL, "better").login(null).result.ok);

				UiView.BLOCK_PLAYER.requestShow("Foe");
				BlockDialogView block = shown<BlockDialogView>(v => v.addButton.activeSelf);
				block.onSubmitPressed();
				StartedGame.runUntil(() => block.blockedPlayers.items.Count == 1);
				// The sign-in calls' logged URLs carry no password: it went in their bodies.
				Assert.DoesNotContain(game.log, line => line.Contains("password=") || line.Contains("_pw="));
			}
		}

		/// <summary>
		/// Both new passwords typed alike, then the first changed: the second no longer confirms
		/// it, so the change is not offered.
		/// </summary>
		[Fact]
		public void ChangingTheFirstNewPasswordAfterTheSecondMatchedUnconfirmsIt()
		{
			using (new StartedGame())
			{
				UiView.CHANGE_PASSWORD_VIEW.requestShow();
				ChangePasswordView change = shown<ChangePasswordView>(v => v.gameObject.activeInHierarchy);
				change.oldPassword.text = PASSWORD;
				change.newPassword1.text = change.newPassword2.text = "better";
				change.onNewPassword1Changed();
				change.onNewPassword2Changed();
				Assert.True(change.validNewPassword2.isValid);

				change.newPassword1.text = "bitter";
				change.onNewPassword1Changed();
				Assert.False(change.validNewPassword2.isValid);
			}
		}

		[Fact]
		public void AGuestRegistersAndMovesToTheServerHeChoosesWhereTheGameStartsAgainLoggedIn()
		{
			using (var game = new StartedGame())
			{
				RegisterScreenView register = StartedGame.fillRegistration(EMAIL, PASSWORD, "Newcomer");
				UiView.GUEST_ACCOUNT_VIEW.requestShow();
				StartedGame.runUntil(() => register.hasValidEmail() && register.validName.isValid);
				register.onRegisterNowPressed();
				StartedGame.runUntil(() => account(EMAIL, PASSWORD).login(null).result.ok);

				// Confirmed with no server chosen, the screen only closes.
				OptionsScreenView options = UnityEngine.Object.FindObjectOfType<OptionsScreenView>();
				options.onServerSelectionClicked();
				ServerSelectionScreenView selection = shown<ServerSelectionScreenView>(v => v.servers.itemViews.Count > 0);
				ServerListItemView item = Assert.Single(selection.servers.itemViews);
				Assert.Equal(new Uri(Definitions.instance.annoServer).Authority, item.serverName.text);
				item.resourcesPointer.SetActive(false);   // as the item's prefab starts
				selection.onConfirmPressed();
				StartedGame.runUntil(() => !UiView.PanelServerSelectionScreen.isShown());

				options.onServerSelectionClicked();
				StartedGame.runUntil(() => UiView.PanelServerSelectionScreen.isShown());
				item.toggleItemDetail();
				shown<ServerItemPopupView>(v => v.loadingRoot.activeSelf);
				selection.onConfirmPressed();
				StartedGame.runUntil(() => game.log.FindAll(line => line.EndsWith("FSM.enter(Authentication)")).Count == 2);
				StartedGame.runUntil(hudShown);
				Assert.Equal(Definitions.instance.annoAuthUser, mx.core.FlexGlobals.topLevelApplication.parameters.playerid);
			}
		}

		/// <summary>
		/// A player who logs out is back at the welcome screen, where the login screen resets a
		/// forgotten password through its prompt and its register button opens the registration.
		/// A new player registers there (the account gets its name), is back at the login screen
		/// and logs in with that account, which the game knows by its name and not as a guest.
		/// </summary>
		[Fact]
		public void ALoggedOutPlayerResetsHisPasswordFromTheWelcomeScreenOrRegistersANewAccount()
		{
			using (var game = new StartedGame())
			{
				account(EMAIL, PASSWORD).registerGuest(string.Empty);
				UnityEngine.Object.FindObjectOfType<OptionsScreenView>().onLogout();
				LoadingView welcome = shown<LoadingView>(v => v.buttonsWelcome.activeInHierarchy);
				for (int i = 0; i < 30; i++) PlayerLoop.step();
				Assert.True(welcome.buttonsWelcome.activeInHierarchy);

				welcome.onLoginPressed();
				LoginScreenView login = shown<LoginScreenView>(v => v.loadingRoot.activeSelf);
				login.email.text = EMAIL;
				login.gameObject.SendMessage("onForgotPasswordPressed");
				AlertScreenInputView prompt = shown<AlertScreenInputView>(v => v.loadingRoot.activeSelf);
				Assert.Equal(EMAIL, prompt.alertInput.text);
				prompt.alertOkButtonCallback.OnClick();
				AlertScreenOkView answer = shown<AlertScreenOkView>(v => v.loadingRoot.activeSelf && v.alertText.text != "");
				Assert.Equal(new ErrorMsg(ErrorCode.MOBILE_AUTH_MESSAGE_RESET_PASSWORD).msg, answer.alertText.text);
				answer.alertOkButtonCallback.OnClick();

				RegisterScreenView register = StartedGame.fillRegistration("newcomer@player.test", PASSWORD, "Newcomer");
				login.gameObject.SendMessage("onRegisterPressed");
				StartedGame.runUntil(() => UiView.RegistrationScreen.isShown() && register.hasValidEmail() && register.validName.isValid);
				register.onRegisterNowPressed();
				StartedGame.runUntil(() => !UiView.RegistrationScreen.isShown() && login.loadingRoot.activeSelf);
				Assert.DoesNotContain(game.log, line => line.StartsWith("Exception"));

				login.email.text = "newcomer@player.test";
				login.uPlayPassword.text = PASSWORD;
				login.gameObject.SendMessage("onSubmitPressed");
				StartedGame.runUntil(() => Globals.isIslandLoaded);
				Assert.Equal("Newcomer", @global.ui.mPlayerVO.name);
				Assert.False(@global.ui.isGuestAccountActive());
			}
		}

		/// <summary>
		/// A new player registers from the welcome screen's login screen, mistypes his password
		/// there and logs in again: one login (the registration saves no login of its own that
		/// the failed one's retry would take), under the registered name.
		/// </summary>
		[Fact]
		public void ANewPlayerWhoMistypesHisPasswordAfterRegisteringLogsInOnce()
		{
			using (var game = new StartedGame(false))
			{
				UnityEngine.Object.FindObjectOfType<LoadingView>().onLoginPressed();
				LoginScreenView login = shown<LoginScreenView>(v => v.loadingRoot.activeSelf);
				RegisterScreenView register = StartedGame.fillRegistration(EMAIL, PASSWORD, "Newcomer");
				login.gameObject.SendMessage("onRegisterPressed");
				StartedGame.runUntil(() => UiView.RegistrationScreen.isShown() && register.hasValidEmail() && register.validName.isValid);
				register.onRegisterNowPressed();
				StartedGame.runUntil(() => !UiView.RegistrationScreen.isShown() && login.loadingRoot.activeSelf);

				login.email.text = EMAIL;
				login.uPlayPassword.text = "wrong";
				login.gameObject.SendMessage("onSubmitPressed");
				shown<AlertScreenOkView>(v => v.loadingRoot.activeSelf).alertOkButtonCallback.OnClick();
				login.uPlayPassword.text = PASSWORD;
				login.gameObject.SendMessage("onSubmitPressed");
				StartedGame.runUntil(() => Globals.isIslandLoaded && UiView.FIRST_CONTACT.isShown());
				for (int i = 0; i < 60; i++) PlayerLoop.step();
				Assert.Single(game.log.FindAll(line => line.EndsWith("FSM.enter(UiInit)")));
				Assert.DoesNotContain(game.log, line => line.StartsWith("Exception"));
				Assert.Equal("Newcomer", @global.ui.mPlayerVO.name);
			}
		}

		/// <summary>
		/// The rules the account path rests on, on the facade and the sign-in stand-in alone.
		/// </summary>
		[Collection("Engine")]
		public class Rules : EngineTest
		{
			/// <summary>Which signal left the login state, with what.</summary>
			private class Outcome : IState
			{
				public bool entered;
				public object arg;

				public string name() { return "Outcome"; }
				public void enter(IFSM fsm, object obj) { entered = true; arg = obj; }
				public void exit() { }
			}

			private readonly string mDataPath = Application.persistentDataPath;
			private readonly MobileAuthServer mServer;
			private Outcome mSucceeded;
			private Outcome mFailed;

			public Rules()
			{
				lock (typeof(UiLayerTests))
				{
					if (ApplicationFacade.instance == null)
					{
						UnityEngine.Resources.folder = ShippedResources.folder();
						ApplicationFacade.startup();
					}
				}
				Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
				save.resetLocal();
				CoroutineHost.install();
				mServer = new MobileAuthServer(Definitions.instance.annoAuthUrl);
			}

			public override void Dispose()
			{
				mServer.Dispose();
				Application.persistentDataPath = mDataPath;
				base.Dispose();
			}

			/// <summary>Startup's login state with the saved login, as StartupCommand enters it.</summary>
			private void startAuthentication()
			{
				var fsm = new FSM();
				var authentication = new Authentication();
				mSucceeded = new Outcome();
				mFailed = new Outcome();
				fsm.addTransition(authentication, mSucceeded, TransitionSignal.SUCCESS);
				fsm.addTransition(authentication, mFailed, TransitionSignal.FAIL);
				fsm.start(authentication);
			}

			/// <summary>
			/// With a saved login only an unreachable sign-in server or maintenance fails the start;
			/// a token the server does not know asks for login again.
			/// </summary>
			[Fact]
			public void ASavedLoginFailsTheStartOnlyWhenTheSignInServerIsDownOrInMaintenance()
			{
				save.sensibleData.gisToken = account(EMAIL, PASSWORD).registerGuest(string.Empty).response.gis_token;
				startAuthentication();
				StartedGame.runUntil(() => mSucceeded.entered);

				save.sensibleData.gisToken = "unknown";
				startAuthentication();
				Assert.False(mSucceeded.entered || mFailed.entered);

				save.sensibleData.gisToken = account("other@player.test", PASSWORD).registerGuest(string.Empty).response.gis_token;
				mServer.shutdown = DateTime.Now.AddMinutes(-1);
				startAuthentication();
				StartedGame.runUntil(() => mFailed.entered);
				Assert.Equal((ErrorCode)122, ((ErrorMsg)mFailed.arg).code);

				mServer.Dispose();
				startAuthentication();
				Assert.Equal(ErrorCode.MAS_NOT_REACHABLE, ((ErrorMsg)mFailed.arg).code);
			}

			[Fact]
			public void TheRevisionIsAppliedAtStartUnlessTheServerSaysItIsDeprecated()
			{
				AOT.Revision applied = null;
				AOT.Revision failed = null;
				try
				{
					AOT.Revision.downloadAndApplyFromDefinitions(r => applied = r, r => failed = r);
					StartedGame.runUntil(() => applied != null);
					Assert.Equal(Definitions.instance.assetServerUrl, ResourceBehaviour.sAssetUrl);

					mServer.revisionDeprecated = true;
					AOT.Revision.downloadAndApplyFromDefinitions(r => applied = r, r => failed = r);
					StartedGame.runUntil(() => failed != null);
					Assert.True(failed.isDeprecated());
				}
				finally
				{
					ResourceBehaviour.sAssetUrl = null;
					ResourceBehaviour.sCatalogDocument = null;
					ResourceBehaviour.sStartupBundleCatalogDocument = null;
				}
			}
		}
	}
}
