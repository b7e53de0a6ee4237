using System.Collections.Generic;
using com.alvoria.anno.building;
using com.alvoria.anno.enums;
using com.alvoria.anno.go;
using com.alvoria.anno.island;
using com.alvoria.anno.map;
using com.alvoria.anno.nlib;
using RalroTix;

namespace com.alvoria.anno.blocking
{
	/// <summary>
	/// Where a building's footprint lies and whether it may be placed. A footprint (blocking
	/// definition) is a list of blocks, each given as a pixel offset from the cell the building is
	/// placed at. As odd rows are shifted by half a cell, a block's offset in grid indices depends
	/// on whether that cell's row is even or odd; calculateOptimizedGridBlocking works both out once
	/// per definition.
	/// A block may name the field types it accepts as a bit mask over FieldType ordinals
	/// (allowedFieldTypes); without one it needs open land (isBlocked false).
	/// </summary>
	public static class Blocking
	{
		/// <summary>
		/// An anchor cell far from the map's borders, in an even and an odd row, used to turn pixel
		/// offsets into grid offsets.
		/// </summary>
		private const int EVEN_ANCHOR = (100 << 7) + 64;
		private const int ODD_ANCHOR = (101 << 7) + 64;

		public static void calculateOptimizedGridBlocking(BlockingDefinitionVO _blockingDefinition)
		{
			if (_blockingDefinition == null || _blockingDefinition.optimizedBlockingCalculated)
			{
				return;
			}
			calculateGridOffsets(_blockingDefinition.blocks);
			_blockingDefinition.optimizedBlockingCalculated = true;
		}

		private static void calculateGridOffsets(flash.Vector<BlockVO> _blocks)
		{
			foreach (BlockVO block in _blocks)
			{
				block.setEvenGridIdx(getOffsetGrid(EVEN_ANCHOR, block) - EVEN_ANCHOR);
				block.setUnevenGridIdx(getOffsetGrid(ODD_ANCHOR, block) - ODD_ANCHOR);
			}
		}

		private static int getOffsetGrid(int _anchorGrid, BlockVO _block)
		{
			PosInt anchor = Calculations.getPixelPosFromStreetGridPos(_anchorGrid);
			return Calculations.convertPixelPosToStreetGridPos(anchor.x + _block.xPixelOffset, anchor.y + _block.yPixelOffset);
		}

		/// <summary>
		/// The cells the blocks cover when the building stands at the grid index, in block order;
		/// INVALID_GRID for a block that falls off the map.
		/// </summary>
		public static List<int> getBlockedGridIndices(flash.Vector<BlockVO> _blocks, int _grid)
		{
			List<int> cells = new List<int>();
			if (_blocks == null)
			{
				return cells;
			}
			calculateGridOffsetsIfNeeded(_blocks);
			int row = _grid >> 7;
			Coordinate anchor = Calculations.convertGridIndexToIsoPos(_grid);
			foreach (BlockVO block in _blocks)
			{
				int offset = block.getEvenUnevenGridIDX(row);
				int cell = _grid + offset;
				// The offset was taken far from the borders; near a border it may wrap into another
				// row, which is caught by comparing the distance it moved.
				if (!Calculations.isGridInsideMap(_grid) || !Calculations.isGridInsideMap(cell)
					|| !isSameShift(anchor, Calculations.convertGridIndexToIsoPos(cell), row, offset))
				{
					cells.Add(Calculations.INVALID_GRID);
				}
				else
				{
					cells.Add(cell);
				}
			}
			return cells;
		}

		private static bool isSameShift(Coordinate _anchor, Coordinate _cell, int _row, int _offset)
		{
			int referenceAnchor = (_row & 1) == 0 ? EVEN_ANCHOR : ODD_ANCHOR;
			Coordinate reference = Calculations.convertGridIndexToIsoPos(referenceAnchor);
			Coordinate referenceCell = Calculations.convertGridIndexToIsoPos(referenceAnchor + _offset);
			return _cell.x - _anchor.x == referenceCell.x - reference.x && _cell.y - _anchor.y == referenceCell.y - reference.y;
		}

