using System.Collections.Generic;
using com.alvoria.anno.go;
using com.alvoria.anno.map;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Finds the way a new street takes. calculatePathCostMatrix fills a matrix, one entry per grid
	/// cell, with the cost of the cheapest street from the start cell to that cell; streets run
	/// only between cells sharing an edge. Going over an existing street costs less than laying a
	/// new piece, so new streets join the old ones. With blocking, cells a street cannot be laid on
	/// (blocked ground, buildings, fog) are left out. calculateStreetPathFromMatrix then walks back
	/// from the end cell to the start along falling costs.
	/// </summary>
	public class CostMatrixController : flash.Object
	{
		/// <summary>
		/// Cost entry of a cell the street cannot reach.
		/// </summary>
		public const ushort UNREACHABLE = ushort.MaxValue;
		private const int COST_NEW_STREET = 2;
		private const int COST_EXISTING_STREET = 1;

		/// <summary>
		/// Where two ways cost the same, prefer the other one (the player can switch to the other
		/// of two equally short streets).
		/// </summary>
		public bool mAlternativeWay;

		private GeneralInterface mGeneralInterface;

		public CostMatrixController(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		public virtual void calculatePathCostMatrix(ushort[] _matrix, int _startGrid, bool _withBlocking)
		{
			for (int i = 0; i < _matrix.Length; i++)
			{
				_matrix[i] = UNREACHABLE;
			}
			if (!Calculations.isGridInsideMap(_startGrid) || _startGrid >= _matrix.Length)
			{
				return;
			}
			IsoElement[] map = mGeneralInterface.mIsoDataMap.mIsoMap_list;
			// Costs are small whole numbers, so the cells waiting to be expanded are kept in one
			// bucket per cost.
			List<List<int>> buckets = new List<List<int>>();
			_matrix[_startGrid] = 0;
			addToBucket(buckets, 0, _startGrid);
			for (int cost = 0; cost < buckets.Count; cost++)
			{
				List<int> bucket = buckets[cost];
				for (int b = 0; b < bucket.Count; b++)
				{
					int grid = bucket[b];
					if (_matrix[grid] != cost)
					{
						continue;
					}
					for (int dir = 0; dir < 4; dir++)
					{
						int next = Calculations.moveStreetGridToDir8(grid, dir);
						if (next == Calculations.INVALID_GRID || next >= _matrix.Length)
						{
							continue;
						}
						if (_withBlocking && isBlockedForStreet(next))
						{
							continue;
						}
						int nextCost = cost + (map[next].mStreet != null ? COST_EXISTING_STREET : COST_NEW_STREET);
						if (nextCost < _matrix[next] && nextCost < UNREACHABLE)
						{
							_matrix[next] = (ushort)nextCost;
							addToBucket(buckets, nextCost, next);
						}
					}
				}
			}
		}

		private bool isBlockedForStreet(int _grid)
		{
			return mGeneralInterface.mIsoDataMap.IsBlockedSafe(_grid) || mGeneralInterface.mIsoDataMap.isFogAtGridPosition(_grid);
		}

		private static void addToBucket(List<List<int>> _buckets, int _cost, int _grid)
		{
			while (_buckets.Count <= _cost)
			{
				_buckets.Add(new List<int>());
			}
			_buckets[_cost].Add(_grid);
		}

		/// <summary>
		/// The cells of the cheapest street from the end cell back to the start cell (both
		/// included), from a matrix made for that start; empty when the end cannot be reached.
		/// </summary>
		public virtual flash.Vector<int> calculateStreetPathFromMatrix(int _endGrid, int _startGrid, ushort[] _matrix)
		{
			flash.Vector<int> path = new flash.Vector<int>();
			if (!Calculations.isGridInsideMap(_endGrid) || _endGrid >= _matrix.Length || _matrix[_endGrid] == UNREACHABLE)
			{
				return path;
			}
			IsoElement[] map = mGeneralInterface.mIsoDataMap.mIsoMap_list;
			int grid = _endGrid;
			path.push(grid);
			while (grid != _startGrid)
			{
				int best = Calculations.INVALID_GRID;
				for (int i = 0; i < 4; i++)
				{
					int dir = mAlternativeWay ? 3 - i : i;
					int previous = Calculations.moveStreetGridToDir8(grid, dir);
					if (previous == Calculations.INVALID_GRID || previous >= _matrix.Length || _matrix[previous] == UNREACHABLE)
					{
						continue;
					}
					// The step into this cell cost what the cell costs to enter.
					int stepCost = map[grid].mStreet != null ? COST_EXISTING_STREET : COST_NEW_STREET;
					if (_matrix[previous] + stepCost == _matrix[grid])
					{
						best = previous;
						break;
					}
				}
				if (best == Calculations.INVALID_GRID)
				{
					path.length = 0;
					return path;
				}
				grid = best;
				path.push(grid);
			}
			return path;
		}
	}
}
