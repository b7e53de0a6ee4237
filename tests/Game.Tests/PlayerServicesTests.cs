using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AOT.Mediators;
using AOT.SaveSystem;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.map;
using com.alvoria.anno.player;
using com.alvoria.anno.serialization;
using com.alvoria.anno.serverstate;
using com.alvoria.anno.usernotification;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RalroTix.Gui;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The player's services around the game: notifications and local push, achievements and the
	/// leaderboard, the savegame, options, audio, language, feedback, rating, credits, cheats and
	/// the debug log; each through its screen, the facade's mediators and the stand-ins. The game
	/// messages the client sends are kept instead of going to a server.
	/// </summary>
	[Collection("Engine")]
	public class PlayerServicesTests : EngineTest
	{
		private static readonly object sStartLock = new object();

		private sealed class SentMessages : ClientMessagesII
		{
			public readonly List<KeyValuePair<COMMAND, VODynamicType>> sent = new List<KeyValuePair<COMMAND, VODynamicType>>();

			public SentMessages(GeneralInterface ui) : base(ui) { }

			public override void sendMessage(COMMAND _com, VODynamicType _object)
			{
				sent.Add(new KeyValuePair<COMMAND, VODynamicType>(_com, _object));
			}
		}

		/// <summary>
		/// Hears what the game sends under the given names.
		/// </summary>
		private sealed class Listener : Mediator
		{
			private readonly string[] mNames;
			public readonly List<INotification> heard = new List<INotification>();

			public Listener(params string[] names) : base("PlayerServicesTests.Listener") { mNames = names; }

			public override IList<string> listNotificationInterests { get { return mNames; } }

			public override void handleNotification(INotification n) { heard.Add(n); }
		}

		/// <summary>
		/// Runs the framework's coroutines, as Main does.
		/// </summary>
		private sealed class CoroutineRunner : MonoBehaviour { }

		private readonly string mDataFolder = Path.Combine(Path.GetTempPath(), "player-services-" + Guid.NewGuid().ToString("N"));
		private readonly GeneralInterface mUi;
		private readonly SentMessages mMessages;
		private readonly List<GameObject> mObjects = new List<GameObject>();

		public PlayerServicesTests()
		{
			lock (sStartLock)
			{
				if (ApplicationFacade.instance == null)
				{
					UnityEngine.Resources.folder = ShippedResources.folder();
					ApplicationFacade.startup();
				}
			}
			// What the layout tree component sets when the interface scene loads.
			UiLayoutTreeInstance.layoutTree = new AOT.Gui.Tree.UiLayoutTree();
			Application.persistentDataPath = mDataFolder;
			saveSystem.resetLocal();

			GameObject runner = new GameObject("coroutines");
			mObjects.Add(runner);
			CoroutineRunner coroutines = runner.AddComponent<CoroutineRunner>();
			RalroTix.E.startCoroutine = routine => coroutines.StartCoroutine(routine);

			mUi = new GeneralInterface();
			mUi.mPlayerVO = new PlayerVO();
			mUi.mVisibleIslandId = 1;
			mMessages = new SentMessages(mUi);
			mUi.mClientMessages = mMessages;
			@global.ui = mUi;
		}

		public override void Dispose()
		{
			foreach (GameObject go in mObjects)
			{
				UnityEngine.Object.Destroy(go);
			}
			PlayerLoop.step();
			ApplicationFacade.instance.removeMediator("PlayerServicesTests.Listener");
			@global.ui = null;
			Application.persistentDataPath = null;
			Directory.Delete(mDataFolder, true);
			base.Dispose();
		}

		private static IFacade facade { get { return ApplicationFacade.instance; } }

		private static SaveSystemProxy saveSystem { get { return ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME); } }

		private static T proxy<T>(string name) where T : class, IProxy, new()
		{
			if (!facade.hasProxy(name))
			{
				facade.registerProxy(new T());
			}
			return (T)facade.retrieveProxy(name);
		}

		private static Listener listen(params string[] names)
		{
			var listener = new Listener(names);
			facade.registerMediator(listener);
			return listener;
		}

		/// <summary>
		/// A screen as its prefab would bring it, every part a blank placeholder, announced as the
		/// given screen when it wakes.
		/// </summary>
		private T makeView<T>(UiView description) where T : UiViewBehaviour
		{
			GameObject go = new GameObject(description.ToString());
			go.SetActive(false);
			mObjects.Add(go);
			T view = go.AddComponent<T>();
			fill(view, go);
			view.viewDescription = description;
			go.SetActive(true);
			return view;
		}

		private static void fill(object holder, GameObject root)
		{
			foreach (FieldInfo field in holder.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				if (type == typeof(GameObject))
				{
					field.SetValue(holder, part(root, field.Name));
				}
				else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform))
				{
					Component component = part(root, field.Name).AddComponent(type);
					var expander = component as ExpanderCollapser;
					if (expander != null)
					{
						expander.expanderCollapser = new ExpanderCollapserInternal();
					}
					field.SetValue(holder, component);
				}
				else if (type.IsClass && type.IsNested && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
				{
					object inner = Activator.CreateInstance(type);
					fill(inner, root);
					field.SetValue(holder, inner);
				}
			}
		}

		private static GameObject part(GameObject root, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = root.transform;
			return go;
		}

		//---------------------------------------------------------------------
		// 20. Notifications and push
		//---------------------------------------------------------------------

		/// <summary>
		/// A notification of the server lands on the button's counter; dismissing it in the list
		/// takes it off and has the server delete it, once.
		/// </summary>
		[Fact]
		public void ANotificationCountsOnTheButtonAndADismissedOneIsDeletedOnTheServer()
		{
			var zone = new flash.Vector<ComponentVO>();
			zone.push(new UserNotificationVO { entityNr = 77, componentId = ComponentTypes.USER_NOTIFICATION });
			mUi.mComponentController_Zone.createNewComponentListFromComponentList(zone);
			proxy<NotificationProxy>(NotificationProxy.NAME);
			NotificationButtonView button = makeView<NotificationButtonView>(UiView.NotificationIcon);
			GameObject list = new GameObject("list");
			list.SetActive(false);
			mObjects.Add(list);
			NotificationListView listView = list.AddComponent<NotificationListView>();

			var idle = new NotificationGVO(-1, 1, 0, 0, NotificationGVO.TYPE_PRODUCTION, "Production_ShipProducerIdle", 1000, null, 77, "idle");
			NotificationProxy.getInstance().addNotification(idle);

			Assert.Equal("1", button.uiNotificationCount.text);
			Assert.True(button.notificationCounter.activeSelf);

			listView.removeNotification(idle);
			listView.removeNotification(idle);

			Assert.Equal("0", button.uiNotificationCount.text);
			Assert.False(button.notificationCounter.activeSelf);
			var delete = Assert.Single(mMessages.sent);
			Assert.Equal(COMMAND.DELETE_NOTIFICATION, delete.Key);
			Assert.Equal(77, ((DeleteUserNotificationMessageVO)delete.Value).notificationEntityId);
		}

		/// <summary>
		/// A started ship construction is scheduled on the device and kept in the device data; its
		/// cancel takes it off, a cancel of one never started changes nothing, and the next start
		/// of the game reads the kept ones back.
		/// </summary>
		[Fact]
		public void AShipConstructionIsPushedFromTheDeviceUntilItIsCancelled()
		{
			var push = (LocalPushNotificationMediator)facade.retrieveMediator(LocalPushNotificationMediator.NAME);
			push.localPushInformations.Clear();

			ApplicationFacade.sendNotification("SHIP_BUILDING_STARTED", new ShipConstructionPushInformation(40, 7, 600));
			ApplicationFacade.sendNotification("SHIP_BUILDING_STARTED", new ShipConstructionPushInformation(41, 7, 900));
			ApplicationFacade.sendNotification("SHIP_BUILDING_CANCELED", new ShipConstructionPushInformation(40, 7, 0));
			ApplicationFacade.sendNotification("SHIP_BUILDING_CANCELED", new ShipConstructionPushInformation(99, 7, 0));

			var device = new SaveSystemProxy(new DeviceStorage(), null);
			device.load(SaveSystemProxy.SaveSlot.DEVICE);
			string kept = Assert.Single(device.deviceData.localPushNotifications);
			Assert.Equal(41, RalroTix.E.base64Deserialize<ShipConstructionPushInformation>(kept).buildingEntityId);

			push.localPushInformations.Clear();
			saveSystem.load(SaveSystemProxy.SaveSlot.DEVICE);
			ApplicationFacade.sendNotification("SAVEGAME_READY");
			Assert.Equal(900, Assert.Single(push.localPushInformations).taskTime);
		}

		//---------------------------------------------------------------------
		// 21. Achievements and leaderboard
		//---------------------------------------------------------------------

		private static com.alvoria.anno.achievement.AchievementVO achievement(string name)
		{
			var gained = new com.alvoria.anno.achievement.AchievementVO { name = name };
			gained.type = com.alvoria.anno.achievement.AchievementType.MISC_VALUE;
			return gained;
		}

		private void ownIsland(params int[] inhabitants)
		{
			var island = new com.alvoria.anno.island.IslandOverviewVO { entityNr = 5, componentId = ComponentTypes.ISLAND_OVERVIEW };
			island.setInhabitants(new flash.Vector<int>(inhabitants));
			var zone = new flash.Vector<ComponentVO>();
			zone.push(island);
			mUi.mComponentController_Zone.createNewComponentListFromComponentList(zone);
		}

		/// <summary>
		/// With nobody signed in to the platform, a gained achievement waits in the device's cache
		/// under its platform id (one the platform does not know is not kept); the achievements
		/// button says they cannot be had, and a look at the leaderboard goes on with the citizen
		/// leaderboard and the player's population.
		/// </summary>
		[Fact]
		public void AchievementsWaitForTheSignInAndALookAtTheLeaderboardCarriesThePopulation()
		{
			var database = new RalroTix.Resources.ResourceDatabase("http://127.0.0.1/");
			var ids = new AchievementIds();
			ids.miscAchievements = new[] { new AchievementIds.Entry { name = "FirstShip", platformId = "CgkI_first_ship" } };
			database.addLocal(new AssetDescription { lookUp = "AchievementIds", asset = ids });
			ResourceBehaviour.resourceDatabase = database;
			ownIsland(0, 30, 12);
			Listener listener = listen(LeaderboardCommand.LEADERBOARD_CHECK, "UiViewStateMediator");
			GameObject go = new GameObject("options");
			go.SetActive(false);
			mObjects.Add(go);
			OptionsScreenView options = go.AddComponent<OptionsScreenView>();

			ApplicationFacade.sendNotification("AchievementGained", achievement("FirstShip"));
			ApplicationFacade.sendNotification("AchievementGained", achievement("NoSuchAchievement"));
			options.onShowAchievements();
			options.onShowLeaderboards();

			var device = new SaveSystemProxy(new DeviceStorage(), null);
			device.load(SaveSystemProxy.SaveSlot.DEVICE);
			Assert.Equal(new[] { "CgkI_first_ship" }, device.deviceData.achievementCache);
			var alert = (AOT.Gui.UiNotification)listener.heard.Find(n => n.name == "UiViewStateMediator").body;
			Assert.Equal(UiView.AlertScreenOk, alert.view);
			var check = (RalroTix.Tracking.LeaderboardData)listener.heard.Find(n => n.name == LeaderboardCommand.LEADERBOARD_CHECK).body;
			Assert.Equal(RalroTix.Resources.Definitions.instance.leaderboardId, check.leaderboardId);
			Assert.Equal(42, check.score);
		}

		//---------------------------------------------------------------------
		// 23. Save system
		//---------------------------------------------------------------------

		private static PlayerVO player(int level, double coins)
		{
			var player = new PlayerVO();
			player.level = level;
			player.coins = coins;
			player.name = "Ann";
			return player;
		}

		/// <summary>
		/// The savegame follows the player and is written when the app goes to the background; when
		/// the cloud's savegame differs the player chooses in the decider, which shows both (the
		/// stand-in cloud holds none), and the chosen one is loaded and announced.
		/// </summary>
		[Fact]
		public void ThePlayerChoosesTheSavegameToLoadWhenTheCloudsDiffers()
		{
			ApplicationFacade.sendNotification("GlobalPlayerDataChanged", player(7, 500));
			ApplicationFacade.sendNotification("APP_IN_BACKGROUND");
			ApplicationFacade.sendNotification("GlobalPlayerDataChanged", player(8, 900));
			SaveSystemDeciderView decider = makeView<SaveSystemDeciderView>(UiView.SaveSystem);
			Listener listener = listen("SAVEGAME_READY");

			ApplicationFacade.sendNotification("SAVEGAME_IS_DIFFENT_IN_CLOUD");
			decider.onLocalSavegameClicked();

			Assert.Equal("7", decider.deviceDescription.payerLevelLabel.text);
			Assert.Equal("500", decider.deviceDescription.moneyCount.text);
			Assert.Null(decider.icloud);
			Assert.Equal(7, saveSystem.description.playerLevel);
			Assert.Equal("Ann", saveSystem.description.avatarname);
			Assert.Single(listener.heard);
		}

		/// <summary>
		/// Without a signed-in player the cloud takes nothing; the device keeps each part, and a part
		/// it lacks or cannot read comes back as its default.
		/// </summary>
		[Fact]
		public void TheDeviceKeepsTheSavegameAndTheCloudWithoutSignInNone()
		{
			var proxy = new SaveSystemProxy();
			proxy.options.playMusic = false;
			proxy.playerData.builtAShip = true;
			proxy.save();
			PlayerPrefs.SetString("SaveSystem.tracking", "not encrypted");

			var loaded = new SaveSystemProxy();
			loaded.load(SaveSystemProxy.SaveSlot.DEVICE);

			Assert.False(loaded.isCloudAvailable);
			Assert.Null(loaded.getDescription(SaveSystemProxy.SaveSlot.CLOUD));
			Assert.False(loaded.options.playMusic);
			Assert.True(loaded.playerData.builtAShip);
			Assert.Equal(0, loaded.tracking.sessions);
			loaded.load(SaveSystemProxy.SaveSlot.CLOUD);
			Assert.True(loaded.options.playMusic);
		}

		//---------------------------------------------------------------------
		// 24. Options, audio, language, feedback, rating, credits
		//---------------------------------------------------------------------

		/// <summary>
		/// The options screen shows the saved settings; switching the music off stops it and is
		/// saved, switching it on again starts it once.
		/// </summary>
		[Fact]
		public void TheMusicOptionStopsAndStartsTheMusicAndIsSaved()
		{
			proxy<DynamicAdvisorProxy>(DynamicAdvisorProxy.NAME);
			AudioController.PlayMusic(Constants.BACKGROUND_MUSIC_NAME);
			OptionsScreenView options = makeView<OptionsScreenView>(UiView.GoHomeOptionsScreen);

			options.musicEnabledCollapser.toggle();

			var device = new SaveSystemProxy(new DeviceStorage(), null);
			device.load(SaveSystemProxy.SaveSlot.DEVICE);
			Assert.False(device.options.playMusic);
			Assert.False(AudioController.IsPlaying(Constants.BACKGROUND_MUSIC_NAME));

			options.musicEnabledCollapser.toggle();

			Assert.True(saveSystem.options.playMusic);
			Assert.True(AudioController.IsPlaying(Constants.BACKGROUND_MUSIC_NAME));
		}

		/// <summary>
		/// The send button shows only for a text with a valid email address; the feedback goes to
		/// the sign-in server (a listener where the settings put it) with mood, text and address,
		/// and once taken the form is emptied and the thanks shown.
		/// </summary>
		[Fact]
		public void FeedbackNeedsAnEmailAndIsSentToTheSignInServer()
		{
			FeedbackView feedback = makeView<FeedbackView>(UiView.FeedbackScreen);
			feedback.minDelayTimeForResponse = 0;
			feedback.feedbackInput.text = "More ships, please.";

			feedback.emailInput.text = "ann.example.org";
			feedback.onFeedbackChange();
			Assert.False(feedback.feedbackButtonExpander.isExpanded());
			feedback.emailInput.text = "ann@example.org";
			feedback.onFeedbackChange();
			Assert.True(feedback.feedbackButtonExpander.isExpanded());

			string request = null;
			var server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, new Uri(AOT.Account.MobileAuthAccount.authUrl).Port);
			server.Start();
			var serverThread = new System.Threading.Thread(() =>
			{
				using (var client = server.AcceptTcpClient())
				{
					var reader = new StreamReader(client.GetStream());
					request = reader.ReadLine();
					while (reader.ReadLine().Length > 0) { }
					const string body = "<response><result>ok</result></response>";
					byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\n\r\n" + body);
					client.GetStream().Write(answer, 0, answer.Length);
				}
			});
			serverThread.Start();
			feedback.onSendFeedbackClicked();
			for (int frame = 0; frame < 500 && !feedback.successMessageExpander.isExpanded(); frame++)
			{
				System.Threading.Thread.Sleep(10);
				PlayerLoop.step();
			}
			server.Stop();
			serverThread.Join();

			Assert.StartsWith("PUT /mas/giveFeedback/", request);
			Assert.Contains("mood=happy", request);
			Assert.Contains("email=ann%40example.org", request);
			Assert.True(feedback.successMessageExpander.isExpanded());
			Assert.Equal(string.Empty, feedback.feedbackInput.text);
		}

		/// <summary>
		/// A localized label takes its text again when the language changes; one without an id
		/// keeps the text the code gave it.
		/// </summary>
		[Fact]
		public void LocalizedLabelsFollowTheLanguage()
		{
			var loca = com.alvoria.anno.gui.view.LocaManager.instance;
			string language = loca.currentLanguage;
			GameObject go = new GameObject("labels");
			mObjects.Add(go);
			UILabelLoca title = go.AddComponent<UILabelLoca>();
			title.id = "PlayerServicesTests_Title";
			UILabelLoca free = part(go, "free").AddComponent<UILabelLoca>();
			free.text = "set by code";
			PlayerLoop.step();
			Assert.Equal("PlayerServicesTests_Title", title.text);

			loca.addStartupLocaLabel("PlayerServicesTests_Title", "Title");
			loca.loadLanguage(language, null, null);

			Assert.Equal("Title", title.text);
			Assert.Equal("set by code", free.text);
		}

		/// <summary>
		/// The first ship the player has is recorded in the savegame (the store review is asked for
		/// later); once recorded, the next start no longer watches the ships.
		/// </summary>
		[Fact]
		public void TheFirstShipIsRecordedOnceForTheReview()
		{
			var ships = proxy<ShipProxy>(ShipProxy.NAME);
			var rate = (RateThisMediator)facade.retrieveMediator(RateThisMediator.NAME);

			rate.onStartup();
			ships.ships.addItem(new com.alvoria.anno.gui.view.game.vo.ShipGVO());
			ships.ships.refresh();
			rate.onTeardown();
			ships.ships.removeAll();

			var device = new SaveSystemProxy(new DeviceStorage(), null);
			device.load(SaveSystemProxy.SaveSlot.DEVICE);
			Assert.True(device.playerData.builtAShip);

			saveSystem.playerData.builtAShip = false;
			saveSystem.load(SaveSystemProxy.SaveSlot.DEVICE);
			rate.onStartup();
			saveSystem.playerData.builtAShip = false;
			ships.ships.addItem(new com.alvoria.anno.gui.view.game.vo.ShipGVO());
			ships.ships.refresh();
			ships.ships.removeAll();
			Assert.False(saveSystem.playerData.builtAShip);
		}

		//---------------------------------------------------------------------
		// 26. Cheats and debug log
		//---------------------------------------------------------------------

		private sealed class LogLines : RalroTix.Logging.ILogWriter
		{
			public readonly List<string> lines = new List<string>();

			public void write(RalroTix.Logging.LogLevel level, string message) { lines.Add(message); }
		}

		/// <summary>
		/// The island copy asks the server for the layout and keeps its answer; the paste sends it
		/// back as a cheat (without a kept layout it sends nothing), and the debug log the cheats
		/// panel starts writes the notifications on the way.
		/// </summary>
		[Fact]
		public void AnIslandLayoutIsCopiedFromTheServerAndPastedBackAsACheatWhileTheLogWrites()
		{
			GameObject go = new GameObject("cheats");
			mObjects.Add(go);
			var log = new LogLines();
			var logger = go.AddComponent<RalroTix.Logging.Logger>();
			logger.writeToConsole = false;
			logger.addWriter(log);
			Cheats cheats = go.AddComponent<Cheats>();

			cheats.getLayout();
			cheats.useLayout();
			mUi.mClientMessages.handleUserMessage(new ServerMessageVO
			{
				messageType = com.alvoria.anno.notification.ServerToClientNotification.ZONE_LAYOUT,
				data = new com.alvoria.anno.integration.StringVO { value = "<layout/>" }
			});
			cheats.useLayout();

			Assert.Equal(2, mMessages.sent.Count);
			Assert.Equal(COMMAND.INSPECT_MESSAGE, mMessages.sent[0].Key);
			var inspect = (com.alvoria.anno.cheat.InspectEvent)mMessages.sent[0].Value;
			Assert.Equal(com.alvoria.anno.cheat.InspectCommands.GET_LAYOUT, inspect.commandID);
			Assert.Equal(1, inspect.value);
			Assert.Equal(COMMAND.CHEAT_MESSAGE, mMessages.sent[1].Key);
			var paste = (com.alvoria.anno.cheat.CheatEvent)mMessages.sent[1].Value;
			Assert.Equal(com.alvoria.anno.cheat.CheatCommands.USE_LAYOUT, paste.commandID);
			Assert.Equal("<layout/>", paste.valueString);
			Assert.Contains(log.lines, line => line.Contains("CheatApplied"));
			UnityEngine.Object.Destroy(go);
			PlayerLoop.step();
			Assert.False(facade.hasMediator(LogCommunicationMediator.NAME));
		}
	}
}
