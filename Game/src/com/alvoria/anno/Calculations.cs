using RalroTix;
using com.alvoria.anno.nlib;

namespace com.alvoria.anno
{
	/// <summary>
	/// Geometry of the island map. The map is a staggered iso grid of 128 columns by 256 rows; a
	/// grid index packs the column into the low 7 bits and the row above them
	/// (index = row * 128 + column). Each cell is a diamond of global.streetGridX by
	/// global.streetGridY pixels whose centre lies at x = column * 74 + (row odd ? 37 : 0),
	/// y = row * 21, so odd rows are shifted by half a cell.
	///
	/// Iso positions use the diamond's own axes: isoX grows towards the lower right and isoY towards
	/// the lower left, one cell per step, so a cell's pixel centre is
	/// (37 * (isoX - isoY), 21 * (isoX + isoY)) and row = isoX + isoY.
	/// </summary>
	public static class Calculations
	{
		public const int COLUMNS = 128;
		public const int ROWS = 256;
		public const int GRID_SIZE = COLUMNS * ROWS;

		/// <summary>
		/// The value for "no grid cell", returned for positions outside the map.
		/// </summary>
		public const int INVALID_GRID = -32767;

		/// <summary>
		/// Width of the reference screen the map input is scaled to.
		/// </summary>
		private const float REFERENCE_WIDTH = 2048f;

		/// <summary>
		/// Grid steps of moveStreetGridToDir8 as (isoX, isoY) offsets: 0 to 3 are the four
		/// neighbours sharing an edge (north-east, south-east, south-west, north-west), which are
		/// the ones a street connects to; 4 to 7 the corner neighbours (north, east, south, west).
		/// </summary>
		private static readonly int[] DIR_ISO_X = { 0, 1, 0, -1, -1, 1, 1, -1 };
		private static readonly int[] DIR_ISO_Y = { -1, 0, 1, 0, -1, -1, 1, 1 };

		private static readonly string[] DIRECTION_NAMES = { "north", "northeast", "east", "southeast", "south", "southwest", "west", "northwest" };

		private static int[] sSnappingOffsetsX;
		private static int[] sSnappingOffsetsY;

		/// <summary>
		/// Builds the order in which buildSnappingGrid tries the cells around a position: the eight
		/// neighbours first, then the ring around them.
		/// </summary>
		public static void init()
		{
			System.Collections.Generic.List<int> offsetsX = new System.Collections.Generic.List<int>();
			System.Collections.Generic.List<int> offsetsY = new System.Collections.Generic.List<int>();
			for (int ring = 1; ring <= 2; ring++)
			{
				for (int dy = -ring; dy <= ring; dy++)
				{
					for (int dx = -ring; dx <= ring; dx++)
					{
						if (System.Math.Max(System.Math.Abs(dx), System.Math.Abs(dy)) == ring)
						{
							offsetsX.Add(dx);
							offsetsY.Add(dy);
						}
					}
				}
			}
			sSnappingOffsetsX = offsetsX.ToArray();
			sSnappingOffsetsY = offsetsY.ToArray();
		}

		public static bool isGridInsideMap(int _grid)
		{
			return _grid >= 0 && _grid < GRID_SIZE;
		}

		/// <summary>
		/// True when the iso position lies on a map cell.
		/// </summary>
		public static bool isGridXYInsideMap(int _isoX, int _isoY)
		{
			int row = _isoX + _isoY;
			if (row < 0 || row >= ROWS)
			{
				return false;
			}
			int column = (_isoX - _isoY - (row & 1)) >> 1;
			return column >= 0 && column < COLUMNS;
		}

		public static Coordinate convertGridIndexToIsoPos(int _grid)
		{
			int column = _grid & (COLUMNS - 1);
			int row = _grid >> 7;
			return new Coordinate(column + ((row + 1) >> 1), (row >> 1) - column);
		}

		/// <summary>
		/// The grid index of an iso position; the position must lie on the map (isGridXYInsideMap).
		/// </summary>
		public static int convertIsoPosToGridIndex(int _isoX, int _isoY)
		{
			int row = _isoX + _isoY;
			int column = (_isoX - _isoY - (row & 1)) >> 1;
			return (row << 7) + column;
		}

		public static void convertStreetGridToPixelPos(int _grid, ref PosInt _outPos)
		{
			int column = _grid & (COLUMNS - 1);
			int row = _grid >> 7;
			_outPos.x = column * global.streetGridX + (row & 1) * global.streetGridXHalf;
			_outPos.y = row * global.streetGridYHalf;
			_outPos.isSet = true;
		}

		public static PosInt getPixelPosFromStreetGridPos(int _grid)
		{
			PosInt position = new PosInt();
			convertStreetGridToPixelPos(_grid, ref position);
			return position;
		}

		/// <summary>
		/// The pixel centre of the cell, as a coordinate.
		/// </summary>
		public static Coordinate convertGridIndexToCursorPos(int _grid)
		{
			PosInt position = getPixelPosFromStreetGridPos(_grid);
			return new Coordinate(position.x, position.y);
		}

		public static Coordinate convertGridIndexToCursorPos(int _column, int _row)
		{
			return convertGridIndexToCursorPos((_row << 7) + _column);
		}

