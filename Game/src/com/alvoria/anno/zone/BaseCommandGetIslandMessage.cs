/*
 * Holds one island's payload as a message value object: a list of component objects, an optional
 * foreign-zone info and island object, an island id, a map name, an iso map and a player id.
 * Fluent setters return the instance as the concrete CommandGetIslandMessage. They decide by
 * equality, and for nested objects also by the duplicated flag, whether to swap a stored
 * reference. writeExternal and readExternal share one fixed field order. Each nested object
 * travels as a presence check, a short class identifier from SerializationFactory, an optional
 * component header and its own body. duplicate deep-copies every non-null nested object into a new
 * CommandGetIslandMessage marked as duplicated.
 */
namespace com.alvoria.anno.zone
{
	using System;
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using com.alvoria.anno.island;
	using flash;
	using flash.display;
	using flash.events;
	using flash.net;
	using flash.utils;
	using FluorineFx.AMF3;
	

	public abstract class BaseCommandGetIslandMessage : IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// True only on instances returned by duplicate(); a setter that receives such an instance
		/// replaces its stored value even when Equals reports the two equal.
		/// </summary>
		protected bool duplicated;
		private ForeignZoneInfoVO _foreignZoneInfo;
		private int _islandId;
		private IslandVO _islandVO;
		private string _islandXmlMapName;
		private IsoMapVO _isoMap;
		private int _playerId;
		
		
		/// <summary>
		/// Shared SerializationFactory singleton that maps objects to the short class identifiers
		/// written to the stream and produces instances from those identifiers when reading.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Starts as an empty Vector rather than null, so a newly built message already passes
		/// writeExternal's components check and writes a count of 0.
		/// </summary>
		private Vector<ComponentVO> _components = new Vector<ComponentVO>();
		
		/// <summary>
		/// Rejects null; otherwise keeps the current Vector when
		/// SerializationUtils.ListElementEquals reports the new one element-equal, so the stored
		/// reference changes only on a real difference.
		/// </summary>
		public CommandGetIslandMessage setComponents(Vector<ComponentVO> _components) {
			if(_components == null) {
				throw new System.ArgumentException("components cannot be null");
		    }
			bool changed = false;
			if(this._components == null) {
				if(_components != null) {
					this._components = _components;
				}
			} else if(changed || !SerializationUtils.ListElementEquals(this._components, _components)) {
				this._components = _components;
			}
			
			// The cast throws InvalidCastException unless the runtime type is
			// CommandGetIslandMessage or derives from it, so the fluent setters work only on that
			// subclass.
			return (CommandGetIslandMessage)this;
		}
		
		public Vector<ComponentVO> components {
			get {
				return _components;
			}
			set {
				setComponents(value);
			}
		}
		
		/// <summary>
		/// Passing null clears the field, because null sets changed to true; a non-null value
		/// replaces the current one if it differs by Equals or is a duplicated instance other than
		/// the one held. Example: holding A, passing B where B.Equals(A) is true and
		/// B.isDuplicated() is false keeps A; the same B with isDuplicated() true replaces A.
		/// </summary>
		public CommandGetIslandMessage setForeignZoneInfo(ForeignZoneInfoVO _foreignZoneInfo) {
			bool changed = false;
			changed = _foreignZoneInfo == null || (_foreignZoneInfo.isDuplicated() && _foreignZoneInfo != this._foreignZoneInfo);
			if(this._foreignZoneInfo == null) {
				if(_foreignZoneInfo != null) {
					this._foreignZoneInfo = _foreignZoneInfo;
				}
			} else if(changed || !this._foreignZoneInfo.Equals(_foreignZoneInfo)) {
				this._foreignZoneInfo = _foreignZoneInfo;
			}
			
			return (CommandGetIslandMessage)this;
		}
		
		public ForeignZoneInfoVO foreignZoneInfo {
			get {
				return _foreignZoneInfo;
			}
			set {
				setForeignZoneInfo(value);
			}
		}
		
		public CommandGetIslandMessage setIslandId(int _islandId) {
			bool changed = false;
			if(this._islandId != _islandId) {
				this._islandId = _islandId;
			}
			
			return (CommandGetIslandMessage)this;
		}
		
		public int islandId {
			get {
				return _islandId;
			}
			set {
				setIslandId(value);
			}
		}
		
