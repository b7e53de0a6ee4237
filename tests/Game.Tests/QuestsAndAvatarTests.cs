using System;
using System.Linq;
using System.Xml.Linq;
using AOT;
using AOT.Gui;
using com.alvoria.anno.avatar;
using com.alvoria.anno.component;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.player;
using com.alvoria.anno.quest;
using RalroTix.Gui;
using UnityEngine;
using Xunit;
using Assert = Xunit.Assert;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>
	/// First contact and the avatar, quests and the advisor, level-ups, the event screen and the
	/// daily reward (jobs 5, 13, 22, 25) on the started program, with the quests of world.xml.
	/// </summary>
	public class QuestsAndAvatarTests
	{
		private static T zone<T>(StartedGame game, int entityNr) where T : ComponentVO
		{
			World world = game.server<GameServer>().world;
			lock (world.sync)
			{
				return StartedGame.zoneComponents(world).Find(c => c.entityNr == entityNr) as T;
			}
		}

		private static AOT.SaveSystem.SaveSystemProxy saveSystem
		{
			get { return com.alvoria.anno.gui.ApplicationFacade.retrieveProxy<AOT.SaveSystem.SaveSystemProxy>("SaveSystemProxy"); }
		}

		/// <summary>
		/// Job 5: the guest account counts first contact as done, so the start goes on to the HUD;
		/// the player makes a random captain in the avatar creator (pressing create while it rolls
		/// does nothing), which the server keeps and the avatar widget shows.
		/// </summary>
		[Fact]
		public void AGuestSkipsFirstContactAndTheAvatarMadeInTheCreatorIsSavedAndShown()
		{
			using (var game = new StartedGame())
			{
				Assert.True(saveSystem.playerData.finishedFirstContact);
				Assert.False(UiView.FIRST_CONTACT.isShown());
				var creator = Object.FindObjectOfType<AvatarCreatorView>();
				var widget = Object.FindObjectOfType<AvatarView>();

				UiView.AvatarCreator.requestShow();
				StartedGame.runUntil(() => UiView.AvatarCreator.isShown());
				creator.selectMaleAvatar();
				creator.onRandomize();
				creator.onCreate();
				StartedGame.runUntil(() => creator.createButton.activeButton.activeSelf);
				Assert.True(UiView.AvatarCreator.isShown());
				creator.onCreate();

				StartedGame.runUntil(() => widget.avatarTitleLabel.text == "Captain");
				AvatarVO saved = zone<AvatarVO>(game, 4);
				Assert.Equal(AvatarGender.MALE, saved.gender);
				Assert.NotEqual(0, saved.avatarItemVOs.length);
				Assert.False(UiView.AvatarCreator.isShown());
			}
		}

		/// <summary>
		/// Job 5: a player with a saved captain picks the other gender in the creator, reverts and
		/// creates: the saved captain is kept as he was, gender and all.
		/// </summary>
		[Fact]
		public void RevertingAfterPickingTheOtherGenderKeepsTheSavedCaptain()
		{
			using (new StartedGame())
			{
				var creator = Object.FindObjectOfType<AvatarCreatorView>();
				UiView.AvatarCreator.requestShow();
				StartedGame.runUntil(() => UiView.AvatarCreator.isShown());
				creator.selectMaleAvatar();
				creator.onCreate();
				StartedGame.runUntil(() => !UiView.AvatarCreator.isShown()
					&& com.alvoria.anno.@global.ui.mComponentController_Zone.getFirstComponentData(com.alvoria.anno.components.ComponentTypes.AVATAR) is AvatarVO { avatarItemVOs.length: > 0 });

				UiView.AvatarCreator.requestShow();
				StartedGame.runUntil(() => UiView.AvatarCreator.isShown());
				creator.selectFemaleAvatar();
				creator.onRevert();
				creator.onCreate();
				Assert.Equal(AvatarGender.MALE, com.alvoria.anno.gui.ApplicationFacade.retrieveProxy<AvatarProxy>("AvatarProxy").getPlayerAvatar().gender);
			}
		}

		/// <summary>
		/// Job 5: a registered player (not a guest) who is new on this device logs in from the
		/// welcome screen; the start ends in first contact, which the player taps through, character
		/// by character, to the HUD.
		/// </summary>
		[Fact]
		public void ARegisteredNewPlayerStartsWithFirstContact()
		{
			using (var game = new StartedGame(false))
			{
				new AOT.Account.MobileAuthAccount(new AOT.Account.AccountRequest { eMail = "new@player.test", uPlayPassword = "secret", acceptAGB = true })
					.registerGuest(string.Empty);
				Object.FindObjectOfType<LoadingView>().onLoginPressed();
				LoginScreenView login = null;
				StartedGame.runUntil(() => (login = Object.FindObjectOfType<LoginScreenView>()) != null && login.loadingRoot.activeSelf);
				login.email.text = "new@player.test";
				login.uPlayPassword.text = "secret";
				login.gameObject.SendMessage("onSubmitPressed");

				StartedGame.runUntil(() => UiView.FIRST_CONTACT.isShown());
				Assert.False(saveSystem.playerData.finishedFirstContact);
				Assert.Equal("FirstContactScreen", AOT.Mediators.UiViewStateMediator.getCurrentLayoutItem().layout.name);

				var firstContact = Object.FindObjectOfType<FirstContactView>();
				StartedGame.runUntil(() =>
				{
					firstContact.onQuestMoodClick();
					return saveSystem.playerData.finishedFirstContact;
				});
				StartedGame.runUntil(() => AOT.Mediators.UiViewStateMediator.getCurrentLayoutItem().layout.name == "HUD");
				Assert.DoesNotContain(game.log, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Job 13: the player opens the quest from the quest list, accepts it on the quest screen
		/// (a quest of the quest book is never accepted on its own), presses OK at the advisor the
		/// running quest brings, which solves its trigger on the server, and collects the reward
		/// (a press before that collects nothing).
		/// </summary>
		[Fact]
		public void AQuestOfTheQuestBookIsAcceptedSolvedAtTheAdvisorAndItsRewardCollected()
		{
			using (var game = new StartedGame())
			{
				var list = Object.FindObjectOfType<QuestListView>();
				var screen = Object.FindObjectOfType<QuestScreenView>();
				var advisor = Object.FindObjectOfType<DynamicAdvisorView>();
				screen.acceptPetitionButton.AddComponent<BoxCollider>();
				// The HUD's layout holds neither the advisor nor the quest list yet (proposed).
				UiView.DYNAMIC_ADVISOR_SCREEN.requestShow();
				UiView.QuestPanelList.requestShow();
				StartedGame.runUntil(() => UiView.QuestPanelList.isShown());
				QuestGVO quest = QuestSystemProxy.getInstance().findQuest(4002);

				list.quests.itemViews.Find(v => v.quest == quest).gameObject.SendMessage("OnClick");
				StartedGame.runUntil(() => UiView.QuestPanelDetail.isShown() && quest.read);
				Assert.False(quest.accepted);
				Object.FindObjectOfType<QuestDetailView>().showQuestScreen();
				StartedGame.runUntil(() => UiView.QuestScreen.isShown());
				Assert.Equal("questWelcome", screen.title.text);
				screen.acceptQuest();
				StartedGame.runUntil(() => quest.accepted && advisor.expander.isExpanded());
				Assert.Equal(State.RUNNING, zone<RunningQuestVO>(game, 4002).mode);
				Assert.Equal("advisorWelcome", advisor.adviseLabelHeadline.text);
				// Collecting before the quest is solved sends nothing (the server would end it).
				Object.FindObjectOfType<QuestDetailView>().showQuestScreen();
				StartedGame.runUntil(() => UiView.QuestScreen.isShown());
				screen.acceptQuest();

				advisor.advisorOkButtonPressed();
				StartedGame.runUntil(() => quest.canAcceptRewards());
				Assert.Equal(Solution.WON, zone<RunningQuestVO>(game, 4002).solution);
				screen.acceptQuest();
				StartedGame.runUntil(() => QuestSystemProxy.getInstance().findQuest(4002) == null);
				Assert.Null(zone<RunningQuestVO>(game, 4002));
				Assert.False(UiView.QuestScreen.isShown());
			}
		}

		/// <summary>
		/// Job 13: the quest of the quest book with a second trigger: once the player has read it,
		/// the server meets the second condition and the quest list marks the quest as changed; the
		/// player taps it, and the server's next update of the quest, with nothing new, leaves the
		/// mark off.
		/// </summary>
		[Fact]
		public void AQuestListEntryMarksAChangedConditionUntilTheQuestIsTapped()
		{
			using (var game = new StartedGame(beforeStart: g =>
			{
				World world = g.server<GameServer>().world;
				QuestDefinitionVO definition = ((QuestDefinitionContainerVO)world.zone.Find(c => c.entityNr == 4003)).definition;
				definition.triggerDefs.push(definition.triggerDefs[0]);
				world.zone.Add(VoXml.read(XElement.Parse("<RunningTriggerVO entityNr=\"" + world.newEntityNr() + "\" componentId=\"TRIGGER\" parentEntityNr=\"4002\" index=\"1\"/>")) as ComponentVO);
			}))
			{
				var list = Object.FindObjectOfType<QuestListView>();
				UiView.QuestPanelList.requestShow();
				StartedGame.runUntil(() => UiView.QuestPanelList.isShown());
				QuestGVO quest = QuestSystemProxy.getInstance().findQuest(4002);
				QuestListItemView item = list.quests.itemViews.Find(v => v.quest == quest);
				item.gameObject.SendMessage("OnClick");
				StartedGame.runUntil(() => quest.read);

				// The second trigger is met; the server sends it with its quest.
				Action serverUpdate = () => game.server<GameServer>().world.change(request =>
				{
					var trigger = (com.alvoria.anno.trigger.RunningTriggerVO)request.world.zone.Find(c => c is com.alvoria.anno.trigger.RunningTriggerVO t && t.parentEntityNr == 4002 && t.index == 1);
					trigger.solved = true;
					request.setZoneComponent(trigger);
					request.setZoneComponent(request.world.zone.Find(c => c.entityNr == 4002));
				});
				serverUpdate();
				StartedGame.runUntil(() => item.questChangedIndicator.isExpanded());
				item.gameObject.SendMessage("OnClick");
				serverUpdate();
				for (int i = 0; i < 60; i++) PlayerLoop.step();
				Assert.False(item.questChangedIndicator.isExpanded());
			}
		}

		/// <summary>
		/// Job 22: the server raises the player to level 2 and solves the level's hidden quest; the
		/// level-up screen and the level gauge show the level, and collecting the reward ends the
		/// quest on the server.
		/// </summary>
		[Fact]
		public void ReachingALevelShowsTheLevelUpScreenAndCollectingItsRewardEndsTheQuest()
		{
			using (var game = new StartedGame())
			{
				var screen = Object.FindObjectOfType<LevelUpScreenView>();
				var gauge = Object.FindObjectOfType<PlayerLevelGaugeView>();
				Assert.Equal("1", gauge.label.text);

				game.server<GameServer>().world.change(request =>
				{
					PlayerVO player = (PlayerVO)request.world.zone.Find(c => c is PlayerVO);
					player.level = 2;
					request.setZoneComponent(player);
					var trigger = (com.alvoria.anno.trigger.RunningTriggerVO)request.world.zone.Find(c => c.entityNr == 4014);
					trigger.solved = true;
					request.setZoneComponent(trigger);
					var quest = (RunningQuestVO)request.world.zone.Find(c => c.entityNr == 4012);
					quest.solution = Solution.WON;
					quest.mode = State.SHOW_REWARDS_WINDOW;
					request.setZoneComponent(quest);
				});
				StartedGame.runUntil(() => UiView.LevelUpPanel.isShown());
				Assert.Equal("2", screen.playerLevelUpView.levelLabel.text);
				Assert.Equal("2", gauge.label.text);

				screen.acceptReward();
				StartedGame.runUntil(() => QuestSystemProxy.getInstance().findQuest(4012) == null);
				Assert.Null(zone<RunningQuestVO>(game, 4012));
				Assert.False(UiView.LevelUpPanel.isShown());
			}
		}

		/// <summary>
		/// Job 22, a city level: the server wins the city level-up quest Peasant3 (the world's
		/// settings give five peasant levels and a need of that level); the city level-up screen
		/// opens with its text, its bar from 2/7 to 3/7 (of the seven peasant levels) and its
		/// demand, without an exception, and collecting the reward ends the quest and pays its
		/// coins on both sides.
		/// </summary>
		[Fact]
		public void WinningACityLevelShowsTheCityLevelUpScreenAndCollectingItsRewardPaysIt()
		{
			using (var game = new StartedGame(beforeStart: g =>
			{
				XElement settings = g.server<GameServer>().world.settings;
				settings.Add(new XElement("intermediates", Enumerable.Range(1, 5).Select(i => XElement.Parse("<IntermediateDefinitionVO name=\"Peasant"
					+ i + "\" baseCivLevel=\"1\" intermediateLevelIndex=\"" + (i - 1) + "\" amount=\"" + i * 10 + "\"/>"))));
				settings.Element("populations").Element("PopulationDefinitionVO").Element("relativeNeedDefinitionVOs").Add(XElement.Parse("<NeedDefinitionVO id=\"1\" needType=\"1\">"
					+ "<populationConsumptionDefinitionVOs><PopulationConsumptionDefinitionVO id=\"1\" goodId=\"3\" amount=\"1\" intermediateLevel=\"Peasant3\"/></populationConsumptionDefinitionVOs></NeedDefinitionVO>"));
			}))
			{
				var screen = Object.FindObjectOfType<LevelUpScreenView>();
				double coins = com.alvoria.anno.@global.ui.mPlayerVO.coins;
				game.server<GameServer>().world.change(request => VoXml.readAll<ComponentVO>(XElement.Parse("<zone>"
					+ "<RunningPoolVO entityNr=\"4031\" componentId=\"QUEST_POOL\" state=\"RUNNING\"><definition name=\"CityLevel\" active=\"active\" eventPool=\"\" file=\"\" onEventEnd=\"STOP\" onFail=\"SKIP\" onLogout=\"CONTINUE\" onPretriggerFail=\"WAIT\" type=\"QUEUE\"/></RunningPoolVO>"
					+ "<RunningQuestVO entityNr=\"4032\" componentId=\"QUEST\" parentEntityNr=\"4031\" mode=\"SHOW_REWARDS_WINDOW\" solution=\"WON\"><island islandId=\"1\"/></RunningQuestVO>"
					+ "<QuestDefinitionContainerVO entityNr=\"4033\" componentId=\"QUEST_DEFINITION_CONTAINER\" parentEntityNr=\"4032\"><definition name=\"Peasant3\" visible=\"false\" acceptState=\"OFFLINE\" showRewardWindow=\"CITY_LEVEL_UP\" locationAction=\"NONE\" onPretriggerFail=\"WAIT\"/></QuestDefinitionContainerVO>"
					+ "<RunningItemDescriptionVO entityNr=\"4034\" componentId=\"ITEM_DESCRIPTION\" parentEntityNr=\"4032\"><data itemDefinitionId=\"2\" amount=\"100\" itemQuality=\"A\"/></RunningItemDescriptionVO></zone>"))
					.ForEach(request.setZoneComponent));
				StartedGame.runUntil(() => UiView.LevelUpPanel.isShown());
				Assert.DoesNotContain(game.log, line => line.Contains("Exception"));
				Assert.NotEmpty(screen.cityLevelUpView.levelUpText.text);
				Assert.Equal(2f / 7, screen.cityLevelUpView.xpBarFillTween.from, 5);
				Assert.Equal(3f / 7, screen.cityLevelUpView.xpBarFillTween.to, 5);
				Assert.Single(screen.cityLevelUpView.demands.itemViews);

				screen.acceptReward();
				StartedGame.runUntil(() => QuestSystemProxy.getInstance().findQuest(4032) == null && com.alvoria.anno.@global.ui.mPlayerVO.coins == coins + 100);
				Assert.Null(zone<RunningQuestVO>(game, 4032));
				Assert.Equal(coins + 100, zone<PlayerVO>(game, 1).coins);
			}
		}

		/// <summary>
		/// Job 25: the day's login reward waits on the server and is collected as the game starts,
		/// without a window and once. The running events of the game configuration come up one
		/// after the other, each once the one before is closed, with their texts in the player's
		/// language; an event without texts in that language is skipped, and none is shown again
		/// that day.
		/// </summary>
		[Fact]
		public void TheDailyRewardIsCollectedAtTheStartAndARunningEventIsShownOnce()
		{
			string started = DateTime.UtcNow.AddDays(-1).ToString("yyyy-MM-ddTHH:mm:ss");
			Func<string, string, string> gameEvent = (language, title) => "<eventConfig><StartDateUTC>" + started
				+ "</StartDateUTC><DurationDays>7</DurationDays><DaysForEndMessage>1</DaysForEndMessage><running>"
				+ "<title><EventText language=\"" + language + "\"><text>" + title + "</text></EventText></title>"
				+ "<text><EventText language=\"" + language + "\"><text>Ends in %1</text></EventText></text></running></eventConfig>";
			using (var game = new StartedGame(beforeStart: g => g.server<MobileAuthServer>().gameConfiguration = "<gameconfiguration><events>"
				+ gameEvent("en", "Festival") + gameEvent("xx", "Fest") + gameEvent("en", "Regatta") + "</events></gameconfiguration>"))
			{
				StartedGame.runUntil(() => QuestSystemProxy.getInstance().findQuest(4022) == null);
				Assert.Null(zone<RunningQuestVO>(game, 4022));
				Assert.False(UiView.ALERT_SCREEN_OK.isShown());

				var screen = Object.FindObjectOfType<EventScreenView>();
				StartedGame.runUntil(() => UiView.EventScreen.isShown());
				Assert.Equal("Festival", screen.titleLabel.text);
				screen.closeEventScreen();
				StartedGame.runUntil(() => UiView.EventScreen.isShown() && screen.titleLabel.text == "Regatta");
				screen.closeEventScreen();
				StartedGame.runUntil(() => Object.FindObjectOfType<EventScreenView>() == null);
				Assert.False(UiView.EventScreen.isShown());
				Assert.Equal(DateTime.UtcNow.Date, saveSystem.playerData.lastEventScreenShowDateUtc.Date);
			}
		}
	}
}
