using System;
using System.Linq;
using AOT.Gui;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.map;
using com.alvoria.anno.player;
using com.alvoria.anno.quest;
using com.alvoria.anno.trigger;
using RalroTix;
using RalroTix.Gui;
using UnityEngine;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>
	/// Quests, the advisor, the avatar, level-ups and the event screen: the screens on placeholder
	/// views, the client talking to the game-server stand-in.
	/// </summary>
	[Collection("Engine")]
	public class QuestsAndAvatarTests : EngineTest
	{
		private readonly GameServer mServer;

		private class NoFsm : RalroTix.FSM.IFSM
		{
			public void signal(Enum sig) { }
			public void signal(Enum sig, object obj) { }
		}

		public QuestsAndAvatarTests()
		{
			lock (typeof(UiLayerTests))
			{
				if (ApplicationFacade.instance == null)
				{
					UnityEngine.Resources.folder = ShippedResources.folder();
					ApplicationFacade.startup();
				}
			}
			if (!ApplicationFacade.instance.hasProxy("ZoneProxy"))
			{
				new AOT.Commands.RegisterProxies().enter(new NoFsm(), null);
			}
			CoroutineHost.install();
			mServer = new GameServer(RalroTix.Resources.Definitions.instance.annoServer);
		}

		public override void Dispose()
		{
			mServer.Dispose();
			com.alvoria.anno.userTrigger.UserTriggerController.reset();
			base.Dispose();
		}

		/// <summary>
		/// The game with the server's zone, the client talking to the server as its player, and
		/// fresh quest and avatar proxies.
		/// </summary>
		private GeneralInterface startGame()
		{
			GeneralInterface ui = new GeneralInterface();
			@global.ui = ui;
			ui.mPlayerVO = new PlayerVO();
			ui.mPlayerVO.playerID = mServer.world.player.id;
			ui.mVisibleZoneId = ui.mPlayerVO.playerID;
			ui.mVisibleIslandId = 1;
			var zone = new flash.Vector<ComponentVO>();
			foreach (ComponentVO component in mServer.world.zone)
			{
				if (component is PlayerVO || component is com.alvoria.anno.settings.ClientSettingsVO || component is com.alvoria.anno.avatar.AvatarVO)
				{
					zone.push((ComponentVO)component.duplicate());
				}
			}
			ui.mComponentController_Zone.createNewComponentListFromComponentList(zone);
			ConnectionParameters.createFromDefinitions().setGlobals();
			com.alvoria.anno.serverstate.ConnectionManager.GetInstance().dsoAuthUser = mServer.world.player.id;
			com.alvoria.anno.serverstate.ConnectionManager.GetInstance().dsoAuthToken = mServer.world.player.token;
			ui.mClientMessages.mLastResultServerName = mServer.url + GameServer.AMF_PATH;
			ApplicationFacade.instance.registerProxy(new QuestSystemProxy());
			ApplicationFacade.instance.registerProxy(new AvatarProxy());
			return ui;
		}

		/// <summary>
		/// Runs the game until the server's answers have come back and are applied.
		/// </summary>
		private static void runUntil(Func<bool> done)
		{
			for (int i = 0; i < 1000 && !done(); i++)
			{
				PlayerLoop.step();
				@global.ui.compute();
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(done());
		}

		/// <summary>
		/// The server puts the components into the zone on its own and the client gets them with its
		/// next update, as copies.
		/// </summary>
		private void serverPush(flash.Vector<ComponentVO> components)
		{
			var update = new ComponentControllerUpdateMessage();
			lock (mServer.world.sync)
			{
				foreach (ComponentVO component in components)
				{
					World.put(mServer.world.zone, component);
					update.modifiedZoneComponents.push((ComponentVO)component.duplicate());
				}
				update.ccVersion = ++mServer.world.ccVersion;
			}
			update.zoneID = mServer.world.player.id;
			update.islandID = -1;
			var result = new ServerActionResultVO();
			result.updateMessage = update;
			var response = new ServerResponseVO();
			response.type = COMMAND.ANNO_GET_UPDATES;
			response.data = result;
			@global.ui.mClientMessages.receivedMessageFromServer(response);
		}

		private T serverZone<T>(int entityNr) where T : ComponentVO
		{
			lock (mServer.world.sync)
			{
				return mServer.world.zone.Find(c => c.entityNr == entityNr) as T;
			}
		}

		private static T component<T>(T vo, ComponentTypes type, int entityNr, int parent) where T : ComponentVO
		{
			vo.componentId = type;
			vo.entityNr = entityNr;
			vo.parentEntityNr = parent;
			return vo;
		}

		/// <summary>
		/// A quest of the pool "Main" with one trigger, as the server holds it: pool, quest,
		/// definition container and running trigger (entity numbers questNr - 1 to questNr + 2).
		/// </summary>
		private static flash.Vector<ComponentVO> questComponents(int questNr, string name, State mode, RewardWindowType rewardWindow)
		{
			PoolDefinitionVO poolDefinition = new PoolDefinitionVO();
			poolDefinition.name = "Main";
			RunningPoolVO pool = component(new RunningPoolVO(), ComponentTypes.QUEST_POOL, questNr - 1, -1);
			pool.definition = poolDefinition;

			RunningQuestVO quest = component(new RunningQuestVO(), ComponentTypes.QUEST, questNr, questNr - 1);
			quest.mode = mode;
			quest.solution = Solution.OPEN;
			QuestIslandVO island = new QuestIslandVO();
			island.islandId = 1;
			quest.island = island;

			TriggerDefinitionVO triggerDefinition = new TriggerDefinitionVO();
			triggerDefinition.type = com.alvoria.anno.trigger.TriggerType.USER_BUTTON;
			triggerDefinition.value = "buttonAdvisorCloseOrOk";
			triggerDefinition.amount = 1;
			triggerDefinition.condition = com.alvoria.anno.trigger.Condition.GREATER_EQUAL;
			triggerDefinition.parameters = new flash.Vector<TriggerParameterVO>();
			QuestDefinitionVO definition = new QuestDefinitionVO();
			definition.name = name;
			// Level-ups and the like stay out of the quest list.
			definition.visible = rewardWindow == RewardWindowType.POPUP;
			definition.acceptState = AcceptMode.POPUP;
			definition.showRewardWindow = rewardWindow;
			definition.triggerDefs.push(triggerDefinition);
			QuestDefinitionContainerVO container = component(new QuestDefinitionContainerVO(), ComponentTypes.QUEST_DEFINITION_CONTAINER, questNr + 1, questNr);
			container.definition = definition;

			RunningTriggerVO trigger = component(new RunningTriggerVO(), ComponentTypes.TRIGGER, questNr + 2, questNr);
			trigger.index = 0;

			return new flash.Vector<ComponentVO>(new ComponentVO[] { pool, quest, container, trigger });
		}

		/// <summary>
		/// The sprites of an avatar display, one for each of its layers.
		/// </summary>
		private static UISpriteBase[] sprites(int count)
		{
			var sprites = new UISpriteBase[count];
			for (int i = 0; i < count; i++)
			{
				sprites[i] = new GameObject("layer" + i).AddComponent<UISprite>();
			}
			return sprites;
		}

		/// <summary>
		/// One layout above the start layout, whose auto-active group holds the screens.
		/// </summary>
		private static void useLayoutWith(params UiView[] views)
		{
			UiLayoutTreeInstance.layoutTree = new AOT.Gui.Tree.UiLayoutTree();
			var tree = new AOT.Gui.Tree.UiLayoutTree();
			var layout = new AOT.Gui.Tree.UiLayout("game", 1f, true);
			var group = new AOT.Gui.Tree.UiLayoutGroup("screens", true);
			foreach (UiView view in views)
			{
				group.addView((int)view);
			}
			tree.addLayout(layout);
			tree.addGroupToLayout(layout, group);
			var stateMediator = (AOT.Mediators.UiViewStateMediator)ApplicationFacade.instance.retrieveMediator(AOT.Mediators.UiViewStateMediator.NAME);
			stateMediator.layoutController.reset(tree);
		}

		[Fact]
		public void AQuestTheServerStartsOpensOnTheQuestScreenAndIsAcceptedThere()
		{
			startGame();
			useLayoutWith(UiView.QuestScreen);
			QuestScreenView screen = BlankScreen.make<QuestScreenView>(UiView.QuestScreen);

			// A new popup quest asks to be opened; the quest screen comes up a frame later and
			// accepts it.
			serverPush(questComponents(101, "questBuildHuts", State.SHOW_DESCRIPTION, RewardWindowType.POPUP));
			PlayerLoop.step();
			PlayerLoop.step();
			Assert.True(UiView.QUEST.isShown());
			Assert.Equal("questBuildHuts", screen.title.text);

			QuestGVO quest = QuestSystemProxy.getInstance().findQuest(101);
			runUntil(() => quest.accepted && serverZone<RunningQuestVO>(101).hasFlag(QuestUserFlags.read));
			Assert.Equal(State.RUNNING, serverZone<RunningQuestVO>(101).mode);

			// The quest cannot be declined, so discarding it asks nothing of the server; the button
			// its trigger waits for solves it there.
			screen.onDiscardQuest.fire(quest);
			com.alvoria.anno.userTrigger.UserTriggerController.buttonPressed("buttonAdvisorCloseOrOk");
			runUntil(() => ((QuestConditionVO)quest.conditions.getItemAt(0)).succeeded);
			Assert.True(serverZone<RunningTriggerVO>(103).solved);
		}

		[Fact]
		public void ADeclinedPetitionLeavesTheServerAndClosesTheQuestScreen()
		{
			startGame();
			useLayoutWith(UiView.QuestScreen);
			QuestScreenView screen = BlankScreen.make<QuestScreenView>(UiView.QuestScreen);
			flash.Vector<ComponentVO> petition = questComponents(601, "petitionTools", State.SHOW_DESCRIPTION, RewardWindowType.POPUP);
			((QuestDefinitionContainerVO)petition[2]).definition.canBeDeclined = true;
			serverPush(petition);
			PlayerLoop.step();
			PlayerLoop.step();
			QuestGVO quest = QuestSystemProxy.getInstance().findQuest(601);
			Assert.True(quest.cancelable);

			screen.onDiscardQuest.fire(quest);
			runUntil(() => QuestSystemProxy.getInstance().findQuest(601) == null);
			Assert.All(new[] { 601, 602, 603 }, entityNr => Assert.Null(serverZone<ComponentVO>(entityNr)));
			Assert.False(UiView.QUEST.isShown());
		}

		/// <summary>
		/// The quest proxy turns the server's quests into list entries: buttons by state, a
		/// category per pool (the chapter pool under the current chapter), hidden quests out of
		/// the list, and always the first visible quest selected.
		/// </summary>
		[Fact]
		public void TheQuestListShowsVisibleQuestsByPoolWithTheirButtonsAndKeepsOneSelected()
		{
			GeneralInterface ui = startGame();
			flash.Vector<ComponentVO> won = questComponents(501, "chapterQuest", State.RUNNING, RewardWindowType.POPUP);
			((RunningPoolVO)won[0]).definition.name = "Chapter";
			((RunningQuestVO)won[1]).solution = Solution.WON;
			flash.Vector<ComponentVO> fresh = questComponents(511, "mainQuest", State.SHOW_DESCRIPTION, RewardWindowType.POPUP);
			flash.Vector<ComponentVO> hidden = questComponents(521, "PlayerLvl2", State.RUNNING, RewardWindowType.PLAYER_LEVEL_UP);
			var zone = new flash.Vector<ComponentVO>();
			var quests = new flash.Vector<ComponentVO>();
			foreach (flash.Vector<ComponentVO> parts in new[] { won, fresh, hidden })
			{
				foreach (ComponentVO part in parts)
				{
					zone.push(part);
				}
				quests.push(parts[1]);
			}
			ui.mComponentController_Zone.createNewComponentListFromComponentList(zone);
			QuestSystemProxy proxy = QuestSystemProxy.getInstance();

			proxy.updateQuestList(quests);

			Assert.Equal(QuestGVO.BUTTON_OK_GET_REWARD, proxy.findQuest(501).okButtonState);
			Assert.Equal(QuestGVO.BUTTON_OK_START, proxy.findQuest(511).okButtonState);
			Assert.Equal("pool_chapter0", proxy.findQuest(501).category);
			Assert.Equal(new[] { "pool_chapter0", "Main" }, ((System.Collections.IEnumerable)proxy.questCategories).Cast<QuestCategoryGVO>().Select(c => c.name));
			Assert.Equal(new object[] { proxy.findQuest(501), proxy.findQuest(511) }, proxy.getListOfDisplayableQuests());
			Assert.True(proxy.findQuest(501).selected);

			proxy.removeQuest(501);
			Assert.True(proxy.findQuest(511).selected);
			proxy.removeQuest(511);
			Assert.False(proxy.findQuest(521).selected);
		}

		[Fact]
		public void TheSelectedQuestsHighlightSpeaksThroughTheAdvisorUntilThePlayerTurnsAdvisorsOff()
		{
			startGame();
			com.alvoria.anno.settings.ClientSettingsVO settings = serverZone<com.alvoria.anno.settings.ClientSettingsVO>(3);
			settings.dynamicAdvisorBlocking = true;
			ZoneProxy.updateClientSettings((com.alvoria.anno.settings.ClientSettingsVO)settings.duplicate());
			useLayoutWith(UiView.DYNAMIC_ADVISOR_SCREEN);
			// The advisor opens beside the chat widget of the interface.
			BlankScreen.make<ChatWidgetView>(UiView.ChatWidget, chat => chat.dragSnap.objectToSnap.AddComponent<SpringPositionTrigger>());
			DynamicAdvisorView advisor = BlankScreen.make<DynamicAdvisorView>(UiView.DYNAMIC_ADVISOR_SCREEN);
			UiView.DYNAMIC_ADVISOR_SCREEN.requestShow();
			PlayerLoop.step();

			// A new quest with an advisor and a highlight chain is selected; its list entry starts
			// the chain, whose step text the advisor shows.
			flash.Vector<ComponentVO> quest = questComponents(401, "questResourceBar", State.SHOW_DESCRIPTION, RewardWindowType.POPUP);
			QuestDefinitionVO definition = ((QuestDefinitionContainerVO)quest[2]).definition;
			definition.advisorID = "advisorResourceBar";
			definition.guiHighlight = "clickResourceBar";
			serverPush(quest);
			ApplicationFacade.sendNotification(HighlightCommand.START, QuestSystemProxy.getInstance().findQuest(401));
			Assert.True(advisor.expander.isExpanded());
			Assert.Equal("clickResourceBar_HaveButton", advisor.adviseLabel.text);

			// The options turn the advisor off: it closes and the server stops blocking.
			DynamicAdvisorProxy.getInstance().forceEnableDynamicAdvisor(false);
			Assert.False(advisor.expander.isExpanded());
			runUntil(() => !serverZone<com.alvoria.anno.settings.ClientSettingsVO>(3).dynamicAdvisorBlocking);
		}

		[Fact]
		public void TheAvatarMadeInTheCreatorIsSavedOnTheServerAndShownInTheAvatarWidget()
		{
			startGame();
			var title = new com.alvoria.anno.avatar.AvatarCategoryVO();
			title.id = 8;
			title.name = "Title";
			title.gender = com.alvoria.anno.avatar.AvatarGender.BOTH;
			var categories = new flash.utils.Dictionary();
			categories[8] = title;
			var captain = new com.alvoria.anno.avatar.AvatarPartDefinitionVO();
			captain.id = 900;
			captain.name = "Title";
			captain.displayName = "Captain";
			captain.gender = com.alvoria.anno.avatar.AvatarGender.BOTH;
			captain.graphics = "title_captain";
			AvatarProxy.getInstance().setAvatarPartData(categories, new flash.Vector<com.alvoria.anno.avatar.AvatarPartDefinitionVO>(new[] { captain }), new flash.utils.Dictionary());
			AvatarView widget = BlankScreen.make<AvatarView>(UiView.AvatarWidget, view =>
			{
				view.avatarDisplayView.sprites = sprites(15);
				view.avatarImage.material = new Material();
				view.defaultAvatarMaterial = new Material();
			});
			BlankScreen.make<AvatarCreatorView>(UiView.AvatarCreator);
			var creator = (AOT.Avatar.IAvatarProvider)ApplicationFacade.instance.retrieveMediator(AOT.Mediators.AvatarCreatorMediator.NAME);

			// The player made a male captain; the hat the creator names is no part the game knows.
			var avatar = new AOT.Avatar.AvatarAssetDescription();
			avatar.gender = com.alvoria.anno.avatar.AvatarGender.MALE;
			avatar.categories = new[]
			{
				new AOT.Avatar.AvatarAssetCategoryDescription("Title", null, null, 900, "", "Captain", false, null, 0.25),
				new AOT.Avatar.AvatarAssetCategoryDescription("Hat", null, null, 777, "", "Tricorn", false, null),
			};
			creator.saveAvatar(avatar);

			runUntil(() => widget.avatarTitleLabel.text == "Captain");
			var saved = serverZone<com.alvoria.anno.avatar.AvatarVO>(4);
			Assert.Equal(com.alvoria.anno.avatar.AvatarGender.MALE, saved.gender);
			Assert.Single(saved.avatarItemVOs.getInternalList());
			Assert.Equal(900, saved.avatarItemVOs[0].id);
			Assert.Equal(0.25, saved.avatarItemVOs[0].hue);
		}

		[Fact]
		public void APlayerLevelUpShowsItsPanelAndCollectingTheRewardEndsItsQuestOnTheServer()
		{
			startGame();
			if (com.alvoria.anno.gameobjects.GameSettingsVO.mSettings == null)
			{
				com.alvoria.anno.gameobjects.GameSettingsVO.mSettings = new com.alvoria.anno.settings.SettingsVO();
			}
			useLayoutWith(UiView.LevelUpScreen);
			LevelUpScreenView screen = BlankScreen.make<LevelUpScreenView>(UiView.LevelUpScreen);
			PlayerLevelGaugeView gauge = BlankScreen.make<PlayerLevelGaugeView>(UiView.LevelGaugePlayer);

			// The server: the player reached level 5, and the level-up waits for its reward.
			flash.Vector<ComponentVO> levelUp = questComponents(201, "PlayerLvl5", State.SHOW_REWARDS_WINDOW, RewardWindowType.PLAYER_LEVEL_UP);
			PlayerVO player = serverZone<PlayerVO>(1);
			player.level = 5;
			levelUp.push(player);
			serverPush(levelUp);
			PlayerLoop.step();
			PlayerLoop.step();

			Assert.True(UiView.LevelUpPanel.isShown());
			Assert.Equal("5", screen.playerLevelUpView.levelLabel.text);
			Assert.Equal("5", gauge.label.text);
			// Player news without a player leave the gauge as it is.
			ApplicationFacade.sendNotification(Notifications.GLOBAL_PLAYER_DATA_CHANGED, null);
			Assert.Equal("5", gauge.label.text);

			screen.acceptReward();
			runUntil(() => QuestSystemProxy.getInstance().findQuest(201) == null);
			Assert.Null(serverZone<RunningQuestVO>(201));
			Assert.False(UiView.LevelUpPanel.isShown());
		}

		/// <summary>
		/// An event of the game configuration that started the given number of days ago, with its
		/// title and text in the language given.
		/// </summary>
		private static AOT.EventConfigEntry gameEvent(double startedDaysAgo, int durationDays, string language, string title)
		{
			var entry = new AOT.EventConfigEntry();
			entry.StartDateUTC = DateTime.UtcNow.AddDays(-startedDaysAgo).ToString("yyyy-MM-ddTHH:mm:ss");
			entry.DurationDays = durationDays;
			entry.DaysForEndMessage = 1;
			entry.running = new AOT.EventData();
			entry.running.title = new System.Collections.Generic.List<AOT.EventText> { new AOT.EventText { language = language, text = title } };
			entry.running.text = new System.Collections.Generic.List<AOT.EventText> { new AOT.EventText { language = language, text = "Ends in %1" } };
			return entry;
		}

		[Fact]
		public void TheEventScreenShowsTheRunningEventAndItsDailyRewardIsCollectedAtOnce()
		{
			startGame();
			var save = ApplicationFacade.retrieveProxy<AOT.SaveSystem.SaveSystemProxy>(AOT.SaveSystem.SaveSystemProxy.NAME);
			save.playerData.lastEventScreenShowDateUtc = DateTime.MinValue;
			useLayoutWith(UiView.EventScreen);
			// The first event has no texts in the player's language and is passed over.
			AOT.GameConfiguration.get().events = new System.Collections.Generic.List<AOT.EventConfigEntry>
			{
				gameEvent(1, 7, "de", "Erntefest"),
				gameEvent(1, 7, com.alvoria.anno.gui.view.LocaManager.instance.currentLanguage, "Harvest festival"),
			};
			EventScreenView screen = BlankScreen.make<EventScreenView>(UiView.EventScreen);

			ApplicationFacade.sendNotification(Notifications.GLOBAL_PLAYER_DATA_INITIALIZED, @global.ui.mPlayerVO);
			Assert.True(UiView.EVENT_SCREEN.isShown());
			Assert.Equal("Harvest festival", screen.titleLabel.text);
			Assert.StartsWith("Ends in ", screen.textLabel.text);

			// The event's daily reward comes as a quest whose reward is collected without a window.
			serverPush(questComponents(301, "dailyLoginReward", State.SHOW_REWARDS_WINDOW, RewardWindowType.SHOW_EVENT));
			runUntil(() => QuestSystemProxy.getInstance().findQuest(301) == null);
			Assert.Null(serverZone<RunningQuestVO>(301));

			// Closed, no event is left: the day is noted so the screen waits for tomorrow.
			screen.closeEventScreen();
			screen.showOrHideDone();
			Assert.Equal(DateTime.UtcNow.Date, save.playerData.lastEventScreenShowDateUtc.Date);
			Assert.False(UiView.EVENT_SCREEN.isShown());
		}

		/// <summary>
		/// An event comes up once a day while it runs, with texts in the player's language, and
		/// not long after its end; one without a start date never.
		/// </summary>
		[Fact]
		public void AnEventIsOfferedOnceADayWhileItRunsAndNotLongAfterItsEnd()
		{
			BlankScreen.make<EventScreenView>(UiView.EventScreen);
			var mediator = (AOT.Mediators.EventScreenMediator)ApplicationFacade.instance.retrieveMediator(AOT.Mediators.EventScreenMediator.NAME);
			var save = ApplicationFacade.retrieveProxy<AOT.SaveSystem.SaveSystemProxy>(AOT.SaveSystem.SaveSystemProxy.NAME);
			string language = com.alvoria.anno.gui.view.LocaManager.instance.currentLanguage;
			save.playerData.lastEventScreenShowDateUtc = DateTime.MinValue;

			Assert.True(mediator.shouldShowEvent(gameEvent(1, 7, language, "Running")));
			Assert.False(mediator.shouldShowEvent(gameEvent(10, 7, language, "Ended three days ago")));
			Assert.False(mediator.shouldShowEvent(new AOT.EventConfigEntry()));

			save.playerData.lastEventScreenShowDateUtc = DateTime.UtcNow;
			Assert.False(mediator.shouldShowEvent(gameEvent(1, 7, language, "Seen today")));
		}
	}
}
