using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AOT.Commands;
using AOT.Mediators;
using AOT.SaveSystem;
using com.alvoria.anno;
using com.alvoria.anno.gui;
using com.alvoria.anno.communication;
using com.alvoria.anno.map;
using com.alvoria.anno.serverstate;
using RalroTix.Error;
using RalroTix.FSM;
using RalroTix.Gui;
using RalroTix.Resources;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The account path of the phone build (sign-in method USE_MOBILE_AUTH) against the sign-in
	/// stand-in, through the facade's account mediators and the screens' own handlers.
	/// </summary>
	[Collection("Engine")]
	public class AccountTests : EngineTest
	{
		private const string EMAIL = "new@player.test";
		private const string PASSWORD = "secret";

		/// <summary>
		/// The end states of the login state: which signal left Authentication, with what.
		/// </summary>
		private class Outcome : IState
		{
			public bool entered;
			public object arg;

			public string name() { return "Outcome"; }
			public void enter(IFSM fsm, object obj) { entered = true; arg = obj; }
			public void exit() { }
		}

		/// <summary>
		/// Stands for the restart: keeps what it was told.
		/// </summary>
		private class RestartProbe : PureMVC.Patterns.SimpleCommand
		{
			public static object body;

			public override void execute(PureMVC.Interfaces.INotification notification) { body = notification.body; }
		}

		/// <summary>
		/// The client's messages to the game server, kept instead of sent.
		/// </summary>
		private class SentMessages : ClientMessagesII
		{
			public readonly List<COMMAND> sent = new List<COMMAND>();

			public SentMessages(GeneralInterface ui) : base(ui) { }

			public override void sendMessage(COMMAND _com, VODynamicType _object) { sent.Add(_com); }
		}

		private readonly AuthenticationMethod mMethod;
		private readonly string mDataPath = Application.persistentDataPath;
		private readonly GeneralInterface mUi = @global.ui;
		private readonly bool mAddedAccountMediator;
		private readonly MobileAuthServer mServer;
		private readonly SaveSystemProxy mSave;
		private Outcome mSucceeded;
		private Outcome mFailed;

		public AccountTests()
		{
			lock (typeof(UiLayerTests))
			{
				if (ApplicationFacade.instance == null)
				{
					UnityEngine.Resources.folder = ShippedResources.folder();
					ApplicationFacade.startup();
				}
			}
			// What the layout tree component sets when the interface scene loads.
			UiLayoutTreeInstance.layoutTree = new AOT.Gui.Tree.UiLayoutTree();
			// What the settings will say; the facade registers this mediator for it when it starts.
			mMethod = Definitions.instance.annoAuthMethod;
			Definitions.instance.annoAuthMethod = AuthenticationMethod.USE_MOBILE_AUTH;
			mAddedAccountMediator = !ApplicationFacade.instance.hasMediator(MobileAuthAccountMediator.NAME);
			if (mAddedAccountMediator)
			{
				ApplicationFacade.instance.registerMediator(new MobileAuthAccountMediator());
			}
			mServer = new MobileAuthServer(Definitions.instance.annoAuthUrl);
			Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
			mSave = ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME);
			mSave.resetLocal();
			CoroutineHost.install();
		}

		public override void Dispose()
		{
			mServer.Dispose();
			if (mAddedAccountMediator)
			{
				ApplicationFacade.instance.removeMediator(MobileAuthAccountMediator.NAME);
			}
			Definitions.instance.annoAuthMethod = mMethod;
			Application.persistentDataPath = mDataPath;
			@global.ui = mUi;
			base.Dispose();
		}

		/// <summary>
		/// The view on a blank placeholder, announced as the given screen.
		/// </summary>
		private static T makeView<T>(UiView description) where T : UiViewBehaviour
		{
			GameObject go = Placeholder.create(description.asString());
			go.SetActive(false);
			T view = go.AddComponent<T>();
			view.viewDescription = description;
			go.SetActive(true);
			PlayerLoop.step();
			return view;
		}

		private static void runUntil(Func<bool> done)
		{
			for (int i = 0; i < 500 && !done(); i++)
			{
				PlayerLoop.step();
				Thread.Sleep(5);
			}
			Assert.True(done());
		}

		/// <summary>
		/// Runs frames until what the URL worker was given so far has been answered on the game loop.
		/// </summary>
		private static void finishRequests()
		{
			bool done = false;
			flash.net.URLEnvironment.execAsync(() => { }, () => done = true);
			runUntil(() => done);
		}

		/// <summary>
		/// Startup's login state, as StartupCommand enters it.
		/// </summary>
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

		private static LoginScreenView enterLogin(string email, string password)
		{
			LoginScreenView login = makeView<LoginScreenView>(UiView.LoadingScreenLogin);
			login.email.text = email;
			login.uPlayPassword.text = password;
			login.gameObject.SendMessage("onSubmitPressed");
			return login;
		}

		[Fact]
		public void AFirstStartPlaysAsGuestWhoRegistersAndThenLogsInWithTheGameServersToken()
		{
			// First start: no saved token, so the welcome buttons ask to play or log in.
			LoadingView loading = makeView<LoadingView>(UiView.LoadingScreenProgress);
			loading.show();
			startAuthentication();
			Assert.True(loading.buttonsWelcome.activeSelf);

			loading.onPlayPressed();

			Assert.True(mSucceeded.entered);
			var parameters = mx.core.FlexGlobals.topLevelApplication.parameters;
			Assert.Equal(Definitions.instance.annoAuthUser, parameters.playerid);
			Assert.Equal(Definitions.instance.annoAuthToken, parameters.sessionid);
			Assert.Equal(Definitions.instance.annoServer, parameters.bb);
			Assert.NotEmpty(mSave.sensibleData.gisToken);

			// In the game the guest registers on the register screen.
			GeneralInterface ui = new GeneralInterface();
			@global.ui = ui;
			SentMessages messages = new SentMessages(ui);
			ui.mClientMessages = messages;
			RegisterScreenView register = makeView<RegisterScreenView>(UiView.LoadingScreenRegistration);
			register.eMail.text = EMAIL;
			register.uPlayPassword.text = PASSWORD;
			register.username.text = "Newcomer";
			register.termsAndConditionsAccepted.isChecked = true;
			register.acceptingDataCollection.isChecked = true;
			register.show();
			runUntil(() => register.hasValidEmail() && register.validName.isValid);
			register.onRegisterNowPressed();
			Assert.Contains(COMMAND.MOBILE_REFRESH, messages.sent);

			// On a new device the account logs in with its e-mail and password.
			mSave.resetLocal();
			startAuthentication();
			enterLogin(EMAIL, PASSWORD);

			Assert.True(mSucceeded.entered);
			Assert.Equal(Definitions.instance.annoAuthUser, parameters.playerid);
			Assert.Equal(Definitions.instance.annoAuthToken, parameters.sessionid);
			Assert.Equal(EMAIL, mSave.sensibleData.email);
			Assert.NotEmpty(mSave.sensibleData.gisToken);
		}

		/// <summary>
		/// An account made on the sign-in server through the client's own account class.
		/// </summary>
		private static string registerAccount(string email, string password)
		{
			var request = new AOT.Account.AccountRequest { eMail = email, uPlayPassword = password, acceptAGB = true };
			return new AOT.Account.MobileAuthAccount(request).registerGuest(string.Empty).response.gis_token;
		}

		/// <summary>
		/// A player in the game: an account logged in through the client's account class.
		/// </summary>
		private static void logIn()
		{
			registerAccount(EMAIL, PASSWORD);
			var request = new AOT.Account.AccountRequest { eMail = EMAIL, uPlayPassword = PASSWORD };
			Assert.True(new AOT.Account.MobileAuthAccount(request).login(null).result.ok);
		}

		[Fact]
		public void AWrongPasswordFailsTheLoginWithTheInvalidUserError()
		{
			registerAccount(EMAIL, PASSWORD);
			startAuthentication();

			enterLogin(EMAIL, "wrong");

			Assert.False(mSucceeded.entered);
			Assert.Equal(ErrorCode.INVALID_USER, ((ErrorMsg)mFailed.arg).code);
			Assert.Empty(mSave.sensibleData.gisToken);
		}

		[Fact]
		public void ASavedTokenLogsInAtStartAndAnUnknownOneAsksForLoginAgain()
		{
			mSave.sensibleData.gisToken = registerAccount(EMAIL, PASSWORD);
			startAuthentication();
			runUntil(() => mSucceeded.entered);

			LoadingView loading = makeView<LoadingView>(UiView.LoadingScreenProgress);
			mSave.sensibleData.gisToken = "unknown";
			startAuthentication();

			Assert.True(loading.buttonsWelcome.activeSelf);
			Assert.False(mFailed.entered);
		}

		[Fact]
		public void ThePasswordChangesOnlyWithTheCurrentPasswordAndIsSaved()
		{
			mSave.sensibleData.gisToken = registerAccount(EMAIL, PASSWORD);
			ChangePasswordView view = makeView<ChangePasswordView>(UiView.AccountChangePasswordScreen);
			Action<string> change = old =>
			{
				view.show();
				view.oldPassword.text = old;
				view.newPassword1.text = view.newPassword2.text = "better";
				view.onNewPassword1Changed();
				view.onNewPassword2Changed();
				view.onChangePasswordClicked();
				finishRequests();
			};

			change("wrong");
			Assert.NotEqual("better", mSave.sensibleData.password);

			change(PASSWORD);
			Assert.Equal("better", mSave.sensibleData.password);
			var request = new AOT.Account.AccountRequest { eMail = EMAIL, uPlayPassword = "better" };
			Assert.True(new AOT.Account.MobileAuthAccount(request).login(null).result.ok);
		}

		[Fact]
		public void ServerSelectionListsTheSettingsServerAndConfirmingItStartsTheGameAgainOnIt()
		{
			logIn();
			RestartProbe.body = null;
			var restart = typeof(ApplicationFacade).Assembly.GetType("AOT.Commands.RestartCommand");
			ApplicationFacade.instance.registerCommand("TEARDOWN", typeof(RestartProbe));
			try
			{
				ServerSelectionScreenView view = makeView<ServerSelectionScreenView>(UiView.PanelServerSelectionScreen);
				view.servers.itemPrefab = new Prefab("ServerListItem") { prefabPrototype = Placeholder.create("ServerListItem") };
				makeView<FogProbeView>(UiView.PanelServerItemPopup);

				ApplicationFacade.sendNotification("REQUEST_SERVER_SELECTION");
				runUntil(() => view.servers.itemViews.Count > 0);
				ServerListItemView item = Assert.Single(view.servers.itemViews);
				Assert.Equal(new Uri(Definitions.instance.annoServer).Authority, item.serverName.text);

				item.resourcesPointer.SetActive(false);   // as the item's prefab starts
				item.toggleItemDetail();
				Assert.True(item.resourcesPointer.activeSelf);
				view.onConfirmPressed();
				runUntil(() => RestartProbe.body != null);
				Assert.Equal(true, RestartProbe.body);
			}
			finally
			{
				ApplicationFacade.instance.registerCommand("TEARDOWN", restart);
			}
		}

		[Fact]
		public void APlayerBlockedInTheBlockDialogIsKeptOnTheSignInServer()
		{
			new AOT.Account.MobileAuthAccount(new AOT.Account.AccountRequest()).createGuestUser("Foe");
			logIn();
			@global.ui = new GeneralInterface();
			@global.ui.mPlayerVO = new com.alvoria.anno.player.PlayerVO();
			@global.ui.mPlayerVO.setName("Me");
			BlockDialogView view = makeView<BlockDialogView>(UiView.BlockDialog);

			view.setUserName("Foe");
			finishRequests();
			view.onSubmitPressed();
			runUntil(() => view.blockedPlayers.items.Count == 1);

			string token = mx.core.FlexGlobals.topLevelApplication.parameters.gisToken;
			var stored = XmlReader.readXml<AOT.Account.BlockListResponse>(
				AOT.Account.BlockList.sendGetBlockListRequest(Definitions.instance.annoAuthUrl, token).response);
			Assert.Equal(new[] { "Foe" }, stored.userList);
		}

		[Fact]
		public void TheRevisionIsAppliedAtStartUnlessTheServerSaysItIsDeprecated()
		{
			AOT.Revision applied = null;
			AOT.Revision failed = null;
			try
			{
				AOT.Revision.downloadAndApplyFromDefinitions(r => applied = r, r => failed = r);
				runUntil(() => applied != null);
				Assert.Equal(Definitions.instance.assetServerUrl, ResourceBehaviour.sAssetUrl);

				mServer.revisionDeprecated = true;
				AOT.Revision.downloadAndApplyFromDefinitions(r => applied = r, r => failed = r);
				runUntil(() => failed != null);
				Assert.True(failed.isDeprecated());
			}
			finally
			{
				ResourceBehaviour.sAssetUrl = null;
				ResourceBehaviour.sCatalogDocument = null;
				ResourceBehaviour.sStartupBundleCatalogDocument = null;
			}
		}

		[Fact]
		public void ASavedLoginFailsTheStartWithTheMaintenanceErrorOnceTheAnnouncedShutdownHasCome()
		{
			mSave.sensibleData.gisToken = registerAccount(EMAIL, PASSWORD);
			mServer.shutdown = DateTime.Now.AddMinutes(-1);
			DateTime announced;
			Assert.True(new AOT.Account.MobileAuthMaintenanceChecker(Definitions.instance.annoAuthUrl, "1").checkForShutdown(out announced));

			// Other errors of a saved login ask for login again; only maintenance (or no server) fails.
			startAuthentication();
			runUntil(() => mFailed.entered);
		}
	}
}