		public CommandGetIslandMessage setIslandVO(IslandVO _islandVO) {
			bool changed = false;
			changed = _islandVO == null || (_islandVO.isDuplicated() && _islandVO != this._islandVO);
			if(this._islandVO == null) {
				if(_islandVO != null) {
					this._islandVO = _islandVO;
				}
			} else if(changed || !this._islandVO.Equals(_islandVO)) {
				this._islandVO = _islandVO;
			}
			
			return (CommandGetIslandMessage)this;
		}
		
		public IslandVO islandVO {
			get {
				return _islandVO;
			}
			set {
				setIslandVO(value);
			}
		}
		
		/// <summary>
		/// Null is rejected, matching writeExternal, which writes the name with writeUTF and no
		/// presence marker.
		/// </summary>
		public CommandGetIslandMessage setIslandXmlMapName(string _islandXmlMapName) {
			if(_islandXmlMapName == null) {
				throw new System.ArgumentException("islandXmlMapName cannot be null");
		    }
			bool changed = false;
			if(this._islandXmlMapName == null) {
				if(_islandXmlMapName != null) {
					this._islandXmlMapName = _islandXmlMapName;
				}
			} else if(changed || !this._islandXmlMapName.Equals(_islandXmlMapName)) {
				this._islandXmlMapName = _islandXmlMapName;
			}
			
			return (CommandGetIslandMessage)this;
		}
		
		public string islandXmlMapName {
			get {
				return _islandXmlMapName;
			}
			set {
				setIslandXmlMapName(value);
			}
		}
		
		/// <summary>
		/// Null is rejected because isoMap is written without a presence marker; a non-null map
		/// replaces the current one when it differs by Equals or is a duplicated instance other
		/// than the one held.
		/// </summary>
		public CommandGetIslandMessage setIsoMap(IsoMapVO _isoMap) {
			if(_isoMap == null) {
				throw new System.ArgumentException("isoMap cannot be null");
		    }
			bool changed = false;
			changed = _isoMap.isDuplicated() && _isoMap != this._isoMap;
			if(this._isoMap == null) {
				if(_isoMap != null) {
					this._isoMap = _isoMap;
				}
			} else if(changed || !this._isoMap.Equals(_isoMap)) {
				this._isoMap = _isoMap;
			}
			
			return (CommandGetIslandMessage)this;
		}
		
		public IsoMapVO isoMap {
			get {
				return _isoMap;
			}
			set {
				setIsoMap(value);
			}
		}
		
		public CommandGetIslandMessage setPlayerId(int _playerId) {
			bool changed = false;
			if(this._playerId != _playerId) {
				this._playerId = _playerId;
			}
			
			return (CommandGetIslandMessage)this;
		}
		
		public int playerId {
			get {
				return _playerId;
			}
			set {
				setPlayerId(value);
			}
		}
		

  		/// <summary>
  		/// All three required fields are checked before anything is written, so a message missing
  		/// one throws ArgumentException without leaving a partial record in output.
  		/// </summary>
  		public virtual void writeExternal(IDataOutput output) {
			if(_components == null) {
				throw new System.ArgumentException("components cannot be null");
		    }
			if(_islandXmlMapName == null) {
				throw new System.ArgumentException("islandXmlMapName cannot be null");
		    }
			if(_isoMap == null) {
				throw new System.ArgumentException("isoMap cannot be null");
		    }
			// The count covers null entries too, each still passed through writeNullableObject, so
			// the reader loops exactly this many times.
			output.writeInt(_components == null ? 0 : _components.length);
			if(_components != null) {
				foreach(var _element in _components) {
					if(writeNullableObject(_element, output)) {
						// The identifier lets readExternal pick the concrete class; for component
						// types a header goes before the body, matching the readComponent branch
						// readExternal takes for the same identifier.
						short _type = serializationFactory.getClassIdentifier(_element);
						output.writeShort(_type);
						if(serializationFactory.isComponent(_type)) {
							_element.writeComponentHeader (output);
						}
						_element.writeExternal(output);
					}
				}
			}
			if(writeNullableObject(_foreignZoneInfo, output)) {
				short _type = serializationFactory.getClassIdentifier(_foreignZoneInfo);
				output.writeShort(_type);
				if(serializationFactory.isComponent(_type)) {
					((ComponentVO)(object)_foreignZoneInfo).writeComponentHeader (output);
				}
				_foreignZoneInfo.writeExternal(output);
			}
			// From here on islandId, islandVO, map name, isoMap and playerId must be read back in
			// exactly this sequence.
			output.writeInt(_islandId);
			if(writeNullableObject(_islandVO, output)) {
				short _type = serializationFactory.getClassIdentifier(_islandVO);
				output.writeShort(_type);
				if(serializationFactory.isComponent(_type)) {
					((ComponentVO)(object)_islandVO).writeComponentHeader (output);
				}
				_islandVO.writeExternal(output);
			}
			output.writeUTF(_islandXmlMapName);
			// isoMap is required, so unlike the optional objects it has no presence marker: its
			// identifier follows the map name directly and readExternal reads it with readShort.
			short _typeIsoMap = serializationFactory.getClassIdentifier(_isoMap);
			output.writeShort(_typeIsoMap);
			if(serializationFactory.isComponent(_typeIsoMap)) {
				((ComponentVO)(object)_isoMap).writeComponentHeader (output);
			}
			_isoMap.writeExternal(output);
			output.writeInt(_playerId);
		}
		
