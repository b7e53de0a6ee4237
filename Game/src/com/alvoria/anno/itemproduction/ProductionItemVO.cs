/*
 * Production item with an empty display name that exposes its single itemDescription as a vector.
 */
using flash.utils;
using com.alvoria.anno.item;

namespace com.alvoria.anno.itemproduction {
public class ProductionItemVO : BaseProductionItemVO {

public ProductionItemVO() {
}

public string displayName {
    get {
        return string.Empty;
    }
}

public flash.Vector<ItemDescriptionVO> itemDescriptions {
    get {
        // Each read builds a new one-element vector, so adding or removing elements in it does not
        // change itemDescription.
        flash.Vector<ItemDescriptionVO> __itemDescriptions = new flash.Vector<ItemDescriptionVO>();
        __itemDescriptions[0] = itemDescription;
        return __itemDescriptions;
    }
}

}

}
