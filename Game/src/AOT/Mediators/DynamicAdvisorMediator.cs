/*
 * Shows the dynamic advisor screen for the selected quest and keeps a list of advisor entries
 * built from DynamicAdvisorProxy data. Every notification goes through mNotificationProcessor to
 * handleAdvisorNotification, which selects, updates, removes or closes advisors. Showing an
 * advisor sets the list's actual id, builds the display and requests the screen, and the UI SHOW
 * path then shows the view only if canShowAdvisor allows. mHasAdvisorForQuest, mSelectedAdvisorId
 * and the actual id are the state these steps share.
 */
using AOT.Gui;
using AOT.SaveSystem;
using com.alvoria.anno.advisor;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.quest;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Logging;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;
using String = System.String;
namespace AOT.Mediators
{
	public class DynamicAdvisorMediator : UiMediator
	{
		/// <summary>
		/// One advisor as the screen knows it. gvo is fixed at creation, while update can overwrite
		/// name and hasOkButton. ToString gives, for example, "a7 Guide ok:1".
		/// </summary>
		public class AdvisorInfo
		{
			internal DynamicAdvisorGVO gvo;
			internal readonly string id;
			internal string name;
			internal bool hasOkButton;
			internal AdvisorInfo(DynamicAdvisorGVO anGvo, string anId, string aName, bool aHasOkButton)
			{
				this.gvo = anGvo;
				this.id = anId;
				this.name = aName;
				this.hasOkButton = aHasOkButton;
			}
			internal DynamicAdvisorMediator.AdvisorInfo update(string aName, bool aHasOkButton)
			{
				this.name = aName;
				this.hasOkButton = aHasOkButton;
				return this;
			}
			public override string ToString()
			{
				return string.Format("{0} {1} ok:{2}", this.id, this.name, AdvisorInfo.asDigit(this.hasOkButton));
			}
			private static string asDigit(bool b)
			{
				return b ? "1" : "0";
			}
		}
		/// <summary>
		/// Both adding paths search by id before adding. mActualID holds the id of the advisor last
		/// shown and survives clear().
		/// </summary>
		private class AdvisorInfoList
		{
			private string mActualID;
			private readonly List<DynamicAdvisorMediator.AdvisorInfo> mAdvisorInfos;
			public AdvisorInfoList()
			{
				this.mAdvisorInfos = new List<DynamicAdvisorMediator.AdvisorInfo>();
			}
			internal DynamicAdvisorMediator.AdvisorInfo addOrUpdate(DynamicAdvisorGVO gvo)
			{
				return this.addOrUpdate(gvo, gvo.advisorID, gvo.name, gvo.hasOkButton);
			}
			private DynamicAdvisorMediator.AdvisorInfo addOrUpdate(DynamicAdvisorGVO gvo, string id, string name, bool hasOkButton)
			{
				DynamicAdvisorMediator.AdvisorInfo advisorInfo = this.search(id);
				return (advisorInfo != null) ? advisorInfo.update(name, hasOkButton) : this.add(gvo, id, name, hasOkButton);
			}
			internal void remove(string id)
			{
				// The actual id is reset only when an entry was removed and that entry was the
				// actual one.
				if (F.removeFirst<DynamicAdvisorMediator.AdvisorInfo>(this.mAdvisorInfos, (DynamicAdvisorMediator.AdvisorInfo advisor) => advisor.id == id) && id == this.mActualID)
				{
					this.mActualID = default(string);
				}
			}
			/// <summary>
			/// On a miss, the first proxy GVO whose hasAdvisorID accepts id is added, and the new
			/// entry takes gvo.advisorID as its id. Null is returned when no proxy GVO matches.
			/// </summary>
			internal DynamicAdvisorMediator.AdvisorInfo getOrAddFromProxy(string id)
			{
				DynamicAdvisorMediator.AdvisorInfo advisorInfo = this.search(id);
				if (advisorInfo == null)
				{
					foreach (DynamicAdvisorGVO gvo in DynamicAdvisorMediator.dynamicAdvisorProxy.advisors.getInternalList())
					{
						if (gvo.hasAdvisorID(id))
						{
							return this.add(gvo);
						}
					}
				}
				return advisorInfo;
			}
			public DynamicAdvisorMediator.AdvisorInfo search(string id)
			{
				return F.firstOrDefault<DynamicAdvisorMediator.AdvisorInfo>(this.mAdvisorInfos, (DynamicAdvisorMediator.AdvisorInfo advisor) => advisor.id == id);
			}
			private DynamicAdvisorMediator.AdvisorInfo add(DynamicAdvisorGVO gvo)
			{
				return this.add(gvo, gvo.advisorID, gvo.name, gvo.hasOkButton);
			}
			private DynamicAdvisorMediator.AdvisorInfo add(DynamicAdvisorGVO gvo, string id, string name, bool hasOkButton)
			{
				DynamicAdvisorMediator.AdvisorInfo advisorInfo = new DynamicAdvisorMediator.AdvisorInfo(gvo, id, name, hasOkButton);
				this.mAdvisorInfos.Add(advisorInfo);
				return advisorInfo;
			}
			/// <summary>
			/// Resolves the stored id through getOrAddFromProxy, so reading it can add an entry,
			/// for example after clear() emptied the list but kept mActualID. Returns string.Empty
			/// when no id is set or nothing resolves.
			/// </summary>
			internal string getActualID()
			{
				if (E.hasChars(this.mActualID))
				{
					DynamicAdvisorMediator.AdvisorInfo advisorInfo = this.getOrAddFromProxy(this.mActualID);
					if (advisorInfo != null)
					{
						return advisorInfo.id;
					}
				}
				return string.Empty;
			}
			internal void setActual(string id)
			{
				this.mActualID = id;
			}
			internal void clear()
			{
				this.mAdvisorInfos.Clear();
			}
		}
		public const string NAME = "DynamicAdvisorMediator";
		private const UiView DYNAMIC_ADVISOR_SCREEN = UiView.DYNAMIC_ADVISOR_SCREEN;
		/// <summary>
		/// Ordinals compared against a quest's lastQuestMode; only quests in these modes may show
		/// an advisor.
		/// </summary>
		private static readonly int[] ALLOWED_ADVISOR_QUEST_STATES = new int[]
		{
			State.RUNNING.ordinal,
			State.SHOW_DESCRIPTION.ordinal
		};
		private bool mHasAdvisorForQuest;
		/// <summary>
		/// handleNotification only schedules each notification here. handleAdvisorNotification,
		/// given at construction, is the action that handles it, including the base handler call.
		/// </summary>
		private readonly ItemProcessor<INotification> mNotificationProcessor;
		private readonly DynamicAdvisorMediator.AdvisorInfoList mAdvisors = new DynamicAdvisorMediator.AdvisorInfoList();
		private string mSelectedAdvisorId;
		public string actualAdvisorID
		{
			get
			{
				return this.mAdvisors.getActualID();
			}
		}
		private DynamicAdvisorView view
		{
			get
			{
				return this.viewComponent as DynamicAdvisorView;
			}
		}
		private static DynamicAdvisorProxy dynamicAdvisorProxy
		{
			get
			{
				return ApplicationFacade.instance.retrieveProxy("DynamicAdvisorProxy") as DynamicAdvisorProxy;
			}
		}
		public DynamicAdvisorMediator() : base("DynamicAdvisorMediator", new List<string>
		{
			"ISLAND_LOADED",
			"QuestSelected",
			"QuestSelectedQuestlist",
			"QuestRemoved",
			"UpdateAdvisor",
			"HIGHLIGHT_UPDATE_DYNAMIC_ADVISOR_TEXT",
			"HIGHLIGHT_FINISH",
			"REPOSITION_DYNAMIC_ADVISOR",
			"CLOSE_DYNAMIC_ADVISOR_FOR_CURRENT_QUEST",
			"CloseAdvisor",
			"TEARDOWN"
		})
		{
			this.mNotificationProcessor = new ItemProcessor<INotification>(new Action<INotification>(this.handleAdvisorNotification));
		}
		public override void onRegister()
		{
			base.onRegister();
			this.view.hide();
		}
		public override void handleNotification(INotification n)
		{
			this.mNotificationProcessor.schedule(n);
		}
		private void handleAdvisorNotification(INotification n)
		{
			base.handleNotification(n);
			string name = n.name;
			if (name == "ISLAND_LOADED")
			{
				// Re-applies the saved showDynamicAdvisor option to the proxy on each island load.
				DynamicAdvisorMediator.dynamicAdvisorProxy.forceEnableDynamicAdvisor(DynamicAdvisorMediator.hasDynamicAdvisorOption());
				return;
			}
			if (name == "QuestSelected" || name == "QuestSelectedQuestlist")
			{
				// The headline is reset and the highlight-chain flag cleared before the new
				// quest's advisor is chosen.
				this.view.adviseLabelHeadline.text = "...";
				this.view.hasHighlightChain = false;
				this.selectAdvisor(n.body as QuestGVO);
				return;
			}
			if (name == "UpdateAdvisor")
			{
				this.updateAdvisor(n.body as DynamicAdvisorGVO);
				return;
			}
			if (name == "HIGHLIGHT_UPDATE_DYNAMIC_ADVISOR_TEXT")
			{
				this.view.hasHighlightChain = true;
				this.updateAdvisorText(n.body as string);
				return;
			}
			if (name == "QuestRemoved")
			{
				this.removeAdvisor((QuestGVO)n.body);
				return;
			}
			if (name == "TEARDOWN")
			{
				this.mAdvisors.clear();
				return;
			}
			if (name == "REPOSITION_DYNAMIC_ADVISOR")
			{
				// The body must be a boxed Vector2; anything else throws on unboxing.
				this.view.rootLocalPosition = (Vector2)n.body;
				return;
			}
			if (name != "HIGHLIGHT_FINISH")
			{
				if (name != "CLOSE_DYNAMIC_ADVISOR_FOR_CURRENT_QUEST" && name != "CloseAdvisor")
				{
					return;
				}
				this.closeAdvisorForQuest();
				return;
			}
			else
			{
				this.handleHighlightFinish(n.body as QuestGVO);
				return;
			}
		}
		protected override void handleUiNotification(UiNotification n)
		{
			UiNotification.Type type = n.type;
			if (type != UiNotification.Type.SHOW)
			{
				if (type == UiNotification.Type.HIDE)
				{
					this.view.hide();
				}
			}
			else if (this.canShowAdvisor())
			{
				this.view.show();
			}
			else
			{
				this.view.hide();
			}
		}
		public bool isAdvisorExpanded()
		{
			return this.view.expander.isExpanded();
		}
		/// <summary>
		/// All three conditions must hold: the saved option is on, the current quest has an
		/// advisor, and the screen is part of the current layout. Otherwise SHOW hides the view.
		/// </summary>
		private bool canShowAdvisor()
		{
			return DynamicAdvisorMediator.hasDynamicAdvisorOption() && this.mHasAdvisorForQuest && UiViewExtensions.isInCurrentLayout(UiView.DYNAMIC_ADVISOR_SCREEN);
		}
		private static bool hasDynamicAdvisorOption()
		{
			return ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy").options.showDynamicAdvisor;
		}
		private void selectAdvisor(QuestGVO quest)
		{
			// The selected id is cleared first, then set from any non-null quest, even one without
			// an allowed advisor, so a later UpdateAdvisor for that id still shows it. A null
			// quest leaves mHasAdvisorForQuest unchanged but hides the view.
			this.mSelectedAdvisorId = default(string);
			DynamicAdvisorMediator.AdvisorInfo advisorInfo = null;
			if (quest != null)
			{
				this.mSelectedAdvisorId = quest.advisorID;
				this.mHasAdvisorForQuest = DynamicAdvisorMediator.hasAdvisorForQuest(quest);
				if (this.mHasAdvisorForQuest)
				{
					DynamicAdvisorMediator.log("selectAdvisor", quest.advisorID, quest);
					advisorInfo = this.mAdvisors.getOrAddFromProxy(quest.advisorID);
				}
			}
			if (advisorInfo != null)
			{
				this.showAdvisor(advisorInfo);
			}
			else
			{
				this.view.hide();
			}
		}
		private static bool hasAdvisorForQuest(QuestGVO quest)
		{
			// Requires a quest mode of RUNNING or SHOW_DESCRIPTION and an advisor id that passes
			// E.hasChars. A quest in any other mode gets no advisor.
			return F.contains<int>(DynamicAdvisorMediator.ALLOWED_ADVISOR_QUEST_STATES, quest.lastQuestMode, Comparers.INT) && E.hasChars(quest.advisorID);
		}
		private void updateAdvisorText(string key)
		{
			if (E.hasChars(key))
			{
				DynamicAdvisorMediator.log("updateAdvisorText", key, null);
				this.view.updateDynamicAdvisorTextFromHighlightChain(key);
				UiViewExtensions.show(UiView.DYNAMIC_ADVISOR_SCREEN, null);
			}
		}
		private void updateAdvisor(DynamicAdvisorGVO gvo)
		{
			// The proxy lookup runs first, so an advisor the proxy knows is added with the proxy's
			// GVO. addOrUpdate then overwrites that entry's name and ok flag from the incoming
			// gvo, or adds the incoming gvo when the proxy had none. The map markers use the
			// stored entry's gvo, which may be the proxy one.
			this.mAdvisors.getOrAddFromProxy(gvo.advisorID);
			DynamicAdvisorMediator.AdvisorInfo advisorInfo = this.mAdvisors.addOrUpdate(gvo);
			DynamicAdvisorMediator.log("updateAdvisor", advisorInfo.id, null);
			if (this.mSelectedAdvisorId == advisorInfo.id)
			{
				this.showAdvisor(advisorInfo);
			}
			AdvisorManager.markAllPositionsOnMap(advisorInfo.gvo.advisorDefinition);
		}
		private void showAdvisor(DynamicAdvisorMediator.AdvisorInfo advisor)
		{
			DynamicAdvisorMediator.log("showAdvisor", advisor.id, null);
			// The entry is marked actual before the display is built, so actualAdvisorID reports
			// it. The show request is then gated by canShowAdvisor.
			this.mAdvisors.setActual(advisor.id);
			this.view.buildAdvisorDisplay(advisor);
			UiViewExtensions.show(UiView.DYNAMIC_ADVISOR_SCREEN, null);
		}
		private void removeAdvisor(QuestGVO quest)
		{
			if (quest == null || quest.definition == null)
			{
				return;
			}
			// Uses the quest definition's advisor id. The screen closes and map markers clear only
			// when this is the advisor currently shown for a quest, but the entry is removed
			// either way.
			string advisorId = quest.definition.advisorID;
			DynamicAdvisorMediator.log("removeAdvisor", advisorId, quest);
			if (advisorId == this.actualAdvisorID && this.mHasAdvisorForQuest)
			{
				this.closeAdvisorForQuest();
				AdvisorManager.unMarkAllPositionsOnMap();
			}
			this.mAdvisors.remove(advisorId);
		}
		private void closeAdvisorForQuest()
		{
			// Clearing the flag makes later SHOW requests hide the view until another quest
			// selection sets it again.
			this.mHasAdvisorForQuest = false;
			if (UiViewExtensions.isShown(UiView.DYNAMIC_ADVISOR_SCREEN))
			{
				UiViewExtensions.hide(UiView.DYNAMIC_ADVISOR_SCREEN, null);
			}
		}
		private void handleHighlightFinish(QuestGVO quest)
		{
			if (quest == null)
			{
				return;
			}
			// Only these two highlighting keys end the quest's advisor when their highlight
			// finishes; any other key changes nothing.
			if (quest.guiHighlighting == "addNorthburghAsFriend" || quest.guiHighlighting == "visitNorthburghIsland")
			{
				this.mHasAdvisorForQuest = false;
			}
		}
		private static void log(string method, Object arg1 = null, Object arg2 = null)
		{
		}
	}
}
