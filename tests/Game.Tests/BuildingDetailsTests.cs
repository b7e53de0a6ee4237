using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.map;
using RalroTix.Gui;
using AOT.Gui;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BuildingDetailsTests
	{
		/// <summary>
		/// The player taps a cell of the island where the map shows it.
		/// </summary>
		private static void tapOn(int grid)
		{
			IslandRender render = IslandRender.instance;
			render.gameInputState.center(grid);
			Vector2 canvas = AOT.Render.Grid.displayCanvasPositionFromGridPosition(grid & 127, grid >> 7) + render.offset;
			float zoom = render.gameInputState.zoom;
			AotGlobals.generalInputReader.tapRecognizer.feedTap(new Vector2(canvas.x * zoom, Screen.height - canvas.y * zoom));
		}

		/// <summary>
		/// Job 8: tapping the warehouse on the started island opens its details; demolishing it
		/// from there has the server take it down and closes the details. A tap on the cell it
		/// left selects nothing.
		/// </summary>
		[Fact]
		public void TappingABuildingOpensItsDetailsWhereItIsDemolished()
		{
			using (var game = new StartedGame())
			{
				GeneralInterface ui = @global.ui;
				BuildingVO warehouse = ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING).getInternalList().OfType<BuildingVO>()
					.First(b => b.buildingDefinition.name == "b_s_warehouse");
				DetailView details = Object.FindObjectOfType<DetailView>();

				tapOn(warehouse.gridPos);
				StartedGame.runUntil(() => UiView.GaugeDetail.isShown());
				Assert.Equal(warehouse.entityNr, ui.mCurrentlySelectededBuilding.mEntityNr);
				Assert.True(details.isBuildingEntityNrSame(warehouse.entityNr));

				details.demolishVisualizedBuilding();
				StartedGame.runUntil(() => ui.mIsoDataMap.isAtGridPosition(LevelEnumObjectType.BUILDING, warehouse.gridPos) == null);
				Assert.DoesNotContain(game.server<GameServer>().world.home.components, c => c.entityNr == warehouse.entityNr);
				Assert.False(UiView.GaugeDetail.isShown());

				tapOn(warehouse.gridPos);
				Assert.Null(ui.mCurrentlySelectededBuilding);
				Assert.DoesNotContain(game.log, l => l.Contains("ERROR"));
			}
		}
	}
}
