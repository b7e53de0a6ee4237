namespace com.alvoria.anno.enums
{
	/// <summary>
	/// Layers of an iso cell a ground object is set on; the values are those of
	/// LevelEnumObjectType.
	/// </summary>
	public enum GROUND_TYPE
	{
		LANDSCAPE = LevelEnumObjectType.FREE_LANDSCAPE,
		STREETGROUND = LevelEnumObjectType.STREET,
	}
}
