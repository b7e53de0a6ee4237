/*
 * PureMVC mediator that reacts to panel and achievement notifications and shows advisor alerts. A
 * ViewPanel notification re-sends the panel's own notification from a coroutine. Achievement
 * notifications clear dynamic advisor blocking for one specific misc achievement. showAdvisor
 * turns a title, text and flag value into an OK, OK/cancel or yes/no alert, or skips the alert for
 * building commands and ignored titles. A static slot carries the building being moved from
 * showAdvisor to the answer, so an OK can restore it.
 */
using AOT;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno.achievement;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.settings;
using flash;
using flash.display;
using RalroTix;
using RalroTix.Gui;
using PureMVC.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.alvoria.anno.enums;
using com.alvoria.anno.go;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.npc;
using com.alvoria.anno.quest;
using AchievementType = com.alvoria.anno.achievement.AchievementType;
using Array = System.Array;
using com.alvoria.anno.GraphicStreaming;
using com.alvoria.anno.island;

namespace com.alvoria.anno.gui.view {
	
	public class GameMediator : BaseMediator {

		/// <summary>
		/// Registers interest in these five names; handleNotification acts only on the three it has
		/// cases for, and the rest pass through the switch with no effect.
		/// </summary>
		public GameMediator() : base(new string[] { "AchievementGained", "AchievementListChanged", "ChapterUp", "ViewPanel", "GAME_ERROR" }) {
			base.name = GameMediator.NAME;
		}

		public override void handleNotification(INotification n) {
			switch (n.name) {
				case "ViewPanel":
					// delayedNotification yields once before sending, so the panel notification
					// goes out on a later resume, not inside this handler.
					E.startCoroutine(GameMediator.delayedNotification((PanelGVO)n.body));
					break;
				case "AchievementGained":
					GameMediator.checkAchievement(n.getBody() as IAnnoAchievement);
					break;
				case "AchievementListChanged":
					// Every element of the body must be an AchievementVO, because the foreach
					// casts each one.
					foreach (AchievementVO achievementVO in (Vector<ComponentVO>)n.getBody()) {
						GameMediator.checkAchievement(achievementVO);
					}
					break;
			}
		}

		private static IEnumerator delayedNotification(PanelGVO panel) {
			yield return null;
			ApplicationFacade.sendNotification(panel.notificationName, panel.notificationVo, null);
			yield break;
		}

		private static void checkAchievement(IAnnoAchievement achievement) {
			// Only a MISC_VALUE achievement named BlockingDeactivated clears
			// dynamicAdvisorBlocking, and only when client settings exist.
			if (achievement.type == AchievementType.MISC_VALUE && achievement.name == "BlockingDeactivated" && GameMediator.clientSettings != null) {
				GameMediator.clientSettings.dynamicAdvisorBlocking = false;
			}
		}

		private static ClientSettingsVO clientSettings {
			get {
				return @global.ui.mClientSettings;
			}
		}

		public static void showAdvisor(string title = "", string text = "", uint flags = 4U, Delegate handler = null, string buttonConfirm = "", string buttonRefuse = "") {
			// Caching comes first so that even the skip branch below, which answers at once, can
			// restore the moving building.
			cacheCurrentMovingBuildingIfCalledFromBuildingController(handler);

			// handleBuildingCommands aborts placement as a side effect; with the short-circuit,
			// the ignore list is checked only for other titles. A skipped title gets code 4 (OK)
			// immediately and shows no dialog.
			if (handleBuildingCommands(title) || Array.IndexOf<string>(sAdvisorTitlesToIgnore, title) >= 0) {
				invokeHandler(handler, 4U);
				return;
			}

			// A storage-full title also sends RefreshInventory, and the dialog is still shown.
			handleStorageFullCommand(title);
			AlertType alertTypeFrom = getAlertTypeFrom(flags);
			
			showDialog(title.asLocalizedLabel(), text.asLocalizedLabel(), alertTypeFrom, handler, buttonConfirm, buttonRefuse);
		}

		public static void showAdvisorWithGVO(AdvisorGVO advisorData) {
		}

