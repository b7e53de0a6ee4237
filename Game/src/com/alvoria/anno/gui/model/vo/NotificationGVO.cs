/*
 * Holds one notification: what it refers to (id, island and map position), its kind from the TYPE_
 * constants plus a free subtype, a date, an icon and its own notificationId. The constructor sets
 * every field; title is optional and stays null when omitted.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class NotificationGVO : flash.Object{
public int referenceId;
public int referenceIsland;
public int referencePosX;
public int referencePosY;
public const int TYPE_COMMUNICATION = 1;
public const int TYPE_GUILD = 2;
public const int TYPE_FRIEND = 3;
public const int TYPE_TRADE = 4;
public const int TYPE_PRODUCTION = 5;
public const int TYPE_ISLAND = 6;
public const int TYPE_QUEST = 7;
public int type;
public string title;
public double date;
public flash.Object icon;
public string subtype;
public int notificationId;
public NotificationGVO(int _id,int _islandId,int _xpos,int _ypos,int _type,string _subtype,double _date,flash.Object _icon,int _notificationId,string _title = null) {
this.referenceId = _id;
this.referenceIsland = _islandId;
this.referencePosX = _xpos;
this.referencePosY = _ypos;
this.type = _type;
this.subtype = _subtype;
this.title = _title;
this.date = _date;
this.icon = _icon;
this.notificationId = _notificationId;
}
}
}
#pragma warning restore 109