		/// <summary>
		/// The iso position of the cell whose diamond holds the pixel.
		/// </summary>
		public static Coordinate convertPixelPosToIsoPos(int _x, int _y)
		{
			double u = (double)_x / global.streetGridXHalf;
			double v = (double)_y / global.streetGridYHalf;
			int isoX = (int)System.Math.Floor((v + u) * 0.5 + 0.5);
			int isoY = (int)System.Math.Floor((v - u) * 0.5 + 0.5);
			return new Coordinate(isoX, isoY);
		}

		/// <summary>
		/// The grid index of the cell under the pixel, or INVALID_GRID outside the map.
		/// </summary>
		public static int convertPixelPosToStreetGridPos(int _x, int _y)
		{
			Coordinate iso = convertPixelPosToIsoPos(_x, _y);
			if (!isGridXYInsideMap(iso.x, iso.y))
			{
				return INVALID_GRID;
			}
			return convertIsoPosToGridIndex(iso.x, iso.y);
		}

		/// <summary>
		/// Like convertPixelPosToStreetGridPos, but a pixel outside the map gives the nearest border
		/// cell.
		/// </summary>
		public static int ConvertPixelPosToStreetGridPosBorderClamp(int _x, int _y)
		{
			int column;
			int row;
			ConvertPixelPosToStreetGridPosNoBorderCheck(_x, _y, out column, out row);
			column = System.Math.Min(System.Math.Max(column, 0), COLUMNS - 1);
			row = System.Math.Min(System.Math.Max(row, 0), ROWS - 1);
			return (row << 7) + column;
		}

		public static int ConvertPixelPosToStreetGridPosNoBorderCheck(int _x, int _y)
		{
			int column;
			int row;
			return ConvertPixelPosToStreetGridPosNoBorderCheck(_x, _y, out column, out row);
		}

		/// <summary>
		/// The column and row of the cell under the pixel, even when they lie outside the map; the
		/// returned index is only meaningful inside it.
		/// </summary>
		public static int ConvertPixelPosToStreetGridPosNoBorderCheck(int _x, int _y, out int _column, out int _row)
		{
			Coordinate iso = convertPixelPosToIsoPos(_x, _y);
			_row = iso.x + iso.y;
			_column = (iso.x - iso.y - (_row & 1)) >> 1;
			return (_row << 7) + _column;
		}

		/// <summary>
		/// Moves the pixel position onto the centre of the cell it lies in.
		/// </summary>
		public static void restrictPixelPosToStreetGrid(ref PosInt _pos)
		{
			Coordinate iso = convertPixelPosToIsoPos(_pos.x, _pos.y);
			_pos.x = (iso.x - iso.y) * global.streetGridXHalf;
			_pos.y = (iso.x + iso.y) * global.streetGridYHalf;
		}

		/// <summary>
		/// The neighbour of the cell in the direction (see DIR_ISO_X), or INVALID_GRID when it lies
		/// outside the map.
		/// </summary>
		public static int moveStreetGridToDir8(int _grid, int _dir)
		{
			Coordinate iso = convertGridIndexToIsoPos(_grid);
			int isoX = iso.x + DIR_ISO_X[_dir & 7];
			int isoY = iso.y + DIR_ISO_Y[_dir & 7];
			if (!isGridXYInsideMap(isoX, isoY))
			{
				return INVALID_GRID;
			}
			return convertIsoPosToGridIndex(isoX, isoY);
		}

		/// <summary>
		/// Number of neighbour steps between two cells when diagonal steps count as one.
		/// </summary>
		public static int getGridDistance(int _gridA, int _gridB)
		{
			Coordinate a = convertGridIndexToIsoPos(_gridA);
			Coordinate b = convertGridIndexToIsoPos(_gridB);
			return System.Math.Max(System.Math.Abs(a.x - b.x), System.Math.Abs(a.y - b.y));
		}

		/// <summary>
		/// The cells a building may snap to around the position, nearest first; cells outside the
		/// map are left out.
		/// </summary>
		public static flash.Array buildSnappingGrid(int _grid)
		{
			if (sSnappingOffsetsX == null)
			{
				init();
			}
			flash.Array result = new flash.Array();
			Coordinate iso = convertGridIndexToIsoPos(_grid);
			for (int i = 0; i < sSnappingOffsetsX.Length; i++)
			{
				int isoX = iso.x + sSnappingOffsetsX[i];
				int isoY = iso.y + sSnappingOffsetsY[i];
				if (isGridXYInsideMap(isoX, isoY))
				{
					result.push(convertIsoPosToGridIndex(isoX, isoY));
				}
			}
			return result;
		}

		/// <summary>
		/// Compass direction of a name (north = 0, north-east = 1 ... north-west = 7), case
		/// ignored; -1 for an unknown name.
		/// </summary>
		public static int get8DirectonFromString(string _direction)
		{
			if (_direction == null)
			{
				return -1;
			}
			string name = _direction.Trim().ToLowerInvariant().Replace("-", "").Replace("_", "").Replace(" ", "");
			return System.Array.IndexOf(DIRECTION_NAMES, name);
		}

		/// <summary>
		/// Height of the reference screen: input is scaled to a screen REFERENCE_WIDTH wide with the
		/// device's aspect ratio.
		/// </summary>
		public static float getAdjustedHeight()
		{
			int width = UnityEngine.Screen.width;
			int height = UnityEngine.Screen.height;
			if (width <= 0 || height <= 0)
			{
				return 768f;
			}
			return REFERENCE_WIDTH * height / width;
		}
	}
}
