/*
 * Holds one quest condition's progress and builds its localized description text. The constructor
 * adds the new condition to its quest's conditions list, so creating one, or cloning one,
 * registers it with a quest. getDescriptionText reads the trigger definition, updates
 * isFailCondition and maxValue as a side effect, and fills an ordered argument list for the
 * localization lookup. The static getConditionAmountForType formats each amount according to its
 * trigger type.
 */
using System;
using com.alvoria.anno.trigger;
using com.alvoria.anno.player;
using mx.collections;
using com.alvoria.anno.item;
using com.alvoria.anno.gui.view;
using com.alvoria.anno;

namespace com.alvoria.anno.gui.model.vo
{ 
	public class QuestConditionVO
	{
        public QuestGVO quest;
		public int id;
		public TriggerDefinitionVO triggerDefinition;
		public bool isFailCondition;
		public bool failed;
		public bool succeeded;
		public double actualValue;
		public double maxValue;
		public int hardCurrency;

		/// <summary>
		/// The constructor dereferences _quest, so a null quest throws here before any field other
		/// than quest is set.
		/// </summary>
		public QuestConditionVO (QuestGVO _quest) {
            this.quest = _quest;
			quest.conditions.addItem(this);
		}
		
		/// <summary>
		/// One localization manager is fetched when the type is first initialized and is shared by
		/// every condition.
		/// </summary>
		private static LocaManager lm = LocaManager.getInstance();
		
		public override String ToString() {
			return String.Format("id:{0} F:{1} S:{2}", id, flag(failed), flag(succeeded));
		}
		
		private static String flag(bool b) {
			return b?"1":"0";
		}
		
		/// <summary>
		/// The copy keeps the trigger definition and flags but not id, actualValue or maxValue,
		/// which stay at 0. Building it also adds the copy to the target quest's conditions.
		/// </summary>
		public virtual QuestConditionVO clone(QuestGVO quest) {
			return new QuestConditionVO(quest) {
				triggerDefinition = triggerDefinition,
				isFailCondition = isFailCondition,
				failed = failed,
				succeeded = succeeded,
				hardCurrency = hardCurrency

			};
		}
		
		/**
		 * 
		 *  @return condition string description
		 * */
		public virtual String getDescriptionText() {
			String conditionString = null;
			String key = null;
			String sectionKey = null;
			String value = null;
            double actualAmount = 0d;
			double targetAmount = 0d;
			double maxAmount = 0d;
			ArrayList args = null;
			
			conditionString = "";
			
			// This getter writes state: isFailCondition and maxValue are replaced from the trigger
			// definition on every call.
			isFailCondition = triggerDefinition.loseTrigger;
			maxValue = triggerDefinition.amount;
			
			key = triggerDefinition.type.XMLName;
			sectionKey = "QUC";
			// A non-empty alternative string replaces the type's name as the key and switches the
			// lookup section from QUC to QCO.
			if(triggerDefinition.alternativeLocaString != null && triggerDefinition.alternativeLocaString.Length > 0) {
				key = triggerDefinition.alternativeLocaString;
				sectionKey = "QCO";
			}
			
			value = triggerDefinition.value;
			// Only the three building trigger types get the plural value suffix, and only when
			// amount exceeds 1.
			if(triggerDefinition.amount > 1) {
				if(triggerDefinition.type == TriggerType.BUILDING_COUNT || 
				   triggerDefinition.type == TriggerType.USER_BUILDING ||
				   triggerDefinition.type == TriggerType.NEW_BUILDING) 
				{
					value = value + "_plural";
				}
			}
			
			// count amount
			actualAmount = actualValue;
			targetAmount = triggerDefinition.amount;
			maxAmount = triggerDefinition.amount;
			
			// Progress is capped at the target, so 7 of 5 is shown as 5 of 5.
			if(actualAmount > targetAmount) { actualAmount = targetAmount; }
			
			// For timers the shown maximum is the time left, quest.timerValue minus the zone time.
			// For example, 100 minus 130 gives -30, which is clamped to 0.
			if(triggerDefinition.type == TriggerType.TIMER) {
                maxAmount = quest.timerValue - @global.ui.getOwnZoneTime();
                if(maxAmount < 0) { maxAmount = 0; }
			}
			
			
			// Argument order matters to the localized text: value, condition name, max,
			// additional, actual, target, then one entry per trigger parameter.
			args = new ArrayList(null);
			
			args.addItem(value);
			args.addItem(triggerDefinition.condition.name);
			args.addItem(getConditionAmountForType(triggerDefinition.type, maxAmount));
			args.addItem(triggerDefinition.additional);
			args.addItem(getConditionAmountForType(triggerDefinition.type, actualAmount));
			args.addItem(getConditionAmountForType(triggerDefinition.type, targetAmount));
			
			foreach(TriggerParameterVO parameter in triggerDefinition.parameters) {
				// A non-empty parameter named "item" (in any letter case) is turned into its
				// display name. Every other parameter is added as its raw value.
				if(parameter.name.ToLower().Equals("item") && parameter.value.Length > 0) {
					args.addItem(ItemDataVO.createNewItemDataVOFromName(parameter.value).getDisplayName());
				} else {
					args.addItem(parameter.value);
				}
			}
			
			conditionString = lm.getText(sectionKey, key, args.toArray());
			
			return conditionString;
		}
		
		
		/// <summary>
		/// Goods types pass 2 as the second argument of formatNumber, and coin types pass 1. Time
		/// types are multiplied by 1000 before formatDuration, and every other type passes 0.
		/// </summary>
		public static String getConditionAmountForType(TriggerType _type, double _value){
			if(_type == TriggerType.AUTO_DELIVER_GOODS ||
			   _type == TriggerType.GOODS ||
			   _type == TriggerType.DELTA_PRODUCE ||
			   _type == TriggerType.STORAGE_CAPACITY ||
			   _type == TriggerType.DELIVER_GOODS ||
			   _type == TriggerType.DELTA_GOODS_LOADED ||
			   _type == TriggerType.DELTA_GOODS_UNLOADED ||
			   _type == TriggerType.DELTA_GOODS_BOUGHT ||
			   _type == TriggerType.DELTA_TRADE_ACCEPTED ||
			   _type == TriggerType.DELTA_TRADE_CANCELED ||
			   _type == TriggerType.DELTA_TRADE_CREATED)
			{
				return lm.formatNumber(_value, 2);
			}

			if(_type == TriggerType.AUTO_DELIVER_COINS ||
			   _type == TriggerType.COINS ||
			   _type == TriggerType.CASH_FLOW ||
			   _type == TriggerType.DELIVER_COINS ||
			   _type == TriggerType.DELTA_TRADE_COSTS ||
			   _type == TriggerType.DELTA_TRADE_INCOME)
			{
				return lm.formatNumber(_value, 1);
			}

			if(_type == TriggerType.TIMER ||
			   _type == TriggerType.TIME_ONLINE ||
			   _type == TriggerType.TIME_SESSION ||
			   _type == TriggerType.TIME_ZONE)
			{
				return lm.formatDuration(_value*1000, 0);
			}

			return lm.formatNumber(_value, 0);
		}
	}
}
