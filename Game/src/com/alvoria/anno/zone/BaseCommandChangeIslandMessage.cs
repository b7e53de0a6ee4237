/*
 * Holds a command's island id, an optional island object, an island map name, a required iso map
 * and a player id, with chained setters that replace a field only when the new value differs. The
 * properties route through the setters, so property assignment gets the same null checks.
 * writeExternal and readExternal stream the fields in one fixed order and use the shared
 * serialization factory's class ids to rebuild the concrete island and iso map types. duplicate
 * builds a fresh CommandChangeIslandMessage, deep-copies the nested objects through
 * duplicateValues, then calls the subclass hook.
 */
using System;
using com.alvoria.anno.island;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;

namespace com.alvoria.anno.zone
{
	/// <summary>
	/// Command carrying island data. Unlike the other objects, its setters never mark it modified.
	/// Each setter returns the object cast to CommandChangeIslandMessage.
	/// </summary>
	public abstract class BaseCommandChangeIslandMessage : IExternalizable, Duplicable, VODynamicType
	{
        /// <summary>
        /// Set to true only on clones made by duplicate and reported by isDuplicated. Setters of
        /// objects that hold this message can use it to replace by identity rather than by
        /// equality.
        /// </summary>
        protected bool duplicated;
        #region attributes

        private int _islandId;
        /// <summary>
        /// A plain int comparison decides, so setting the same id again changes nothing.
        /// </summary>
        public CommandChangeIslandMessage setIslandId(int _islandId)
        {
            if (this._islandId != _islandId)
            {
                this._islandId = _islandId;
                
            }
            return (CommandChangeIslandMessage)this;
        }
        public int islandId { get { return _islandId; } set { setIslandId(value); } }
        private IslandVO _islandVO;
        public CommandChangeIslandMessage setIslandVO(IslandVO _islandVO)
        {
            // Null counts as a change, so a non-null island can be cleared. A duplicated island
            // replaces the current one by identity even when the two compare equal.
            bool checkForDuplicate = (_islandVO == null || _islandVO.isDuplicated() && _islandVO != this._islandVO);
            // && binds tighter than ||, so the flag above is true for any null argument, or for a
            // duplicated island that is a different instance. Example: if the current island is A
            // and a non-duplicated B with A.Equals(B) is passed, A is kept; passing a duplicated B
            // replaces A; passing null clears A. When the current island is null, a null argument
            // leaves it null.
            if (this._islandVO == null)
            {
                if (_islandVO != null)
                {
                    this._islandVO = _islandVO;
                    
                }
            }
            else if (checkForDuplicate || !this._islandVO.Equals(_islandVO))
            {
                this._islandVO = _islandVO;
                
            }
            return (CommandChangeIslandMessage)this;
        }
        public IslandVO islandVO { get { return _islandVO; } set { setIslandVO(value); } }
        private String _islandXmlMapName;
        public CommandChangeIslandMessage setIslandXmlMapName(String _islandXmlMapName)
        {
            // Null is rejected before any change, so the inner null test further down is always
            // true. The duplicate flag is fixed at false here, so only string equality decides,
            // and an equal string keeps the old instance.
            if (_islandXmlMapName == null)
            {
                throw new ArgumentException("islandXmlMapName cannot be null");
            }            bool checkForDuplicate = false;
            if (this._islandXmlMapName == null)
            {
                if (_islandXmlMapName != null)
                {
                    this._islandXmlMapName = _islandXmlMapName;
                    
                }
            }
            else if (checkForDuplicate || !this._islandXmlMapName.Equals(_islandXmlMapName))
            {
                this._islandXmlMapName = _islandXmlMapName;
                
            }
            return (CommandChangeIslandMessage)this;
        }
        public String islandXmlMapName { get { return _islandXmlMapName; } set { setIslandXmlMapName(value); } }
        private IsoMapVO _isoMap;
        public CommandChangeIslandMessage setIsoMap(IsoMapVO _isoMap)
        {
            // Same replacement rule as setIslandVO, except that a null iso map throws instead of
            // clearing the field.
            if (_isoMap == null)
            {
                throw new ArgumentException("isoMap cannot be null");
            }            bool checkForDuplicate = (_isoMap.isDuplicated() && _isoMap != this._isoMap);
            if (this._isoMap == null)
            {
                if (_isoMap != null)
                {
                    this._isoMap = _isoMap;
                    
                }
            }
            else if (checkForDuplicate || !this._isoMap.Equals(_isoMap))
            {
                this._isoMap = _isoMap;
                
            }
            return (CommandChangeIslandMessage)this;
        }
        public IsoMapVO isoMap { get { return _isoMap; } set { setIsoMap(value); } }
        private int _playerId;
        /// <summary>
        /// Like setIslandId, only a different value is stored.
        /// </summary>
        public CommandChangeIslandMessage setPlayerId(int _playerId)
        {
            if (this._playerId != _playerId)
            {
                this._playerId = _playerId;
                
            }
            return (CommandChangeIslandMessage)this;
        }
        public int playerId { get { return _playerId; } set { setPlayerId(value); } }
		#endregion

