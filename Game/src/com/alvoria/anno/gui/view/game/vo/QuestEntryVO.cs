/*
 * One quest row pairing the player's quest, set on construction, with an optional friend quest for
 * comparison, plus selection state.
 */
using com.alvoria.anno.gui.model.vo;
using flash;


namespace com.alvoria.anno.gui.view.game.vo
{
	public class QuestEntryVO
	{
		

		public QuestEntryVO(com.alvoria.anno.gui.model.vo.QuestGVO playerQuest)
		{
			this.playerQuest = playerQuest;
			return;
		}

		public com.alvoria.anno.gui.model.vo.QuestGVO playerQuest;

		public com.alvoria.anno.gui.model.vo.QuestGVO friendQuest;

		public bool selected;

		public bool compareModeEnabled;
	}
}
