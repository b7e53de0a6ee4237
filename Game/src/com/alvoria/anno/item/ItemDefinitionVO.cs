/*
 * Looks up actions and their parameter values on an item definition. Parameter lookups walk every
 * action's value list in order and stop at the first match. findDefaultParameterValue falls back
 * to generalValues when no action supplies a non-null value, and the display name and icon are
 * read through it.
 */
using FluorineFx.AMF3;
using flash.utils;

namespace com.alvoria.anno.item {
public class ItemDefinitionVO : BaseItemDefinitionVO, IExternalizable {

public ItemDefinitionVO() {
}

/// <summary>
/// Compares each action's definition name and returns the first match, or null when no action
/// matches or the list is empty.
/// </summary>
public virtual ActionVO findAction(string _actionName) {
    ActionDefinitionVO __actionDefinitionVO = null;
    foreach (ActionVO __action in actions) {
        __actionDefinitionVO = __action.getActionDefinition();
        if (__actionDefinitionVO.name == _actionName) {
            return __action;
        }
    }
    return null;
}

/// <summary>
/// Matches on oldParameterIndex rather than on the parameter name.
/// </summary>
public virtual ActionValuesVO findParameterByIndex(int _index) {
    foreach (ActionVO __action in actions) {
        foreach (ActionValuesVO __value in __action.values) {
            if (__value.oldParameterIndex == _index) {
                return __value;
            }
        }
    }
    return null;
}

public virtual ActionValuesVO findParameter(string _paramName) {
    foreach (ActionVO __action in actions) {
        foreach (ActionValuesVO __value in __action.values) {
            if (_paramName == __value.parameter) {
                return __value;
            }
        }
    }
    return null;
}

public virtual string findDefaultParameterValue(string _paramName) {
    foreach (ActionVO __action in actions) {
        foreach (ActionValuesVO __value in __action.values) {
            if (_paramName == __value.parameter) {
                if (__value.value != null) {
                    return __value.value;
                }
                // Only the first matching value in an action is checked; when it is null the
                // search goes on with the next action, then with generalValues.
                break;
            }
        }
    }
    foreach (ActionValuesVO __generalValue in generalValues) {
        if (_paramName == __generalValue.parameter) {
            return __generalValue.value;
        }
    }
    return null;
}

public virtual string getDisplayName() {
    return findDefaultParameterValue("displayName");
}

public virtual string getDisplayIcon() {
    return findDefaultParameterValue("displayIcon");
}

public virtual bool hasUsage(ItemUsage _usage) {
    // Tests the bitmask against the usage flags: usage 6 (binary 110) and bitmask 2 give 2, so the
    // item has that usage.
    return 0 != (usage & _usage.bitmask);
}

}

}
