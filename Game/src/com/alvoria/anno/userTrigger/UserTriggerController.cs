using System.Collections.Generic;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.quest;
using com.alvoria.anno.ship;
using com.alvoria.anno.trigger;
using CompareType = com.alvoria.anno.trigger.CompareType;
using TriggerType = com.alvoria.anno.trigger.TriggerType;
using RunningTriggerVO = com.alvoria.anno.trigger.RunningTriggerVO;
using UserTriggerResponseVO = com.alvoria.anno.trigger.UserTriggerResponseVO;

namespace com.alvoria.anno.userTrigger
{
	/// <summary>
	/// The quest triggers only the client can see fulfilled (zooming, pressing a button, clicking a
	/// sector ...): while a running quest has an unsolved trigger of such a type, each matching
	/// action of the player is sent to the server as a UserTriggerResponseVO.
	/// </summary>
	public static class UserTriggerController
	{
		private static readonly List<UserTrigger> sTriggers = new List<UserTrigger>();

		/// <summary>
		/// Registers the quest's unsolved user triggers (those of a type before LAST_USER_TRIGGER).
		/// </summary>
		public static void addUserTrigger(RunningQuestVO _quest)
		{
			if (_quest == null)
			{
				return;
			}
			removeUserTrigger(_quest);
			foreach (ComponentVO component in @global.ui.mComponentController_Zone.getChildren(ComponentTypes.TRIGGER, _quest.entityNr))
			{
				RunningTriggerVO runningTrigger = component as RunningTriggerVO;
				if (runningTrigger == null || runningTrigger.solved)
				{
					continue;
				}
				TriggerDefinitionVO definition = _quest.getTriggerDefinition(runningTrigger.index);
				if (definition == null || definition.type == null || definition.type.ordinal >= TriggerType.LAST_USER_TRIGGER.ordinal)
				{
					continue;
				}
				UserTrigger trigger = new UserTrigger();
				trigger.mTriggerEntityId = runningTrigger.entityNr;
				trigger.mParentEntityId = _quest.entityNr;
				trigger.mType = definition.type;
				trigger.mTriggerValue = definition.value;
				trigger.mTriggerCompare = definition.compare;
				trigger.mValidity = definition.region;
				sTriggers.Add(trigger);
			}
		}

		public static void removeUserTrigger(RunningQuestVO _quest)
		{
			if (_quest != null)
			{
				sTriggers.RemoveAll(trigger => trigger.mParentEntityId == _quest.entityNr);
			}
		}

		public static void reset()
		{
			sTriggers.Clear();
		}

		/// <summary>
		/// The player did something of the type with the value; every trigger waiting for it is
		/// answered with the amount.
		/// </summary>
		public static void fireTrigger(TriggerType _type, string _value, int _amount, int _entityId)
		{
			foreach (UserTrigger trigger in sTriggers.ToArray())
			{
				if (trigger.mType == _type && matches(trigger, _value))
				{
					@global.ui.mClientMessages.sendMessage(COMMAND.USER_TRIGGER_RESPONSE, new UserTriggerResponseVO(trigger.mTriggerEntityId, _amount));
				}
			}
		}

		/// <summary>
		/// A trigger without a value waits for any action of its type; otherwise the value must be
		/// the same, or with CONTAINS be part of the action's value.
		/// </summary>
		private static bool matches(UserTrigger _trigger, string _value)
		{
			if (string.IsNullOrEmpty(_trigger.mTriggerValue))
			{
				return true;
			}
			if (_value == null)
			{
				return false;
			}
			if (_trigger.mTriggerCompare == CompareType.CONTAINS)
			{
				return _value.Contains(_trigger.mTriggerValue);
			}
			return _value == _trigger.mTriggerValue;
		}

		public static void buttonPressed(string _button)
		{
			fireTrigger(TriggerType.USER_BUTTON, _button, 1, -1);
		}

		/// <summary>
		/// The player chose the ship as the object of the quest at the index: the server is told
		/// which ship it is.
		/// </summary>
		public static void selectQuestObjectZone(ShipVO _ship, int _questIndex)
		{
			if (_ship == null)
			{
				return;
			}
			QuestObjectSelectionVO selection = new QuestObjectSelectionVO();
			selection.entityId = _ship.entityNr;
			selection.islandId = _ship.islandId;
			@global.ui.mClientMessages.sendMessage(COMMAND.SELECT_QUEST_OBJECT, selection);
		}
	}
}