		/// <summary>
		/// Exact values only, not bit tests: 3 is YES_NO, 4 is OK, 12 is OK_CANCEL, and any other
		/// value such as 7 is UNKNOWN.
		/// </summary>
		private static AlertType getAlertTypeFrom(uint flags) {
			switch (flags) {
				case 3U:
					return GameMediator.AlertType.YES_NO;
				case 4U:
					return GameMediator.AlertType.OK;
				case 12U:
					return GameMediator.AlertType.OK_CANCEL;
				default:
					return GameMediator.AlertType.UNKNOWN;
			}
		}
		/// <summary>
		/// Only OK_CANCEL gets a second label; makeOkCancelData reads index 1 and is reached only
		/// with that type.
		/// </summary>
		private static string[] alertTypeToButtonStrings(AlertType alert) {
			if (alert == GameMediator.AlertType.OK_CANCEL) {
				return new string[] {
					AlertBaseMediator.ok,
					AlertBaseMediator.cancel
				};
			}
			return new string[] {
				AlertBaseMediator.ok
			};
		}
		private static void showDialog(string title, string text, AlertType type, Delegate handler, string buttonConfirm, string buttonRefuse) {
			// The advisor view is hidden before any alert is requested.
			UiViewExtensions.tryHideRequest(UiView.ANNO_ADVISOR);
			// UNKNOWN has no case, so no alert appears and the handler is never called.
			switch (type) {
				case GameMediator.AlertType.OK:
					UiViewExtensions.requestShow(UiView.ANNO_ALERT_OK, GameMediator.makeOkData(title, text, type, handler, buttonConfirm));
					break;
				case GameMediator.AlertType.OK_CANCEL:
					UiViewExtensions.requestShow(UiView.ANNO_ALERT_OK_CANCEL, GameMediator.makeOkCancelData(title, text, type, handler, buttonConfirm, buttonRefuse));
					break;
				case GameMediator.AlertType.YES_NO:
					UiViewExtensions.requestShow(UiView.ANNO_ALERT_QUESTION, GameMediator.makeQuestionData(title, text, handler, buttonConfirm, buttonRefuse));
					break;
			}
		}
		private static AlertScreenOkData makeOkData(string title, string text, AlertType type, Delegate handler, string buttonConfirm) {
			string confirmLabel = buttonConfirm;
			if (E.isNullOrEmpty(buttonConfirm)) {
				confirmLabel = GameMediator.alertTypeToButtonStrings(type)[0];
			}
			// The confirm callback ignores its arguments and always reports 4.
			return new AlertScreenOkData(title, text, confirmLabel, delegate (string s, GameObject go) {
				GameMediator.invokeHandler(handler, 4U);
			});
		}
		private static AlertScreenOkCancelData makeOkCancelData(string title, string text, AlertType type, Delegate handler, string buttonConfirm, string buttonRefuse) {
			string[] defaultLabels = GameMediator.alertTypeToButtonStrings(type);
			string okConfirm = E.isNullOrEmpty(buttonConfirm) ? defaultLabels[0] : buttonConfirm;
			string okCancel = E.isNullOrEmpty(buttonRefuse) ? defaultLabels[1] : buttonRefuse;
			// Only one callback is supplied, and it reports 4.
			return new AlertScreenOkCancelData(title, text, okConfirm, okCancel, delegate (string s, GameObject go) {
				GameMediator.invokeHandler(handler, 4U);
			}, null, false);
		}
		private static AlertScreenQuestionData makeQuestionData(string title, string text, Delegate handler, string buttonYes, string buttonNo) {
			string yesLabel = E.isNullOrEmpty(buttonYes) ? AlertBaseMediator.ok : buttonYes;
			string noLabel = E.isNullOrEmpty(buttonNo) ? AlertBaseMediator.cancel : buttonNo;
			// The two callbacks report 1 and 2, which together make up the YES_NO flag value 3.
			// Labels fall back to the generic ok and cancel strings.
			return new AlertScreenQuestionData(title, text, yesLabel, noLabel, null, delegate (string s, GameObject go) {
				GameMediator.invokeHandler(handler, 1U);
			}, delegate (string s, GameObject go) {
				GameMediator.invokeHandler(handler, 2U);
			});
		}
		/// <summary>
		/// Takes and clears the cached building before anything else, so it never carries over to
		/// the next advisor. Action&lt;uint&gt; handlers are called directly. Only
		/// AlertDataFunction handlers get the building restored before the call. Any other delegate
		/// goes through DynamicInvoke with the code as its single argument, so it must accept
		/// exactly one uint.
		/// </summary>
		private static void invokeHandler(Delegate handler, uint code) {
			Building cachedMovingBuildingAndClearIt = GameMediator.getCachedMovingBuildingAndClearIt();
			if (handler == null) {
				return;
			}
			Action<uint> action = handler as Action<uint>;
			if (action != null) {
				action(code);
				return;
			}
			AlertDataFunction alertDataFunction = handler as AlertDataFunction;
			if (alertDataFunction != null) {
				GameMediator.restoreCurrentMovingBuildingIfOkHasBeenPressed(code, cachedMovingBuildingAndClearIt);
				alertDataFunction(code);
				return;
			}
			handler.DynamicInvoke(new object[] { code });
		}

