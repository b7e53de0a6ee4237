using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.trigger;
using UnityEngine;

/// <summary>
/// A single quest goal row: its text, plus completion indicators that are turned on when the
/// condition has succeeded.
/// </summary>
public class QuestGoalItemView : MonoBehaviour, IItemView<QuestConditionVO>
{
    public UILabel description;
    public ItemController itemController    { get; set; }
    public UISpriteBase[] completenessIndicators;
    public IconHolder icon;
    public UITable background;

    public void setup()
    {
    }

    public void update(QuestConditionVO cond)
    {
	    description.text = getFixedQuestConditionText(cond);
        if (background != null)
        {
            background.repositionNow = true;
        }
        foreach (var indicator in completenessIndicators)
        {
            indicator.enabled = cond.succeeded;
        }
    }

    static string getFixedQuestConditionText(QuestConditionVO cond)
    {
	    return canUseOriginalText(cond) ? cond.getDescriptionText() : getPluralDescriptionText(cond);
    }

	/// <summary>
	/// Pluralising is needed only for citizen-count triggers whose value has no trailing s and
	/// whose amount is not exactly 1.
	/// </summary>
	static bool canUseOriginalText(QuestConditionVO cond)
	{
		TriggerDefinitionVO triggerDefinitionVO = cond.triggerDefinition;
		return triggerDefinitionVO.type.ordinal != TriggerType.CITIZEN_COUNT.ordinal || // no citizencount -> original text
		       triggerDefinitionVO.value.EndsWith("s") || 				// citizencount but ends with "s" -> original text
		       triggerDefinitionVO.amount == 1.0; 								// means citizencount and not ending with s, but amount is 1 -> original text
	}

	static string getPluralDescriptionText(QuestConditionVO cond)
	{
		TriggerDefinitionVO triggerDefinitionVO = cond.triggerDefinition;
		// citizencount but doesn't end with s, but we need the plural form now -> manually add s
		var backup = triggerDefinitionVO.value;
		// The trigger value is changed only for the moment of building the text and is then
		// restored, so the shared definition stays unchanged.
		triggerDefinitionVO.value += "s";
		var pluralizedDescription = cond.getDescriptionText();
		triggerDefinitionVO.value = backup;// rollback hack
		return pluralizedDescription;
	}
}