        /// <summary>
        /// Every read and write below resolves class ids and component headers through this single
        /// shared instance.
        /// </summary>
        protected static SerializationFactory serializationFactory
        {
            get { return SerializationFactory.INSTANCE; }
        }

        /// <summary>
        /// Write order is islandId, optional island, map name, iso map, then playerId. readExternal
        /// must follow the same order.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            // Both required fields are checked before anything is written, so a throw here leaves
            // no partial record from this object in the output.
            if (_islandXmlMapName == null)
            {
                throw new ArgumentException("islandXmlMapName cannot be null");
            }
            if (_isoMap == null)
            {
                throw new ArgumentException("isoMap cannot be null");
            }
            output.writeInt(_islandId);
			
            // The island may be null. A presence marker is written first, and the class id and
            // body follow only when the island is present.
            if (writeNullableObject(_islandVO, output))
            {
                // This id is what readExternal uses to choose the concrete island type before
                // reading its body.
                short _islandVOClassId = serializationFactory.getClassIdentifier(_islandVO);
                output.writeShort(_islandVOClassId);
                if (serializationFactory.isComponent(_islandVOClassId))
                {
                    ((com.alvoria.anno.component.ComponentVO)(object)_islandVO).writeComponentHeader(output);
                }
                _islandVO.writeExternal(output);
            }

            // Written with writeUTF, so readExternal must read it back with readUTF at the same
            // position.
            output.writeUTF(_islandXmlMapName);

            // The iso map is required, so it is written without a marker: class id, an optional
            // component header, then the body.
            short _isoMapClassId = serializationFactory.getClassIdentifier(_isoMap);
            output.writeShort(_isoMapClassId);
            if (serializationFactory.isComponent(_isoMapClassId))
            {
                ((com.alvoria.anno.component.ComponentVO)(object)_isoMap).writeComponentHeader(output);
            }
            _isoMap.writeExternal(output);

            // Last field of the record; any field added later must be appended on both sides in
            // the same order.
            output.writeInt(_playerId);
        }
        
        public virtual void readExternal(IDataInput input)
        {
            // Assumes the stream was produced by writeExternal; nothing here checks field
            // boundaries.
            _islandId = input.readInt();
			
            // When the marker says absent, _islandVO keeps its previous value rather than being
            // reset to null.
            if(readNullableObject(input))
            {
                short _islandVOClassId = input.readShort();
                if (serializationFactory.isComponent(_islandVOClassId))
                {
                    // For component ids, readComponent consumes the header written by
                    // writeComponentHeader, and the readExternal call below then reads the body.
                    _islandVO = (IslandVO)serializationFactory.readComponent(input, _islandVOClassId);
                }
                else
                {
                    _islandVO = (IslandVO)serializationFactory.instantiate(_islandVOClassId);
                }
                ((IExternalizable)_islandVO).readExternal(input);
            }
            
            // No null check on this side; the field takes whatever readUTF returns.
            _islandXmlMapName = input.readUTF();

            // The iso map has no presence marker, so its class id is read unconditionally.
            short _isoMapClassId = input.readShort();
            if (serializationFactory.isComponent(_isoMapClassId))
            {
                _isoMap = (IsoMapVO)serializationFactory.readComponent(input, _isoMapClassId);
            }
            else
            {
                _isoMap = (IsoMapVO)serializationFactory.instantiate(_isoMapClassId);
            }
            ((IExternalizable)_isoMap).readExternal(input);
            
            _playerId = input.readInt();
        }
        
        /// <summary>
        /// The label names CommandChangeIslandMessage whatever the runtime type is.
        /// </summary>
        public virtual string toString()
        {
            return "CommandChangeIslandMessage " +
                    "[islandId=" + _islandId
                   + ", islandVO=" + _islandVO
                   + ", islandXmlMapName=" + _islandXmlMapName
                   + ", isoMap=" + _isoMap
                   + ", playerId=" + _playerId
                   + "]";
        }
		