		public virtual void readExternal(IDataInput input) {

			int len_components = input.readInt();
			if(len_components < 0) {
				throw new System.ArgumentException("components length cannot be negative");
			}
			// Fields are assigned directly, bypassing the setters' null checks and duplicated-flag
			// logic; entries are gathered in a List and then copied into a Vector sized to the
			// final count, after a negative count was rejected above.
			System.Collections.Generic.List<ComponentVO> _componentsRead = new System.Collections.Generic.List<ComponentVO>();
			for(int i = 0; i < len_components; i++) {
				ComponentVO _element = null;
				// A null entry is still added, keeping each element at the index it had when
				// written.
				if(readNullableObject(input)) {
					short _type = input.readShort();
					if(serializationFactory.isComponent(_type)) {
						_element = (ComponentVO)serializationFactory.readComponent(input, _type);
					} else {
						_element = (ComponentVO)serializationFactory.instantiate(_type);
					}
					((IExternalizable)_element).readExternal(input);
				}
				_componentsRead.Add(_element);
			}
			_components = new Vector<ComponentVO>(_componentsRead.Count);
			for(int i = 0; i < _componentsRead.Count; i++) {
				_components[i] = _componentsRead[i];
			}
			// When the stream marks foreignZoneInfo absent, this branch is skipped and the field
			// keeps whatever value it held before reading; the same holds for islandVO below.
			if(readNullableObject(input)) {
				short _type = input.readShort();
				if(serializationFactory.isComponent(_type)) {
					_foreignZoneInfo = (ForeignZoneInfoVO)serializationFactory.readComponent(input, _type);
				} else {
					_foreignZoneInfo = (ForeignZoneInfoVO)serializationFactory.instantiate(_type);
				}
				((IExternalizable)_foreignZoneInfo).readExternal(input);
			}
			_islandId = input.readInt();
			if(readNullableObject(input)) {
				short _type = input.readShort();
				if(serializationFactory.isComponent(_type)) {
					_islandVO = (IslandVO)serializationFactory.readComponent(input, _type);
				} else {
					_islandVO = (IslandVO)serializationFactory.instantiate(_type);
				}
				((IExternalizable)_islandVO).readExternal(input);
			}
			_islandXmlMapName = input.readUTF();
			short _typeIsoMap = input.readShort();
			if(serializationFactory.isComponent(_typeIsoMap)) {
				_isoMap = (IsoMapVO)serializationFactory.readComponent(input, _typeIsoMap);
			} else {
				_isoMap = (IsoMapVO)serializationFactory.instantiate(_typeIsoMap);
			}
			((IExternalizable)_isoMap).readExternal(input);
			_playerId = input.readInt();
		}
		
		public virtual string toString() {
			return "CommandGetIslandMessage [components=" + _components + ", foreignZoneInfo=" + _foreignZoneInfo + ", islandId=" + _islandId + ", islandVO=" + _islandVO + ", islandXmlMapName=" + _islandXmlMapName + ", isoMap=" + _isoMap + ", playerId=" + _playerId + "]";
		}
		
		public virtual bool equals(System.Object obj) {
 			return Equals(obj);
 		}
 
