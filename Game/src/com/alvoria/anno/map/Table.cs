namespace com.alvoria.anno.map
{
	/// <summary>
	/// Sizes and markers of the iso map table.
	/// </summary>
	public sealed class Table
	{
		public const int L1_COLS = Calculations.COLUMNS;
		public const int L1_ROWS = Calculations.ROWS;
		/// <summary>
		/// The obstacle bit a building sets on the cells it covers (see ISOMAP).
		/// </summary>
		public const int L1_OBSTACLE = (int)com.alvoria.anno.enums.ISOMAP.BLOCKET_BY_STREET;
		public const int CURSOR_INVALID_POS = Calculations.INVALID_GRID;
	}
}
