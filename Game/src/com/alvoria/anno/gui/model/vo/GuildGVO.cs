/*
 * Plain record of a guild's display data; foundingDate is an int, and name, tag and nameTag are
 * kept as separate fields.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class GuildGVO : flash.Object{
public int id;
public int rank;
public int level;
public int members;
public int monuments;
public int foundingDate;
public string emblem;
public string name;
public string tag;
public string nameTag;
public GuildGVO() {
}
}
}
#pragma warning restore 109
