/*
 * Holds one NPC's definition, including a list of AI trade definitions, and moves it in and out of
 * an AMF3 stream. Each setter returns the instance cast to NPCDefinitionVO for chaining, so a
 * concrete instance that is not an NPCDefinitionVO makes every setter throw InvalidCastException.
 * writeExternal and readExternal must stay in step on field order and encoding: nullable strings
 * and list elements are preceded by a presence marker from SerializationUtils, and list elements
 * also carry a class identifier. duplicate builds a fresh NPCDefinitionVO, copies the fields and
 * duplicates each trade definition, so the copy's list shares no elements with the source.
 */
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.map {
	public abstract class BaseNPCDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {

		/// <summary>
		/// Set to true only on copies made by duplicate; isDuplicated reports it.
		/// </summary>
		protected bool duplicated;

		private string _avatar;

		private bool _friendable;

		private int _id;

		private string _islandName;

		private int _level;

		private string _mapfile;

		private string _name;

		/// <summary>
		/// Starts as an empty vector so a new instance passes the non-null check in writeExternal;
		/// readExternal replaces it with a newly built vector.
		/// </summary>
		private flash.Vector<com.alvoria.anno.trade.AITradeDefinitionVO> _tradeDefinitions = new flash.Vector<com.alvoria.anno.trade.AITradeDefinitionVO>();

		protected BaseNPCDefinitionVO () {
		}

		/// <summary>
		/// Shared factory that maps each list element to a short class identifier and back, so
		/// elements of subclasses survive a round trip.
		/// </summary>
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}


		/// <summary>
		/// In every case the field ends equal to the argument, including null, which clears a set
		/// value; the comparison only skips an assignment that would change nothing.
		/// </summary>
		public NPCDefinitionVO setAvatar (string _avatar) {
			bool ignoreEquals = false;
			if(this._avatar == null) {
				if(_avatar != null) {
					this._avatar = _avatar;
				}
			} else if(ignoreEquals || !this._avatar.Equals(_avatar)) {
				this._avatar = _avatar;
			}
			return (NPCDefinitionVO)this;
		}

		public string avatar { 
			get { return _avatar; } 
			set { setAvatar(value); } 
		}


		public NPCDefinitionVO setFriendable (bool _friendable) {
			bool ignoreEquals = false;
			if(this._friendable != _friendable) {
				this._friendable = _friendable;
			}
			return (NPCDefinitionVO)this;
		}

		public bool friendable { 
			get { return _friendable; } 
			set { setFriendable(value); } 
		}


		/// <summary>
		/// Value-type setters compare with != directly, since there is no null case to guard.
		/// </summary>
		public NPCDefinitionVO setId (int _id) {
			bool ignoreEquals = false;
			if(this._id != _id) {
				this._id = _id;
			}
			return (NPCDefinitionVO)this;
		}

		public int id { 
			get { return _id; } 
			set { setId(value); } 
		}


		public NPCDefinitionVO setIslandName (string _islandName) {
			bool ignoreEquals = false;
			if(this._islandName == null) {
				if(_islandName != null) {
					this._islandName = _islandName;
				}
			} else if(ignoreEquals || !this._islandName.Equals(_islandName)) {
				this._islandName = _islandName;
			}
			return (NPCDefinitionVO)this;
		}

		public string islandName { 
			get { return _islandName; } 
			set { setIslandName(value); } 
		}


		public NPCDefinitionVO setLevel (int _level) {
			bool ignoreEquals = false;
			if(this._level != _level) {
				this._level = _level;
			}
			return (NPCDefinitionVO)this;
		}

		public int level { 
			get { return _level; } 
			set { setLevel(value); } 
		}


		public NPCDefinitionVO setMapfile (string _mapfile) {
			bool ignoreEquals = false;
			if(this._mapfile == null) {
				if(_mapfile != null) {
					this._mapfile = _mapfile;
				}
			} else if(ignoreEquals || !this._mapfile.Equals(_mapfile)) {
				this._mapfile = _mapfile;
			}
			return (NPCDefinitionVO)this;
		}

		public string mapfile { 
			get { return _mapfile; } 
			set { setMapfile(value); } 
		}


		/// <summary>
		/// Unlike avatar, name is required: null is rejected here and again in writeExternal.
		/// </summary>
		public NPCDefinitionVO setName (string _name) {
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			bool ignoreEquals = false;
			if(this._name == null) {
				if(_name != null) {
					this._name = _name;
				}
			} else if(ignoreEquals || !this._name.Equals(_name)) {
				this._name = _name;
			}
			return (NPCDefinitionVO)this;
		}

		public string name { 
			get { return _name; } 
			set { setName(value); } 
		}


		/// <summary>
		/// The caller's vector is stored as is, not copied. If it is element-wise equal to the
		/// current list, the current vector is kept and the argument is dropped.
		/// </summary>
		public NPCDefinitionVO setTradeDefinitions (flash.Vector<com.alvoria.anno.trade.AITradeDefinitionVO> _tradeDefinitions) {
			if(_tradeDefinitions == null) {
				throw new System.ArgumentException("tradeDefinitions cannot be null");
			}
			bool ignoreEquals = false;
			if(this._tradeDefinitions == null) {
				if(_tradeDefinitions != null) {
					this._tradeDefinitions = _tradeDefinitions;
				}
			} else if(ignoreEquals || !SerializationUtils.ListElementEquals<com.alvoria.anno.trade.AITradeDefinitionVO>(this._tradeDefinitions, _tradeDefinitions)) {
				this._tradeDefinitions = _tradeDefinitions;
			}
			return (NPCDefinitionVO)this;
		}

		public flash.Vector<com.alvoria.anno.trade.AITradeDefinitionVO> tradeDefinitions { 
			get { return _tradeDefinitions; } 
			set { setTradeDefinitions(value); } 
		}

		/// <summary>
		/// Both required fields are checked before anything is written, so a failure leaves the
		/// output untouched.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			if(_tradeDefinitions == null) {
				throw new System.ArgumentException("tradeDefinitions cannot be null");
			}
			
			// The helper writes the presence marker and returns true when the value must follow,
			// so an absent string costs only its marker.
			if(writeNullableObject(_avatar, output)) {
				output.writeUTF(_avatar);
			}
			output.writeBoolean(_friendable);
			output.writeInt(_id);
			if(writeNullableObject(_islandName, output)) {
				output.writeUTF(_islandName);
			}
			output.writeInt(_level);
			if(writeNullableObject(_mapfile, output)) {
				output.writeUTF(_mapfile);
			}
			output.writeUTF(_name);
			// The count covers null elements too; each null entry then takes only its marker,
			// keeping the reader's loop aligned.
			output.writeInt((_tradeDefinitions == null ? 0 : _tradeDefinitions.length));
			if(_tradeDefinitions != null) {
				foreach(var itrtr_0 /*tradeDefinitions*/ in _tradeDefinitions) {
					if(writeNullableObject(itrtr_0, output)) {
						// The class identifier is written first so the reader can build the right
						// subclass; component types also get a component header before their body.
						short itrtr_0Id = (short)serializationFactory.getClassIdentifier(itrtr_0);
						output.writeShort(itrtr_0Id);
						if(serializationFactory.isComponent(itrtr_0Id)) {
							((com.alvoria.anno.component.ComponentVO)(object)itrtr_0).writeComponentHeader(output);
						}
						itrtr_0.writeExternal(output);
					}
				}
			}
		}

		/// <summary>
		/// Reads fields in exactly the order writeExternal writes them; any change to one method
		/// must be mirrored in the other.
		/// </summary>
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
			// When the marker says the string is absent, the field is left as it was rather than
			// set to null.
			if(readNullableObject(input)) {
				_avatar = input.readUTF();
			}
			_friendable = input.readBoolean();
			_id = input.readInt();
			if(readNullableObject(input)) {
				_islandName = input.readUTF();
			}
			_level = input.readInt();
			if(readNullableObject(input)) {
				_mapfile = input.readUTF();
			}
			_name = input.readUTF();
			{
				int tradeDefinitionsLen = input.readInt();
				// A negative count is rejected before any element is read.
				if(tradeDefinitionsLen < 0) {
					throw new System.ArgumentException("tradeDefinitions length cannot be negative");
				}
				var tradeDefinitionsRead = new System.Collections.Generic.List<com.alvoria.anno.trade.AITradeDefinitionVO>();
				for(int tradeDefinitionsItr = 0; tradeDefinitionsItr < tradeDefinitionsLen; ++tradeDefinitionsItr) {
					com.alvoria.anno.trade.AITradeDefinitionVO itrtr_1 = null;
					if(readNullableObject(input)) {
						short itrtr_1Id = input.readShort();
						// Component ids go through readComponent, matching the writer's header
						// step; other ids get a blank instance. In both cases the body is then
						// filled by readExternal.
						if(serializationFactory.isComponent(itrtr_1Id)) {
							itrtr_1 = (com.alvoria.anno.trade.AITradeDefinitionVO)serializationFactory.readComponent(input, itrtr_1Id);
						} else {
							itrtr_1 = (com.alvoria.anno.trade.AITradeDefinitionVO)serializationFactory.instantiate(itrtr_1Id);
						}
						((FluorineFx.AMF3.IExternalizable)itrtr_1).readExternal(input);
					}
					// Null entries are kept in place, so the rebuilt list has exactly the written
					// count and the same positions.
					tradeDefinitionsRead.Add(itrtr_1);
				}
				// Elements are copied into a vector sized to the count, replacing the previous
				// list entirely.
				_tradeDefinitions = new flash.Vector<com.alvoria.anno.trade.AITradeDefinitionVO>(tradeDefinitionsRead.Count);
				for(int tradeDefinitionsItr = 0; tradeDefinitionsItr < tradeDefinitionsRead.Count; ++tradeDefinitionsItr) {
					_tradeDefinitions[tradeDefinitionsItr] = tradeDefinitionsRead[tradeDefinitionsItr];
				}
			}
		}

		public virtual string toString() {
			return "NPCDefinitionVO [avatar=" + _avatar + ", friendable=" + _friendable + ", id=" + _id + ", islandName=" + _islandName + ", level=" + _level + ", mapfile=" + _mapfile + ", name=" + _name + ", tradeDefinitions=" + _tradeDefinitions + "]";
		}

		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Requires the exact same runtime type, so instances of different concrete types are never
		/// equal even with identical fields. The trade list is compared element by element.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(this == obj) {
				return true;
			}
			if(obj == null) {
				return false;
			}
			if(GetType() != obj.GetType()) {
				return false;
			}
			BaseNPCDefinitionVO that = (BaseNPCDefinitionVO)obj;
			if(_avatar == null) {
				if(that._avatar != null) {
					return false;
				}
			} else if(!_avatar.Equals(that._avatar)) {
				return false;
			}
			if(_friendable != that._friendable) {
				return false;
			}
			if(_id != that._id) {
				return false;
			}
			if(_islandName == null) {
				if(that._islandName != null) {
					return false;
				}
			} else if(!_islandName.Equals(that._islandName)) {
				return false;
			}
			if(_level != that._level) {
				return false;
			}
			if(_mapfile == null) {
				if(that._mapfile != null) {
					return false;
				}
			} else if(!_mapfile.Equals(that._mapfile)) {
				return false;
			}
			if(_name == null) {
				if(that._name != null) {
					return false;
				}
			} else if(!_name.Equals(that._name)) {
				return false;
			}
			if(_tradeDefinitions == null) {
				if(that._tradeDefinitions != null) {
					return false;
				}
			} else if(!SerializationUtils.ListElementEquals<com.alvoria.anno.trade.AITradeDefinitionVO>(_tradeDefinitions, that._tradeDefinitions)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash is built from the same fields Equals compares, so equal instances share a hash; the
		/// list contributes only its length.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked {
				int result = 17;
				result = 31 * result + (_avatar == null ? 0 : _avatar.GetHashCode());
				result = 31 * result + (_friendable ? 1 : 0);
				result = 31 * result + _id;
				result = 31 * result + (_islandName == null ? 0 : _islandName.GetHashCode());
				result = 31 * result + _level;
				result = 31 * result + (_mapfile == null ? 0 : _mapfile.GetHashCode());
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_tradeDefinitions == null ? 0 : _tradeDefinitions.length);
				return result;
			}
		}
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		
		/// <summary>
		/// Always creates an NPCDefinitionVO, whatever this instance's runtime type. The hook order
		/// matters: the copy is marked, initialized, given the base fields, and only then given to
		/// the subclass hook.
		/// </summary>
		public virtual VODynamicType duplicate() {
			var copy = (NPCDefinitionVO)InstantiationUtil.Instantiate(typeof(NPCDefinitionVO));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

		/// <summary>
		/// Strings are shared. The trade list is rebuilt with each non-null element duplicated and
		/// nulls kept in position, so editing the copy's elements does not touch the source.
		/// </summary>
		protected void duplicateValues(NPCDefinitionVO duplicate) {
			duplicate._avatar = _avatar;
			duplicate._friendable = _friendable;
			duplicate._id = _id;
			duplicate._islandName = _islandName;
			duplicate._level = _level;
			duplicate._mapfile = _mapfile;
			duplicate._name = _name;
			if(_tradeDefinitions != null) {
				int len = _tradeDefinitions.length;
				var newArray = new flash.Vector<com.alvoria.anno.trade.AITradeDefinitionVO>(len);
				for(int i = 0; i < len; ++i) {
					var element = _tradeDefinitions[i];
					if(element != null) {
						element = (com.alvoria.anno.trade.AITradeDefinitionVO)element.duplicate();
					}
					newArray[i] = element;
				}
				duplicate._tradeDefinitions = newArray;
			}
		}

		protected void initializeDuplicate(NPCDefinitionVO duplicate) {
		}

		/// <summary>
		/// Override point for subclass fields; it runs after the base fields are copied, so they
		/// can be relied on here.
		/// </summary>
		protected virtual void duplicateSubclassValues(NPCDefinitionVO duplicate) {
		}

		public virtual System.Type serializationType() {
			return typeof(NPCDefinitionVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
		
	}
}
