/*
 * Tests that drive the game core through a fresh GeneralInterface installed as the static
 * global.ui. Small builders make a player, limited items, a four-cell building and an
 * ANNO_GET_UPDATES response for the player's zone. The update tests feed these responses either
 * through the mLastServerResponse queue, which compute drains, or straight into
 * mClientMessages.receivedMessageFromServer. The remaining tests place buildings and streets
 * through their controllers, check the iso map cells and trace a street path over a cost matrix.
 */
using com.alvoria.anno;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.island;
using com.alvoria.anno.item;
using com.alvoria.anno.map;
using com.alvoria.anno.player;
using com.alvoria.anno.street;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The running game (global.ui) through its own classes: time and server updates in compute,
	/// buildings on the iso map, streets. The tests share the static global.ui, so they run one
	/// after another.
	/// </summary>
	[Collection("global.ui")]
	public class GameCoreTests
	{
		private const int PLAYER_ID = 7;

		/// <summary>
		/// Each call replaces global.ui, so no state from an earlier test reaches the next one. The
		/// visible zone id equals PLAYER_ID, which matches the zoneID that updateResponse writes.
		/// </summary>
		private static GeneralInterface startGame()
		{
			GeneralInterface ui = new GeneralInterface();
			@global.ui = ui;
			ui.mPlayerVO = new PlayerVO();
			ui.mPlayerVO.playerID = PLAYER_ID;
			ui.mVisibleZoneId = PLAYER_ID;
			ui.mVisibleIslandId = 1;
			return ui;
		}

		private static LimitedItemVO limitedItem(int _entityNr, int _definitionId)
		{
			LimitedItemVO item = new LimitedItemVO();
			item.entityNr = _entityNr;
			item.componentId = ComponentTypes.LIMITED_ITEM;
			item.itemDefinitionId = _definitionId;
			return item;
		}

		/// <summary>
		/// A null _modified adds no modified component, and a negative _deleted adds no deletion.
		/// For example, updateResponse(5, 100, item, 12) carries version 5, one replacement and the
		/// deletion of entity 12.
		/// </summary>
		private static ServerResponseVO updateResponse(int _ccVersion, double _serverTime, ComponentVO _modified, int _deleted)
		{
			ComponentControllerUpdateMessage update = new ComponentControllerUpdateMessage();
			update.ccVersion = _ccVersion;
			update.zoneID = PLAYER_ID;
			update.islandID = -1;
			update.serverTime = _serverTime;
			if (_modified != null)
			{
				update.modifiedZoneComponents.push(_modified);
			}
			if (_deleted >= 0)
			{
				update.deletedZoneComponents.push(_deleted);
			}
			ServerActionResultVO result = new ServerActionResultVO();
			result.updateMessage = update;
			ServerResponseVO response = new ServerResponseVO();
			response.type = COMMAND.ANNO_GET_UPDATES;
			response.data = result;
			return response;
		}

		/// <summary>
		/// A building with a footprint of four cells: the cell it stands at and its three
		/// neighbours below.
		/// </summary>
		private static Building diamondBuilding()
		{
			Building building = new Building();
			building.mBlockingDefinition = new flash.Vector<BlockVO>();
			// Pixel offsets of the footprint's blocks: the anchor cell, two side neighbours 21
			// pixels lower, and one cell 42 pixels lower.
			int[,] offsets = { { 0, 0 }, { 37, 21 }, { -37, 21 }, { 0, 42 } };
			for (int i = 0; i < offsets.GetLength(0); i++)
			{
				BlockVO block = new BlockVO();
				block.xPixelOffset = offsets[i, 0];
				block.yPixelOffset = offsets[i, 1];
				building.mBlockingDefinition.push(block);
			}
			return building;
		}

		[Fact]
		public void ComputeAdvancesGameTimeAndAppliesQueuedServerUpdates()
		{
			GeneralInterface ui = startGame();
			ui.compute();
			// The response is queued after a first compute; the next compute applies it and
			// empties the queue.
			ui.mLastServerResponse.push(updateResponse(1, 5000, limitedItem(11, 300), -1));

			ui.compute();
			double afterUpdate = ui.getGameTimeFloat();
			// PlayerLoop.frameTime is static, so it is restored in finally to keep later tests on
			// the default step length.
			float frameTime = UnityEngine.PlayerLoop.frameTime;
			try
			{
				// Two steps of 0.05 seconds each give the 0.1 difference checked below.
				UnityEngine.PlayerLoop.frameTime = 0.05f;
				UnityEngine.PlayerLoop.step();
				UnityEngine.PlayerLoop.step();
			}
			finally
			{
				UnityEngine.PlayerLoop.frameTime = frameTime;
			}
			ui.compute();

			// Applying the update sets game time to the server time of 5000.
			Assert.InRange(afterUpdate, 5000, 5001);
			Assert.InRange(ui.getGameTimeFloat() - afterUpdate, 0.099, 0.101);
			Assert.Equal(0, ui.mLastServerResponse.Length);
			Assert.NotNull(ui.mComponentController_Zone.getComponentDataForEntityNr(11));
			// The same component is found by its entity number and by its definition id written as
			// the string "300".
			Assert.Same(ui.mComponentController_Zone.getComponentDataForEntityNr(11),
				ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.LIMITED_ITEM, "300"));
		}

		[Fact]
		public void ServerUpdateReplacesAndDeletesZoneComponentsAndSkipsOldVersions()
		{
			GeneralInterface ui = startGame();
			flash.Vector<ComponentVO> zone = new flash.Vector<ComponentVO>();
			zone.push(limitedItem(11, 300));
			zone.push(limitedItem(12, 301));
			ui.mComponentController_Zone.createNewComponentListFromComponentList(zone);

			LimitedItemVO replacement = limitedItem(11, 302);
			// Version 5 replaces entity 11 and deletes entity 12. The next response has version 4,
			// which is older, so it is skipped and entity 13 never arrives.
			ui.mClientMessages.receivedMessageFromServer(updateResponse(5, 100, replacement, 12));
			ui.mClientMessages.receivedMessageFromServer(updateResponse(4, 100, limitedItem(13, 303), -1));

			Assert.Same(replacement, ui.mComponentController_Zone.getComponentDataForEntityNr(11));
			Assert.Null(ui.mComponentController_Zone.getComponentDataForEntityNr(12));
			Assert.Null(ui.mComponentController_Zone.getComponentDataForEntityNr(13));
			// Only the replacement is left of the two items created at the start.
			Assert.Equal(1, ui.mComponentController_Zone.getComponentDataList(ComponentTypes.LIMITED_ITEM).Length);
		}

		[Fact]
		public void PlacedBuildingTakesItsFreeTilesAndOverlappingPlacementIsRefused()
		{
			GeneralInterface ui = startGame();
			// The row is shifted left by 7, giving 128 columns per row: row 100, column 40 is
			// index 12840.
			int grid = (100 << 7) + 40;
			Building first = diamondBuilding();

			Assert.True(ui.mBuildingController.placeBuilding(first, grid, BuildingHandle.SetMode.CREATE_NEW));

			// The cell one step in direction 1 lies inside the footprint, so it belongs to the
			// first building and is blocked.
			int below = Calculations.moveStreetGridToDir8(grid, 1);
			Assert.Same(first, ui.mIsoDataMap.isAtGridPosition(LevelEnumObjectType.BUILDING, grid));
			Assert.Same(first, ui.mIsoDataMap.searchNearestBuildingAtGridIndex(below));
			Assert.Equal(FieldType.Blocked, ui.mIsoDataMap.mIsoMap_list[below].getFieldType());

			Building second = diamondBuilding();
			Assert.NotEqual(CURSOR_VALID.OK, ui.mBuildingController.isBuildingPlacableGridPosition(second, below));
			Assert.False(ui.mBuildingController.placeBuilding(second, below, BuildingHandle.SetMode.CREATE_NEW));
			// Two steps in direction 3 reach a cell whose footprint does not overlap the first
			// building's.
			int free = Calculations.moveStreetGridToDir8(Calculations.moveStreetGridToDir8(grid, 3), 3);
			Assert.True(ui.mBuildingController.placeBuilding(second, free, BuildingHandle.SetMode.CREATE_NEW));
			Assert.Equal(2, ui.mIsoDataMap.getBuildings_vector().Length);
		}

		[Fact]
		public void BuildingIsRefusedOnBlockedGroundAndOnStreets()
		{
			GeneralInterface ui = startGame();
			// This spot is apart from the others, so its water cell cannot affect the street case
			// below.
			int grid = (120 << 7) + 30;
			// Water on a footprint cell gives the ground result rather than a generic refusal.
			ui.mIsoDataMap.mIsoMap_list[Calculations.moveStreetGridToDir8(grid, 2)].setFieldType(FieldType.Water);
			Assert.Equal(CURSOR_VALID.BLOCKING_BLOCKED_BY_GROUND, ui.mBuildingController.isBuildingPlacableGridPosition(diamondBuilding(), grid));

			int other = (140 << 7) + 30;
			Street street = new Street();
			// A street on one footprint cell yields the street-specific result.
			ui.mStreetController.setStreetGridPos(street, Calculations.moveStreetGridToDir8(other, 1));
			Assert.Equal(CURSOR_VALID.BLOCKING_BLOCKED_BY_STREET, ui.mBuildingController.isBuildingPlacableGridPosition(diamondBuilding(), other));
		}

		[Fact]
		public void StreetIsPlacedOnTheMapAndErased()
		{
			GeneralInterface ui = startGame();
			int grid = (80 << 7) + 20;
			Street street = new Street();
			street.setStreetDefinition(1);

			Assert.True(ui.mStreetController.setStreetGridPos(street, grid));
			Assert.Same(street, ui.mIsoDataMap.mIsoMap_list[grid].mStreet);

			StreetEraseListVO erase = new StreetEraseListVO();
			erase.gridIds.push(grid);
			ui.mStreetController.eraseStreet(erase);

			Assert.Null(ui.mIsoDataMap.mIsoMap_list[grid].mStreet);
			// Nothing is left at the cell, so removing the street again returns false.
			Assert.False(ui.mStreetController.removeStreetGridPos(grid));
		}

		/// <summary>
		/// On the started game's island: a street of a higher definition between two of the
		/// island's dirt streets shows their overlays, and keeps them when a neighbour recomputes
		/// it with its bits unchanged.
		/// </summary>
		[Fact]
		public void AStreetKeepsItsOverlaysWhenANeighbourRecomputesItUnchanged()
		{
			using (new StartedGame())
			{
				// Registers street definition 2 in the static settings map before the street
				// switches to it.
				GameSettingsVO.map_StreetLevel_StreetDefinition[2] = new StreetDefinitionVO().setId(2).setName("dirt");
				// A cell that holds a street on the started island.
				int grid = 15037;
				Street street = @global.ui.mIsoDataMap.mIsoMap_list[grid].mStreet;
				street.setStreetDefinition(2);
				street.calculateSpriteNr(0);
				int overlays = street.getOverlay();

				// The neighbour in direction 0 recomputes its border fields; the street's overlay
				// must stay the value read before this call.
				@global.ui.mIsoDataMap.mIsoMap_list[Calculations.moveStreetGridToDir8(grid, 0)].mStreet.calculateBorderFields();

				Assert.Equal(5, overlays);
				Assert.Equal(overlays, street.getOverlay());
			}
		}

		[Fact]
		public void CheapestStreetFollowsEdgesAndAvoidsBlockedCells()
		{
			GeneralInterface ui = startGame();
			int start = (60 << 7) + 50;
			// The end lies two steps in direction 1 from the start, and the only straight route
			// runs through the blocked cell.
			int end = Calculations.moveStreetGridToDir8(Calculations.moveStreetGridToDir8(start, 1), 1);
			int between = Calculations.moveStreetGridToDir8(start, 1);
			ui.mIsoDataMap.mIsoMap_list[between].setFieldType(FieldType.Blocked);
			// One cost entry per grid cell, filled outward from the start.
			ushort[] matrix = new ushort[Calculations.GRID_SIZE];

			ui.mCostMatrixController.calculatePathCostMatrix(matrix, start, true);
			// The path is traced from the end back to the start, so it begins with end and
			// finishes with start.
			flash.Vector<int> path = ui.mCostMatrixController.calculateStreetPathFromMatrix(end, start, matrix);

			Assert.Equal(end, path[0]);
			Assert.Equal(start, path[path.Length - 1]);
			Assert.DoesNotContain(between, path.getInternalList());
			for (int i = 1; i < path.Length; i++)
			{
				// Every consecutive pair must give a non-zero variation, which the test takes as
				// the cells being linked.
				Assert.NotEqual(0, StreetController.getVariation(path[i - 1], path[i]));
			}
		}
	}
}
