/*
 * Wraps a data object and forwards the display name, icon, amount, parameters and content string
 * to it. containsItemDefinition also searches the nested addedItems.
 */
using flash.utils;

namespace com.alvoria.anno.item {
public class ItemDescriptionVO : BaseItemDescriptionVO  {

public ItemDescriptionVO() {
}

public ItemQuality itemQuality {
    get {
        return data.itemQuality;
    }
}

public string content {
    get {
        return data.getCompleteContentString();
    }
    // The content is rebuilt from data on each read, so values assigned here are not kept.
    set {
    }
}

public override string toString() {
    return "<ItemDescriptionVO content='" + data.getCompleteContentString() + "' />";
}

public virtual ActionVO findAction(string _actionName) {
    return data.getItemDefinition().findAction(_actionName);
}

public virtual string getDisplayName() {
    return data.getDisplayName();
}

public virtual string getDisplayIcon() {
    return data.getDisplayIcon();
}

public virtual double getAmount() {
    return data.amount;
}

public virtual string getParameter(string _parameterName) {
    return data.getParameter(_parameterName);
}

public virtual string getCompleteContentString() {
    return data.getCompleteContentString();
}

/// <summary>
/// Checks this item's own definition id first, then recurses depth-first through addedItems and
/// returns true at the first match anywhere in that tree.
/// </summary>
public virtual bool containsItemDefinition(int itemDefinitionId) {
    if (data.itemDefinitionId == itemDefinitionId) {
        return true;
    }
    foreach (ItemDescriptionVO __itemDescriptionVO in addedItems) {
        if (__itemDescriptionVO.containsItemDefinition(itemDefinitionId)) {
            return true;
        }
    }
    return false;
}

}

}
