using com.alvoria.anno.gui.model.vo;

namespace com.alvoria.anno.gui.model
{
    /// <summary>
    /// What a slot of the guild member list holds, as GuildMemberSlotGVO.type.
    /// </summary>
    public static class GuildMemberSlotStatus
    {
        public const int LEADER = GuildMemberSlotGVO.TYPE_LEADER;
        public const int MEMBER = GuildMemberSlotGVO.TYPE_MEMBER;
        public const int INVITED = GuildMemberSlotGVO.TYPE_PENDING;
        public const int FREE = GuildMemberSlotGVO.TYPE_FREE_SLOT;
        public const int BUY = GuildMemberSlotGVO.TYPE_UNLOCKABLE_SLOT;
        public const int NONE = GuildMemberSlotGVO.TYPE_NONE;
    }
}
