using System.Collections.Generic;
using com.alvoria.anno.blocking;
using com.alvoria.anno.building;
using com.alvoria.anno.enums;
using com.alvoria.anno.go;
using com.alvoria.anno.island;
using com.alvoria.anno.nlib;

namespace com.alvoria.anno.map.submaps
{
	/// <summary>
	/// The map of the island shown: one IsoElement per grid cell (see Calculations for the layout)
	/// with its field type, sector, fog, street, deposit and free landscape objects, plus the
	/// buildings standing on it. A building is kept on the cell it was placed at (mBuilding, from
	/// where it is drawn) and named on every cell of its footprint (mBuildingRenderPosition), whose
	/// field type is then Blocked.
	/// The renderer reads newIsland, needsUpdate and fogChanged to know what to redraw and clears
	/// them.
	/// </summary>
	public class IsoDataMap : flash.Object
	{
		/// <summary>
		/// The largest fog border value; cells this far or farther from discovered land get it.
		/// </summary>
		private const int MAX_FOG_BORDER = 63;

		public IsoElement[] mIsoMap_list;
		/// <summary>
		/// Pixel bounds of the map. The map's own pixel positions start at 0; minX and minY shift
		/// them to world positions.
		/// </summary>
		public ClippingRectangle mMapPos = new ClippingRectangle();
		public BackgroundDataMap mBackgroundDataMap = new BackgroundDataMap();
		public FreeObjectManager mFreeBackground;
		public FreeObjectManager mFreeGridLandscape;

		public bool newIsland = true;
		public bool needsUpdate;
		public bool fogChanged;

		private flash.Vector<Building> mBuildings_vector = new flash.Vector<Building>();
		private List<GO> mStreetOverlays = new List<GO>();

		public IsoDataMap(GeneralInterface _generalInterface)
		{
			mFreeBackground = new FreeObjectManager(_generalInterface, FreeObjectManager.FREE_TYPE, 0, false);
			mFreeGridLandscape = new FreeObjectManager(_generalInterface, FreeObjectManager.FREE_GRID_TYPE, 0, true);
			mIsoMap_list = new IsoElement[Calculations.GRID_SIZE];
			PosInt position = new PosInt();
			for (int grid = 0; grid < Calculations.GRID_SIZE; grid++)
			{
				Calculations.convertStreetGridToPixelPos(grid, ref position);
				mIsoMap_list[grid] = new IsoElement(position.x, position.y, (byte)FieldType.Undefined.ordinal);
			}
			mMapPos.minX = 0;
			mMapPos.minY = 0;
			mMapPos.maxX = Calculations.COLUMNS * global.streetGridX;
			mMapPos.maxY = Calculations.ROWS * global.streetGridYHalf;
		}

		/// <summary>
		/// Empties every cell and drops the buildings and landscape objects, before another island
		/// is loaded.
		/// </summary>
		public virtual void clear()
		{
			foreach (IsoElement element in mIsoMap_list)
			{
				element.clear();
				element.mBuildingRenderPosition = null;
				element.mStreetConnectionBuildingGrid = 0;
				element.mSectorId = 0;
				element.mSectorBorderId = 0;
				element.mOldFogBorder = 0;
				element.dirty = false;
			}
			mBuildings_vector.length = 0;
			mBackgroundDataMap.clear();
			mFreeBackground.reset();
			mFreeGridLandscape.reset();
			newIsland = true;
			needsUpdate = true;
			fogChanged = true;
		}

		#region cells

		public virtual IsoElement getIsoElementFromGridPosition(int _grid)
		{
			if (!Calculations.isGridInsideMap(_grid))
			{
				return null;
			}
			return mIsoMap_list[_grid];
		}

