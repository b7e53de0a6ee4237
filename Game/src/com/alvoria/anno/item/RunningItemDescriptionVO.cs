/*
 * Running item description whose displayIcon and displayName always read as empty strings;
 * anything assigned to them is discarded.
 */
using flash.utils;

namespace com.alvoria.anno.item {
public class RunningItemDescriptionVO : BaseRunningItemDescriptionVO {

    public RunningItemDescriptionVO() {
    }

public string displayIcon {
    get {
        return string.Empty;
    }
    set {
    }
}

public string displayName {
    get {
        return string.Empty;
    }
    set {
    }
}

}

}
