using System;
using System.Linq;
using AOT.Gui;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.communication;
using com.alvoria.anno.components;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.player;
using com.alvoria.anno.population;
using com.alvoria.anno.serverstate;
using com.alvoria.anno.settings;
using RalroTix;
using RalroTix.Error;
using RalroTix.Gui;
using UnityEngine;
using Xunit;
using Assert = Xunit.Assert;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>
	/// Connection, zone and updates (job 4) on the started program, against the game-server
	/// stand-in on the settings' address, and the figures and names the server keeps for the
	/// screens (jobs 2, 6 and 9).
	/// </summary>
	public class GameServerTests
	{
		private static object zoneComponent(ComponentTypes type)
		{
			return @global.ui.mComponentController_Zone.getFirstComponentData(type);
		}

		private static object islandComponent(ComponentTypes type)
		{
			return @global.ui.mComponentController.getFirstComponentData(type);
		}

		[Fact]
		public void TheServersChangeReachesTheHudAndGoingHomeReloadsTheIslandUntilAServerFaultShowsTheFatalError()
		{
			using (var game = new StartedGame())
			{
				// The server hands the player rubies on its own: the long poll brings them to the HUD.
				World world = game.server<GameServer>().world;
				PlayerVO player = (PlayerVO)StartedGame.zoneComponents(world).Find(c => c is PlayerVO);
				world.change(request => { player.hardCurrency += 10; request.setZoneComponent(player); });
				RubyView rubies = UnityEngine.Object.FindObjectOfType<RubyView>();
				StartedGame.runUntil(() => rubies.uiRubies.text == player.hardCurrency.ToString());

				// The friend Bob's island, visited by his name as the chat's friend list does
				// (ChatFriendItemView.visitIslandClicked).
				OtherPlayer bob = world.others.Single(p => p.name == "Bob");
				ZoneProxy.switchToNPC("Bob");
				StartedGame.runUntil(() => @global.ui.mVisibleZoneId == bob.id && Globals.isIslandLoaded);
				Assert.Equal(bob.islands[0].components.OfType<BuildingVO>().Count(), @global.ui.mIsoDataMap.getBuildings_vector().Length);

				// The go-home button loads the home island anew.
				object islandData = islandComponent(ComponentTypes.ISLAND_DATA);
				UnityEngine.Object.FindObjectOfType<GoHomeView>().onButtonClick();
				StartedGame.runUntil(() => islandComponent(ComponentTypes.ISLAND_DATA) != islandData && Globals.isIslandLoaded);
				Assert.Equal(world.home.id, @global.ui.mVisibleIslandId);
				Assert.Equal(world.player.id, @global.ui.mVisibleZoneId);

				// A call the server fails on (island data that names no island): the fatal server
				// error, an alert without a button.
				@global.ui.mClientMessages.sendMessage(COMMAND.GET_ISLAND_DATA, null);
				AlertScreenOkView alert = UnityEngine.Object.FindObjectOfType<AlertScreenOkView>();
				StartedGame.runUntil(() => alert.loadingRoot.activeSelf && alert.alertText.text == new ErrorMsg(ErrorCode.ERR_201).msg);
				Assert.False(alert.isOkButtonActive());
			}
		}

		/// <summary>
		/// While the player visits Bob's island, which has the id of the home island, a change the
		/// server makes on the home island does not reach the visited island.
		/// </summary>
		[Fact]
		public void AHomeIslandChangeDoesNotReachAVisitedIslandOfTheSameId()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				OtherPlayer bob = world.others.Single(p => p.name == "Bob");
				ZoneProxy.switchToNPC("Bob");
				StartedGame.runUntil(() => @global.ui.mVisibleZoneId == bob.id && Globals.isIslandLoaded);
				Assert.Equal(world.home.id, @global.ui.mVisibleIslandId);

				PlayerVO player = (PlayerVO)StartedGame.zoneComponents(world).Find(c => c is PlayerVO);
				var resident = new InhabitantVO { entityNr = world.newEntityNr(), componentId = ComponentTypes.INHABITANT, parentEntityNr = 16, civLevel = 1 };
				world.change(request => { player.hardCurrency += 10; request.setZoneComponent(player); request.setIslandComponent(resident); });
				RubyView rubies = UnityEngine.Object.FindObjectOfType<RubyView>();
				StartedGame.runUntil(() => rubies.uiRubies.text == player.hardCurrency.ToString());
				Assert.Null(@global.ui.mComponentController.getComponentDataForEntityNr(resident.entityNr));
			}
		}

		/// <summary>
		/// The finances screen shows what the island's buildings cost, and a warehouse the player
		/// builds adds its upkeep; the island info screen counts the residents who move into a
		/// residence and their residences.
		/// </summary>
		[Fact]
		public void TheFinancesAndTheIslandInfoShowTheIslandsUpkeepAndResidents()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				Func<double, string> coins = amount => E.toThreeRoundedRelevantDigits(amount, amount != 0);
				double upkeep = StartedGame.homeComponents(world).OfType<BuildingVO>().Sum(b => b.upkeep);
				var finances = Object.FindObjectOfType<FinancesScreenView>();
				Object.FindObjectOfType<FinancesButtonView>().onButtonClick();
				StartedGame.runUntil(() => UiView.FinancesScreen.isShown());
				Assert.Equal(coins(-upkeep), finances.uiSpendings.text);
				Assert.Equal(coins(StartedGame.zoneComponents(world).OfType<com.alvoria.anno.zone.EconomicStatisticsVO>().Single().taxIncome - upkeep), finances.uiBalance.text);

				// The warehouse, tapped in the build menu's list.
				BuildingHandle handle = Object.FindObjectOfType<BuildingHandleView>().handle.GetComponent<BuildingHandle>();
				Object.FindObjectOfType<BuildingButtonView>().onButtonClick();
				StartedGame.runUntil(() => UiView.BuildingList.isShown());
				BuildingItemView item = Object.FindObjectOfType<BuildingListView>().buildingTabs[(int)BuildingListView.BuildingCategory.INFRASTRUCTURE]
					.buildingTables.SelectMany(table => table.buildingHolder.itemViews).First(view => view.description.name == IslandJobsTests.HOUSE);
				item.spawnTriggerHolders[0].trigger.OnClick();
				StartedGame.runUntil(() => UiView.BuildingHandle.isShown());
				handle.gameObject.SendMessage("onConfirmClick");
				upkeep += com.alvoria.anno.gameobjects.GameSettingsVO.getBuildingDefinitionVO(IslandJobsTests.HOUSE).upkeep;
				StartedGame.runUntil(() => finances.uiSpendings.text == coins(-upkeep));

				var info = Object.FindObjectOfType<IslandInfoScreenView>();
				UiView.IslandInfoScreen.requestShow();
				world.change(request =>
				{
					InhabitantVO resident = StartedGame.homeComponents(world).OfType<InhabitantVO>().FirstOrDefault(r => r.parentEntityNr == 16)
						?? new InhabitantVO { entityNr = world.newEntityNr(), componentId = ComponentTypes.INHABITANT, parentEntityNr = 16, civLevel = 1 };
					resident.inhabitants += 5;
					request.setIslandComponent(resident);
				});
				var peasants = StartedGame.homeComponents(world).OfType<InhabitantVO>().Where(r => r.civLevel == 1).ToList();
				StartedGame.runUntil(() => info.populationNumber[0].text == peasants.Sum(r => r.inhabitants).ToString());
				Assert.Equal(peasants.Count.ToString(), info.residenceNumber[0].text);
			}
		}

		/// <summary>
		/// The name a guest registers with reaches the game: the client asks the game server for
		/// its player anew, which takes the name from the sign-in server, and the HUD shows it.
		/// The options offer a guest the registration, a registered player (as the sign-in server
		/// knows him) the password change and the server switch instead.
		/// </summary>
		[Fact]
		public void TheNameAGuestRegistersWithReachesTheHud()
		{
			using (var game = new StartedGame())
			{
				var avatar = Object.FindObjectOfType<AvatarView>();
				var options = Object.FindObjectOfType<OptionsScreenView>();
				Assert.Equal("Player", avatar.avatarNameLabel.text);
				Views.OPTIONS.requestShow();
				StartedGame.runUntil(() => Views.OPTIONS.isShown());
				Assert.True(options.registerEntry.activeSelf);
				Assert.False(options.changePassword.activeSelf || options.switchServer.activeSelf);
				Views.OPTIONS.requestHide();
				StartedGame.runUntil(() => !Views.OPTIONS.isShown());
				var register = StartedGame.fillRegistration("newcomer@player.test", "secret", "Newcomer");
				UiView.GUEST_ACCOUNT_VIEW.requestShow();
				StartedGame.runUntil(() => register.hasValidEmail() && register.validName.isValid);
				register.onRegisterNowPressed();

				StartedGame.runUntil(() => avatar.avatarNameLabel.text == "Newcomer");
				Assert.Equal("Newcomer", @global.ui.mPlayerVO.name);
				Assert.Equal("Newcomer", game.server<GameServer>().world.player.name);
				Assert.False(StartedGame.zoneComponents(game.server<GameServer>().world).OfType<com.alvoria.anno.mobile.MobileDataVO>().Single().guestAccountActive);
				Views.OPTIONS.requestShow();
				StartedGame.runUntil(() => Views.OPTIONS.isShown());
				Assert.False(options.registerEntry.activeSelf);
				Assert.True(options.changePassword.activeSelf && options.switchServer.activeSelf);
			}
		}

		/// <summary>
		/// After a registered player logs out, a new guest (Play on the welcome screen), whose
		/// account has no name, plays under the name the world gives the player, not the last one.
		/// </summary>
		[Fact]
		public void ANewGuestAfterALogoutPlaysUnderTheWorldsName()
		{
			using (var game = new StartedGame())
			{
				var avatar = Object.FindObjectOfType<AvatarView>();
				var register = StartedGame.fillRegistration("newcomer@player.test", "secret", "Newcomer");
				UiView.GUEST_ACCOUNT_VIEW.requestShow();
				StartedGame.runUntil(() => register.hasValidEmail() && register.validName.isValid);
				register.onRegisterNowPressed();
				StartedGame.runUntil(() => avatar.avatarNameLabel.text == "Newcomer");

				Object.FindObjectOfType<OptionsScreenView>().onLogout();
				LoadingView welcome = null;
				StartedGame.runUntil(() => (welcome = Object.FindObjectOfType<LoadingView>()) != null && welcome.buttonsWelcome.activeInHierarchy);
				welcome.onPlayPressed();
				StartedGame.runUntil(() => Globals.isIslandLoaded && Object.FindObjectOfType<AvatarView>().avatarNameLabel.text == "Player");
				Assert.True(@global.ui.isGuestAccountActive());
				Assert.DoesNotContain(game.log, l => l.Contains("Exception"));
			}
		}
	}
}
