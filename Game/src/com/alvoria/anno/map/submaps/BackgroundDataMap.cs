using com.alvoria.anno.go;

namespace com.alvoria.anno.map.submaps
{
	/// <summary>
	/// The background tiles of an island: a fixed grid of 45 by 45 tiles, row by row, each
	/// TILE_WIDTH by TILE_HEIGHT pixels (three street cells each way). A tile's position is its top
	/// corner, half a street cell above the first cell's centre.
	/// </summary>
	public class BackgroundDataMap : flash.Object
	{
		public const int TILES_PER_ROW = 45;
		public const int TILE_COUNT = TILES_PER_ROW * TILES_PER_ROW;
		public const int TILE_WIDTH = 3 * global.streetGridX;
		public const int TILE_HEIGHT = 3 * global.streetGridY;
		private const int TOP_OFFSET = -global.streetGridYHalf;

		public flash.Vector<GO> mMap_list = new flash.Vector<GO>(TILE_COUNT);

		public BackgroundDataMap()
		{
		}

		public virtual void clear()
		{
			for (int i = 0; i < mMap_list.Length; i++)
			{
				mMap_list[i] = null;
			}
		}

		/// <summary>
		/// The tile under the pixel; pixels outside the grid give the nearest border tile.
		/// </summary>
		public virtual int convertPixelPosToGrid(int _x, int _y)
		{
			int column = (int)System.Math.Floor((double)_x / TILE_WIDTH);
			int row = (int)System.Math.Floor((double)(_y - TOP_OFFSET) / TILE_HEIGHT);
			column = System.Math.Min(System.Math.Max(column, 0), TILES_PER_ROW - 1);
			row = System.Math.Min(System.Math.Max(row, 0), TILES_PER_ROW - 1);
			return row * TILES_PER_ROW + column;
		}

		public virtual int convertGridToXPos(int _grid)
		{
			return (_grid % TILES_PER_ROW) * TILE_WIDTH;
		}

		public virtual int convertGridToYPos(int _grid)
		{
			return TOP_OFFSET + (_grid / TILES_PER_ROW) * TILE_HEIGHT;
		}

		/// <summary>
		/// Widens the rectangle to take in every tile that is set, shifted by the map origin.
		/// </summary>
		public virtual void calculateScrollBorders(int _xMin, int _yMin, flash.geom.Rectangle _rect)
		{
			for (int i = 0; i < mMap_list.Length; i++)
			{
				if (mMap_list[i] == null)
				{
					continue;
				}
				int x = convertGridToXPos(i) + _xMin;
				int y = convertGridToYPos(i) + _yMin;
				_rect.left = System.Math.Min(_rect.left, x);
				_rect.top = System.Math.Min(_rect.top, y);
				_rect.right = System.Math.Max(_rect.right, x + TILE_WIDTH);
				_rect.bottom = System.Math.Max(_rect.bottom, y + TILE_HEIGHT);
			}
		}
	}
}
