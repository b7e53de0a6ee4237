/*
 * Creates free-positioned landscape objects and keeps them in mFreeLandscape_vector. When built in
 * grid mode, it also registers each one with the iso map tile under it. Each create path builds a
 * FreeLandscape and passes it to setFreePos to position and append it. In FREE_GRID_TYPE mode it
 * then attaches the object to a tile's free object container, calls levelBackgroundHasChanged on
 * the shared GeneralInterface, and only after that sets the z depth.
 * sortFreeLandscapeVectorByZDepth reorders the list by depth, and removeFreeObjectFromGrid
 * detaches an object from one tile.
 */
using flash.display;
using flash.geom;
using com.alvoria.anno.go;
using com.alvoria.anno.map;

namespace com.alvoria.anno.map.submaps {
    public class FreeObjectManager : flash.Object
    {
        private const int CLOUD_BORDER_X = 1024;		/*specialize:int*/
        private const int CLOUD_BORDER_Y = 1024;		/*specialize:int*/
        
        public static  int mFreeObjectSelectionSize = 16 /*specialize:int*/;

        private const int BACKGROUND = 2 /*specialize:int*/;
        private const int FOREGROUND = 3 /*specialize:int*/;
        /// <summary>
        /// Mode values for mType: only FREE_GRID_TYPE makes the create methods touch iso map tiles.
        /// </summary>
        public const int FREE_TYPE = 0 /*specialize:int*/;
        public const int FREE_GRID_TYPE = 1 /*specialize:int*/;
        public const int FREE_LANDSCAPE_MARKER_ID = 20000;
        
        public FreeLandscape mCurrentlySelectedEditorObject;

        public flash.Vector<Point> mMoveSpeed_vector;
        
        private int mCheckFreeLandscapeCntr;
        private GeneralInterface mGeneralInterface;
        private int mType;
        private int mMaxObjects;
        private bool mCachePositions;

        // save all free landscape objects
        public flash.Vector<FreeLandscape> mFreeLandscape_vector = new flash.Vector<FreeLandscape>();
        public FreeObjectManager(GeneralInterface _generalInterface, int _type, int _maxObjects, bool _cachePositions)
        {
            int _lastMaxSpeed = 0;
            mGeneralInterface = _generalInterface;
            this.mType = _type;
            this.mMaxObjects = _maxObjects;
            this.mCachePositions = _cachePositions;
            // add cloud move speed directions
            this.mMoveSpeed_vector = new flash.Vector<Point>();
            // Index 0 means no movement. Indexes 1 and 2 point the same way, since 5.175/2.7 and
            // 4.14/2.16 are both about 1.917, and the second is 0.8 times as fast.
            this.mMoveSpeed_vector.push(new Point(0d, 0d));
            this.mMoveSpeed_vector.push(new Point(5.175000000000001, 2.7));
            this.mMoveSpeed_vector.push(new Point(4.14 * 1, 2.16 * 1));
            // Pads with zero vectors up to 50 entries: three are pushed above, so 47 more follow.
            _lastMaxSpeed = this.mMoveSpeed_vector.length;
            for (int i = 0; i < 50 - _lastMaxSpeed /* specialize:int*/; i++)
            {
                this.mMoveSpeed_vector.push(new Point(0d, 0d));
            }
        }
        
