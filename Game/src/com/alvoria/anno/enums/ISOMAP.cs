namespace com.alvoria.anno.enums
{
	/// <summary>
	/// Obstacle bits of an iso cell: the free landscape objects (trees, rocks) on a cell are hidden
	/// while a bit is set. Streets and buildings both use bit 1 (see Table.L1_OBSTACLE).
	/// </summary>
	public enum ISOMAP
	{
		BLOCKET_BY_STREET = 1,
	}
}
