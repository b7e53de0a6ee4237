/*
 * Fixed object-type codes as const ints. The factory methods in com.alvoria.anno.go pass these
 * numbers as literals: Background 1, FreeLandscape 2, GuiIcon 0, Deposit 8, MapOverlay 10.
 */
namespace com.alvoria.anno.enums
{
    using System.Runtime.CompilerServices;

    public sealed class OBJECTTYPE
    {
        public const int GUIICON = 0;
        public const int BACKGROUND = 1;
        public const int FREELANDSCAPE = 2;
        public const int STREET = 3;
        public const int BUILDING = 4;
        public const int SHIP = 5;
        public const int ANIMAL = 6;
        public const int SETTLER = 7;
        public const int DEPOSIT = 8;
        public const int MAP_CURSOR = 9;
        public const int MAPOVERLAY = 10;
        public const int UNUSED = 9;
    }
}
