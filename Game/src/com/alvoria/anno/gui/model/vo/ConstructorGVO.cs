/*
 * Holds one constructor slot's state: its friend, lock state, timers, unlock costs and buff text.
 * init sets only the friend, the lock and timeLeft, then returns the instance; totalTime keeps -1
 * and isOwnZone stays true unless set elsewhere.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class ConstructorGVO : flash.Object{
public global::com.alvoria.anno.gui.model.vo.FriendGVO friendGvo;
public int timeLeft = -1;
public int totalTime = -1;
public bool isLocked;
public int buyUnlockCost;
public global::com.alvoria.anno.cost.CostContainerVO unlockCost;
public string buffPercenteage;
public bool isOwnZone = true;
public global::com.alvoria.anno.monument.MonumentConstructorSlotVO monumentConstructorSlotVO;
public ConstructorGVO() {
}
 
public virtual global::com.alvoria.anno.gui.model.vo.ConstructorGVO init(global::com.alvoria.anno.gui.model.vo.FriendGVO friendGvo,bool isLocked,int timeLeft) {
this.friendGvo = friendGvo;
this.isLocked = isLocked;
this.timeLeft = timeLeft;
return this;
}
}
}

#pragma warning restore 109
