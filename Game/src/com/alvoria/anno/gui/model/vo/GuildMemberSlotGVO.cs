/*
 * Describes one slot in a guild member list. type takes a TYPE_ constant from leader through
 * unlockable slot, or 99 for none. The can-be flags say which actions apply, and the cost, ruby,
 * player and goods references stay null until set.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class GuildMemberSlotGVO : flash.Object{
public const int TYPE_LEADER = 1;
public const int TYPE_MEMBER = 2;
public const int TYPE_PENDING = 3;
public const int TYPE_FREE_SLOT = 4;
public const int TYPE_UNLOCKABLE_SLOT = 5;
public const int TYPE_NONE = 99;
public bool isThePlayer;
public bool canBeRemoved;
public bool canBeUpgraded;
public bool canBeInvited;
public bool canBeMailed;
public bool canBeBought;
public int id;
public int level;
public int type;
public string name;
public mx.collections.ArrayCollection costs;
public mx.collections.ArrayCollection rubies;
public global::com.alvoria.anno.player.PlayerVO player;
public global::com.alvoria.anno.good.GoodsContainerVO goodsContainer;
public GuildMemberSlotGVO() {
}
}
}

#pragma warning restore 109
