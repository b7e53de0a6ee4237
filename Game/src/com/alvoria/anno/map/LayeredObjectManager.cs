/*
 * Builds and caches layered ComplexGO objects from ComplexVO descriptions and hands them out by
 * name, by list index or by the name they replace. init, safeInit and createLayeredFormVOs set up
 * three shared collections: the ordered list, a map keyed by trimmed object name and a map keyed
 * by the replaced name. getLayeredObjectForComplexVO does the building, splitting each part name
 * into a sprite name and a trailing layer code that picks the landscape or building sprite group.
 * Buildings and cursor objects get their ComplexGO from the replaced-name map, and setDirty makes
 * every building rebuild its ComplexGO.
 */
using System;
using flash.geom;
using flash.display;
using com.alvoria.anno.go;
using com.alvoria.anno.map;

namespace com.alvoria.anno.map {
    public class LayeredObjectManager : flash.Object 
    {
        public ComplexGO mSelectedLayered;
        private flash.Object mLayeredObjectsNameMap = new flash.Object();
        private flash.Object mLayeredObjectsVariantOfMap = new flash.Object();
        
        private flash.Vector<ComplexGO> mLayeredObjects;
        private flash.Vector<string> mReferencedComplexLibraries;
        
        
        public LayeredObjectManager()
        {
            // Empty constructor
        }
        
        
        /// <summary>
        /// The building gets whatever the replaced-name map holds for this name, or null when that
        /// entry is not a ComplexGO.
        /// </summary>
        public virtual void setBuildingSpriteBuffer(string buildingName, Building building) 
        {
            building.mComplexGO = getReplacerForName(buildingName);
        }
        
        
        
        /// <summary>
        /// Replaces all three collections with empty ones, which drops every object built so far.
        /// </summary>
        public virtual void init() 
        {
            this.mLayeredObjects = new flash.Vector<ComplexGO>();
            this.mLayeredObjectsNameMap = new flash.Object();
            this.mLayeredObjectsVariantOfMap = new flash.Object();
        }
        
        
        /// <summary>
        /// Initialises only when the list has never been created, so existing objects stay in
        /// place.
        /// </summary>
        public virtual void safeInit() 
        {
            if (flash.Object.AreEqual (this.mLayeredObjects, null))
            {
                this.init();
            }
        }
        
        /// <summary>
        /// Static: walks every building in the global iso data map and tells each one that has a
        /// ComplexGO to rebuild it; buildings without one are skipped.
        /// </summary>
        public static void setDirty() 
        {
            Building _building = null;
            foreach (Building _building_elem in @global.ui.mIsoDataMap.getBuildings_vector())
            {
                _building = _building_elem;
                if (flash.Object.AreNotEqual (_building.mComplexGO, null))
                {
                    _building.mComplexGO.forceReCreation();
                }
            }
        }
        
        
        public virtual void animate() 
        {
        }
        
        public virtual ComplexGO getLayeredObjectByName(string _name) 
        {
            // Returns null rather than indexing when the name map has not been created yet.
            if (flash.Object.AreNotEqual (this.mLayeredObjectsNameMap, null))
            {
                return this.mLayeredObjectsNameMap[_name] as ComplexGO;
            }
            return null;
        }
        
        public virtual flash.Vector<ComplexGO> getLayeredObjects() 
        {
            return this.mLayeredObjects;
        }

        /// <summary>
        /// Discards everything built before and rebuilds from the given VOs in order. List indexes
        /// used by createLayeredObject therefore follow the VO order, except where the size guard
        /// skips an entry.
        /// </summary>
        public virtual void createLayeredFormVOs(flash.Vector<ComplexVO> _voArray) 
        {
            ComplexVO _complex = null;
            this.mLayeredObjects = new flash.Vector<ComplexGO>();
            this.mLayeredObjectsNameMap = new flash.Object();
            this.mLayeredObjectsVariantOfMap = new flash.Object();

            foreach (ComplexVO _complex_elem in _voArray)
            {
                _complex = _complex_elem;
                this.getLayeredObjectForComplexVO(_complex);
            }
        }
        
        /// <summary>
        /// The cursor's ComplexGO comes from the replaced-name map, keyed by the level object
        /// string.
        /// </summary>
        public virtual void setCursorObject(GO _go, string _levelObject) 
        {
            _go.mComplexGO = this.mLayeredObjectsVariantOfMap[_levelObject] as ComplexGO;
        }
        
