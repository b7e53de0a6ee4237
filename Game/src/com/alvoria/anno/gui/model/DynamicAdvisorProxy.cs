/*
 * Keeps the dynamic advisor panels and help-text popups that the view shows. `advisors` holds
 * `DynamicAdvisorGVO` entries, one per group ID, and `mHelpTextList` holds `HelpTextGVO` entries
 * looked up by text ID. Calls from the game fill or empty these lists and then send named
 * notifications so the view redraws, while `AdvisorManager` handles map markers and reshowing
 * advisors. `mClosedAdvisors` remembers definitions the player dismissed so `updateAdvisor` can
 * skip them. That list is emptied when advisors are hidden, when the island changes, or when an
 * update gets through.
 */
using com.alvoria.anno.advisor;
using com.alvoria.anno.communication;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.userTrigger;
using flash;
using String = System.String;
using mx.collections;
using mx.core;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.alvoria.anno.gui.model
{
	public class DynamicAdvisorProxy : Proxy
	{
		public const string NAME = "DynamicAdvisorProxy";
		
		/// <summary>
		/// Set by the constructor, so `getInstance` returns null until a proxy is built and returns
		/// the most recently built one after that.
		/// </summary>
		private static DynamicAdvisorProxy mInstance;
		/// <summary>
		/// Holds the definitions the player dismissed through `okButtonPressed` or
		/// `closeButtonPressed`; `wasAdvisorClosedByClosedButton` scans it to suppress repeats.
		/// </summary>
		private Vector<AdvisorDefinition> mClosedAdvisors = new Vector<AdvisorDefinition>();
		private ArrayCollection mHelpTextList = new ArrayCollection(null);

		/// <summary>
		/// The base `Proxy` stores the new `ArrayList` as `data`, which the `advisors` property
		/// casts back.
		/// </summary>
		public DynamicAdvisorProxy() : base(NAME, new ArrayList(null))
		{
			mInstance = this;
		}
		
		public static DynamicAdvisorProxy getInstance()
		{
			return mInstance;
		}

		public virtual void forceEnableDynamicAdvisorByCheat(bool enabled)
		{
		}
		/// <summary>
		/// Does nothing while client settings are not loaded; otherwise it saves the flag and
		/// applies it at once through `updateAdvisorVisibility`.
		/// </summary>
		public virtual void forceEnableDynamicAdvisor(bool enabled)
		{
			if (@global.ui.mClientSettings == null)
			{
				return;
			}
			@global.ui.mClientSettings.dynamicAdvisor = enabled;
			this.updateAdvisorVisibility(enabled);
		}

		/// <summary>
		/// Reads the enabled state from `AdvisorManager`, where 1 means enabled, instead of taking
		/// a parameter. When disabled it clears the closed list, the map markers and the panel list
		/// before telling the view to close; otherwise it asks `AdvisorManager` to reshow every
		/// advisor.
		/// </summary>
		public virtual void checkAdvisor()
		{
			bool isAdvisorEnabled = false;
			isAdvisorEnabled = AdvisorManager.isAdvisorEnabled() == 1;
			if (!isAdvisorEnabled)
			{
				this.clearAdvisorCloseList();
				AdvisorManager.unMarkAllPositionsOnMap();
				this.advisors.removeAll();
				ApplicationFacade.sendNotification("CloseAdvisor", null, null);
			}
			else
			{
				AdvisorManager.reshowAllAdvisors();
			}
		}

		/// <summary>
		/// Does the same teardown as `checkAdvisor`, but it is driven by the given flag and also
		/// sends `DISABLE_DYNAMIC_ADVISOR_BLOCKING` through the client messages when turning off.
		/// </summary>
		public virtual void updateAdvisorVisibility(bool enabled)
		{
			if (!enabled)
			{
				this.clearAdvisorCloseList();
				AdvisorManager.unMarkAllPositionsOnMap();
				this.advisors.removeAll();
				ApplicationFacade.sendNotification("CloseAdvisor", null, null);
				@global.ui.mClientMessages.sendMessage(COMMAND.DISABLE_DYNAMIC_ADVISOR_BLOCKING, null);
			}
			else
			{
				AdvisorManager.reshowAllAdvisors();
			}
		}

		public ArrayList advisors
		{
			get { return data as ArrayList; }
		}
		
		public ArrayCollection helpTextList
		{
			get { return mHelpTextList; }
		}

		#region Advisor
		/// <summary>
		/// The guards run in order: missing settings, a disabled advisor, or a definition the
		/// player already closed (unless `_updateAlways` is set) each return with nothing changed.
		/// </summary>
		public virtual void updateAdvisor(AdvisorDefinition advisorDefinition, bool _updateAlways)
		{
			DynamicAdvisorGVO dynamicAdvisorGVO = null;
			if (@global.ui.mClientSettings == null)
			{
				return;
			}
			if (AdvisorManager.isAdvisorEnabled() != 1)
			{
				return;
			}
			if (!_updateAlways && this.wasAdvisorClosedByClosedButton(advisorDefinition))
			{
				return;
			}
			// Because the list is cleared here, a dismissal suppresses a definition only until the
			// next accepted update, after which it can show again.
			this.clearAdvisorCloseList();
			// There is one entry per group: a definition whose group ID already has an entry
			// overwrites that entry's fields instead of adding a panel.
			dynamicAdvisorGVO = this.findOrAddAdvisorGroup(advisorDefinition.mGroupID);
			dynamicAdvisorGVO.name = advisorDefinition.mText;
			dynamicAdvisorGVO.canBeMinimized = advisorDefinition.mCanBeMinimized;
			dynamicAdvisorGVO.hasOkButton = advisorDefinition.mHasOkButton;
			dynamicAdvisorGVO.hasGoToButton = advisorDefinition.mHasGotoButton;
			dynamicAdvisorGVO.hasCloseButton = advisorDefinition.mHasCloseButton;
			dynamicAdvisorGVO.groupID = advisorDefinition.mGroupID;
			dynamicAdvisorGVO.advisorPositionDefinition = advisorDefinition.mAdvisorPositionDefinition;
			dynamicAdvisorGVO.advisorDefinition = advisorDefinition;
			dynamicAdvisorGVO.windowPosition = advisorDefinition.mAdvisorWindowPosition;
			// A null quest giver falls back to a fixed default name.
			if (advisorDefinition.mQuestGiver == null)
			{
				dynamicAdvisorGVO.questGiver = "Lucius";
			}
			else
			{
				dynamicAdvisorGVO.questGiver = advisorDefinition.mQuestGiver;
			}
			// The notification is sent only after every field of the entry has been filled in.
			ApplicationFacade.sendNotification("UpdateAdvisor", dynamicAdvisorGVO, null);
		}
		public virtual void markAllPositionsOnMap(AdvisorDefinition advisorMarkerDefinition)
		{
			AdvisorManager.markAllPositionsOnMap(advisorMarkerDefinition);
		}

		public virtual void nextAdvisor()
		{
			ApplicationFacade.sendNotification("ShowNextAdvisor", null, null);
		}
		public virtual void previousAdvisor()
		{
			ApplicationFacade.sendNotification("ShowPreviousAdvisor", null, null);
		}
		/// <summary>
		/// Wipes all advisor state. The view is told to close only when
		/// `AdvisorManager.reshowAllAdvisors` returns false; otherwise the panels are left to that
		/// reshow.
		/// </summary>
		public virtual void islandWasChanged()
		{
			this.clearAdvisorCloseList();
			AdvisorManager.unMarkAllPositionsOnMap();
			this.advisors.removeAll();
			if (!AdvisorManager.reshowAllAdvisors())
			{
				ApplicationFacade.sendNotification("CloseAdvisor", null, null);
			}
		}
		/// <summary>
		/// Unlike the other teardowns, this keeps `mClosedAdvisors`, so dismissed definitions stay
		/// suppressed. It then reports a press of the `buttonDeleteBuilding` trigger to
		/// `UserTriggerController`.
		/// </summary>
		public virtual void closeAdvisorByQuest()
		{
			AdvisorManager.unMarkAllPositionsOnMap();
			this.advisors.removeAll();
			ApplicationFacade.sendNotification("CloseAdvisor", null, null);
			UserTriggerController.buttonPressed("buttonDeleteBuilding");
		}

		/// <summary>
		/// The entry is only checked for null; `AdvisorManager.gotoButtonPressed` takes no
		/// argument.
		/// </summary>
		public virtual void gotoButtonPressed(DynamicAdvisorGVO dynamicAdvisorGVO)
		{
			if (dynamicAdvisorGVO == null)
			{
				return;
			}
			
			AdvisorManager.gotoButtonPressed();
		}

		/// <summary>
		/// Stores the point of interest and the alignment on the entry itself. The notification
		/// carries no payload, so the new values exist only on the entry.
		/// </summary>
		public virtual void changePanelPosition(DynamicAdvisorGVO dynamicAdvisorGVO, double x, double y, int horizontalAlign, int verticalAlign)
		{
			dynamicAdvisorGVO.pointOfInterestXPos = x;
			dynamicAdvisorGVO.pointOfInterestYPos = y;
			dynamicAdvisorGVO.horizontalAlign = horizontalAlign;
			dynamicAdvisorGVO.verticalAlign = verticalAlign;
			ApplicationFacade.sendNotification("SetAdvisorPosition", null, null);
		}

		/// <summary>
		/// Closing is handled exactly like OK, so a closed definition is also recorded as
		/// dismissed.
		/// </summary>
		public virtual void closeButtonPressed(DynamicAdvisorGVO dynamicAdvisorGVO)
		{
			okButtonPressed(dynamicAdvisorGVO);
		}

		private void clearAdvisorCloseList()
		{
			mClosedAdvisors.Length = 0;
		}

		/// <summary>
		/// Returns true when the definition was already recorded and false when it was just added,
		/// so the list holds each definition once.
		/// </summary>
		private bool addAdvisorToClosedListIfNotAlreadyAdded(DynamicAdvisorGVO dynamicAdvisorGVO)
		{
			bool wasClosed = false;
			wasClosed = this.wasAdvisorClosedByClosedButton(dynamicAdvisorGVO.advisorDefinition);
			if (!wasClosed)
			{
				mClosedAdvisors.push(dynamicAdvisorGVO.advisorDefinition);
			}
			return wasClosed;
		}

		/// <summary>
		/// Scans the list in order, comparing each stored definition with `==` and stopping at the
		/// first match; an empty list yields false.
		/// </summary>
		public virtual bool wasAdvisorClosedByClosedButton(AdvisorDefinition _advisorDefinition)
		{
			bool wasClosed = false;
			AdvisorDefinition closeAdvisor = null;
			wasClosed = false;
			List<AdvisorDefinition>.Enumerator enumerator = flash.Object.GetForEachEnumerator<AdvisorDefinition>(this.mClosedAdvisors);
			while (flash.Object.GetValueFromEnumerator(ref enumerator, ref closeAdvisor))
			{
				if (closeAdvisor == _advisorDefinition)
				{
					wasClosed = true;
					break;
				}
			}
			return wasClosed;
		}

		/// <summary>
		/// Marks the entry as confirmed, records its definition as dismissed, drops it from the
		/// list, and clears the map markers once no panels remain.
		/// </summary>
		public virtual void okButtonPressed(DynamicAdvisorGVO _dynamicAdvisorGVO)
		{
			if (_dynamicAdvisorGVO != null)
			{
				_dynamicAdvisorGVO.okButtonHasBeenPressed = true;
			}
			this.addAdvisorToClosedListIfNotAlreadyAdded(_dynamicAdvisorGVO);
			this.advisors.removeItem(_dynamicAdvisorGVO);
			if (this.advisors.Length == 0)
			{
				AdvisorManager.unMarkAllPositionsOnMap();
			}
			ApplicationFacade.sendNotification("RemoveAdvisor", null, null);
		}

		/// <summary>
		/// Stepping `index` back after each removal keeps it on the element that shifted into the
		/// removed slot. Example: with [A(g1), B(g1), C(g2)] and g1, A is removed at 0 and index
		/// stays 0, then B is removed and index stays 0, then C is kept and the loop ends at 1.
		/// </summary>
		public virtual void removeAdvisorGroup(string _groupID)
		{
			Int32 index = 0;
			DynamicAdvisorGVO dynamicAdvisorGVO = null;
			index = 0;
			while (index < this.advisors.Length)
			{
				dynamicAdvisorGVO = this.advisors.source[index] as DynamicAdvisorGVO;
				if (dynamicAdvisorGVO.groupID == _groupID)
				{
					this.advisors.removeItem(dynamicAdvisorGVO);
					index--;
				}
				index++;
			}
			// Markers are cleared in both branches. When panels remain, `AdvisorManager` is asked
			// to reshow the remaining advisors instead of the view being told to remove them all.
			if (this.advisors.Length == 0)
			{
				AdvisorManager.unMarkAllPositionsOnMap();
				ApplicationFacade.sendNotification("RemoveAllAdvisors", null, null);
			}
			else
			{
				AdvisorManager.unMarkAllPositionsOnMap();
				AdvisorManager.reshowAllAdvisors();
			}
		}

		/// <summary>
		/// Returns the first entry whose `groupID` matches. Otherwise it appends a blank entry,
		/// announces `AddAdvisor`, and returns the entry for the caller to fill in.
		/// </summary>
		public virtual DynamicAdvisorGVO findOrAddAdvisorGroup(string _groupID)
		{
			DynamicAdvisorGVO dynamicAdvisorGVO = null;
			List<object>.Enumerator enumerator = flash.Object.GetForEachEnumerator(this.advisors.source);
			while (flash.Object.GetValueFromEnumerator(ref enumerator, ref dynamicAdvisorGVO))
			{
				if (dynamicAdvisorGVO.groupID == _groupID)
				{
					return dynamicAdvisorGVO;
				}
			}
			dynamicAdvisorGVO = new DynamicAdvisorGVO();
			this.advisors.addItem(dynamicAdvisorGVO);
			ApplicationFacade.sendNotification("AddAdvisor", null, null);
			return dynamicAdvisorGVO;
		}
		#endregion

		#region HelpText
		public virtual void closeAllHelpTexts()
		{
			mHelpTextList.removeAll();
		}
		/// <summary>
		/// Appends without checking for an existing `textId`, so duplicates are possible and later
		/// lookups see only the first one.
		/// </summary>
		public virtual void addHelpText(String textId, UIComponent reference = null, uint horizontalAlign = 0, uint verticalAlign = 0, double x = 0, double y = 0)
		{
			mHelpTextList.addItem(new HelpTextGVO(textId, reference, horizontalAlign, verticalAlign, x, y));
		}
		/// <summary>
		/// Does nothing when no help text has this ID.
		/// </summary>
		public virtual void updateHelpTextPosition(String textId, UIComponent reference = null, uint horizontalAlign = 0, uint verticalAlign = 0, double x = 0, double y = 0)
		{
			HelpTextGVO helpTextGvo = null;
			helpTextGvo = findHelpText(textId);
			if (helpTextGvo != null)
			{
				helpTextGvo.update(reference, horizontalAlign, verticalAlign, x, y);
			}
		}
		/// <summary>
		/// Removes only the first match and reports whether one was found.
		/// </summary>
		public virtual bool closeHelpText(String textId)
		{
			HelpTextGVO helpTextGvo = null;
			helpTextGvo = findHelpText(textId);
			if (helpTextGvo != null)
			{
				mHelpTextList.removeItemAt(mHelpTextList.getItemIndex(helpTextGvo));
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns the first entry with the given `textId`, or null when there is none.
		/// </summary>
		public virtual HelpTextGVO findHelpText(String textId)
		{
			HelpTextGVO helpTextGVO = null;
			List<object>.Enumerator enumerator = flash.Object.GetForEachEnumerator(mHelpTextList);
			while (flash.Object.GetValueFromEnumerator(ref enumerator, ref helpTextGVO))
			{
				if (helpTextGVO.textId == textId)
				{
					return helpTextGVO;
				}
			}
			return null;
		}
		/// <summary>
		/// The text and the duration, 6000 unless given, travel together in one
		/// `ChapterOnScreenTextGVO` payload.
		/// </summary>
		public virtual void showOnScreenChapterText(string text, int duration = 6000)
		{
			this.sendNotification("ShowChapterOnScreenText", new ChapterOnScreenTextGVO(text, duration));
		}
		#endregion
	}
}