		/// <summary>
		/// Always shows an OK alert with no callback, even for titles showAdvisor would skip. It
		/// still aborts placement for the building command titles.
		/// </summary>
		public static void forceAdvisor(string title, string text, uint flags = 4U) {
			AlertScreenOkData data = new AlertScreenOkData(title.asLocalizedLabel(), text.asLocalizedLabel(), AlertBaseMediator.ok, null);
			UiViewExtensions.requestShow(UiView.ANNO_ALERT_OK, data);
			handleBuildingCommands(title);
		}

		private static bool handleBuildingCommands(string title) {
			if (title == COMMAND.SET_BUILDING.name || title == COMMAND.MOVE_BUILDING.name) {
				islandRenderMediator.abortPlaceBuilding(null);
				return true;
			}
			return false;
		}

		private static IslandRenderMediator islandRenderMediator {
			get {
				// Looked up by name from the facade on every access rather than held.
				return (IslandRenderMediator)GameMediator.retrieveMediator("IslandRenderMediator");
			}
		}

		private static IMediator retrieveMediator(string mediatorName) {
			return ApplicationFacade.instance.retrieveMediator(mediatorName);
		}

		private static void handleStorageFullCommand(string title) {
			if (title == STORAGE_FULL_TITLE) {
                ApplicationFacade.instance.sendNotification("RefreshInventory");
			}
		}

		private const string STORAGE_FULL_TITLE = "ItemApplianceStorageFullTitel";

		private const string NO_MARKET_PLACE = "AdvisorTitleNoMarketplace";

		private const string DELETE_BUILDING = "AdvisorDeleteBuildingTitle";

		public const string NAME = "GameMediator";

		/// <summary>
		/// A title in this list makes showAdvisor skip the dialog and report 4 at once.
		/// </summary>
		private static readonly string[] sAdvisorTitlesToIgnore = new string[] {
			"AdvisorTitleNoMarketplace",
			"AdvisorDeleteBuildingTitle"
		};

		/// <summary>
		/// One slot shared by all calls: showAdvisor fills it, and invokeHandler reads and clears
		/// it. A second showAdvisor before the first is answered overwrites it.
		/// </summary>
		private static Building sCachedCurrentMovingBuilding;

		private static Building currentMovingBuilding {
			get {
				return @global.ui.mBuildingController.mCurrentMovingBuilding;
			}
			set {
				@global.ui.mBuildingController.mCurrentMovingBuilding = value;
			}
		}

		/// <summary>
		/// Only AlertDataFunction handlers cache the building; any other handler empties the slot.
		/// </summary>
		private static void cacheCurrentMovingBuildingIfCalledFromBuildingController(Delegate handler) {
			if (handler is AlertDataFunction) {
				sCachedCurrentMovingBuilding = currentMovingBuilding;
			} else {
				sCachedCurrentMovingBuilding = null;
			}
		}

		private static Building getCachedMovingBuildingAndClearIt() {
			Building building = sCachedCurrentMovingBuilding;
			sCachedCurrentMovingBuilding = null;
			return building;
		}

		private static void restoreCurrentMovingBuildingIfOkHasBeenPressed(uint code, Building building) {
			// Code 4 passes this test; the question codes 1 and 2 do not, so yes/no answers never
			// restore.
			bool isOkHasBeenPressed = (code & 4u) != 0;
			bool isCurrentMovingBuildingNotSet = currentMovingBuilding == null;
			bool hasBuildingToRestore = building != null;

			// Restores only when OK was pressed, nothing is moving now, and a building was cached.
			// It then re-marks influenced landscapes for that building in erase mode.
			if (isOkHasBeenPressed && isCurrentMovingBuildingNotSet && hasBuildingToRestore) {
				currentMovingBuilding = building;

				@global.ui.mMarkInfluences.markAllInfluencedLandscapesSetOrEraseBuilding(building, INFLUENCEAREA_MODE.PLAYER_HAS_ERASED_A_BUILDING);
			}
		}
		
		/// <summary>
		/// Numeric values are unrelated to the flag values; getAlertTypeFrom does the mapping.
		/// </summary>
		private enum AlertType {
			UNKNOWN,
			YES_NO,
			OK,
			OK_CANCEL
		}
	}
}
