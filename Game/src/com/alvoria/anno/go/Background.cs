/*
 * Builds a background game object from its level name. The name is resolved to a number in
 * @global.backgroundGroup and the object is initialised from it. Its type is set to 1,
 * OBJECTTYPE.BACKGROUND, before animation starts.
 */
namespace com.alvoria.anno.go
{
    using System.Runtime.CompilerServices;

    public class Background : GO
    {
        public static Background createFromString(string _levelObject)
        {
            int nr = @global.backgroundGroup.getNrFromName(_levelObject);
            Background background = new Background();
            background.initFromNr(@global.backgroundGroup, nr);
            // The type is set before setAnimation, which keeps the same order as the other
            // factories.
            background.setLevelEnumObjectType(1);
            background.setAnimation();
            return background;
        }
    }
}
