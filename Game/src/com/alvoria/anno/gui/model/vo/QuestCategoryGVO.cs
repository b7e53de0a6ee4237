/*
 * Holds one quest category for the quest log: its name, its quests, whether it is the achievements
 * category, and how many of its quests the player won. The constructor creates the quest
 * collection, so refreshSucceededQuestCounts can walk it whenever the count must be brought up to
 * date.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class QuestCategoryGVO : flash.Object{
public string name;
public mx.collections.ArrayCollection quests;
public int playerSucceededQuestCount;
public bool isAchievementsCategory;
public bool lastCategory = true;
public bool expanded = true;
public QuestCategoryGVO() {
this.initialize();
}
 
private void initialize() {
this.quests = new mx.collections.ArrayCollection(null);
}
 
/// <summary>
/// Counts only visible, won quests that match both this category's name and its achievement flag.
/// Null entries are skipped.
/// </summary>
public virtual void refreshSucceededQuestCounts() {
global::com.alvoria.anno.gui.model.vo.QuestGVO tempQuestGvo = null;
// Reset first, so repeated calls recount instead of adding to the previous total.
this.playerSucceededQuestCount = 0;
{
var questEnumerator = flash.Object.GetForEachEnumerator(this.quests.source);
while(flash.Object.GetValueFromEnumerator(ref questEnumerator, ref tempQuestGvo)){
if(flash.Object.AreNotEqual(tempQuestGvo,null) && tempQuestGvo.visible && flash.Object.AreEqual(tempQuestGvo.solution,global::com.alvoria.anno.quest.Solution.WON) && tempQuestGvo.isAchievement == this.isAchievementsCategory && tempQuestGvo.category == this.name) {
this.playerSucceededQuestCount++;
}
}
}
}
}
}

#pragma warning restore 109
