/*
 * Shows configured events one at a time once global player data is ready. Each requestShow call
 * advances mProcessedEventIdx to the next entry that shouldShowEvent accepts and requests
 * EVENT_SCREEN with it. When no entry is left, the current time is saved as the last show date and
 * the view is destroyed. Zoom is disabled while the screen is shown and re-enabled on hide.
 */
using AOT.Gui;
using AOT.SaveSystem;
using com.alvoria.anno.gui.view;
using RalroTix.Gui;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
namespace AOT.Mediators
{
	public class EventScreenMediator : UiMediator
	{
		public const string NAME = "EventScreenMediator";
		private SaveSystemProxy mSaveSystemProxy;
		/// <summary>
		/// Index of the last event examined. It is -1 before the first one and reset on each
		/// GlobalPlayerDataInitialized.
		/// </summary>
		private int mProcessedEventIdx;
		public EventScreenMediator() : base("EventScreenMediator", new List<string>
		{
			"GlobalPlayerDataInitialized"
		})
		{
		}
		private EventScreenView view
		{
			get
			{
				return (EventScreenView)this.viewComponent;
			}
		}
		private SaveSystemProxy saveSystemProxy
		{
			get
			{
				if (this.mSaveSystemProxy == null)
				{
					this.mSaveSystemProxy = (base.retrieveProxy("SaveSystemProxy") as SaveSystemProxy);
				}
				return this.mSaveSystemProxy;
			}
		}
		public override void handleNotification(INotification n)
		{
			base.handleNotification(n);
			if (n.name == "GlobalPlayerDataInitialized")
			{
				this.mProcessedEventIdx = -1;
				this.requestShow();
			}
		}
		private EventConfigEntry getNextEventConfigEntry()
		{
			EventConfigEntry eventConfigEntry = null;
			List<EventConfigEntry> events = GameConfiguration.get().events;
			if (events != null)
			{
				// The index advances before each read, so the walk resumes after the last returned
				// entry. For example, with three events where only index 2 passes, one call steps
				// through 0, 1 and 2 and returns entry 2; the next call moves to 3 and returns
				// null.
				while (eventConfigEntry == null && this.mProcessedEventIdx < events.Count)
				{
					this.mProcessedEventIdx++;
					if (this.mProcessedEventIdx < events.Count)
					{
						eventConfigEntry = events[this.mProcessedEventIdx];
						if (!this.shouldShowEvent(eventConfigEntry))
						{
							eventConfigEntry = null;
						}
					}
				}
			}
			return eventConfigEntry;
		}
		public bool shouldShowEvent(EventConfigEntry eventConfigEntry)
		{
			bool result = false;
			if (eventConfigEntry != null && eventConfigEntry.hasStartDate())
			{
				DateTime utcNow = DateTime.UtcNow;
				DateTime endDate = eventConfigEntry.getEndDate();
				result = true;
				// Entries without a start date never get here. After the end date, with
				// DaysForEndMessage 3: an end 2.5 days ago keeps the entry only if the screen was
				// already shown at or after the event's start, while an end 3.5 days ago drops it.
				// A negative DaysForEndMessage skips this check.
				if (result && utcNow > endDate)
				{
					int daysForEndMessage = eventConfigEntry.DaysForEndMessage;
					if (daysForEndMessage >= 0)
					{
						double totalDays = (utcNow - endDate).TotalDays;
						if (totalDays > daysForEndMessage)
						{
							result = false;
						}
						else if (totalDays >= 0.0)
						{
							DateTime lastEventScreenShowDateUtc = this.saveSystemProxy.playerData.lastEventScreenShowDateUtc;
							if (lastEventScreenShowDateUtc == default(DateTime) || lastEventScreenShowDateUtc < eventConfigEntry.getStartDate())
							{
								result = false;
							}
						}
					}
				}
				if (result)
				{
					DateTime lastEventScreenShowDateUtc = this.saveSystemProxy.playerData.lastEventScreenShowDateUtc;
					// With a stored date, the screen reappears only when that date falls on a
					// different day of the year than now, or lies more than a day after now, and
					// only if it is not after the end date. For example, if it was last shown on
					// day 40 in the morning, a check that same evening fails and one on day 41
					// passes.
					if (lastEventScreenShowDateUtc != default(DateTime))
					{
						TimeSpan timeSpan = lastEventScreenShowDateUtc - utcNow;
						result = (timeSpan.TotalDays > 1.0 || utcNow.DayOfYear != lastEventScreenShowDateUtc.DayOfYear);
						result = (result && (endDate - lastEventScreenShowDateUtc).TotalDays >= 0.0);
					}
				}
				if (result)
				{
					// The phase picks which text set must exist in the current language:
					// announcement texts before the start, running texts before the end, and end
					// texts after it.
					string currentLanguage = LocaManager.instance.currentLanguage;
					if (utcNow < eventConfigEntry.getStartDate())
					{
						result = eventConfigEntry.hasAnouncementTexts(currentLanguage);
					}
					else if (utcNow < endDate)
					{
						result = eventConfigEntry.hasRunningTexts(currentLanguage);
					}
					else
					{
						result = eventConfigEntry.hasEndTexts(currentLanguage);
					}
				}
			}
			return result;
		}
		public void requestShow()
		{
			EventConfigEntry nextEventConfigEntry = this.getNextEventConfigEntry();
			if (nextEventConfigEntry != null)
			{
				UiViewExtensions.requestShow(UiView.EVENT_SCREEN, nextEventConfigEntry);
			}
			else
			{
				this.saveDate();
				this.view.destroyView();
			}
		}
		protected override void handleUiNotification(UiNotification n)
		{
			UiNotification.Type type = n.type;
			if (type != UiNotification.Type.SHOW)
			{
				if (type == UiNotification.Type.HIDE)
				{
					InputGameInterface.enableZoom = true;
					this.view.hide();
				}
			}
			else
			{
				InputGameInterface.enableZoom = false;
				this.showView(n);
			}
		}
		private void showView(UiNotification n)
		{
			if (n.data != null)
			{
				this.view.eventConfigEntry = (EventConfigEntry)n.data;
				this.view.show();
			}
		}
		private void saveDate()
		{
			this.saveSystemProxy.playerData.lastEventScreenShowDateUtc = DateTime.UtcNow;
			this.saveSystemProxy.save();
		}
	}
}
