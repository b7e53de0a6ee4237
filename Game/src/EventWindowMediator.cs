using AOT.Mediators;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.quest;
using PureMVC.Interfaces;
/// <summary>
/// Accepts the reward of any RunningQuestVO sent with "ShowEvent" immediately, without showing a
/// window; the same quest sent again (each quest list update shows its reward window) is
/// accepted once.
/// </summary>
internal class EventWindowMediator : BaseMediator
{
	public const string NAME = "EventWindowMediator";
	private RunningQuestVO mLastAcceptedQuest;
	public EventWindowMediator() : base(new string[]
	{
		"ShowEvent"
	})
	{
		base.name = "EventWindowMediator";
	}
	public override void handleNotification(INotification notification)
	{
		base.handleNotification(notification);
		string name = notification.name;
		if (name == "ShowEvent")
		{
			RunningQuestVO quest = notification.getBody() as RunningQuestVO;
			this.handleShowEvent(quest);
			return;
		}
	}
	private void handleShowEvent(RunningQuestVO quest)
	{
		// Bodies that are not a RunningQuestVO are ignored.
		if (quest == null || ReferenceEquals(quest, mLastAcceptedQuest))
		{
			return;
		}
		mLastAcceptedQuest = quest;
		EventWindowMediator.acceptQuest(quest);
	}
	private static void acceptQuest(RunningQuestVO quest)
	{
		QuestSystemProxy.getInstance().response(QuestResponseType.ACCEPT_REWARD, quest.entityNr);
	}
}
