namespace com.alvoria.anno.street {
	public class StreetListVO : BaseStreetListVO {

		/// <summary>
		/// The street definition id on a grid cell, 0 for none. The grids hold two bits per cell,
		/// four cells to a byte with the lowest bits first, so the STREETGRID_BITMAP_SIZE bytes
		/// cover grid ids 0 to 32767; a cell beyond the list has no street.
		/// </summary>
		public int getStreet(int gridIndex) {
			int byteIndex = gridIndex >> 2;
			if (gridIndex < 0 || grids == null || byteIndex >= grids.length) {
				return 0;
			}
			return (grids[byteIndex] >> ((gridIndex & 3) * 2)) & 3;
		}
	}
}
