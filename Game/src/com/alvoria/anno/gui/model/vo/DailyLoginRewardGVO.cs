/*
 * Describes one daily login reward entry; currentDay is static and shared by all instances, unlike
 * displayDay.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class DailyLoginRewardGVO : flash.Object{
public static int currentDay;
public int displayDay;
public global::com.alvoria.anno.gui.view.game.vo.ItemGVO itemGVO;
public bool missedDay;
public bool granted;
public DailyLoginRewardGVO() {
}
}
}


#pragma warning restore 109
