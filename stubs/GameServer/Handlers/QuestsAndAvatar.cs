// Stand-in for the game server: the player's answers to quests, the quest triggers only the client
// sees, the dynamic advisor's blocking and the avatar.
using System.Linq;
using System.Xml.Linq;
using com.alvoria.anno;
using com.alvoria.anno.avatar;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.item;
using com.alvoria.anno.notification;
using com.alvoria.anno.player;
using com.alvoria.anno.quest;
using com.alvoria.anno.settings;
using com.alvoria.anno.trigger;

/// <summary>
/// Each answer is recorded on the zone's components the client reads back: the quest's mode and
/// flags, the trigger's value, the client settings, the avatar. A won quest's rewards are
/// credited to the player, and experience raises the player's level by the world's xpForLevel.
/// </summary>
public partial class GameServer
{
	/// <summary>
	/// ACCEPT starts a quest that waits for it, DECLINE and ACCEPT_REWARD end it (the quest and its
	/// parts leave the zone), ACCEPT_REWARD crediting the rewards of a won quest (its item
	/// descriptions); other answers change nothing. A quest the zone does not hold is refused.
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
				if (message.response == QuestResponseType.ACCEPT_REWARD && quest.solution == Solution.WON && part is RunningItemDescriptionVO reward)
				{
					credit(request, reward.data);
				}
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
		solve(request, quest, trigger);
		return request.accept();
	}

	/// <summary>
	/// The trigger is solved once its value reaches the amount its definition asks for. A quest
	/// whose triggers are all solved is won and waits for the player to collect its rewards.
	/// </summary>
	private void solve(Request request, RunningQuestVO quest, RunningTriggerVO trigger)
	{
		trigger.solved = trigger.currentValue >= definitionOf(quest).triggerDefs[trigger.index].amount;
		request.setZoneComponent(trigger);
		if (mWorld.zone.TrueForAll(c => c.parentEntityNr != quest.entityNr || !(c is RunningTriggerVO) || ((RunningTriggerVO)c).solved))
		{
			quest.solution = Solution.WON;
			quest.mode = State.SHOW_REWARDS_WINDOW;
			request.setZoneComponent(quest);
		}
	}

	/// <summary>
	/// A reward by the name of its item definition: experience (AddXP) or coins (AddCoins).
	/// </summary>
	private void credit(Request request, ItemDataVO reward)
	{
		string name = VoXml.readAll<ItemDefinitionVO>(mWorld.settings.Element("items")).FirstOrDefault(d => d.id == reward.itemDefinitionId)?.name;
		if (name == "AddXP")
		{
			gainExperience(request, (int)reward.amount);
		}
		else if (name == "AddCoins")
		{
			PlayerVO player = playerVO;
			player.coins += reward.amount;
			request.setZoneComponent(player);
		}
	}

	/// <summary>
	/// The player's experience grows (taking away leaves none), and the player rises a level for
	/// each level whose experience for the next (xpForLevel of the world's settings) is reached.
	/// The triggers that wait for a level (LEVEL) follow the player's level.
	/// </summary>
	private void gainExperience(Request request, int xp)
	{
		PlayerVO player = playerVO;
		player.xp = System.Math.Max(0, player.xp + xp);
		int needed;
		while ((needed = xpForNextLevel(player.level)) >= 0 && player.xp >= needed)
		{
			player.level++;
		}
		request.setZoneComponent(player);
		foreach (RunningTriggerVO trigger in mWorld.zone.OfType<RunningTriggerVO>().ToList())
		{
			RunningQuestVO quest = zoneComponent(trigger.parentEntityNr) as RunningQuestVO;
			if (quest != null && definitionOf(quest).triggerDefs[trigger.index].type == com.alvoria.anno.trigger.TriggerType.LEVEL && trigger.currentValue != player.level)
			{
				trigger.currentValue = player.level;
				solve(request, quest, trigger);
			}
		}
	}

	/// <summary>The experience the level needs for the next, or -1 past the last level.</summary>
	private int xpForNextLevel(int level)
	{
		XElement entry = mWorld.settings.Element("xpForLevel").Elements().FirstOrDefault(e => (int)e.Attribute("key") == level);
		return entry != null ? (int)entry.Attribute("value") : -1;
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