        public FreeLandscape setLandscapeAtGridPosition(string _levelObject_string, int _x, int _y, int _zDepth, int grid)
        {
            // Returns null if the created object is missing or is not a FreeLandscape.
            var _fLCloud = GO.createGoFromLevelObject(2, _levelObject_string) as FreeLandscape;
            if (!flash.Object.Boolean(_fLCloud))
            {
                // failed to create cloud
                return null;
            }
            // setFreePos has already appended the object to the list before any tile registration.
            if (!this.setFreePos(  _fLCloud, _x, _y))
            {
                return null;
            }
            if (this.mType == FreeObjectManager.FREE_GRID_TYPE)
            {
                // Here the caller names the tile directly; a grid outside the map leaves the
                // object only in the list.
                if (Calculations.isGridInsideMap(grid)) 
                {
                    IsoElement _isoEl = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[grid];
                    // The tile's container is created lazily on first use and then shared by later
                    // objects on that tile.
                    if (flash.Object.AreEqual (_isoEl.mFreeObjectContainer, null))
                    {
                        _isoEl.mFreeObjectContainer = new FreeObjectContainer();
                    }
                    _isoEl.freeObjectContainerAddToGOList(mGeneralInterface.mIsoDataMap, _fLCloud);
                }
            }
            this.mGeneralInterface.levelBackgroundHasChanged();
            // The z depth is set after levelBackgroundHasChanged and after the object is already
            // in the list.
            _fLCloud.mZDepth = _zDepth;
            return _fLCloud;
        }
        
        
        public virtual void reset()
        {
            // Empties the list only; containers on iso tiles keep their objects.
            this.mFreeLandscape_vector.Length = 0;
        }
        
        public virtual void createFreeLandscapeFromFreeLandscapeVO(FreeLandscapeVO _freeLandscapeVO) 
        {
            var _x = 0;
            var _y = 0;
            var _zDepth = 1;
            FreeLandscape _go = null;
            GO _tempGo = null;
            var _street = 0;
            IsoElement _isoEl = null;
            _x = _freeLandscapeVO.x;
            _y = _freeLandscapeVO.y;
            _zDepth = _freeLandscapeVO.zDepth;
            // Without a complex model, the object is built from the landscape group using the VO's
            // name.
            if (flash.Object.AreEqual (_freeLandscapeVO.complexModel, null))
            {
                _go = FreeLandscape.createFromString(@global.landscapeGroup, _freeLandscapeVO.name);
            }
            else
            {
                _tempGo = null;

                if (flash.Object.AreEqual (_tempGo, null))
                {
                    return;
                }
                _go = new FreeLandscape();
                _tempGo.copyTo(_go);
                
                _go.setLevelEnumObjectType( 2 );			
            }
            if (this.setFreePos( _go, _x, _y))
            {
                // In FREE_TYPE mode the object is only positioned and listed.
                if (this.mType == FreeObjectManager.FREE_GRID_TYPE)
                {
                    // compute the street grid position of _x and _y.
                    _street = Calculations.convertPixelPosToStreetGridPos(_x, _y);
                    // INVALID_GRID means the pixel position lies outside the street grid, so no tile
                    // gets the object. It is still kept in the list.
                    if (_street != Calculations.INVALID_GRID)
                    {
                        _isoEl = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[_street];
                        if (flash.Object.AreEqual (_isoEl.mFreeObjectContainer, null))
                        {
                            _isoEl.mFreeObjectContainer = new FreeObjectContainer();
                        }
                        _isoEl.freeObjectContainerAddToGOList(this.mGeneralInterface.mIsoDataMap, _go);
                    }
                }
                this.mGeneralInterface.levelBackgroundHasChanged();
                _go.mZDepth = _zDepth;
            }
            return;
        }

        public virtual FreeLandscape setLandscapeAtFreePosition(string _levelObject_string, int _x, int _y,
                                                                   int _zDepth)
        {
            FreeLandscape _fLCloud = null;
            int _street = 0;
            IsoElement _isoEl = null;
            var _foreground = 0 /*specialize:int*/;
            // Same steps as setLandscapeAtGridPosition, except that the tile comes from the pixel
            // position.
            _fLCloud = GO.createGoFromLevelObject(2, _levelObject_string) as FreeLandscape;
            if (!flash.Object.@bool(_fLCloud))
            {
                return null;
            }
            if (!this.setFreePos( _fLCloud, _x, _y))
            {
                return null;
            }
            if (this.mType == FreeObjectManager.FREE_GRID_TYPE)
            {
                // compute the street grid position of _x and _y.
                _street = Calculations.convertPixelPosToStreetGridPos(_x, _y);
                // As in createFreeLandscapeFromFreeLandscapeVO, a position outside the street grid
                // leaves the object in the list only.
                if (_street != Calculations.INVALID_GRID) 
                {
                    _isoEl = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[_street];
                    if (flash.Object.AreEqual (_isoEl.mFreeObjectContainer, null))
                    {
                        _isoEl.mFreeObjectContainer = new FreeObjectContainer();
                    }
                    _isoEl.freeObjectContainerAddToGOList(this.mGeneralInterface.mIsoDataMap, _fLCloud);
                }
            }
            this.mGeneralInterface.levelBackgroundHasChanged();
            _foreground = 0;
            _fLCloud.mZDepth = _zDepth;
            return _fLCloud;
        }
        
