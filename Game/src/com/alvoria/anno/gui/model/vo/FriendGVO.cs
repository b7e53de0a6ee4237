/*
 * Carries one friend's display data. init fills the identity and status fields, resets
 * currentlyObserved to false and returns the instance for chaining; guild and the help and
 * monument flags are left for the caller.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class FriendGVO : flash.Object{
public string name;
public double id;
public string type;
public double level;
public string avatarImageName;
public string note;
public bool isOnline;
public int guild;
public bool currentlyObserved;
public bool hasMonument;
public bool isHelping;
public bool canHelp;
public FriendGVO() {
}
 
public virtual global::com.alvoria.anno.gui.model.vo.FriendGVO init(string name,double id,string type,double level,string avatarimageName,string note,bool isOnline) {
this.name = name;
this.id = id;
this.type = type;
this.level = level;
this.avatarImageName = avatarimageName;
this.note = note;
this.isOnline = isOnline;
this.currentlyObserved = false;
return this;
}
}
}

#pragma warning restore 109
