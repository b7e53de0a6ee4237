using FluorineFx.AMF3;
using flash.utils;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.item {
/// <summary>
/// Item instance that resolves and caches its definition and decides use, visibility and deletion.
/// </summary>
public class ItemVO : BaseItemVO, IExternalizable {

    private ItemDefinitionVO itemDefinitionVO;

    public ItemVO() {
    }

public string displayName {
    get {
        return data.getDisplayName();
    }
}

public string displayIcon {
    get {
        return data.getDisplayIcon();
    }
}

public ItemQuality itemQuality {
    get {
        return data.itemQuality;
    }
    set {
        data.itemQuality = value;
    }
}

public int itemDefinitionID {
    get {
        return data.itemDefinitionId;
    }
    set {
        data.itemDefinitionId = value;
    }
}

/// <summary>
/// Caches the first lookup; changing itemDefinitionID afterwards does not refresh the cached
/// definition.
/// </summary>
public virtual ItemDefinitionVO getItemDefinitionVO() {
    if (null == itemDefinitionVO) {
        itemDefinitionVO = GameSettingsVO.getItemDefinitionVOFromId(data.itemDefinitionId);
    }
    return itemDefinitionVO;
}

/// <summary>
/// Uses the zone currently shown in the UI, so the answer changes as the player moves between
/// zones.
/// </summary>
public virtual bool isUseable() {
    return isUseableOnZone(global.ui.mVisibleZoneId);
}

/// <summary>
/// The checks run in this order, so a negative zone id never reaches the own-island check.
/// </summary>
public virtual bool isUseableOnZone(int _zoneId) {
    // Item is used on npc island if zone id is below 0
    if (_zoneId < 0) {
        return hasTag(ItemTag.OnNpc);
    }
    // Item is used on player island if zone id is the same as the player id
    if (_zoneId == global.ui.mPlayerVO.playerID) {
        return true;
    }
    // Item is used on friend island if all the above fail
    return hasTag(ItemTag.OnFriend);
}

public virtual bool hasTag(ItemTag _itemTag) {
    ItemDefinitionVO __itemDefinition = null;
    __itemDefinition = getItemDefinitionVO();
    // Search the tag in the item definition's tag bitmask
    if ((__itemDefinition.tags & (1 << _itemTag.ordinal)) > 0) {
        return true;
    }
    return false;
}

public virtual string getValue(ActionVO _action, string _valueName) {
    return data.getValue(_action, _valueName);
}

public virtual string getDisplayName() {
    return data.getDisplayName();
}

public virtual string getDisplayIcon() {
    return data.getDisplayIcon();
}

public virtual string getParameter(string _parameterName) {
    return data.getParameter(_parameterName);
}

public virtual ItemTab getTab() {
    return data.getItemDefinition().tab;
}

/**
 * Returns whether the item is visible in the inventory.
 * If entityNr is >0 it is part of a npc building.
 */
public virtual bool isVisibleInInventory() {

    // Only items without a location should be shown in the inventory
    if (parentEntityNr > 0) {
        return false;
    }

    // Items not usable on the visible zone stay hidden, so the inventory contents depend on which
    // island is shown.
    if (!isUseableOnZone(global.ui.mVisibleZoneId)) {
        return false;
    }

    // Do not show items that are in use
    if (inUse) {
        return false;
    }

    // item ok
    return true;
}

/**
 * Returns true if the itemvo can be destroyed in general. 
 */
public virtual bool isDeletable() {
    // Always return false if it's a premium item.
    if (data.premium) {
        return false;
    }
    // Most item's should return true by default, so it makes sense to use this default definition in the itemdefinition.xml. 
    // By specifically defining it to be not-deletable there, only the exception needs to be explicitly expressed, and by default 
    // all items are deletable.
    return data.getItemDefinition().deletable;
}

}

}
