/*
 * Holds six lists of island map elements and converts them to and from a binary stream, compares
 * them element by element and deep-copies them. Each list has a chained setter that refuses null
 * and replaces the vector only when the elements differ, plus a property that routes through that
 * setter. writeExternal and readExternal walk the lists in one fixed order: animations, background
 * tiles, complexes, free background, free grid landscapes, iso elements. Each list goes out as an
 * int count, then per element a null marker, a short class identifier, an optional component
 * header and the element's own body. When reading, iso elements with one particular identifier are
 * rebuilt from a shared scratch object and interned in a static cache, so equal ones become the
 * same instance.
 */
using System;
using System.Collections.Generic;
using FluorineFx.AMF3;
using RalroTix;

namespace com.alvoria.anno.island
{
    /// <summary>
    /// The setters cast this to IslandVO for chaining, and duplicate always builds an IslandVO. The
    /// runtime object must therefore be an IslandVO or derive from it, or those casts throw
    /// InvalidCastException.
    /// </summary>
    public abstract class BaseIslandVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Set to true only by duplicate, on the copy it returns, and read through isDuplicated. A
        /// constructed or deserialized object keeps false.
        /// </summary>
        protected bool duplicated;

        /// <summary>
        /// All six lists start as empty vectors. A new object therefore passes every null check in
        /// writeExternal and writes six zero counts without any setter being called.
        /// </summary>
        private flash.Vector<com.alvoria.anno.map.AnimationVO> _animationList = new flash.Vector<com.alvoria.anno.map.AnimationVO>();
        private flash.Vector<com.alvoria.anno.map.BackgroundTileVO> _backgroundTiles = new flash.Vector<com.alvoria.anno.map.BackgroundTileVO>();
        private flash.Vector<com.alvoria.anno.map.ComplexVO> _complexList = new flash.Vector<com.alvoria.anno.map.ComplexVO>();
        /// <summary>
        /// freeBackground and freeGridLandscapes share the FreeLandscapeVO element type but are
        /// separate lists. Each is written and read as its own block in a fixed position.
        /// </summary>
        private flash.Vector<com.alvoria.anno.map.FreeLandscapeVO> _freeBackground = new flash.Vector<com.alvoria.anno.map.FreeLandscapeVO>();
        private flash.Vector<com.alvoria.anno.map.FreeLandscapeVO> _freeGridLandscapes = new flash.Vector<com.alvoria.anno.map.FreeLandscapeVO>();
        /// <summary>
        /// After readExternal, some entries here can be instances taken from the static
        /// isoElementsCache. Changing such an element changes it for every island that received the
        /// same cached instance.
        /// </summary>
        private flash.Vector<IsoElementVO> _isoElements = new flash.Vector<IsoElementVO>();
        protected BaseIslandVO()
        {
        }
        