        /// <summary>
        /// Stable insertion sort into a new list, lowest depth first. Depths 3, 1, 3, 2 give 1, 2,
        /// 3, 3, with the two 3s in their original order. The field is then replaced, so anyone
        /// holding the old vector keeps the old order.
        /// </summary>
        public virtual void sortFreeLandscapeVectorByZDepth() 
        {
            flash.Vector<FreeLandscape> _sortedList = null;
            int _maxDepth = 0;
            FreeLandscape _freeLandscape = null;
            int _lastIndex = 0;
            int _arrayIndex = 0;
            _sortedList = new flash.Vector<FreeLandscape>();
            _maxDepth = this.mFreeLandscape_vector.length;

            foreach (FreeLandscape _freeLandscape_elem in mFreeLandscape_vector)
            {
                _freeLandscape = _freeLandscape_elem;
                if (flash.Object.AreEqual (_sortedList.length, 0))
                {
                    _sortedList.push(_freeLandscape);
                }
                else
                {
                    // Anything below the current first entry goes to the front, so the backward
                    // scan below always finds an entry it is not below.
                    if (_freeLandscape.mZDepth < _sortedList[0].mZDepth)
                    {
                        _sortedList.unshift(_freeLandscape);
                    }
                    else
                    {
                        _lastIndex = _sortedList.length;
                        _arrayIndex = _lastIndex - 1;
                        while (_arrayIndex >= 0)
                        {
                            // Using >= places an equal depth after the existing ones, which keeps
                            // the sort stable.
                            if (_freeLandscape.mZDepth >= _sortedList[_arrayIndex].mZDepth)
                            {
                                _sortedList.splice(_arrayIndex + 1, 0, _freeLandscape);
                                break;
                            }
                            _arrayIndex -= 1;
                        }
                    }
                }
            }
            this.mFreeLandscape_vector = _sortedList;
        }
        
        public virtual void removeFreeObjectFromGrid(int _grid, FreeLandscape _freeLandScape) 
        {
            IsoElement _isoEl = null;
            // Grid indexes outside the tile list are ignored.
            if (_grid < 0 || _grid >= this.mGeneralInterface.mIsoDataMap.mIsoMap_list.Length)
            {
                return;
            }
            _isoEl = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[_grid];
            if (flash.Object.AreNotEqual (_isoEl.mFreeObjectContainer, null))
            {
                // When the container's remove call returns a false value, the tile's container is
                // set to null.
                if (!flash.Object.@bool(_isoEl.freeObjectContainerRemoveFromGOList(    
                        this.mGeneralInterface.mIsoDataMap,
                        _freeLandScape)))
                {
                    _isoEl.mFreeObjectContainer = null;
                }
            }
        }
        
        
        /// <summary>
        /// Casts to FreeLandscape, sets its position to the pixel coordinates and appends it to
        /// mFreeLandscape_vector; it returns true on every path.
        /// </summary>
        private bool setFreePos(GO _gameObject, int _x, int _y) 
        {
            FreeLandscape _freeLandscape = null;
            _freeLandscape = _gameObject as FreeLandscape;
            _freeLandscape.setPosition(_x, _y);
            this.mFreeLandscape_vector.push (_freeLandscape);
            return true;
        }
    }
}