		/// <summary>
		/// The cells at most _radius steps (diagonal steps counting as one) from the cell that lie on
		/// the map; none for a radius of 0 or a cell outside the map.
		/// </summary>
		public virtual IEnumerable<IsoElement> getIsoElementsInArea(int _grid, int _radius)
		{
			if (_radius <= 0 || !Calculations.isGridInsideMap(_grid))
			{
				yield break;
			}
			RalroTix.Coordinate centre = Calculations.convertGridIndexToIsoPos(_grid);
			for (int dy = -_radius; dy <= _radius; dy++)
			{
				for (int dx = -_radius; dx <= _radius; dx++)
				{
					if (Calculations.isGridXYInsideMap(centre.x + dx, centre.y + dy))
					{
						yield return mIsoMap_list[Calculations.convertIsoPosToGridIndex(centre.x + dx, centre.y + dy)];
					}
				}
			}
		}

		public virtual bool isFogAtGridPosition(int _grid)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			return element == null || element.mFogBorder != 0;
		}

		/// <summary>
		/// True when a street may not go onto the cell: off the map, blocked ground or a building.
		/// </summary>
		public virtual bool IsBlockedSafe(int _grid)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			return element == null || element.isBlocked() || element.mBuildingRenderPosition != null;
		}

		public virtual bool IsPositionInsideMapPixelPos(int _x, int _y)
		{
			return Calculations.convertPixelPosToStreetGridPos(_x, _y) != Calculations.INVALID_GRID;
		}

		public virtual void markIsoElementStreetAsDirty(int _grid)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			if (element != null)
			{
				element.dirty = true;
				needsUpdate = true;
			}
		}

		/// <summary>
		/// Refreshes the cell after something was set on it.
		/// </summary>
		public virtual void UpdateObjectPositionsIso(IsoElement _element)
		{
			if (_element.mDeposit != null)
			{
				_element.mDeposit.setPosition(_element.mPosX, _element.mPosY);
			}
			if (_element.mStreet != null)
			{
				_element.mStreet.setPosition(_element.mPosX, _element.mPosY);
			}
			_element.dirty = true;
			needsUpdate = true;
		}

		#endregion

		#region obstacles

		/// <summary>
		/// Hides the free landscape objects of the cell under the obstacle bit; true when that
		/// changed the cell.
		/// </summary>
		public virtual bool removeObstacles(int _grid, int _obstacleBit)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			return element != null && element.freeObjectContainerAddHiddenBits(this, _obstacleBit);
		}

		/// <summary>
		/// Shows the cell's free landscape objects again as far as the obstacle bit hid them.
		/// </summary>
		public virtual bool setObstacles(int _grid, int _obstacleBit)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			return element != null && element.freeObjectContainerRemoveHiddenBits(this, _obstacleBit);
		}

		/// <summary>
		/// Hides the free landscape objects under the footprint; the number of cells changed.
		/// </summary>
		public virtual int removeObstaclesForBlockingDefinition(flash.Vector<BlockVO> _blocks, int _grid, int _obstacleBit)
		{
			int changed = 0;
			foreach (int cell in Blocking.getBlockedGridIndices(_blocks, _grid))
			{
				if (cell != Calculations.INVALID_GRID && removeObstacles(cell, _obstacleBit))
				{
					changed++;
				}
			}
			return changed;
		}

		public virtual int setObstaclesForBlockingDefinition(flash.Vector<BlockVO> _blocks, int _grid, int _obstacleBit)
		{
			int changed = 0;
			foreach (int cell in Blocking.getBlockedGridIndices(_blocks, _grid))
			{
				if (cell != Calculations.INVALID_GRID && setObstacles(cell, _obstacleBit))
				{
					changed++;
				}
			}
			return changed;
		}

		public virtual int removeObstaclesForBuilding(Building _building, int _grid, int _obstacleBit)
		{
			return removeObstaclesForBlockingDefinition(_building.mBlockingDefinition, _grid, _obstacleBit);
		}

		#endregion

		#region objects on cells

		/// <summary>
		/// Creates the named object of the kind (LevelEnumObjectType) and sets it on the cell; null
		/// when it cannot be created.
		/// </summary>
		public virtual GO setAtGridPosition(int _levelEnumObjectType, string _name, int _grid)
		{
			GO go = GO.createGoFromLevelObject(_levelEnumObjectType, _name);
			if (go == null)
			{
				return null;
			}
			setGoAtGridPosition(go, _levelEnumObjectType, _grid);
			return go;
		}

		/// <summary>
		/// Sets the object on the cell in the layer of its kind: a street, a building (on its whole
		/// footprint) or a deposit. Returns false when it could not be set.
		/// </summary>
		public virtual bool setGoAtGridPosition(GO _go, int _levelEnumObjectType, int _grid)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			if (element == null)
			{
				return false;
			}
			switch (_levelEnumObjectType)
			{
				case LevelEnumObjectType.STREET:
					Street street = _go as Street;
					if (street == null || element.mBuildingRenderPosition != null)
					{
						return false;
					}
					street.setGridPos(_grid);
					element.setStreet(this, street);
					break;
				case LevelEnumObjectType.BUILDING:
					return placeBuilding(_go as Building, _grid);
				case LevelEnumObjectType.DEPOSITS:
					element.setDeposit(_go as Deposit);
					element.dirty = true;
					needsUpdate = true;
					break;
				default:
					return false;
			}
			UpdateObjectPositionsIso(element);
			return true;
		}

		private bool placeBuilding(Building _building, int _grid)
		{
			if (_building == null)
			{
				return false;
			}
			IsoElement anchor = mIsoMap_list[_grid];
			_building.setBuildingGrid(_grid);
			_building.setPosition(anchor.mPosX, anchor.mPosY);
			anchor.setBuilding(this, _building);
			if (!mBuildings_vector.getInternalList().Contains(_building))
			{
				mBuildings_vector.push(_building);
			}
			setBlockingForBuildingOnIsoElement(_grid, true);
			return true;
		}

		/// <summary>
		/// The object of the kind on the cell, or null.
		/// </summary>
		public virtual GO isAtGridPosition(int _levelEnumObjectType, int _grid)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			if (element == null)
			{
				return null;
			}
			switch (_levelEnumObjectType)
			{
				case LevelEnumObjectType.STREET:
					return element.mStreet;
				case LevelEnumObjectType.BUILDING:
					return element.mBuilding;
				case LevelEnumObjectType.DEPOSITS:
					return element.mDeposit;
				default:
					return null;
			}
		}

		/// <summary>
		/// Takes the object of the kind off the cell: a building placed there leaves the map and
		/// frees its footprint, free landscape objects on the cell are dropped.
		/// </summary>
		public virtual void removeAtGridPosition(int _levelEnumObjectType, int _grid)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			if (element == null)
			{
				return;
			}
			switch (_levelEnumObjectType)
			{
				case LevelEnumObjectType.BUILDING:
					Building building = element.mBuilding;
					if (building != null)
					{
						setBlockingForBuildingOnIsoElement(_grid, false);
						element.setBuilding(this, null);
						mBuildings_vector.getInternalList().Remove(building);
					}
					break;
				case LevelEnumObjectType.FREE_LANDSCAPE:
					if (element.mFreeObjectContainer != null)
					{
						foreach (FreeLandscape landscape in element.mFreeObjectContainer.getGOVector().getInternalList().ToArray())
						{
							mFreeGridLandscape.mFreeLandscape_vector.getInternalList().Remove(landscape);
						}
						element.mFreeObjectContainer = null;
						element.dirty = true;
						needsUpdate = true;
					}
					break;
				case LevelEnumObjectType.STREET:
					element.setStreet(this, null);
					break;
				case LevelEnumObjectType.DEPOSITS:
					element.setDeposit(null);
					element.dirty = true;
					needsUpdate = true;
					break;
			}
		}

		/// <summary>
		/// Marks the footprint of the building placed at the cell as blocked by it, or frees it
		/// again. Freed cells get the field type Undefined; the server's field type changes follow.
		/// </summary>
		public virtual void setBlockingForBuildingOnIsoElement(int _grid, bool _blocked)
		{
			IsoElement anchor = getIsoElementFromGridPosition(_grid);
			if (anchor == null)
			{
				return;
			}
			Building building = anchor.mBuilding != null ? anchor.mBuilding : anchor.mBuildingRenderPosition;
			if (building == null)
			{
				return;
			}
			List<int> cells = building.mBlockingDefinition == null ? new List<int> { _grid } : Blocking.getBlockedGridIndices(building.mBlockingDefinition, _grid);
			foreach (int cell in cells)
			{
				if (cell == Calculations.INVALID_GRID)
				{
					continue;
				}
				IsoElement element = mIsoMap_list[cell];
				if (_blocked)
				{
					element.mBuildingRenderPosition = building;
					element.setFieldType(FieldType.Blocked);
				}
				else if (element.mBuildingRenderPosition == building)
				{
					element.mBuildingRenderPosition = null;
					element.setFieldType(FieldType.Undefined);
				}
				element.dirty = true;
			}
			needsUpdate = true;
		}

		#endregion

		#region buildings

		public virtual flash.Vector<Building> getBuildings_vector()
		{
			return mBuildings_vector;
		}

		public virtual flash.Vector<Building> getBuildingsForName(string _metaName)
		{
			flash.Vector<Building> result = new flash.Vector<Building>();
			foreach (Building building in mBuildings_vector)
			{
				if (building.getMetaName() == _metaName)
				{
					result.push(building);
				}
			}
			return result;
		}

		/// <summary>
		/// The buildings whose type has the ordinal (BuildingType).
		/// </summary>
		public virtual flash.Vector<Building> getBuildingsForTyp(int _buildingTypeOrdinal)
		{
			flash.Vector<Building> result = new flash.Vector<Building>();
			foreach (Building building in mBuildings_vector)
			{
				BuildingType type = building.getBuildingType();
				if (type != null && type.ordinal == _buildingTypeOrdinal)
				{
					result.push(building);
				}
			}
			return result;
		}

		/// <summary>
		/// The building covering the cell under the pixel (map pixels), or null.
		/// </summary>
		public virtual Building searchForBuildingAtPosition(int _x, int _y)
		{
			return getBuildingAt(Calculations.convertPixelPosToStreetGridPos(_x, _y));
		}

		/// <summary>
		/// The building covering the cell or, failing that, one of its eight neighbours, so a touch
		/// just beside a building still finds it.
		/// </summary>
		public virtual Building searchNearestBuildingAtGridIndex(int _grid)
		{
			Building building = getBuildingAt(_grid);
			for (int dir = 0; building == null && dir < 8 && Calculations.isGridInsideMap(_grid); dir++)
			{
				building = getBuildingAt(Calculations.moveStreetGridToDir8(_grid, dir));
			}
			return building;
		}

		private Building getBuildingAt(int _grid)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			if (element == null)
			{
				return null;
			}
			return element.mBuildingRenderPosition != null ? element.mBuildingRenderPosition : element.mBuilding;
		}

		/// <summary>
		/// The deposit on the cell or one of its eight neighbours.
		/// </summary>
		public virtual Deposit searchNearestDepositAtGridIndex(int _grid)
		{
			IsoElement element = getIsoElementFromGridPosition(_grid);
			Deposit deposit = element == null ? null : element.mDeposit;
			for (int dir = 0; deposit == null && dir < 8 && element != null; dir++)
			{
				IsoElement neighbour = getIsoElementFromGridPosition(Calculations.moveStreetGridToDir8(_grid, dir));
				deposit = neighbour == null ? null : neighbour.mDeposit;
			}
			return deposit;
		}

		/// <summary>
		/// Draws every building but the given one, which then shows what lies behind it.
		/// </summary>
		public virtual void setBuildingTransparent(Building _building)
		{
			_building.mRenderMode = Building.RENDER_MODE_TRANSPARENT;
			markIsoElementStreetAsDirty(_building.getBuildingGrid());
		}

		/// <summary>
		/// After a rotated building got its new graphics, its cells are redrawn.
		/// </summary>
		public virtual void buildinghasBeenRotated()
		{
			needsUpdate = true;
		}

		/// <summary>
		/// Puts every building back onto its cell's position, once the map is complete.
		/// </summary>
		public virtual void updateBuildingsAfterMapRefresh()
		{
			foreach (Building building in mBuildings_vector)
			{
				IsoElement anchor = getIsoElementFromGridPosition(building.getBuildingGrid());
				if (anchor != null)
				{
					building.setPosition(anchor.mPosX, anchor.mPosY);
					anchor.dirty = true;
				}
			}
			needsUpdate = true;
		}

		#endregion

		#region fog

		/// <summary>
		/// Takes the island's field types and sectors onto the cells. Cells of a sector that border
		/// on another sector are marked as its border (a negative border id), so the sector can be
		/// outlined when it is selected.
		/// </summary>
		public virtual void calculateFogSelectionBorder(IslandVO _islandVO, IsoMapVO _isoMapVO)
		{
			flash.Vector<IsoElementVO> isoElements = _islandVO.isoElements;
			for (int grid = 0; grid < mIsoMap_list.Length; grid++)
			{
				IsoElement element = mIsoMap_list[grid];
				if (element.mBuildingRenderPosition == null)
				{
					element.setFieldType(_isoMapVO.getFieldTypeByGridIndex(grid));
				}
				if (isoElements != null && grid < isoElements.Length && isoElements[grid] != null)
				{
					element.setSectorId(isoElements[grid].sectorId);
				}
			}
			for (int grid = 0; grid < mIsoMap_list.Length; grid++)
			{
				IsoElement element = mIsoMap_list[grid];
				element.mSectorBorderId = 0;
				if (element.mSectorId <= 0)
				{
					continue;
				}
				for (int dir = 0; dir < 4; dir++)
				{
					IsoElement neighbour = getIsoElementFromGridPosition(Calculations.moveStreetGridToDir8(grid, dir));
					if (neighbour != null && neighbour.mSectorId != element.mSectorId)
					{
						element.mSectorBorderId = -element.mSectorId;
						break;
					}
				}
			}
			fogChanged = true;
			needsUpdate = true;
		}

		/// <summary>
		/// Gives each cell of an undiscovered sector its distance in cells to discovered land (at
		/// most MAX_FOG_BORDER); discovered cells get 0. Cells whose value changed are redrawn.
		/// </summary>
		public virtual void calculateFogBorders()
		{
			int[] distance = new int[mIsoMap_list.Length];
			Queue<int> open = new Queue<int>();
			for (int grid = 0; grid < mIsoMap_list.Length; grid++)
			{
				if (mIsoMap_list[grid].isDiscovered())
				{
					distance[grid] = 0;
					open.Enqueue(grid);
				}
				else
				{
					distance[grid] = MAX_FOG_BORDER;
				}
			}
			while (open.Count > 0)
			{
				int grid = open.Dequeue();
				int next = distance[grid] + 1;
				if (next >= MAX_FOG_BORDER)
				{
					continue;
				}
				for (int dir = 0; dir < 8; dir++)
				{
					int neighbour = Calculations.moveStreetGridToDir8(grid, dir);
					if (neighbour != Calculations.INVALID_GRID && distance[neighbour] > next)
					{
						distance[neighbour] = next;
						open.Enqueue(neighbour);
					}
				}
			}
			for (int grid = 0; grid < mIsoMap_list.Length; grid++)
			{
				IsoElement element = mIsoMap_list[grid];
				if (element.mFogBorder != distance[grid])
				{
					element.mOldFogBorder = element.mFogBorder;
					element.mFogBorder = distance[grid];
					element.dirty = true;
					fogChanged = true;
				}
			}
			needsUpdate = true;
		}

		#endregion

		#region street overlays

		public virtual List<GO> getStreetOverlays()
		{
			return mStreetOverlays;
		}

		/// <summary>
		/// The four overlays drawn over a street piece where it meets a street of a lower kind, one
		/// per side, from the street graphics ("StreetOverlay_0" to "StreetOverlay_3"); none when the
		/// graphics lack one of them.
		/// </summary>
		public virtual void initStreetOverlays()
		{
			mStreetOverlays.Clear();
			for (int side = 0; side < 4; side++)
			{
				int nr = @global.streetGroup.getNrFromName("StreetOverlay_" + side);
				if (nr < 0)
				{
					mStreetOverlays.Clear();
					return;
				}
				GO overlay = new GO();
				overlay.initFromNr(@global.streetGroup, nr);
				mStreetOverlays.Add(overlay);
			}
		}

		#endregion
	}
}
