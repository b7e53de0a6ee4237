/*
 * Entity id class whose constructor only sets defaults on fields declared in BaseUniqueEntityId.
 */
namespace com.alvoria.anno.entity
{
    using System.Runtime.CompilerServices;

    public class UniqueEntityId : BaseUniqueEntityId
    {
        /// <summary>
        /// Fills zoneId with the current player's playerID, or 0 when no player VO is loaded yet.
        /// The island stays at ID_NOT_SET and the entity number starts at 0.
        /// </summary>
        public UniqueEntityId()
        {
            this.zoneId = (@global.ui.mPlayerVO == null) ? 0 : @global.ui.mPlayerVO.playerID;
            this.islandId = ID_NOT_SET;
            this.entityNr = 0;
        }
    }
}
