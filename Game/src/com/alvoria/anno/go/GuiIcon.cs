/*
 * Builds a GUI icon from a name in @global.guiIconGroup. It tags the icon as type 0,
 * OBJECTTYPE.GUIICON, and then starts its animation.
 */
namespace com.alvoria.anno.go
{
    using System.Runtime.CompilerServices;
    using com.alvoria.anno.nlib;

    public class GuiIcon : GO
    {
        public static GuiIcon createFromString(string _levelObject_string)
        {
            int nr = @global.guiIconGroup.getNrFromName(_levelObject_string);
            GuiIcon icon = new GuiIcon();
            icon.initFromNr(@global.guiIconGroup, nr);
            icon.setLevelEnumObjectType(0);
            icon.setAnimation();
            return icon;
        }
    }
}
