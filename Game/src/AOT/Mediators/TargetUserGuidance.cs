/*
 * Points the island camera at a place suited to a building. First it looks for a visible,
 * unblocked tile whose deposit matches the building's deposit type. If there is none, or the
 * building has no deposit type, a loading-slot building gets the first pier tile instead. With
 * `validateQuest`, guidance applies only to buildings listed in `GUIDED_BUILDINGS`, and only while
 * a listed quest is running and not won.
 */
using System.Collections.Generic;
using F = RalroTix.F;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.deposit;
using com.alvoria.anno.enums;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.island;
using com.alvoria.anno.map;
using com.alvoria.anno.map.submaps;
using com.alvoria.anno.quest;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.ship;

namespace AOT.Mediators
{
	public static class TargetUserGuidance
	{
		private static QuestSystemProxy questSystemProxy { get { return ApplicationFacade.getInstance().retrieveProxy("QuestSystemProxy") as QuestSystemProxy; } }
		private static GeneralInterface ui { get { return com.alvoria.anno.@global.ui; } }
		private static IsoDataMap isoDataMap { get { return ui != null ? ui.mIsoDataMap : null; } }

		/// <summary>
		/// Keys are building definition names and values are quest names. Only the keys gate which
		/// buildings qualify.
		/// </summary>
		public static readonly Dictionary<string, string> GUIDED_BUILDINGS = new Dictionary<string, string>
		{
			{ "b_w_stonemason", "TutBuildStonemason" },
			{ "b_h_dock", "TutUpgradeHarbour" }
		};
				
		
		public static void ensureGuidance(BuildingGVO building, bool validateQuest = false)
		{
			if(building == null) return;
			
			if(validateQuest) 
			{
				if(!GUIDED_BUILDINGS.ContainsKey(building.name)) return;
				
				// Every listed quest is checked, not just the one paired with this building.
				// Centring runs once for each listed quest that is found and not won, so it can
				// run twice.
				foreach (KeyValuePair<string, string> pair in GUIDED_BUILDINGS)
				{
					RunningQuestVO quest = questSystemProxy.findQuestByName(pair.Value);
					if (quest != null && quest.solution != Solution.WON)
					{
						initiateIsoMapGuidance(building);
					}
				}
			}
			else
			{
				initiateIsoMapGuidance(building);
			}
		}

		private static void initiateIsoMapGuidance(BuildingGVO building)
		{
			BuildingDefinitionVO buildingDefinitionVO = GameSettingsVO.getBuildingDefinitionVO(building.name);
			if (buildingDefinitionVO.depositType != null)
			{
				// The scan runs in list order and the first suitable tile ends the method. A
				// deposit match therefore skips the pier fallback.
				for (int gridIndex = 0; gridIndex < isoDataMap.mIsoMap_list.Length; gridIndex++)
				{
					// The tile's index is its grid position.
					Deposit deposit = isoDataMap.isAtGridPosition(LevelEnumObjectType.DEPOSITS, gridIndex) as Deposit;
					IsoElement isoElement = isoDataMap.mIsoMap_list[gridIndex];

					if (deposit == null) continue;
					// Tiles with any nonzero fog border are excluded, along with blocked tiles and
					// deposits that are free, undefined or of another type.
					if (isoElement.mFogBorder != 0) continue;
					if (isoElement.isBlocked()) continue;
					if (deposit.getDepositType() == DepositType.Free) continue;
					if (deposit.getDepositType() == DepositType.Undefined) continue;
					if (deposit.getDepositType() != buildingDefinitionVO.depositType) continue;

					IslandRender.instance.gameInputState.center(isoElement.mPosX, isoElement.mPosY);

					return;
				}
			}

			// This is reached only when no deposit tile was centred.
			if (buildingDefinitionVO.shipSlotType == ShipSlotType.LOADING_SLOT)
			{
				// The first pier tile in list order is centred. With no pier, the camera does not
				// move.
				foreach (IsoElement isoElement in F.where(isoDataMap.mIsoMap_list,element => element.getFieldType() == FieldType.Pier))
				{   
					IslandRender.instance.gameInputState.center(isoElement.mPosX, isoElement.mPosY);

					return;
				}
			}
		}
	}
}
