using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Plugins.RalroTix.SimpleGui;
using AOT.Gui;
using AOT.Mediators;
using AOT.SaveSystem;
using com.alvoria.anno;
using com.alvoria.anno.achievement;
using com.alvoria.anno.building;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.good;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.player;
using RalroTix.Gui;
using RalroTix.Logging;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>
	/// The player's services on the started program: notifications and push, achievements and the
	/// leaderboard, the savegame, options, audio, language, feedback, rating, credits, cheats and
	/// the debug log.
	/// </summary>
	public class PlayerServicesTests
	{
		/// <summary>What the game logs, of every level, from now on.</summary>
		private sealed class LogLines : ILogWriter
		{
			public readonly List<string> lines = new List<string>();

			public LogLines(GameObject holder)
			{
				var logger = holder.AddComponent<RalroTix.Logging.Logger>();
				logger.writeToConsole = false;
				logger.addWriter(this);
			}

			public void write(LogLevel level, string message) { lock (lines) lines.Add(message); }
		}

		/// <summary>The savegame on the device, as the next start's LoadSavegame reads it.</summary>
		private static SaveSystemProxy savedOnDevice()
		{
			var device = new SaveSystemProxy(new DeviceStorage(), null);
			device.load(SaveSystemProxy.SaveSlot.DEVICE);
			return device;
		}

		/// <summary>
		/// The server's notification counts on the button; the player opens the list and dismisses
		/// it there (twice, by mistake), and the server deletes it once. A ship construction the
		/// ship builder starts is kept on the device for its local push until it is cancelled.
		/// </summary>
		[Fact]
		public void ThePlayerDismissesANotificationAndAShipConstructionIsPushed()
		{
			using (var game = new StartedGame())
			{
				var button = Object.FindObjectOfType<NotificationButtonView>();
				var list = Object.FindObjectOfType<NotificationListView>();
				StartedGame.runUntil(() => button.uiNotificationCount.text == "1");

				button.onButtonClick();
				NotificationItemView row = null;
				StartedGame.runUntil(() => list.expander.isExpanded()
					&& (row = Object.FindObjectsOfType<NotificationItemView>().SingleOrDefault(item => item.notification != null && item.notification.notificationId == 6102)) != null);
				row.onDismissed();
				row.onDismissed();
				World world = game.server<GameServer>().world;
				StartedGame.runUntil(() => !StartedGame.zoneComponents(world).Any(c => c.entityNr == 6102));
				Assert.Equal("0", button.uiNotificationCount.text);
				Assert.False(button.notificationCounter.activeSelf);

				ApplicationFacade.sendNotification("SHIP_BUILDING_STARTED", new ShipConstructionPushInformation(40, 7, 600000));
				ApplicationFacade.sendNotification("SHIP_BUILDING_STARTED", new ShipConstructionPushInformation(41, 7, 900000));
				ApplicationFacade.sendNotification("SHIP_BUILDING_CANCELED", new ShipConstructionPushInformation(40, 7, 0));
				string kept = Assert.Single(savedOnDevice().deviceData.localPushNotifications);
				Assert.Equal(41, RalroTix.E.base64Deserialize<ShipConstructionPushInformation>(kept).buildingEntityId);
			}
		}

		/// <summary>
		/// An achievement the server grants waits, with nobody signed in to the platform, in the
		/// device's cache under its platform id (one the platform does not know is not kept); a
		/// look at the leaderboards from the options screen goes on with the player's population.
		/// </summary>
		[Fact]
		public void AGainedAchievementIsCachedForThePlatform()
		{
			using (var game = new StartedGame())
			{
				foreach (string name in new[] { "NoSuchAchievement", "FirstShip" })
				{
					game.server<GameServer>().world.change(request => request.setZoneComponent(new AchievementVO
					{
						entityNr = game.server<GameServer>().world.newEntityNr(), componentId = ComponentTypes.ACHIEVEMENT, name = name,
						categoryId = AchievementType.MISC_VALUE.persistId,
					}));
				}
				StartedGame.runUntil(() => savedOnDevice().deviceData.achievementCache.Count > 0);
				var log = new LogLines(new GameObject("log"));
				Object.FindObjectOfType<OptionsScreenView>().onShowLeaderboards();

				Assert.Equal(new[] { "achievement_first_ship" }, savedOnDevice().deviceData.achievementCache);
				Assert.Contains(log.lines, line => line.Contains("07_LEADERBOARD_CHECK"));
			}
		}

		/// <summary>
		/// An achievement the server sends twice keeps its one reward item, not two.
		/// </summary>
		[Fact]
		public void AnAchievementUpdatedAgainKeepsOneRewardItem()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				var achievement = new AchievementVO { entityNr = world.newEntityNr(), componentId = ComponentTypes.ACHIEVEMENT, name = "FirstShip", categoryId = AchievementType.MISC_VALUE.persistId };
				var reward = new com.alvoria.anno.item.RunningItemDescriptionVO { entityNr = world.newEntityNr(), componentId = ComponentTypes.RUNNING_ACHIEVEMENT_ITEM, parentEntityNr = achievement.entityNr };
				reward.data = new com.alvoria.anno.item.ItemDataVO().setItemDefinitionId(2).setAmount(100);
				world.change(request => { request.setZoneComponent(reward); request.setZoneComponent(achievement); });
				StartedGame.runUntil(() => QuestSystemProxy.getInstance().findQuest(achievement.entityNr) != null);
				// Rubies come with the second update, so the HUD shows when it is through.
				PlayerVO player = (PlayerVO)StartedGame.zoneComponents(world).Find(c => c is PlayerVO);
				world.change(request => { player.hardCurrency += 10; request.setZoneComponent(player); request.setZoneComponent(achievement); });
				StartedGame.runUntil(() => Object.FindObjectOfType<RubyView>().uiRubies.text == player.hardCurrency.ToString());
				Assert.Equal(1, QuestSystemProxy.getInstance().findQuest(achievement.entityNr).rewardItems.length);
			}
		}

		/// <summary>
		/// The savegame describes the player and is written when the app goes to the background;
		/// when the cloud's differs, the decider shows both and the player picks the device's.
		/// </summary>
		[Fact]
		public void TheSavegameIsWrittenWhenTheAppGoesToTheBackground()
		{
			using (var game = new StartedGame())
			{
				var decider = Object.FindObjectOfType<SaveSystemDeciderView>();
				PlayerLoop.pause(true);
				PlayerLoop.step();
				PlayerLoop.pause(false);

				SaveSystemProxy saved = savedOnDevice();
				Assert.Equal(1, saved.description.playerLevel);
				Assert.Equal(5000, saved.description.coins);
				Assert.Equal("Player", saved.description.avatarname);

				ApplicationFacade.sendNotification("SAVEGAME_IS_DIFFENT_IN_CLOUD");
				StartedGame.runUntil(() => UiView.SaveSystem.isShown());
				Assert.Equal("5000", decider.deviceDescription.moneyCount.text);
				Assert.True(string.IsNullOrEmpty(decider.iCloudDescription.moneyCount.text));   // the cloud's cannot be read
				decider.onLocalSavegameClicked();
				Assert.Equal("Player", ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME).description.avatarname);
			}
		}

		/// <summary>
		/// The player switches the music off in the options screen, which stops it and is saved,
		/// and on again; empty feedback is refused by the sign-in server and offered for sending
		/// again, feedback without a valid address is not
		/// offered for sending, with one the sign-in server takes it and the screen closes; the
		/// credits show and close; the first ship is recorded for the review.
		/// </summary>
		[Fact]
		public void ThePlayerSetsTheOptionsAndSendsFeedback()
		{
			using (var game = new StartedGame())
			{
				var options = Object.FindObjectOfType<OptionsScreenView>();
				var feedback = Object.FindObjectOfType<FeedbackView>();
				Views.OPTIONS.requestShow();
				StartedGame.runUntil(() => Views.OPTIONS.isShown());
				Assert.True(AudioController.IsPlaying(Constants.BACKGROUND_MUSIC_NAME));

				options.musicEnabledCollapser.toggle();
				Assert.False(AudioController.IsPlaying(Constants.BACKGROUND_MUSIC_NAME));
				Assert.False(savedOnDevice().options.playMusic);
				options.musicEnabledCollapser.toggle();
				Assert.True(AudioController.IsPlaying(Constants.BACKGROUND_MUSIC_NAME));

				Views.FEEDBACK.requestShow();
				StartedGame.runUntil(() => Views.FEEDBACK.isShown());
				feedback.emailInput.text = "ann@example.org";
				feedback.onSendFeedbackClicked();
				StartedGame.runUntil(() => feedback.feedbackButtonExpander.isExpanded());
				Assert.False(feedback.successMessageExpander.isExpanded());
				feedback.feedbackInput.text = "More ships, please.";
				feedback.emailInput.text = "ann.example.org";
				feedback.onFeedbackChange();
				Assert.False(feedback.feedbackButtonExpander.isExpanded());
				feedback.emailInput.text = "ann@example.org";
				feedback.onFeedbackChange();
				feedback.onSendFeedbackClicked();
				StartedGame.runUntil(() => feedback.successMessageExpander.isExpanded());
				Assert.Equal(string.Empty, feedback.feedbackInput.text);
				feedback.closeFeedback();
				StartedGame.runUntil(() => !Views.FEEDBACK.isShown());

				UiView.CurrencyScreen.requestShow();
				StartedGame.runUntil(() => UiView.CurrencyScreen.isShown());
				Assert.False(InputGameInterface.enableZoom);
				UiView.CurrencyScreen.requestHide();
				StartedGame.runUntil(() => InputGameInterface.enableZoom);
				Assert.True(savedOnDevice().playerData.builtAShip);
			}
		}

		/// <summary>
		/// The welcome quest, picked in the quest list and accepted on the quest screen, brings its
		/// dynamic advisor onto the HUD. The rewards of a won quest, collected on the quest screen,
		/// give the player experience and coins; the experience cheat gives what the next level
		/// needs, and the player reaches it (the level gauge, the level-up screen).
		/// </summary>
		[Fact]
		public void TheWelcomeQuestsAdvisorShowsAndAQuestsRewardAndTheExperienceCheatRaiseThePlayersLevel()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				var screen = Object.FindObjectOfType<QuestScreenView>();
				var gauge = Object.FindObjectOfType<PlayerLevelGaugeView>();
				var advisor = Object.FindObjectOfType<DynamicAdvisorView>();
				screen.acceptPetitionButton.AddComponent<BoxCollider>();
				com.alvoria.anno.gui.model.vo.QuestGVO welcome = com.alvoria.anno.gui.model.QuestSystemProxy.getInstance().findQuest(4002);
				UiView.QuestPanelList.requestShow();
				StartedGame.runUntil(() => UiView.QuestPanelList.isShown());
				Object.FindObjectOfType<QuestListView>().quests.itemViews.Find(v => v.quest == welcome).gameObject.SendMessage("OnClick");
				StartedGame.runUntil(() => UiView.QuestPanelDetail.isShown());
				Object.FindObjectOfType<QuestDetailView>().showQuestScreen();
				StartedGame.runUntil(() => UiView.QuestScreen.isShown());
				screen.acceptQuest();
				StartedGame.runUntil(() => welcome.accepted && !UiView.QuestScreen.isShown());
				UiView.QuestPanelList.requestHide();
				StartedGame.runUntil(() => "HUD" == UiViewStateMediator.getCurrentLayoutItem().layout.name && advisor.expander.isExpanded());
				Assert.Equal("advisorWelcome", advisor.adviseLabelHeadline.text);

				world.change(request =>
				{
					var won = (com.alvoria.anno.quest.RunningQuestVO)StartedGame.zoneComponents(world).Find(c => c.entityNr == 4002);
					won.solution = com.alvoria.anno.quest.Solution.WON;
					won.mode = com.alvoria.anno.quest.State.SHOW_REWARDS_WINDOW;
					request.setZoneComponent(won);
				});
				com.alvoria.anno.gui.model.vo.QuestGVO quest = com.alvoria.anno.gui.model.QuestSystemProxy.getInstance().findQuest(4002);
				StartedGame.runUntil(() => quest.canAcceptRewards());
				Object.FindObjectOfType<QuestDetailView>().showQuestScreenWithQuestGVO(quest);
				StartedGame.runUntil(() => UiView.QuestScreen.isShown());
				screen.acceptQuest();
				StartedGame.runUntil(() => @global.ui.mPlayerVO.xp == 50);
				Assert.Equal(5100, @global.ui.mPlayerVO.coins);
				Assert.Equal(50, StartedGame.zoneComponents(world).OfType<PlayerVO>().First().xp);

				PlayerVO player = @global.ui.mPlayerVO;
				int level = player.level;
				@global.ui.mClientMessages.sendMessage(com.alvoria.anno.communication.COMMAND.CHEAT_MESSAGE,
					new com.alvoria.anno.cheat.CheatEvent(com.alvoria.anno.cheat.CheatCommands.GIVE_EXP, player.getNextLevelXP() - player.xp));
				StartedGame.runUntil(() => gauge.label.text == (level + 1).ToString());
				StartedGame.runUntil(() => UiView.LevelUpPanel.isShown());
				Assert.Equal(level + 1, StartedGame.zoneComponents(world).OfType<PlayerVO>().First().level);
			}
		}

		/// <summary>The buttons of a panel's dialog (its element and those it holds), in the order it draws them.</summary>
		private static List<SimpleButton> buttons(object element)
		{
			var found = new List<SimpleButton>();
			if (element is SimpleButton button) found.Add(button);
			if (element is SimpleContainer)
			{
				foreach (SimpleElement child in (List<SimpleElement>)typeof(SimpleContainer).GetField("mChildren", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(element))
				{
					found.AddRange(buttons(child));
				}
			}
			return found;
		}

		/// <summary>
		/// With the server's CHEATS kill switch on, a drag opens the start's cheat panel; its "+"
		/// buttons' coins, rubies and goods go to the server, which applies them to the world, and
		/// back to the game; the debug log its Cheats start writes the notifications on the way. The
		/// island's layout (none fetched yet: none is used) comes from the server, and one building
		/// of it is used in place of them all.
		/// </summary>
		[Fact]
		public void TheCheatPanelGivesCoinsRubiesAndGoods()
		{
			using (var game = new StartedGame(beforeStart: g => g.server<MobileAuthServer>().killSwitches = (int)AOT.KillSwitch.CHEATS))
			{
				World world = game.server<GameServer>().world;
				PlayerVO player = StartedGame.zoneComponents(world).OfType<PlayerVO>().First();
				GoodsContainerVO goods = StartedGame.homeComponents(world).OfType<GoodsContainerVO>().First(g => g.parentEntityNr < 1);
				Func<GoodsContainerVO, double[]> amounts = container => container.goodsEntries.getInternalList().Where(g => g != null).Select(g => g.amount).ToArray();
				double[] before = amounts(goods);
				double coins = player.coins;
				int rubies = player.hardCurrency;
				var log = new LogLines(new GameObject("Log"));
				var panel = Object.FindObjectOfType<CheatsGui>();
				var cheats = panel.GetComponent<Cheats>();
				cheats.useLayout();
				Assert.DoesNotContain(log.lines, line => line.Contains("CheatApplied"));

				panel.GetComponent<DragGestureRecognizer>().feedDragBegin(Vector2.zero);
				PlayerLoop.step();
				Assert.True(panel.isShown);
				foreach (SimpleButton add in buttons(typeof(CheatsGui).GetField("mDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).Where(b => b.text == "+"))
				{
					add.onPressed();
				}
				StartedGame.runUntil(() => @global.ui.mPlayerVO.hardCurrency == rubies + panel.rubies
					&& amounts(ZoneProxy.getIslandGoodsContainer()).Sum() > before.Sum());
				Assert.Equal(coins + panel.coins, @global.ui.mPlayerVO.coins);
				Assert.Equal(coins + panel.coins, player.coins);
				Assert.Equal(rubies + panel.rubies, player.hardCurrency);
				Assert.Equal(before.Select(amount => amount + panel.goods), amounts(goods));
				Assert.Equal(amounts(goods), amounts(ZoneProxy.getIslandGoodsContainer()));
				Assert.Contains(log.lines, line => line.Contains("CheatApplied"));

				cheats.getLayout();
				StartedGame.runUntil(cheats.hasIslandLayout);
				string[] layout = cheats.getIslandLayout().Split(';');
				cheats.useLayout(layout[0]);
				int removed = int.Parse(layout[1].Split(',')[1]);
				StartedGame.runUntil(() => @global.ui.mIsoDataMap.isAtGridPosition(LevelEnumObjectType.BUILDING, removed) == null);
				BuildingVO kept = Assert.Single(StartedGame.homeComponents(world).OfType<BuildingVO>());
				Assert.Equal(layout[0], kept.buildingDefinitionID + "," + kept.gridPos + "," + kept.variationAndAutoMerge);
				Assert.DoesNotContain(game.log, line => line.Contains("Exception"));
			}
		}

		/// <summary>Without the server's CHEATS kill switch a drag opens no cheat panel.</summary>
		[Fact]
		public void WithoutTheCheatsKillSwitchADragOpensNoCheatPanel()
		{
			using (new StartedGame(play: false))
			{
				var panel = Object.FindObjectOfType<CheatsGui>();
				panel.GetComponent<DragGestureRecognizer>().feedDragBegin(Vector2.zero);
				PlayerLoop.step();
				Assert.False(panel.isShown);
			}
		}
	}
}