		/// <summary>
		/// CURSOR_VALID.OK when the building may stand at the grid index, otherwise the reason why
		/// not. The cells the building itself covers count as free, so it can be moved onto them.
		/// </summary>
		public static int checkBuildingBlocking(GeneralInterface _generalInterface, Building _building, int _grid)
		{
			if (_building == null || _building.mBlockingDefinition == null)
			{
				return CURSOR_VALID.ILLEGAL_POS;
			}
			return checkBlocking(_generalInterface, _building.mBlockingDefinition, _building.mBuildingDefinition, _grid, _building);
		}

		public static int checkBlocking(GeneralInterface _generalInterface, flash.Vector<BlockVO> _blocks, BuildingDefinitionVO _buildingDefinition, int _grid)
		{
			return checkBlocking(_generalInterface, _blocks, _buildingDefinition, _grid, null);
		}

		private static int checkBlocking(GeneralInterface _generalInterface, flash.Vector<BlockVO> _blocks, BuildingDefinitionVO _buildingDefinition, int _grid, Building _self)
		{
			if (!Calculations.isGridInsideMap(_grid))
			{
				return CURSOR_VALID.ILLEGAL_POS;
			}
			IsoElement[] map = _generalInterface.mIsoDataMap.mIsoMap_list;
			List<int> cells = getBlockedGridIndices(_blocks, _grid);
			for (int i = 0; i < cells.Count; i++)
			{
				int cell = cells[i];
				if (cell == Calculations.INVALID_GRID)
				{
					return CURSOR_VALID.BLOCKING_OUT_OF_RANGE;
				}
				IsoElement element = map[cell];
				if (element.mFogBorder != 0)
				{
					return CURSOR_VALID.BLOCKING_COVERED_WITH_FOG;
				}
				if (element.mStreet != null)
				{
					return CURSOR_VALID.BLOCKING_BLOCKED_BY_STREET;
				}
				if (element.mBuildingRenderPosition != null)
				{
					if (element.mBuildingRenderPosition != _self)
					{
						return CURSOR_VALID.BLOCKING_GENERAL;
					}
					continue;
				}
				int allowedFieldTypes = _blocks[i].allowedFieldTypes;
				if (allowedFieldTypes != 0)
				{
					if ((allowedFieldTypes & (1 << element.mFieldType.ordinal)) == 0)
					{
						return CURSOR_VALID.BLOCKING_INVALID_FIELDTYPES;
					}
				}
				else if (element.isBlocked())
				{
					return CURSOR_VALID.BLOCKING_BLOCKED_BY_GROUND;
				}
			}
			return CURSOR_VALID.OK;
		}

		private static void calculateGridOffsetsIfNeeded(flash.Vector<BlockVO> _blocks)
		{
			// Blocks from a definition that was never optimized all have offset 0; any block with
			// a pixel offset then still needs its grid offsets.
			foreach (BlockVO block in _blocks)
			{
				if ((block.xPixelOffset != 0 || block.yPixelOffset != 0) && block.getEvenUnevenGridIDX(0) == 0 && block.getEvenUnevenGridIDX(1) == 0)
				{
					calculateGridOffsets(_blocks);
					return;
				}
			}
		}

		/// <summary>
		/// True when the footprint of the named blocking definition may not be placed at the grid
		/// index; an unknown name counts as blocked.
		/// </summary>
		public static bool checkIfPositionIsBlockedByAnyBlocking(string _blockingName, int _grid)
		{
			BlockingDefinitionVO blockingDefinition = BuildingDefinitionVO.getBlockingDefinitionFromName(_blockingName);
			if (blockingDefinition == null)
			{
				return true;
			}
			calculateOptimizedGridBlocking(blockingDefinition);
			return checkBlocking(@global.ui, blockingDefinition.blocks, null, _grid) != CURSOR_VALID.OK;
		}
	}
}