        public virtual ComplexGO getLayeredObjectForComplexVO(ComplexVO _complex) 
        {
            ComplexGO _levelObject = null;
            int layerType = 0;
            int i = 0;
            string layer = null;

            // Size guard: once the list holds more than 2000 entries beyond the length of the
            // global GO-set list, nothing new is built and the caller gets null.
            if (this.mLayeredObjects.length - @global.goSet_vector.length > 2000 /*specialize:Int*/)
            {
                return null;
            }

            // A new ComplexGO is built only when the name lookup finds nothing; otherwise the
            // found object is returned as is.
            _levelObject = this.getLayeredObjectByName(_complex.name);
            if (flash.Object.AreEqual (_levelObject, null))
            {
                _levelObject = new ComplexGO();
				// The last two characters of the VO name form a suffix. For a name of length 7,
				// mName keeps the first 5 characters, and the character at index 6 is the layer
				// code checked next. Every part name below is split the same way.
				_levelObject.mName = flash.String.substr(_complex.name, 0d, _complex.name.Length - 2 /*specialize:Number*/);
                layerType = flash.String.charCodeAt(_complex.name, _complex.name.Length - 1);
                // Code 108 marks a landscape object and 98 a building object; any other code
                // leaves mType unchanged.
                if (layerType == 108 /*specialize:int*/)
                {
                    _levelObject.mType = 2 /*specialize:GO.GO_TYPE_LEVEL_GFX_LANDSCAPE*/;
                }
                else if (layerType == 98 /*specialize:int*/)
                {
                    _levelObject.mType = 4 /*specialize:GO.GO_TYPE_LEVEL_GFX_BUILDING*/;
                }
                
                _levelObject.mVariantOf = _complex.replacing;
                
                i = 0;
                // Active parts use parallel arrays: entry i of activePartList pairs with entry i
                // of the coordinate, depth, frame and trigger arrays, so those arrays must be at
                // least as long as the part list. Parts whose code is neither 108 nor 98 are
                // skipped.
                while (i < _complex.activePartList.Length)
                {
                    layer = _complex.activePartList[i];
                    
                    layerType = flash.String.charCodeAt(layer, layer.Length - 1);
                    layer = flash.String.substr(layer, 0d, layer.Length - 2 /*specialize:Number*/);
                    if (layerType == 108 /*specialize:int*/)
                    {
                        _levelObject.addActiveSpriteLayer(
                            @global.landscapeGroup.getSpriteLibFromNameGOList(layer), 
                            layer,
                            2 /*specialize:GO.GO_TYPE_LEVEL_GFX_LANDSCAPE*/,
                            _complex.activeXCoords[i],
                            _complex.activeYCoords[i],
                            _complex.activeZDepth[i],
                            -1 /*specialize:int*/,
                            _complex.activeAnimFrame[i],
                            _complex.activeTriggerValues[i]
                        );
                    }
                    else if (layerType == 98 /*specialize:int*/)
                    {
                        _levelObject.addActiveSpriteLayer(
                            @global.buildingGroup.getSpriteLibFromNameGOList(layer), 
                            layer,
                            2 /*specialize:GO.GO_TYPE_LEVEL_GFX_LANDSCAPE*/,
                            _complex.activeXCoords[i],
                            _complex.activeYCoords[i],
                            _complex.activeZDepth[i],
                            -1 /*specialize:int*/,
                            _complex.activeAnimFrame[i],
                            _complex.activeTriggerValues[i]
                        );
                    }
                    i += 1;
                }
                
                i = 0;
                // Static parts follow the same rules but carry no animation frame or trigger
                // value.
                while (i < _complex.staticPartList.Length)
                {
                    layer = _complex.staticPartList[i];
                    
                    layerType = flash.String.charCodeAt(layer, layer.Length - 1);
                    layer = flash.String.substr(layer, 0d, layer.Length - 2 /*specialize:Number*/);
                    if (layerType == 108 /*specialize:int*/)
                    {
                        _levelObject.addStaticSpriteLayer(
                            @global.landscapeGroup.getSpriteLibFromNameGOList(layer),
                            layer,
                            2 /*specialize:GO.GO_TYPE_LEVEL_GFX_LANDSCAPE*/,
                            _complex.staticXCoords[i],
                            _complex.staticYCoords[i],
                            _complex.staticZDepth[i],
                            -1 /*specialize:int*/
                        );
                    }
                    else if (layerType == 98 /*specialize:int*/)
                    {
                        _levelObject.addStaticSpriteLayer(
                            @global.buildingGroup.getSpriteLibFromNameGOList(layer),
                            layer,
                            2 /*specialize:GO.GO_TYPE_LEVEL_GFX_LANDSCAPE*/,
                            _complex.staticXCoords[i],
                            _complex.staticYCoords[i],
                            _complex.staticZDepth[i],
                            -1 /*specialize:int*/
                        );
                    }
                    i += 1;
                }
                
                // Creates the collections if none exist yet, so the registrations below have
                // somewhere to go.
                if (flash.Object.AreEqual (this.mLayeredObjects, null))
                {
                    this.mLayeredObjects = new flash.Vector<ComplexGO>();
                    this.mLayeredObjectsNameMap = new flash.Object();
                    this.mLayeredObjectsVariantOfMap = new flash.Object();
                }
                
                // Registers the object three ways: appended to the list, stored under its trimmed
                // name, and stored under the name it replaces. A later object with the same key
                // overwrites the map entry.
                this.mLayeredObjects.push(_levelObject);
                this.mLayeredObjectsNameMap[_levelObject.mName] = _levelObject;
                this.mLayeredObjectsVariantOfMap[_levelObject.mVariantOf] = _levelObject;
            }
            
            return _levelObject;
        }

        public virtual ComplexGO createLayeredObject(string _levelObject, int _levelEnumObjectType)
        {
            ComplexGO replacer = null;
            
            replacer = null;
            // A string starting with "complex" carries a list index after those seven characters;
            // for example "complex12" reads entry 12 of the list. Any other string is looked up by
            // trimmed name.
            if (flash.Object.AreEqual (flash.String.indexOf(_levelObject, "complex"), 0))
            {
                replacer = this.mLayeredObjects[flash.Object.@int(flash.String.substr(_levelObject, 7d))];
            }
            else
            {
                replacer = this.getLayeredObjectByName(_levelObject);
            }
            
            return replacer;
        }


        /// <summary>
        /// Refreshes the buffer of every built object. The list must already exist, so init,
        /// safeInit or createLayeredFormVOs has to run first.
        /// </summary>
        public virtual void updateBufferOfLayeredObjects() 
        {
            ComplexGO _layeredObject_elem;
            foreach (ComplexGO _layeredObject_elem_loopVar in mLayeredObjects)
            {
                _layeredObject_elem = _layeredObject_elem_loopVar;
                _layeredObject_elem.updateBuffer();
            }
        }
        
        public virtual ComplexGO getReplacerForName(string _name) 
        {
            return this.mLayeredObjectsVariantOfMap[_name] as ComplexGO;
        }
    }
}
