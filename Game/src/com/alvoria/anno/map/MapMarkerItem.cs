/*
 * Holds one map marker and turns it into drawable GO objects each frame. One of the
 * setMapMarkerFrom methods fixes the marker kind in mType and its base pixel position. compute
 * then shifts mRenderPos by a timer-driven amount in the chosen direction. While mVisible is set,
 * render adds the ghost streets or ghost building to the caller's GO list with a pulsing alpha.
 * The other marker kinds add nothing when rendered.
 */
using System;
using flash.geom;
using flash.display;
using com.alvoria.anno.go;
using com.alvoria.anno.nlib;
using com.alvoria.anno.go.sets;

namespace com.alvoria.anno.map {
    public class MapMarkerItem
    {
        public const int ANIMATE_NONE = 0 /*specialize:int*/;
        
        public const int ANIMATE_UP = 1 /*specialize:int*/;
        public const int ANIMATE_RIGHT = 2 /*specialize:int*/;
        public const int ANIMATE_DOWN = 3 /*specialize:int*/;
        public const int ANIMATE_LEFT = 4 /*specialize:int*/;
        
        /// <summary>
        /// These diagonal constants reuse the values 1 to 4, so compute moves them exactly like
        /// ANIMATE_UP to ANIMATE_LEFT.
        /// </summary>
        public const int ANIMATE_RIGHT_UP = 1 /*specialize:int*/;
        public const int ANIMATE_RIGHT_DOWN = 2 /*specialize:int*/;
        public const int ANIMATE_LEFT_DOWN = 3 /*specialize:int*/;
        public const int ANIMATE_LEFT_UP = 4 /*specialize:int*/;
        
        public const int TYPE_GRID_POS = 0 /*specialize:int*/;
        public const int TYPE_SCREEN_POS = 1 /*specialize:int*/;
        public const int TYPE_GUI_POS = 2 /*specialize:int*/;
        public const int TYPE_GHOST_BUILDING = 3 /*specialize:int*/;
        public const int TYPE_GHOST_STREET = 4 /*specialize:int*/;
        public const int TYPE_GHOST_GRID_LIST = 5 /*specialize:int*/;
        public const int TYPE_MOVE_BUILDING_GHOST_BUILDING = 6 /*specialize:int*/;
        
        /// <summary>
        /// Base position written by the set methods. mRenderPos is the position actually drawn, and
        /// it equals mPos until compute offsets it.
        /// </summary>
        public PosInt mPos = new PosInt();
        public int mGridPos;
        public int mEndGridPos;
        
        public int mType;
        public string mGuiElementString = null;
        
        public bool mAllowAsGotoPosition = true;
        
        public flash.Vector<PosInt> mPosIntList = null;
        
        public bool mVisible = false;
        
        public GO mGO = null;
        
        private PosInt mRenderPos = new PosInt();
        private int mSubtype;
        private int mAnimate;
        
        private flash.Vector<Street> mStreetGhostPreview = null;

        public MapMarkerItem()
        {
        }
        
        public virtual void setMapMarkerFromGhostStreet(string _name, int _startGridPos, int _endGridPos) 
        {
            mGridPos = _startGridPos;
            this.mEndGridPos = _endGridPos;
            mType = TYPE_GHOST_STREET;
            
            // The preview streets are built once here and reused by every later render call.
            mStreetGhostPreview = com.alvoria.anno.clientlogic.StreetController.createCompleteStreetPreview(
                    _name,
                    mGridPos,
                    mEndGridPos, 0,0);
        }
        
        public virtual void setMapMarkerFromGhostBuilding(int _gridPos, Building _go,  PosInt _offset) {
            mGridPos = _gridPos;
            mGO = _go;
            // The building itself is also moved to the cell, not just the marker.
            _go.setBuildingGrid(_gridPos);
            
            // calc rendering position
            Calculations.convertStreetGridToPixelPos(_gridPos, ref mPos);
            // Unlike setMapMarkerFromGridPos, the map origin is not added here; y gets a fixed 21
            // before the offset is applied.
            mPos.y += 21;
            
            mPos.x = mPos.x + _offset.x;
            mPos.y = mPos.y + _offset.y;
            
            this.mRenderPos.x = mPos.x;
            this.mRenderPos.y = mPos.y;
            
            mType = TYPE_GHOST_BUILDING;
        }
        