        /// <summary>
        /// Lower-case equals exists for callers that use that name and simply forwards to Equals.
        /// </summary>
        public virtual bool equals(Object obj)
        {
            return Equals(obj);
        }
        
        /// <summary>
        /// The exact runtime type must match. Nullable fields count as equal when both are null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            if (GetType() != obj.GetType())
            {
                return false;
            }
            // The cast cannot fail because the exact runtime types were compared just before it.
            BaseCommandChangeIslandMessage other = (BaseCommandChangeIslandMessage)obj;
            if (_islandId != other._islandId)
            {
                return false;
            }
            if (_islandVO == null)
            {
                if (other._islandVO != null)
                {
                    return false;
                }
                
            }
            else if (!_islandVO.Equals(other._islandVO))
            {                
                return false;
            }
            // String Equals compares ordinally, so names differing only in case are unequal.
            if (_islandXmlMapName == null)
            {
                if (other._islandXmlMapName != null)
                {
                    return false;
                }
                
            }
            else if (!_islandXmlMapName.Equals(other._islandXmlMapName))
            {                
                return false;
            }
            if (_isoMap == null)
            {
                if (other._isoMap != null)
                {
                    return false;
                }
                
            }
            else if (!_isoMap.Equals(other._isoMap))
            {                
                return false;
            }
            if (_playerId != other._playerId)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hash built from the simple fields Equals compares (not its lists or nested objects), so
        /// equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-add wrap instead of throwing when overflow checking is
            // on. Example: islandId 3, null map name, playerId 7 gives 17*31+3=530,
            // 530*31+0=16430, 16430*31+7=509337.
            unchecked
            {
                int result = 17;
                result = 31 * result + _islandId;
                result = 31 * result + (_islandXmlMapName == null ? 0 : _islandXmlMapName.GetHashCode());
                result = 31 * result + _playerId;
                return result;
            }
        }

		/// <summary>
		/// The returned presence flag tells the caller whether to go on and write the class id and
		/// body.
		/// </summary>
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		/// <summary>
		/// Returns the presence marker written by writeNullableObject; false means no island data
		/// follows in the stream.
		/// </summary>
		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
        
        protected void writeDynamicObject(VODynamicType value, IDataOutput output)
        {
            SerializationUtils.writeDynamicObject(value, output);
        }
        
		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}



        /// <summary>
        /// Always builds a CommandChangeIslandMessage. The island and iso map are deep-copied, and
        /// a null one stays null in the clone.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            // The clone is flagged as duplicated before any values are copied, so isDuplicated
            // already reports true while duplicateValues and the subclass hook run.
            CommandChangeIslandMessage clone = (CommandChangeIslandMessage)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(CommandChangeIslandMessage));
            clone.duplicated = true;
            initializeDuplicate(clone);
            duplicateValues(clone);
            duplicateSubclassValues(clone);
            return clone;
        }

        /// <summary>
        /// Copies straight into private fields, bypassing the setters, so no null checks run. The
        /// map name string is shared rather than copied, which is harmless since strings are
        /// immutable.
        /// </summary>
        protected void duplicateValues(CommandChangeIslandMessage duplicate)
        {
            duplicate._islandId = _islandId;
            if (_islandVO != null)
            {
                duplicate._islandVO = (IslandVO)_islandVO.duplicate();
            }

            duplicate._islandXmlMapName = _islandXmlMapName;
            if (_isoMap != null)
            {
                duplicate._isoMap = (IsoMapVO)_isoMap.duplicate();
            }

            duplicate._playerId = _playerId;
            
        }
        /// <summary>
        /// Empty hook that runs before the values are copied.
        /// </summary>
        protected void initializeDuplicate(CommandChangeIslandMessage duplicate)
        {
            
        }
        /// <summary>
        /// Runs after the base values are in place, so subclasses can copy their own fields on top.
        /// </summary>
        protected virtual void duplicateSubclassValues(CommandChangeIslandMessage duplicate)
        {
            
        }
        
        /// <summary>
        /// Reports CommandChangeIslandMessage as the serialization type even when called on a
        /// subclass instance.
        /// </summary>
        public virtual Type serializationType ()
        {
            return typeof(CommandChangeIslandMessage);
        }

        /// <summary>
        /// False for objects built directly, and true only for clones made by duplicate.
        /// </summary>
        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
