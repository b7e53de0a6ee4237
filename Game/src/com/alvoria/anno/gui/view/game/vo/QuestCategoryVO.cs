/*
 * Groups quest entries for one category and counts the player and friend quests in it that are
 * succeeded, visible and match the category's achievement flag. An entry joins the list only when
 * its player quest is visible, and the counts can be rebuilt from that list at any time.
 */
using com.alvoria.anno.gui.model.vo;
using flash;
using System;
using mx.collections;


namespace com.alvoria.anno.gui.view.game.vo
{
	public class QuestCategoryVO
	{
		

		public virtual void addQuestEntry(com.alvoria.anno.gui.view.game.vo.QuestEntryVO questEntry)
		{
			// The count update runs for every entry passed in, but addSucceededQuestCounts also
			// requires visibility before counting.
			if (flash.Object.Boolean(questEntry.playerQuest.visible))
			{
				quests.addItem(questEntry);
			}

			addSucceededQuestCounts(questEntry);
			return;
		}

		/// <summary>
		/// Resets both counters and recounts from quests, so entries that were already added and
		/// counted are not counted twice.
		/// </summary>
		public virtual void refreshSucceededQuestCounts()
		{
			playerSucceededQuestCount = 0;
			friendSucceededQuestCount = 0;
			int i;
			i = 0;
			while (i < quests.Length)
			{
				addSucceededQuestCounts(quests.getItemAt(i) as com.alvoria.anno.gui.view.game.vo.QuestEntryVO);
				i = i + 1;
			}
			return;
		}

		public virtual void addSucceededQuestCounts(com.alvoria.anno.gui.view.game.vo.QuestEntryVO questEntry)
		{
			if (flash.Object.AreNotEqual(questEntry.playerQuest, null) && questEntry.playerQuest.succeeded && questEntry.playerQuest.visible && flash.Object.AreEqual(questEntry.playerQuest.isAchievement, this.isAchievementsCategory))
			{
				playerSucceededQuestCount++;
			}
			if (flash.Object.AreNotEqual(questEntry.friendQuest, null) && questEntry.friendQuest.succeeded && questEntry.friendQuest.visible && flash.Object.AreEqual(questEntry.friendQuest.isAchievement, this.isAchievementsCategory))
			{
				friendSucceededQuestCount++;
			}
		}
        public string name;
        public int playerSucceededQuestCount;
        public int friendSucceededQuestCount;
        public bool isAchievementsCategory;
        public bool lastCategory = true;
		   
        public ArrayList quests = new ArrayList(null);
		public bool expanded = true;
		public bool compareModeEnabled;
	}
}
