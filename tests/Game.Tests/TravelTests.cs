using System;
using System.IO;
using com.alvoria.anno;
using com.alvoria.anno.components;
using com.alvoria.anno.island;
using RalroTix.Gui;
using AOT.Gui;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Travel between the player's islands (job 4) on the started program.
	/// </summary>
	public class TravelTests
	{
		/// <summary>
		/// The HUD's travel button opens the island screen, whose island slots take the player to
		/// the second island and back to the first (each a jump that waits for the island to load),
		/// then to the second again, and the go-home button brings the player home; neither the
		/// game nor the engine logs an exception on the way.
		/// </summary>
		[Fact]
		public void ThePlayerTravelsToTheSecondIslandAndBack()
		{
			var engineErrors = new StringWriter();
			TextWriter stderr = Console.Error;
			using (var game = new StartedGame())
			{
				try
				{
					Console.SetError(engineErrors);
					var travel = UnityEngine.Object.FindObjectOfType<TravelButtonView>();
					var screen = UnityEngine.Object.FindObjectOfType<IslandScreenView>();
					foreach (int island in new[] { 2, 1, 2 })
					{
						StartedGame.runUntil(() => !UiView.IslandScreen.isShown());
						travel.onButtonClick();
						StartedGame.runUntil(() => UiView.IslandScreen.isShown());
						screen.islandSlotTableView.getIslandSlotView(island).onGotoIslandClicked();
						StartedGame.runUntil(() => @global.ui.mVisibleIslandId == island && !@global.ui.mJumpToActive);
						var data = (IslandDataVO)@global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA);
						Assert.Equal(island, data.islandID);
					}
					var goHome = UnityEngine.Object.FindObjectOfType<GoHomeView>();
					Assert.Equal("Second", goHome.islandName.text);

					goHome.onButtonClick();
					StartedGame.runUntil(() => @global.ui.mVisibleIslandId == 1 && @global.ui.mComponentController.getComponentDataForEntityNr(3001) != null);
					Assert.Equal("Home", goHome.islandName.text);
				}
				finally
				{
					Console.SetError(stderr);
				}
				Assert.DoesNotContain(game.log, line => line.Contains("Exception"));
				Assert.Equal("", engineErrors.ToString());
			}
		}
	}
}
