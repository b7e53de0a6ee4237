/*
 * Carries a player's zone data as a message value object: avatar part definitions, a list of
 * component objects, an optional guild object, an optional nested CommandGetIslandMessage and a
 * player id. The setters follow the island message's fluent pattern, returning the instance as
 * CommandGetZoneAndIslandMessage and rejecting null for both lists. writeExternal writes the
 * avatar list, the component list, guildVO, island and playerID in that order, and readExternal
 * must read them back identically. The nested island is encoded inline by its own writeExternal.
 * duplicate deep-copies both lists and the nested objects, including the island message, into a
 * new flagged instance.
 */
namespace com.alvoria.anno.zone
{
	using System;
	using com.alvoria.anno.avatar;
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using com.alvoria.anno.guild;
	using flash;
	using flash.display;
	using flash.events;
	using flash.net;
	using flash.utils;
	using FluorineFx.AMF3;
	

	public abstract class BaseCommandGetZoneAndIslandMessage : IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// True only on instances returned by duplicate(); a setter that receives such an instance
		/// replaces its stored value even when Equals reports the two equal.
		/// </summary>
		protected bool duplicated;
		private ClientGuildVO _guildVO;
		private CommandGetIslandMessage _island;
		private int _playerID;
		
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Starts empty rather than null so a new message passes writeExternal's avatar check and
		/// writes a count of 0; _components below does the same.
		/// </summary>
		private Vector<AvatarPartDefinitionVO> _avatar = new Vector<AvatarPartDefinitionVO>();
		
		/// <summary>
		/// Rejects null and swaps the stored Vector only when ListElementEquals finds a difference,
		/// so an element-equal list leaves the current reference in place.
		/// </summary>
		public CommandGetZoneAndIslandMessage setAvatar(Vector<AvatarPartDefinitionVO> _avatar) {
			if(_avatar == null) {
				throw new System.ArgumentException("avatar cannot be null");
		    }
			bool changed = false;
			if(this._avatar == null) {
				if(_avatar != null) {
					this._avatar = _avatar;
				}
			} else if(changed || !SerializationUtils.ListElementEquals(this._avatar, _avatar)) {
				this._avatar = _avatar;
			}
			
			return (CommandGetZoneAndIslandMessage)this;
		}
		
		public Vector<AvatarPartDefinitionVO> avatar {
			get {
				return _avatar;
			}
			set {
				setAvatar(value);
			}
		}
		
		private Vector<ComponentVO> _components = new Vector<ComponentVO>();
		