        /// <summary>
        /// Every element read and write goes through this one shared factory. It maps element
        /// objects to short class identifiers and identifiers back to objects, so writer and reader
        /// must use the same mapping for a stream to round-trip.
        /// </summary>
        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
            get {
                return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
            }
        }
        
        /// <summary>
        /// Throws ArgumentException on null. If the current list already holds equal elements
        /// according to ListElementEquals, the existing vector is kept and the argument is not
        /// stored, so later edits to the caller's vector do not reach this object. Returns the
        /// object as IslandVO so calls can be chained.
        /// </summary>
        public IslandVO setAnimationList(flash.Vector<com.alvoria.anno.map.AnimationVO> _animationList)
        {
            if (_animationList == null)
            {
                throw new System.ArgumentException("animationList cannot be null");
            }
            bool forceSetValue = false;
            if (this._animationList == null)
            {
                if (_animationList != null)
                {
                    this._animationList = _animationList;
                }
            }
            else if (forceSetValue || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.AnimationVO>(this._animationList, _animationList))
            {
                this._animationList = _animationList;
            }
            return (IslandVO)this;
        }
        /// <summary>
        /// Assigning through this property calls setAnimationList, so assigning null throws instead
        /// of clearing the list.
        /// </summary>
        public flash.Vector<com.alvoria.anno.map.AnimationVO> animationList
        {
            get { return _animationList; }
            set { setAnimationList(value); }
        }
        /// <summary>
        /// Same rules as setAnimationList: null throws, and an element-equal vector leaves the
        /// current one in place.
        /// </summary>
        public IslandVO setBackgroundTiles(flash.Vector<com.alvoria.anno.map.BackgroundTileVO> _backgroundTiles)
        {
            if (_backgroundTiles == null)
            {
                throw new System.ArgumentException("backgroundTiles cannot be null");
            }
            bool forceSetValue = false;
            if (this._backgroundTiles == null)
            {
                if (_backgroundTiles != null)
                {
                    this._backgroundTiles = _backgroundTiles;
                }
            }
            else if (forceSetValue || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.BackgroundTileVO>(this._backgroundTiles, _backgroundTiles))
            {
                this._backgroundTiles = _backgroundTiles;
            }
            return (IslandVO)this;
        }
        public flash.Vector<com.alvoria.anno.map.BackgroundTileVO> backgroundTiles
        {
            get { return _backgroundTiles; }
            set { setBackgroundTiles(value); }
        }
        /// <summary>
        /// Null throws; a list whose elements match the current ones is not stored.
        /// </summary>
        public IslandVO setComplexList(flash.Vector<com.alvoria.anno.map.ComplexVO> _complexList)
        {
            if (_complexList == null)
            {
                throw new System.ArgumentException("complexList cannot be null");
            }
            bool forceSetValue = false;
            if (this._complexList == null)
            {
                if (_complexList != null)
                {
                    this._complexList = _complexList;
                }
            }
            else if (forceSetValue || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.ComplexVO>(this._complexList, _complexList))
            {
                this._complexList = _complexList;
            }
            return (IslandVO)this;
        }
        public flash.Vector<com.alvoria.anno.map.ComplexVO> complexList
        {
            get { return _complexList; }
            set { setComplexList(value); }
        }
        /// <summary>
        /// Null throws; the field changes only when ListElementEquals reports a difference.
        /// </summary>
        public IslandVO setFreeBackground(flash.Vector<com.alvoria.anno.map.FreeLandscapeVO> _freeBackground)
        {
            if (_freeBackground == null)
            {
                throw new System.ArgumentException("freeBackground cannot be null");
            }
            bool forceSetValue = false;
            if (this._freeBackground == null)
            {
                if (_freeBackground != null)
                {
                    this._freeBackground = _freeBackground;
                }
            }
            else if (forceSetValue || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.FreeLandscapeVO>(this._freeBackground, _freeBackground))
            {
                this._freeBackground = _freeBackground;
            }
            return (IslandVO)this;
        }
        public flash.Vector<com.alvoria.anno.map.FreeLandscapeVO> freeBackground
        {
            get { return _freeBackground; }
            set { setFreeBackground(value); }
        }
        /// <summary>
        /// Same null and change rules as the other list setters; the value is kept apart from
        /// freeBackground even though both hold FreeLandscapeVO.
        /// </summary>
        public IslandVO setFreeGridLandscapes(flash.Vector<com.alvoria.anno.map.FreeLandscapeVO> _freeGridLandscapes)
        {
            if (_freeGridLandscapes == null)
            {
                throw new System.ArgumentException("freeGridLandscapes cannot be null");
            }
            bool forceSetValue = false;
            if (this._freeGridLandscapes == null)
            {
                if (_freeGridLandscapes != null)
                {
                    this._freeGridLandscapes = _freeGridLandscapes;
                }
            }
            else if (forceSetValue || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.FreeLandscapeVO>(this._freeGridLandscapes, _freeGridLandscapes))
            {
                this._freeGridLandscapes = _freeGridLandscapes;
            }
            return (IslandVO)this;
        }
        public flash.Vector<com.alvoria.anno.map.FreeLandscapeVO> freeGridLandscapes
        {
            get { return _freeGridLandscapes; }
            set { setFreeGridLandscapes(value); }
        }
        /// <summary>
        /// Null throws; an equal list leaves the current vector, which may contain cached shared
        /// elements.
        /// </summary>
        public IslandVO setIsoElements(flash.Vector<IsoElementVO> _isoElements)
        {
            if (_isoElements == null)
            {
                throw new System.ArgumentException("isoElements cannot be null");
            }
            bool forceSetValue = false;
            if (this._isoElements == null)
            {
                if (_isoElements != null)
                {
                    this._isoElements = _isoElements;
                }
            }
            else if (forceSetValue || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<IsoElementVO>(this._isoElements, _isoElements))
            {
                this._isoElements = _isoElements;
            }
            return (IslandVO)this;
        }
        public flash.Vector<IsoElementVO> isoElements
        {
            get { return _isoElements; }
            set { setIsoElements(value); }
        }
        /// <summary>
        /// All six null checks run before any byte is written, so a null list throws
        /// ArgumentException with nothing of this object on the stream. The order of the list
        /// blocks below is the stream format and must match readExternal exactly.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
        {
            //Validate properties
            if (_animationList == null)
            {
                throw new System.ArgumentException("animationList cannot be null");
            }
            if (_backgroundTiles == null)
            {
                throw new System.ArgumentException("backgroundTiles cannot be null");
            }
            if (_complexList == null)
            {
                throw new System.ArgumentException("complexList cannot be null");
            }
            if (_freeBackground == null)
            {
                throw new System.ArgumentException("freeBackground cannot be null");
            }
            if (_freeGridLandscapes == null)
            {
                throw new System.ArgumentException("freeGridLandscapes cannot be null");
            }
            if (_isoElements == null)
            {
                throw new System.ArgumentException("isoElements cannot be null");
            }
            //Write animationList
            output.writeInt((_animationList == null) ? 0 : _animationList.length);
            if (_animationList != null)
            {
                // Per element, only when writeNullableObject returns true do the identifier, the
                // optional component header and the body follow. Example: a list of one animation
                // and one null writes count 2, then a marker with the full record, then only what
                // writeNullableObject emits for the null.
                foreach (com.alvoria.anno.map.AnimationVO elem in _animationList) {
                    if (writeNullableObject(elem, output)) {
	                    // The identifier comes from the element's runtime class, so the reader can
	                    // rebuild the exact subtype rather than the declared list type.
	                    short identifier = serializationFactory.getClassIdentifier(elem);
                        output.writeShort(identifier);
                        // Component classes write their header before the body. readExternal sees
                        // the same identifier and calls readComponent to consume that header.
                        if (serializationFactory.isComponent(identifier)) {
                            ((com.alvoria.anno.component.ComponentVO)(object) elem).writeComponentHeader(output);
                        }
                        elem.writeExternal(output);
                    }
                }
            }
            //Write backgroundTiles

            output.writeInt((_backgroundTiles == null) ? 0 : _backgroundTiles.length);
            if (_backgroundTiles != null)
            {
                // Same element layout as animations: marker, identifier, optional component
                // header, body.
                foreach (com.alvoria.anno.map.BackgroundTileVO elem in _backgroundTiles) {
                    if (writeNullableObject(elem, output)) {
	                    short identifier = serializationFactory.getClassIdentifier(elem);
                        output.writeShort(identifier);
                        if (serializationFactory.isComponent(identifier)) {
                            ((com.alvoria.anno.component.ComponentVO)(object) elem).writeComponentHeader(output);
                        }
                        elem.writeExternal(output);
                    }
                }
            }
            //Write complexList

            output.writeInt((_complexList == null) ? 0 : _complexList.length);
            if (_complexList != null)
            {
                // Complexes follow the same pattern, after the background tiles.
                foreach (com.alvoria.anno.map.ComplexVO elem in _complexList) {
                    if (writeNullableObject(elem, output)) {
	                    short identifier = serializationFactory.getClassIdentifier(elem);
                        output.writeShort(identifier);
                        if (serializationFactory.isComponent(identifier)) {
                            ((com.alvoria.anno.component.ComponentVO)(object) elem).writeComponentHeader(output);
                        }
                        elem.writeExternal(output);
                    }
                }
            }
            //Write freeBackground

            output.writeInt((_freeBackground == null) ? 0 : _freeBackground.length);
            if (_freeBackground != null)
            {
                // The free background block comes before the free grid landscapes block, and
                // readExternal reads them in that same order.
                foreach (com.alvoria.anno.map.FreeLandscapeVO elem in _freeBackground) {
                    if (writeNullableObject(elem, output)) {
	                    short identifier = serializationFactory.getClassIdentifier(elem);
                        output.writeShort(identifier);
                        if (serializationFactory.isComponent(identifier)) {
                            ((com.alvoria.anno.component.ComponentVO)(object) elem).writeComponentHeader(output);
                        }
                        elem.writeExternal(output);
                    }
                }
            }
            //Write freeGridLandscapes

            output.writeInt((_freeGridLandscapes == null) ? 0 : _freeGridLandscapes.length);
            if (_freeGridLandscapes != null)
            {
                foreach (com.alvoria.anno.map.FreeLandscapeVO elem in _freeGridLandscapes) {
                    if (writeNullableObject(elem, output)) {
	                    short identifier = serializationFactory.getClassIdentifier(elem);
                        output.writeShort(identifier);
                        if (serializationFactory.isComponent(identifier)) {
                            ((com.alvoria.anno.component.ComponentVO)(object) elem).writeComponentHeader(output);
                        }
                        elem.writeExternal(output);
                    }
                }
            }
            //Write isoElements

            output.writeInt((_isoElements == null) ? 0 : _isoElements.length);
            if (_isoElements != null)
            {
                // Iso elements are always written with their real identifier and full body,
                // including elements that readExternal took from the cache.
                foreach (IsoElementVO elem in _isoElements) {
                    if (writeNullableObject(elem, output)) {
	                    short identifier = serializationFactory.getClassIdentifier(elem);
                        output.writeShort(identifier);
                        if (serializationFactory.isComponent(identifier)) {
                            ((com.alvoria.anno.component.ComponentVO)(object) elem).writeComponentHeader(output);
                        }
                        elem.writeExternal(output);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads the lists in the order writeExternal wrote them and replaces every list with a new
        /// vector, so earlier contents are discarded. Each count is used directly as the vector
        /// size. An element whose marker reads false stays null in its slot.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
        {
            //Read animationList
            int _animationListLength = input.readInt();
            _animationList = new flash.Vector<com.alvoria.anno.map.AnimationVO>(_animationListLength);
            for (int i = 0; i < _animationListLength; i++) {
                com.alvoria.anno.map.AnimationVO animationVO = null;
	            if(readNullableObject(input)) {
	                short identifier = input.readShort();
	                // For components, readComponent consumes the header and creates the object.
	                // The body is still read by readExternal below, mirroring writeComponentHeader
	                // followed by writeExternal on the writing side.
	                if(serializationFactory.isComponent(identifier))
	                {
	                    animationVO = (com.alvoria.anno.map.AnimationVO) serializationFactory.readComponent(input, identifier);
	                }
	                else
	                {
	                    // Other identifiers get a fresh instance from the factory. The cast throws
	                    // InvalidCastException if the identifier maps to a class that is not an
	                    // AnimationVO.
	                    animationVO = (com.alvoria.anno.map.AnimationVO) serializationFactory.instantiate(identifier);
	                }
	                animationVO.readExternal(input);
	            }
                _animationList[i] = animationVO;
            }
            //Read backgroundTiles
            int _backgroundTilesLength = input.readInt();
            // Background tiles, complexes and both landscape lists repeat the animation pattern,
            // each with its own count and cast.
            _backgroundTiles = new flash.Vector<com.alvoria.anno.map.BackgroundTileVO>(_backgroundTilesLength);
            for (int i = 0; i < _backgroundTilesLength; i++) {
                com.alvoria.anno.map.BackgroundTileVO backgroundTileVO = null;
	            if(readNullableObject(input)) {
	                short identifier = input.readShort();
	                if(serializationFactory.isComponent(identifier))
	                {
	                    backgroundTileVO = (com.alvoria.anno.map.BackgroundTileVO) serializationFactory.readComponent(input, identifier);
	                }
	                else
	                {
	                    backgroundTileVO = (com.alvoria.anno.map.BackgroundTileVO) serializationFactory.instantiate(identifier);
	                }
	                backgroundTileVO.readExternal(input);
	            }
                _backgroundTiles[i] = backgroundTileVO;
            }
            //Read complexList
            int _complexListLength = input.readInt();
            _complexList = new flash.Vector<com.alvoria.anno.map.ComplexVO>(_complexListLength);
            for (int i = 0; i < _complexListLength; i++) {
                com.alvoria.anno.map.ComplexVO complexVO = null;
	            if(readNullableObject(input)) {
	                short identifier = input.readShort();
	                if(serializationFactory.isComponent(identifier))
	                {
	                    complexVO = (com.alvoria.anno.map.ComplexVO) serializationFactory.readComponent(input, identifier);
	                }
	                else
	                {
	                    complexVO = (com.alvoria.anno.map.ComplexVO) serializationFactory.instantiate(identifier);
	                }
	                complexVO.readExternal(input);
	            }
                _complexList[i] = complexVO;
            }
            //Read freeBackground
            int _freeBackgroundLength = input.readInt();
            _freeBackground = new flash.Vector<com.alvoria.anno.map.FreeLandscapeVO>(_freeBackgroundLength);
            for (int i = 0; i < _freeBackgroundLength; i++) {
                com.alvoria.anno.map.FreeLandscapeVO freeLandscapeVO = null;
	            if(readNullableObject(input)) {
	                short identifier = input.readShort();
	                if(serializationFactory.isComponent(identifier))
	                {
	                    freeLandscapeVO = (com.alvoria.anno.map.FreeLandscapeVO) serializationFactory.readComponent(input, identifier);
	                }
	                else
	                {
	                    freeLandscapeVO = (com.alvoria.anno.map.FreeLandscapeVO) serializationFactory.instantiate(identifier);
	                }
	                freeLandscapeVO.readExternal(input);
	            }
                _freeBackground[i] = freeLandscapeVO;
            }
            //Read freeGridLandscapes
            int _freeGridLandscapesLength = input.readInt();
            _freeGridLandscapes = new flash.Vector<com.alvoria.anno.map.FreeLandscapeVO>(_freeGridLandscapesLength);
            for (int i = 0; i < _freeGridLandscapesLength; i++) {
                com.alvoria.anno.map.FreeLandscapeVO freeLandscapeVO = null;
	            if(readNullableObject(input)) {
	                short identifier = input.readShort();
	                if(serializationFactory.isComponent(identifier))
	                {
	                    freeLandscapeVO = (com.alvoria.anno.map.FreeLandscapeVO) serializationFactory.readComponent(input, identifier);
	                }
	                else
	                {
	                    freeLandscapeVO = (com.alvoria.anno.map.FreeLandscapeVO) serializationFactory.instantiate(identifier);
	                }
	                freeLandscapeVO.readExternal(input);
	            }
                _freeGridLandscapes[i] = freeLandscapeVO;
            }
            //Read isoElements
            int _isoElementsLength = input.readInt();
            _isoElements = new flash.Vector<IsoElementVO>(_isoElementsLength);
            for (int i = 0; i < _isoElementsLength; i++) {
                IsoElementVO isoElementVO = null;
	            if(readNullableObject(input)) {
	                short identifier = input.readShort();
	                // Identifier 98 takes a separate path. The body is read into the shared
	                // scratch element instead of a new object, and only its deposit type and
	                // sector id are kept; any other identifier builds a fresh element as in the
	                // other lists.
	                if (identifier != 98) {
		                if(serializationFactory.isComponent(identifier))
		                {
		                    isoElementVO = (IsoElementVO) serializationFactory.readComponent(input, identifier);
		                }
		                else
		                {
		                    isoElementVO = (IsoElementVO) serializationFactory.instantiate(identifier);
		                }
		                isoElementVO.readExternal(input);
	                }
	                else {
	                    // The scratch instance is reused for every such element across all
	                    // islands. Only its depositType and sectorId are read afterwards, and no
	                    // reference to it is stored in a list.
	                    sIsoElementVORead.readExternal(input);
	                    int key = getIsoElementVOUniqueKey(sIsoElementVORead);
	                    // On a cache hit the existing instance goes into the list, so repeated
	                    // elements with the same key share one object. On a miss a new
	                    // IsoElementVO is built from the scratch values and stored for later
	                    // reads.
	                    if(!isoElementsCache.TryGetValue(key, out isoElementVO)) {
	                        isoElementVO = new IsoElementVO();
	                        isoElementVO.setDepositType(sIsoElementVORead.depositType);
	                        isoElementVO.setSectorId(sIsoElementVORead.sectorId);
	                        isoElementsCache[key] = isoElementVO;
	                    }
	                }
	            }
                // For identifier 98 the slot always receives a cached instance, never the scratch
                // object itself.
                _isoElements[i] = isoElementVO;
            }
        }
        /// <summary>
        /// Static and shared by every island. readExternal adds entries and this class never
        /// removes them, so the cache grows by one per distinct key seen.
        /// </summary>
        private static readonly Dictionary<int, IsoElementVO> isoElementsCache = new Dictionary<int, IsoElementVO>(RalroTix.Comparers.INT);
        /// <summary>
        /// Single reusable read target for identifier-98 bodies, so no new object is created for an
        /// element whose key is already cached.
        /// </summary>
        private static readonly IsoElementVO sIsoElementVORead = new IsoElementVO();
        /// <summary>
        /// Combines sector id and deposit ordinal into one int. The sector is cut to a signed byte
        /// and shifted up eight bits, and only the low eight bits of the ordinal are added.
        /// Example: sector 3 and ordinal 5 give 3 &lt;&lt; 8 = 768, plus 5 is 773; sector 255
        /// becomes -1 as sbyte, giving -256 + 5 = -251. A null deposit type counts as ordinal 0.
        /// </summary>
        private static int getIsoElementVOUniqueKey(IsoElementVO isoElementVO) {
            com.alvoria.anno.deposit.DepositType depositType = isoElementVO.depositType;
            int depositTypeOrdinal = 0;
            if (depositType != null) {
                depositTypeOrdinal = depositType.ordinal;
            }
            int sectorId = isoElementVO.sectorId;
            return (((sbyte) sectorId) << 8) + (depositTypeOrdinal & 0xFF);
        }
        /// <summary>
        /// Concatenates each vector's own string form in field order.
        /// </summary>
        public virtual string toString()
        {
            return "IslandVO [animationList=" +  _animationList
                     + ", backgroundTiles=" +  _backgroundTiles
                     + ", complexList=" +  _complexList
                     + ", freeBackground=" +  _freeBackground
                     + ", freeGridLandscapes=" +  _freeGridLandscapes
                     + ", isoElements=" +  _isoElements + "]";
        }
        /// <summary>
        /// Lower-case alias that forwards to Equals.
        /// </summary>
        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        /// <summary>
        /// Requires exactly the same runtime type, so an instance of a subclass never equals a
        /// plain IslandVO. It then compares the lists element by element with ListElementEquals in
        /// field order and returns false at the first mismatch.
        /// </summary>
        public override bool Equals(object obj) {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;
            BaseIslandVO other = (BaseIslandVO)obj;
            if(this._animationList == null)
            {
                if(other._animationList != null)
                {
                    return false;
                }
            }
            else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.AnimationVO>(this._animationList, other._animationList))
            {
                return false;
            }
            if(this._backgroundTiles == null)
            {
                if(other._backgroundTiles != null)
                {
                    return false;
                }
            }
            else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.BackgroundTileVO>(this._backgroundTiles, other._backgroundTiles))
            {
                return false;
            }
            if(this._complexList == null)
            {
                if(other._complexList != null)
                {
                    return false;
                }
            }
            else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.ComplexVO>(this._complexList, other._complexList))
            {
                return false;
            }
            if(this._freeBackground == null)
            {
                if(other._freeBackground != null)
                {
                    return false;
                }
            }
            else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.FreeLandscapeVO>(this._freeBackground, other._freeBackground))
            {
                return false;
            }
            if(this._freeGridLandscapes == null)
            {
                if(other._freeGridLandscapes != null)
                {
                    return false;
                }
            }
            else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<com.alvoria.anno.map.FreeLandscapeVO>(this._freeGridLandscapes, other._freeGridLandscapes))
            {
                return false;
            }
            if(this._isoElements == null)
            {
                if(other._isoElements != null)
                {
                    return false;
                }
            }
            else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<IsoElementVO>(this._isoElements, other._isoElements))
            {
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// Every instance of one type gets the same hash. This stays consistent with Equals,
        /// because equal objects must share a runtime type.
        /// </summary>
        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }
        /// <summary>
        /// Thin wrappers so this class and subclasses can call the SerializationUtils marker and
        /// dynamic-object routines as instance methods; the marker format is defined there.
        /// </summary>
        protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
            return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value,output);
        }
        protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
        }
        protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
            com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value,output);
        }
        protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
        }
        /// <summary>
        /// Always constructs an IslandVO through InstantiationUtil, whatever the runtime type of
        /// this object. It then marks the copy as duplicated and runs initializeDuplicate,
        /// duplicateValues and duplicateSubclassValues in that order. A subclass adds its own
        /// fields through the last hook, which is the only virtual one.
        /// </summary>
        public virtual VODynamicType duplicate() 
        {
	        IslandVO duplicate = (IslandVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(IslandVO));
	        duplicate.duplicated = true;
	        initializeDuplicate(duplicate);
	        duplicateValues(duplicate);
	        duplicateSubclassValues(duplicate);
	        return duplicate;
        }
        
        /// <summary>
        /// Copies each non-null list into a new vector of the same length. Every non-null element
        /// is replaced by its own duplicate() result, and nulls stay null. The copy therefore
        /// shares no vector with this object, and no cached iso element is placed directly into the
        /// copy.
        /// </summary>
        protected void duplicateValues (IslandVO duplicate) 
        {
            if (_animationList != null) {
                int _animationListLength = _animationList.length;
                flash.Vector<com.alvoria.anno.map.AnimationVO> _animationListDuplicate = new flash.Vector<com.alvoria.anno.map.AnimationVO>(_animationListLength);
                for (int i = 0; i < _animationListLength; i++) {
                    com.alvoria.anno.map.AnimationVO value = _animationList[i];
                    if (value != null) {
                        value = (com.alvoria.anno.map.AnimationVO)value.duplicate();
                    }
                    _animationListDuplicate[i] = value;
                }
                duplicate._animationList = _animationListDuplicate;
            }
            if (_backgroundTiles != null) {
                int _backgroundTilesLength = _backgroundTiles.length;
                flash.Vector<com.alvoria.anno.map.BackgroundTileVO> _backgroundTilesDuplicate = new flash.Vector<com.alvoria.anno.map.BackgroundTileVO>(_backgroundTilesLength);
                for (int i = 0; i < _backgroundTilesLength; i++) {
                    com.alvoria.anno.map.BackgroundTileVO value = _backgroundTiles[i];
                    if (value != null) {
                        value = (com.alvoria.anno.map.BackgroundTileVO)value.duplicate();
                    }
                    _backgroundTilesDuplicate[i] = value;
                }
                duplicate._backgroundTiles = _backgroundTilesDuplicate;
            }
            if (_complexList != null) {
                int _complexListLength = _complexList.length;
                flash.Vector<com.alvoria.anno.map.ComplexVO> _complexListDuplicate = new flash.Vector<com.alvoria.anno.map.ComplexVO>(_complexListLength);
                for (int i = 0; i < _complexListLength; i++) {
                    com.alvoria.anno.map.ComplexVO value = _complexList[i];
                    if (value != null) {
                        value = (com.alvoria.anno.map.ComplexVO)value.duplicate();
                    }
                    _complexListDuplicate[i] = value;
                }
                duplicate._complexList = _complexListDuplicate;
            }
            if (_freeBackground != null) {
                int _freeBackgroundLength = _freeBackground.length;
                flash.Vector<com.alvoria.anno.map.FreeLandscapeVO> _freeBackgroundDuplicate = new flash.Vector<com.alvoria.anno.map.FreeLandscapeVO>(_freeBackgroundLength);
                for (int i = 0; i < _freeBackgroundLength; i++) {
                    com.alvoria.anno.map.FreeLandscapeVO value = _freeBackground[i];
                    if (value != null) {
                        value = (com.alvoria.anno.map.FreeLandscapeVO)value.duplicate();
                    }
                    _freeBackgroundDuplicate[i] = value;
                }
                duplicate._freeBackground = _freeBackgroundDuplicate;
            }
            if (_freeGridLandscapes != null) {
                int _freeGridLandscapesLength = _freeGridLandscapes.length;
                flash.Vector<com.alvoria.anno.map.FreeLandscapeVO> _freeGridLandscapesDuplicate = new flash.Vector<com.alvoria.anno.map.FreeLandscapeVO>(_freeGridLandscapesLength);
                for (int i = 0; i < _freeGridLandscapesLength; i++) {
                    com.alvoria.anno.map.FreeLandscapeVO value = _freeGridLandscapes[i];
                    if (value != null) {
                        value = (com.alvoria.anno.map.FreeLandscapeVO)value.duplicate();
                    }
                    _freeGridLandscapesDuplicate[i] = value;
                }
                duplicate._freeGridLandscapes = _freeGridLandscapesDuplicate;
            }
            if (_isoElements != null) {
                int _isoElementsLength = _isoElements.length;
                flash.Vector<IsoElementVO> _isoElementsDuplicate = new flash.Vector<IsoElementVO>(_isoElementsLength);
                for (int i = 0; i < _isoElementsLength; i++) {
                    IsoElementVO value = _isoElements[i];
                    if (value != null) {
                        value = (IsoElementVO)value.duplicate();
                    }
                    _isoElementsDuplicate[i] = value;
                }
                duplicate._isoElements = _isoElementsDuplicate;
            }


	    }
	    
        /// <summary>
        /// Empty, and not virtual, so the call from duplicate always reaches this body.
        /// </summary>
        protected void initializeDuplicate (IslandVO duplicate) 
        {


	    }
	    
        /// <summary>
        /// Override point for fields added by a subclass. It runs last, after the base lists are
        /// already on the copy.
        /// </summary>
        protected virtual void duplicateSubclassValues (IslandVO duplicate)
        {

        }
        
        /// <summary>
        /// Reports IslandVO for this object and for any subclass that does not override it.
        /// </summary>
        public virtual System.Type serializationType()
        {
            return typeof(IslandVO);
        }

        /// <summary>
        /// True only on objects produced by duplicate.
        /// </summary>
        public virtual bool isDuplicated()
        {
            return duplicated;
        }


    }
}
