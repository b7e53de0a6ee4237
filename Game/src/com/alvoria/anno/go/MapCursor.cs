/*
 * Builds map cursor objects from level names, fetching sprites through the group's extended lookup
 * and enabling looped animation when the sprite has several frames.
 */
using com.alvoria.anno.enums;

namespace com.alvoria.anno.go
{
    public class MapCursor : GO
    {
        public MapCursor()
        {
        }

        public override void initFromNr(GOGroup _group, int _nr)
        {
            this.initWithSpriteLib(_group.getSpriteLibFromNrExtened(_group.mGOList_vector, _nr));
            this.postInit();
        }

        /// <summary>
        /// Resolves the name to a group number, then types the cursor as MAP_CURSOR and sets its
        /// animation after initialisation.
        /// </summary>
        public static MapCursor createFromString(GOGroup _group, string _levelObject)
        {
            int nr;
            MapCursor aMapCursor;
            nr = _group.getNrFromName(_levelObject);
            aMapCursor = new MapCursor();
            aMapCursor.initFromNr(_group, nr);
            aMapCursor.setLevelEnumObjectType(LevelEnumObjectType.MAP_CURSOR);
            aMapCursor.setAnimation();
            return aMapCursor;
        }
    }
}