        /// <summary>
        /// _subType and _animate are stored in mSubtype and mAnimate for compute and render.
        /// </summary>
        public virtual void setMapMarkerFromGridPos(int _gridPos, GO _go, PosInt _offset, int _subType, int _animate) 
        {
            this.mGridPos = _gridPos;
            this.mGO = _go;
            this.mSubtype = _subType;
            this.mAnimate = _animate;
            
            // calc rendering position
            Calculations.convertStreetGridToPixelPos(_gridPos, ref mPos);
            // mPos is a value-type field passed by ref, so the conversion above filled it in
            // place; the map origin and the offset are added next. For a cell at pixel (100, 50),
            // origin (10, 20) and offset (0, -30), mPos becomes (110, 40).
            mPos.x += @global.ui.mIsoDataMap.mMapPos.minX;
            mPos.y += @global.ui.mIsoDataMap.mMapPos.minY;
            mPos.x = mPos.x + _offset.x;
            mPos.y = mPos.y + _offset.y;
            this.mRenderPos.x = mPos.x;
            this.mRenderPos.y = mPos.y;
            
            mType = TYPE_GRID_POS;
        }
        
        public void setMapMarkerFromGridObject(flash.Object _grids) 
        {
            mType = TYPE_GHOST_GRID_LIST;
            mPosIntList = new flash.Vector<PosInt>();
            // Each key of the object is read as a grid index and the values are ignored, so every
            // key must be a valid index into mIsoMap_list.
            var _grid = flash.Object.GetForInEnumerator(_grids);
             while (_grid.MoveNext())
            {
                int igrid = flash.Object.@int(_grid.Current);
                // PosInt is a value type, so each push stores a separate copy.
                PosInt p;
                p.isSet = true;
                p.x = @global.ui.mIsoDataMap.mIsoMap_list[igrid].mPosX + @global.ui.mIsoDataMap.mMapPos.minX;
                p.y=@global.ui.mIsoDataMap.mIsoMap_list[igrid].mPosY + @global.ui.mIsoDataMap.mMapPos.minY;
                this.mPosIntList.push(p);
            }
        }
        
        public void remove() {
        }
        
        public void compute() 
        {
            // Integer division by 20: a flashing value of 400 gives an offset of 20 pixels.
            int _addTime = Misc.GetFlashingValueUsingTimer(500) / 20;
            // ANIMATE_NONE and any unlisted value leave mRenderPos where it was.
            switch (mAnimate)
            {
                case ANIMATE_UP:
                {
                    this.mRenderPos.y = mPos.y + _addTime;
                    break;
                }
                    
                case ANIMATE_RIGHT:
                {
                    this.mRenderPos.x = mPos.x - _addTime;
                    break;
                }
                    
                case ANIMATE_DOWN:
                {
                    this.mRenderPos.y = mPos.y - _addTime;
                    break;
                }
                    
                case ANIMATE_LEFT:
                {
                    this.mRenderPos.x = mPos.x + _addTime;
                    break;
                }
            }
        }
        
        public void setVisibility(bool _visible) 
        {
            this.mVisible = _visible;
        }
        
        public void render(ref System.Collections.Generic.List<GO> _goList) 
        {
            if (!this.mVisible)
            {
                return;
            }
            switch (mType )
            {
                case TYPE_GHOST_STREET:
                {
                    if (this.mStreetGhostPreview != null)
                    {
                        // A flashing value of 200 gives an alpha of 0.5. The color transform is a
                        // static shared field, so the value set last applies to any later drawing
                        // that uses it.
                        float _alpha = (Misc.GetFlashingValueUsingTimer(400) + 300) / 1000f;
                        GeneralInterface.sDynamicAdvisorGhostBuildingColorTransform.alphaMultiplier = _alpha;
                        for (int _i = 0; _i < mStreetGhostPreview.length; _i++)
                        {
                            Street _subStreet = mStreetGhostPreview[_i];
                            // Each street is re-placed at its own coordinates, and its subtype and
                            // animation frame are recomputed before it is added.
                            _subStreet.setPosition(_subStreet.mX, _subStreet.mY);
                            _subStreet.setSubType(_subStreet.getStreetSubType());
                            _subStreet.refreshAnimFrameWithoutNumberOfFrames();
                            _goList.Add(_subStreet);
                        }
                    }
                    break;
                }
                    
                case TYPE_MOVE_BUILDING_GHOST_BUILDING:
                {
                    break;
                }
                    
                case TYPE_GHOST_BUILDING:
                {
                    // mSubtype is assigned only by setMapMarkerFromGridPos.
                    mGO.setSubType(mSubtype);
                    float _alpha = (Misc.GetFlashingValueUsingTimer(400) + 300) / 1000f;
                    GeneralInterface.sDynamicAdvisorGhostBuildingColorTransform.alphaMultiplier = _alpha;
                    // The building is drawn at mRenderPos, so compute's offset applies to it.
                    mGO.setPosition(mRenderPos.x, mRenderPos.y);
                    _goList.Add(mGO);
                    break;
                }
                    
                case TYPE_GRID_POS:
                {
                    break;
                }
            }
        }
    }
}
