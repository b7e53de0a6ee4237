namespace com.alvoria.anno.enums
{
	/// <summary>
	/// The side of a street piece a neighbour connects to; the values are the connection bits of a
	/// street sprite (1, 2, 4, 8).
	/// </summary>
	public enum STREET_CONNECTIONS
	{
		NORTH = 1,
		EAST = 2,
		SOUTH = 4,
		WEST = 8,
	}
}
