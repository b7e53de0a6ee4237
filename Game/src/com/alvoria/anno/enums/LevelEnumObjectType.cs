namespace com.alvoria.anno.enums
{
	/// <summary>
	/// Kinds of map objects, also used as the layer of an iso cell an object is set on
	/// (IsoDataMap.setAtGridPosition): free landscape 2, street 3, building 4, deposit 8; 9 is the
	/// map cursor and the default of a plain GO.
	/// </summary>
	public sealed class LevelEnumObjectType
	{
		public const int UNDEFINED = 0;
		public const int BACKGROUND = 1;
		public const int FREE_LANDSCAPE = 2;
		public const int STREET = 3;
		public const int BUILDING = 4;
		public const int SHIP = 5;
		public const int MAP_OVERLAY = 6;
		public const int GUI_ICON = 7;
		public const int DEPOSITS = 8;
		public const int MAP_CURSOR = 9;
	}
}
