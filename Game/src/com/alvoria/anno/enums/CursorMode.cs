namespace com.alvoria.anno.enums
{
	/// <summary>
	/// The kind of object the cursor carries; the values are those of LevelEnumObjectType, as the
	/// cursor graphic is created from them.
	/// </summary>
	public sealed class CursorMode
	{
		public const int STREET = LevelEnumObjectType.STREET;
		public const int BUILDING = LevelEnumObjectType.BUILDING;
	}
}