		public CommandGetZoneAndIslandMessage setComponents(Vector<ComponentVO> _components) {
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
			
			return (CommandGetZoneAndIslandMessage)this;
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
		/// Same rule as setIsland: null clears the guild, and a duplicated instance other than the
		/// held one replaces it regardless of Equals.
		/// </summary>
		public CommandGetZoneAndIslandMessage setGuildVO(ClientGuildVO _guildVO) {
			bool changed = false;
			changed = _guildVO == null || (_guildVO.isDuplicated() && _guildVO != this._guildVO);
			if(this._guildVO == null) {
				if(_guildVO != null) {
					this._guildVO = _guildVO;
				}
			} else if(changed || !this._guildVO.Equals(_guildVO)) {
				this._guildVO = _guildVO;
			}
			
			return (CommandGetZoneAndIslandMessage)this;
		}
		
		public ClientGuildVO guildVO {
			get {
				return _guildVO;
			}
			set {
				setGuildVO(value);
			}
		}
		
		/// <summary>
		/// Passing null clears the island; a non-null message replaces the current one when Equals
		/// differs or when it is a duplicate other than the one held. Example: holding message M,
		/// passing M.duplicate() replaces M even if the two compare equal, since the copy's
		/// isDuplicated() is true.
		/// </summary>
		public CommandGetZoneAndIslandMessage setIsland(CommandGetIslandMessage _island) {
			bool changed = false;
			changed = _island == null || (_island.isDuplicated() && _island != this._island);
			if(this._island == null) {
				if(_island != null) {
					this._island = _island;
				}
			} else if(changed || !this._island.Equals(_island)) {
				this._island = _island;
			}
			
			return (CommandGetZoneAndIslandMessage)this;
		}
		
		public CommandGetIslandMessage island {
			get {
				return _island;
			}
			set {
				setIsland(value);
			}
		}
		
		public CommandGetZoneAndIslandMessage setPlayerID(int _playerID) {
			bool changed = false;
			if(this._playerID != _playerID) {
				this._playerID = _playerID;
			}
			
			return (CommandGetZoneAndIslandMessage)this;
		}
		
		public int playerID {
			get {
				return _playerID;
			}
			set {
				setPlayerID(value);
			}
		}
		

  		/// <summary>
  		/// Both lists are checked up front so a missing one throws ArgumentException before any
  		/// bytes are written; guildVO and island are optional and may be null.
  		/// </summary>
  		public virtual void writeExternal(IDataOutput output) {
			if(_avatar == null) {
				throw new System.ArgumentException("avatar cannot be null");
		    }
			if(_components == null) {
				throw new System.ArgumentException("components cannot be null");
		    }
			// The count includes null entries, each still passed through writeNullableObject, so
			// readExternal loops exactly this many times for avatar parts.
			output.writeInt(_avatar == null ? 0 : _avatar.length);
			if(_avatar != null) {
				foreach(var _element in _avatar) {
					if(writeNullableObject(_element, output)) {
						short _type = serializationFactory.getClassIdentifier(_element);
						output.writeShort(_type);
						// Avatar parts are cast to ComponentVO only when their identifier marks a
						// component type, so the header precedes the body for those types,
						// matching the readComponent branch in readExternal.
						if(serializationFactory.isComponent(_type)) {
							((ComponentVO)(object)_element).writeComponentHeader (output);
						}
						_element.writeExternal(output);
					}
				}
			}
			output.writeInt(_components == null ? 0 : _components.length);
			if(_components != null) {
				foreach(var _element in _components) {
					if(writeNullableObject(_element, output)) {
						short _type = serializationFactory.getClassIdentifier(_element);
						output.writeShort(_type);
						if(serializationFactory.isComponent(_type)) {
							_element.writeComponentHeader (output);
						}
						_element.writeExternal(output);
					}
				}
			}
			if(writeNullableObject(_guildVO, output)) {
				short _type = serializationFactory.getClassIdentifier(_guildVO);
				output.writeShort(_type);
				if(serializationFactory.isComponent(_type)) {
					((ComponentVO)(object)_guildVO).writeComponentHeader (output);
				}
				_guildVO.writeExternal(output);
			}
			// The nested island message is written inline after its identifier, so its own
			// writeExternal output sits inside this record before playerID.
			if(writeNullableObject(_island, output)) {
				short _type = serializationFactory.getClassIdentifier(_island);
				output.writeShort(_type);
				if(serializationFactory.isComponent(_type)) {
					((ComponentVO)(object)_island).writeComponentHeader (output);
				}
				_island.writeExternal(output);
			}
			output.writeInt(_playerID);
		}
		
		/// <summary>
		/// Reads fields in writeExternal's order and assigns them directly, bypassing the setters;
		/// each list is gathered in a List and copied into a Vector of the final size, and a
		/// negative count throws ArgumentException.
		/// </summary>
		public virtual void readExternal(IDataInput input) {

			int len_avatar = input.readInt();
			if(len_avatar < 0) {
				throw new System.ArgumentException("avatar length cannot be negative");
			}
			System.Collections.Generic.List<AvatarPartDefinitionVO> _avatarRead = new System.Collections.Generic.List<AvatarPartDefinitionVO>();
			for(int i = 0; i < len_avatar; i++) {
				AvatarPartDefinitionVO _element = null;
				if(readNullableObject(input)) {
					short _type = input.readShort();
					if(serializationFactory.isComponent(_type)) {
						_element = (AvatarPartDefinitionVO)serializationFactory.readComponent(input, _type);
					} else {
						_element = (AvatarPartDefinitionVO)serializationFactory.instantiate(_type);
					}
					((IExternalizable)_element).readExternal(input);
				}
				// Null entries are kept so indices match the written list.
				_avatarRead.Add(_element);
			}
			_avatar = new Vector<AvatarPartDefinitionVO>(_avatarRead.Count);
			for(int i = 0; i < _avatarRead.Count; i++) {
				_avatar[i] = _avatarRead[i];
			}
			int len_components = input.readInt();
			if(len_components < 0) {
				throw new System.ArgumentException("components length cannot be negative");
			}
			System.Collections.Generic.List<ComponentVO> _componentsRead = new System.Collections.Generic.List<ComponentVO>();
			for(int i = 0; i < len_components; i++) {
				ComponentVO _element = null;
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
			// If guildVO or island is marked absent, its branch is skipped and the field keeps the
			// value it held before this call rather than becoming null.
			if(readNullableObject(input)) {
				short _type = input.readShort();
				if(serializationFactory.isComponent(_type)) {
					_guildVO = (ClientGuildVO)serializationFactory.readComponent(input, _type);
				} else {
					_guildVO = (ClientGuildVO)serializationFactory.instantiate(_type);
				}
				((IExternalizable)_guildVO).readExternal(input);
			}
			if(readNullableObject(input)) {
				short _type = input.readShort();
				if(serializationFactory.isComponent(_type)) {
					_island = (CommandGetIslandMessage)serializationFactory.readComponent(input, _type);
				} else {
					// Depending on the identifier the island comes from readComponent or a fresh
					// instance; either way its own readExternal then consumes the nested record.
					_island = (CommandGetIslandMessage)serializationFactory.instantiate(_type);
				}
                _island.readExternal(input);
			}
			_playerID = input.readInt();
		}
		
		public virtual string toString() {
			return "CommandGetZoneAndIslandMessage [avatar=" + _avatar + ", components=" + _components + ", guildVO=" + _guildVO + ", island=" + _island + ", playerID=" + _playerID + "]";
		}
		
		public virtual bool equals(System.Object obj) {
 			return Equals(obj);
 		}
 
 		public override bool Equals(System.Object obj) {
 			// Equal only for the exact same runtime type; both lists compare element by element,
 			// guildVO and island by their Equals, and playerID by value.
 			if (this == obj) {
 				return true;
		    }
 			if (obj == null)  {
				return false;
			}
 			if (GetType() != obj.GetType()) {
 				return false;
		    }
			BaseCommandGetZoneAndIslandMessage other = (BaseCommandGetZoneAndIslandMessage)obj;
			if (_avatar == null) {
				if (other._avatar != null) {
					return false;
				}
			} else if(!SerializationUtils.ListElementEquals(_avatar, other._avatar)) {
				return false;
			}
			if (_components == null) {
				if (other._components != null) {
					return false;
				}
			} else if(!SerializationUtils.ListElementEquals(_components, other._components)) {
				return false;
			}
			if (_guildVO == null) {
				if (other._guildVO != null) {
					return false;
				}
			} else if(!_guildVO.Equals(other._guildVO)) {
				return false;
			}
			if (_island == null) {
				if (other._island != null) {
					return false;
				}
			} else if(!_island.Equals(other._island)) {
				return false;
			}
			if(_playerID != other._playerID) {
				return false;
			}
			
 			return true;
 		}
 
 		/// <summary>
 		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
 		/// so equal instances hash alike.
 		/// </summary>
 		public override int GetHashCode() {
 			return _playerID;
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
 		/// Always creates a CommandGetZoneAndIslandMessage, marks it duplicated before copying,
 		/// copies the base fields, then calls duplicateSubclassValues for fields a subclass adds.
 		/// </summary>
 		public virtual VODynamicType duplicate() {
 			CommandGetZoneAndIslandMessage duplicate = (CommandGetZoneAndIslandMessage)InstantiationUtil.Instantiate (typeof(CommandGetZoneAndIslandMessage));
			duplicate.duplicated = true;
 			initializeDuplicate(duplicate);
 			duplicateValues(duplicate);
 			duplicateSubclassValues(duplicate);

			return duplicate;
 		}
 
 		/// <summary>
 		/// Each non-null avatar part, component and nested object is replaced by its own
 		/// duplicate(), null list entries stay null at their index, and playerID is copied by
 		/// value.
 		/// </summary>
 		protected void duplicateValues(CommandGetZoneAndIslandMessage duplicate) {
 			if(_avatar != null) {
 				int length = _avatar.length;
 				Vector<AvatarPartDefinitionVO> _avatarCopy = new Vector<AvatarPartDefinitionVO>(length);
 				for(int i = 0; i < length; i++) {
 					AvatarPartDefinitionVO _element = _avatar[i];
 					if(_element != null) {
 						_element = (AvatarPartDefinitionVO) _element.duplicate();
 					}
 					_avatarCopy[i] = _element;
 				}
 				duplicate._avatar = _avatarCopy;
 			}
 			if(_components != null) {
 				int length = _components.length;
 				Vector<ComponentVO> _componentsCopy = new Vector<ComponentVO>(length);
 				for(int i = 0; i < length; i++) {
 					ComponentVO _element = _components[i];
 					if(_element != null) {
 						_element = (ComponentVO) _element.duplicate();
 					}
 					_componentsCopy[i] = _element;
 				}
 				duplicate._components = _componentsCopy;
 			}
 			if(_guildVO != null) {
 				duplicate._guildVO = (ClientGuildVO)_guildVO.duplicate();
 			}
 			if(_island != null) {
 				// The island's own duplicate() returns a flagged CommandGetIslandMessage, so
 				// handing it to another message's setIsland replaces the held island even when
 				// equal.
 				duplicate._island = (CommandGetIslandMessage)_island.duplicate();
 			}
 			duplicate._playerID = this._playerID;
		}

		protected void initializeDuplicate(CommandGetZoneAndIslandMessage duplicate) {

		}
 		 
		/// <summary>
		/// Empty here; a subclass overrides it to copy its own fields into the duplicate after the
		/// base fields are set.
		/// </summary>
		protected virtual void duplicateSubclassValues(CommandGetZoneAndIslandMessage duplicate) {
		}
		
		/// <summary>
		/// Reports CommandGetZoneAndIslandMessage as the serialization type unless a subclass
		/// overrides it.
		/// </summary>
		public virtual global::System.Type serializationType() {
			return typeof(CommandGetZoneAndIslandMessage);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
 	}
	
}