 		public override bool Equals(System.Object obj) {
 			// Reference-equal objects return true at once; otherwise runtime types must match
 			// exactly, so instances of different types never compare equal even with identical
 			// fields.
 			if (this == obj) {
 				return true;
		    }
 			if (obj == null)  {
				return false;
			}
 			if (GetType() != obj.GetType()) {
 				return false;
		    }
			BaseCommandGetIslandMessage other = (BaseCommandGetIslandMessage)obj;
			if (_components == null) {
				if (other._components != null) {
					return false;
				}
			} else if(!SerializationUtils.ListElementEquals(_components, other._components)) {
				return false;
			}
			if (_foreignZoneInfo == null) {
				if (other._foreignZoneInfo != null) {
					return false;
				}
			} else if(!_foreignZoneInfo.Equals(other._foreignZoneInfo)) {
				return false;
			}
			if(_islandId != other._islandId) {
				return false;
			}
			if (_islandVO == null) {
				if (other._islandVO != null) {
					return false;
				}
			} else if(!_islandVO.Equals(other._islandVO)) {
				return false;
			}
			if (_islandXmlMapName == null) {
				if (other._islandXmlMapName != null) {
					return false;
				}
			} else if(!_islandXmlMapName.Equals(other._islandXmlMapName)) {
				return false;
			}
			if (_isoMap == null) {
				if (other._isoMap != null) {
					return false;
				}
			} else if(!_isoMap.Equals(other._isoMap)) {
				return false;
			}
			if(_playerId != other._playerId) {
				return false;
			}
			
 			return true;
 		}
 
 		/// <summary>
 		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
 		/// so equal instances hash alike.
 		/// </summary>
 		public override int GetHashCode() {
 			unchecked {
 				int result = 17;
 				result = 31 * result + _islandId;
 				result = 31 * result + (_islandXmlMapName == null ? 0 : _islandXmlMapName.GetHashCode());
 				result = 31 * result + _playerId;
 				return result;
 			}
 		}
 		
		protected bool writeNullableObject(System.Object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		
 		/// <summary>
 		/// Always instantiates CommandGetIslandMessage whatever the runtime type, flags it as
 		/// duplicated before copying, copies the base fields, and then lets duplicateSubclassValues
 		/// add fields a subclass declares.
 		/// </summary>
 		public virtual VODynamicType duplicate() {
 			CommandGetIslandMessage duplicate = (CommandGetIslandMessage)InstantiationUtil.Instantiate (typeof(CommandGetIslandMessage));
			duplicate.duplicated = true;
 			initializeDuplicate(duplicate);
 			duplicateValues(duplicate);
 			duplicateSubclassValues(duplicate);

			return duplicate;
 		}
 
 		/// <summary>
 		/// Every non-null list element and nested object is replaced by its own duplicate(), while
 		/// the ints and the map name string are assigned as they are.
 		/// </summary>
 		protected void duplicateValues(CommandGetIslandMessage duplicate) {
 			if(_components != null) {
 				int length = _components.length;
 				Vector<ComponentVO> _componentsCopy = new Vector<ComponentVO>(length);
 				for(int i = 0; i < length; i++) {
 					ComponentVO _element = _components[i];
 					// Null list entries stay null at the same index in the copy.
 					if(_element != null) {
 						_element = (ComponentVO) _element.duplicate();
 					}
 					_componentsCopy[i] = _element;
 				}
 				duplicate._components = _componentsCopy;
 			}
 			if(_foreignZoneInfo != null) {
 				duplicate._foreignZoneInfo = (ForeignZoneInfoVO)_foreignZoneInfo.duplicate();
 			}
 			duplicate._islandId = this._islandId;
 			if(_islandVO != null) {
 				duplicate._islandVO = (IslandVO)_islandVO.duplicate();
 			}
 			duplicate._islandXmlMapName = this._islandXmlMapName;
 			if(_isoMap != null) {
 				duplicate._isoMap = (IsoMapVO)_isoMap.duplicate();
 			}
 			duplicate._playerId = this._playerId;
		}

		protected void initializeDuplicate(CommandGetIslandMessage duplicate) {

		}
 		 
		/// <summary>
		/// Empty here; a subclass overrides it to copy its own fields into the duplicate after the
		/// base fields are set.
		/// </summary>
		protected virtual void duplicateSubclassValues(CommandGetIslandMessage duplicate) {
		}
		
		public virtual global::System.Type serializationType() {
			return typeof(CommandGetIslandMessage);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
 	}
	
}
