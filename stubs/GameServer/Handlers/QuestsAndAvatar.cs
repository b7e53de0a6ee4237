// Stand-in for the game server: the player's answers to quests, the quest triggers only the client
// sees, the dynamic advisor's blocking and the avatar.
using com.alvoria.anno;
using com.alvoria.anno.avatar;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.notification;
using com.alvoria.anno.quest;
using com.alvoria.anno.settings;
using com.alvoria.anno.trigger;

/// <summary>
/// Each answer is recorded on the zone's components the client reads back: the quest's mode and
/// flags, the trigger's value, the client settings, the avatar. Rewards, experience and levels
/// are not worked out here.
/// </summary>
public partial class GameServer
{
	/// <summary>
	/// ACCEPT starts a quest that waits for it, DECLINE and ACCEPT_REWARD end it (the quest and its
	/// parts leave the zone); other answers change nothing. A quest the zone does not hold is
	/// refused.
	/// </summary>
	[Handles("QUEST_RESPONSE")]
	private VODynamicType questResponse(Request request)
	{
		QuestResponseVO message = request.data<QuestResponseVO>();
		RunningQuestVO quest = zoneComponent(message.questId) as RunningQuestVO;
		if (quest == null)
		{
			return request.refuse(ErrorCodes.QUEST_NOT_FOUND);
		}
		if (message.response == QuestResponseType.ACCEPT && (quest.mode == State.SHOW_DESCRIPTION || quest.mode == State.WAIT_FOR_USER_ACCEPT))
		{
			quest.mode = State.RUNNING;
			request.setZoneComponent(quest);
		}
		else if (message.response == QuestResponseType.DECLINE || message.response == QuestResponseType.ACCEPT_REWARD)
		{
			foreach (ComponentVO part in mWorld.zone.FindAll(c => c.parentEntityNr == quest.entityNr))
			{
				request.removeZoneComponent(part.entityNr);
			}
			request.removeZoneComponent(quest.entityNr);
		}
		return request.accept();
	}

	[Handles("SET_QUEST_FLAGS")]
	private VODynamicType setQuestFlags(Request request)
	{
		QuestSetUserFlags message = request.data<QuestSetUserFlags>();
		RunningQuestVO quest = zoneComponent(message.questEntityId) as RunningQuestVO;
		if (quest == null)
		{
			return request.refuse(ErrorCodes.QUEST_NOT_FOUND);
		}
		quest.userFlags = (quest.userFlags | message.setFlagsMask) & ~message.removeFlagsMask;
		request.setZoneComponent(quest);
		return request.accept();
	}

	/// <summary>
	/// The player did what the trigger waits for: its value grows by the amount, and it is solved
	/// once the value reaches the amount its definition asks for. A quest whose triggers are all
	/// solved is won and waits for the player to collect its rewards.
	/// </summary>
	[Handles("USER_TRIGGER_RESPONSE")]
	private VODynamicType userTriggerResponse(Request request)
	{
		UserTriggerResponseVO message = request.data<UserTriggerResponseVO>();
		RunningTriggerVO trigger = zoneComponent(message.triggerEntityId) as RunningTriggerVO;
		RunningQuestVO quest = trigger != null ? zoneComponent(trigger.parentEntityNr) as RunningQuestVO : null;
		if (quest == null)
		{
			return request.refuse(ErrorCodes.QUEST_NOT_FOUND);
		}
		trigger.currentValue += message.value;
		trigger.solved = trigger.currentValue >= definitionOf(quest).triggerDefs[trigger.index].amount;
		request.setZoneComponent(trigger);
		if (mWorld.zone.TrueForAll(c => c.parentEntityNr != quest.entityNr || !(c is RunningTriggerVO) || ((RunningTriggerVO)c).solved))
		{
			quest.solution = Solution.WON;
			quest.mode = State.SHOW_REWARDS_WINDOW;
			request.setZoneComponent(quest);
		}
		return request.accept();
	}

	/// <summary>The object the player chose for a quest changes nothing the client reads.</summary>
	[Handles("SELECT_QUEST_OBJECT")]
	private VODynamicType selectQuestObject(Request request)
	{
		return request.accept();
	}

	[Handles("DISABLE_DYNAMIC_ADVISOR_BLOCKING")]
	private VODynamicType disableDynamicAdvisorBlocking(Request request)
	{
		ClientSettingsVO settings = mWorld.zone.Find(c => c.componentId == ComponentTypes.CLIENT_SETTINGS) as ClientSettingsVO;
		settings.dynamicAdvisorBlocking = false;
		request.setZoneComponent(settings);
		return request.accept();
	}

	/// <summary>
	/// The avatar the player made replaces the zone's avatar (its entity stays), and the client is
	/// told that it changed.
	/// </summary>
	[Handles("ANNO_AVATAR_CHANGE")]
	private VODynamicType changeAvatar(Request request)
	{
		AvatarVO avatar = request.data<AvatarVO>();
		AvatarVO current = mWorld.zone.Find(c => c.componentId == ComponentTypes.AVATAR) as AvatarVO;
		current.gender = avatar.gender;
		current.avatarItemVOs = avatar.avatarItemVOs;
		request.setZoneComponent(current);
		request.notify(ServerToClientNotification.AVATAR_CHANGE, null);
		return request.accept();
	}

	private ComponentVO zoneComponent(int entityNr)
	{
		return mWorld.zone.Find(c => c.entityNr == entityNr);
	}

	private QuestDefinitionVO definitionOf(RunningQuestVO quest)
	{
		QuestDefinitionContainerVO container = mWorld.zone.Find(c => c.parentEntityNr == quest.entityNr && c is QuestDefinitionContainerVO) as QuestDefinitionContainerVO;
		return container.definition;
	}
}
