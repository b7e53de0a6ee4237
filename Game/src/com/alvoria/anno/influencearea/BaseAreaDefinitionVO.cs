/*
 * Holds an area definition's values (ids, color, an int vector of inhabitant deltas, name,
 * street-connection flag, area type, unlock level) and moves them in one fixed binary order
 * through writeExternal and readExternal. Each chained setter assigns only when the new value
 * differs and returns this cast to AreaDefinitionVO, so a runtime instance that is not an
 * AreaDefinitionVO makes that cast throw. duplicate builds a fresh AreaDefinitionVO, marks it
 * duplicated, copies the fields through duplicateValues and then calls the duplicateSubclassValues
 * hook. Equals and GetHashCode work from the same fields, with the vector compared element by
 * element.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;
using System.Collections.Generic;

namespace com.alvoria.anno.influencearea
{
	public abstract class BaseAreaDefinitionVO : IExternalizable, Duplicable, VODynamicType {
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// Writes the field only when the id differs and returns the same instance so calls can be
		/// chained, for example setAreaId(3).setCategoryId(1).
		/// </summary>
		public AreaDefinitionVO setAreaId(int _areaId) {
			bool setterRequiredConditionsFulfilled = false;
			if( (this._areaId != _areaId) ) {
				this._areaId = _areaId;
			}
			return (AreaDefinitionVO)this;
		}
		
		public int areaId {
			get { return _areaId; }
			set { setAreaId(value); }
		}
	
		public AreaDefinitionVO setCategoryId(int _categoryId) {
			bool setterRequiredConditionsFulfilled = false;
			if( (this._categoryId != _categoryId) ) {
				this._categoryId = _categoryId;
			}
			return (AreaDefinitionVO)this;
		}
		
		public int categoryId {
			get { return _categoryId; }
			set { setCategoryId(value); }
		}
	
		public AreaDefinitionVO setColor(int _color) {
			bool setterRequiredConditionsFulfilled = false;
			if( (this._color != _color) ) {
				this._color = _color;
			}
			return (AreaDefinitionVO)this;
		}
		
		public int color {
			get { return _color; }
			set { setColor(value); }
		}
	
		/// <summary>
		/// Null is rejected; the stored vector is replaced only when ArrayElementEquals finds a
		/// difference, so passing a vector with equal contents keeps the vector already held.
		/// </summary>
		public AreaDefinitionVO setDeltaInhabitants(flash.Vector<int> _deltaInhabitants) {
			if( _deltaInhabitants == null ) {
				throw new ArgumentException("deltaInhabitants cannot be null");
			}
			bool setterRequiredConditionsFulfilled = false;
			if(setterRequiredConditionsFulfilled || !SerializationUtils.ArrayElementEquals(this._deltaInhabitants, _deltaInhabitants) ) {
				this._deltaInhabitants = _deltaInhabitants;
			}
			return (AreaDefinitionVO)this;
		}
		
		public flash.Vector<int> deltaInhabitants {
			get { return _deltaInhabitants; }
			set { setDeltaInhabitants(value); }
		}
	
		/// <summary>
		/// Null is rejected before anything changes; when no name is stored yet the argument is
		/// taken directly, otherwise string Equals decides whether to replace it.
		/// </summary>
		public AreaDefinitionVO setName(string _name) {
			if( _name == null ) {
				throw new ArgumentException("name cannot be null");
			}
			bool setterRequiredConditionsFulfilled = false;
			if(this._name == null) {
				if(_name != null) {
					this._name = _name;
				}
			} else if(setterRequiredConditionsFulfilled || !this._name.Equals(_name)) {
				this._name = _name;
			}
			return (AreaDefinitionVO)this;
		}
		
		public string name {
			get { return _name; }
			set { setName(value); }
		}
	
		public AreaDefinitionVO setNeedStreetConnection(bool _needStreetConnection) {
			bool setterRequiredConditionsFulfilled = false;
			if( (this._needStreetConnection != _needStreetConnection) ) {
				this._needStreetConnection = _needStreetConnection;
			}
			return (AreaDefinitionVO)this;
		}
		
		public bool needStreetConnection {
			get { return _needStreetConnection; }
			set { setNeedStreetConnection(value); }
		}
	
		/// <summary>
		/// Same pattern as setName, with AreaType.Equals deciding whether the stored type is
		/// replaced.
		/// </summary>
		public AreaDefinitionVO setType(AreaType _type) {
			if( _type == null ) {
				throw new ArgumentException("type cannot be null");
			}
			bool setterRequiredConditionsFulfilled = false;
			if(this._type == null) {
				if(_type != null) {
					this._type = _type;
				}
			} else if(setterRequiredConditionsFulfilled || !this._type.Equals(_type)) {
				this._type = _type;
			}
			return (AreaDefinitionVO)this;
		}
		
		public AreaType type {
			get { return _type; }
			set { setType(value); }
		}
	
		/// <summary>
		/// Unlike name and type, null is accepted here: with "5" stored, passing null makes
		/// "5".Equals(null) false, so the stored level is cleared; with nothing stored, null
		/// changes nothing.
		/// </summary>
		public AreaDefinitionVO setUnlockLevel(string _unlockLevel) {
			bool setterRequiredConditionsFulfilled = false;
			if(this._unlockLevel == null) {
				if(_unlockLevel != null) {
					this._unlockLevel = _unlockLevel;
				}
			} else if(setterRequiredConditionsFulfilled || !this._unlockLevel.Equals(_unlockLevel)) {
				this._unlockLevel = _unlockLevel;
			}
			return (AreaDefinitionVO)this;
		}
		
		public string unlockLevel {
			get { return _unlockLevel; }
			set { setUnlockLevel(value); }
		}
	
		private int _areaId;
		private int _categoryId;
		private int _color;
		/// <summary>
		/// Starts null, like _name and _type, so writeExternal throws on a fresh instance until a
		/// setter or readExternal fills all three.
		/// </summary>
		private flash.Vector<int> _deltaInhabitants;
		private string _name;
		private bool _needStreetConnection;
		private AreaType _type;
		private string _unlockLevel;
		/// <summary>
		/// Set to true only on instances built by duplicate; isDuplicated reports it.
		/// </summary>
		protected bool duplicated;

		protected BaseAreaDefinitionVO() {
		}

		/// <summary>
		/// The three required fields are checked before any byte is written, so a failed check
		/// leaves the output untouched. The layout is areaId, categoryId, color, vector count
		/// followed by each int, name, flag, type ordinal, then the optional unlock level;
		/// readExternal must read in exactly this order. Example: deltaInhabitants [5, 7] is
		/// written as the ints 2, 5, 7.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			if( _deltaInhabitants == null ) {
				throw new ArgumentException("deltaInhabitants cannot be null");
			}
			if( _name == null ) {
				throw new ArgumentException("name cannot be null");
			}
			if( _type == null ) {
				throw new ArgumentException("type cannot be null");
			}
			output.writeInt(_areaId);
			output.writeInt(_categoryId);
			output.writeInt(_color);
			output.writeInt(_deltaInhabitants.length);
			for(int _deltaInhabitantsIndex = 0; _deltaInhabitantsIndex < _deltaInhabitants.length; _deltaInhabitantsIndex++) {
				output.writeInt(_deltaInhabitants[_deltaInhabitantsIndex]);
			}
			output.writeUTF(_name);
			output.writeBoolean(_needStreetConnection);
			// The type travels as its ordinal and readExternal turns it back through
			// AreaType.byOrdinal, so both ends must agree on the ordinal of each type.
			output.writeInt(_type.@ordinal);
			// The result of writeNullableObject decides whether the string follows; readExternal
			// calls readNullableObject at the same point to learn whether to read it.
			if( writeNullableObject(_unlockLevel, output) ) {
				output.writeUTF(_unlockLevel);
			}
		}

		/// <summary>
		/// Mirrors writeExternal's order. A negative count throws; the values are read into a List
		/// first and then copied into a vector of exactly that size.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			_areaId = input.readInt();
			_categoryId = input.readInt();
			_color = input.readInt();
			int _deltaInhabitantsLength = input.readInt();
			if( _deltaInhabitantsLength < 0 ) {
				throw new ArgumentException("deltaInhabitants length cannot be negative");
			}
			List<int> _deltaInhabitantsRead = new List<int>();
			for(int _deltaInhabitantsIndex = 0; _deltaInhabitantsIndex < _deltaInhabitantsLength; _deltaInhabitantsIndex++) {
				_deltaInhabitantsRead.Add(input.readInt());
			}
			_deltaInhabitants = new flash.Vector<int>(_deltaInhabitantsRead.Count);
			for(int _deltaInhabitantsIndex = 0; _deltaInhabitantsIndex < _deltaInhabitantsRead.Count; _deltaInhabitantsIndex++) {
				_deltaInhabitants[_deltaInhabitantsIndex] = _deltaInhabitantsRead[_deltaInhabitantsIndex];
			}
			_name = input.readUTF();
			_needStreetConnection = input.readBoolean();
			_type = AreaType.byOrdinal(input.readInt());
			// When the stream says no unlock level follows, _unlockLevel keeps whatever value this
			// instance already held rather than being set to null.
			if( readNullableObject(input) ) {
				_unlockLevel = input.readUTF();
			}
		}

		/// <summary>
		/// ToElementString renders the vector's contents instead of the vector object itself.
		/// </summary>
		public virtual String toString() {
			return "AreaDefinitionVO "
				 + "[areaId=" + _areaId + ", categoryId=" + _categoryId + ", color=" + _color + ", deltaInhabitants=" + SerializationUtils.ToElementString(_deltaInhabitants) + ", name=" + _name + ", needStreetConnection=" + _needStreetConnection + ", type=" + _type + ", unlockLevel=" + _unlockLevel + "]";
		}
		
		/// <summary>
		/// Lower-case alias that forwards to Equals so both spellings give the same answer.
		/// </summary>
		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Requires the exact same runtime type, then compares every field: the vector by its
		/// elements and name, type and unlock level with null-safe checks.
		/// </summary>
		public override bool Equals(object obj) {
			if(this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseAreaDefinitionVO other = (BaseAreaDefinitionVO) obj;
			if (_areaId != other._areaId) {
				return false;
			}
			if (_categoryId != other._categoryId) {
				return false;
			}
			if (_color != other._color) {
				return false;
			}
			if (!SerializationUtils.ArrayElementEquals(_deltaInhabitants, other._deltaInhabitants)){
				return false;
			}
			if(_name == null) {
				if (other._name != null) {
					return false;
				}
			} else if (!_name.Equals(other._name)) {
				return false;
			}
			if (_needStreetConnection != other._needStreetConnection) {
				return false;
			}
			if(_type == null) {
				if (other._type != null) {
					return false;
				}
			} else if (!_type.Equals(other._type)) {
				return false;
			}
			if(_unlockLevel == null) {
				if (other._unlockLevel != null) {
					return false;
				}
			} else if (!_unlockLevel.Equals(other._unlockLevel)) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares element
		/// by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				// unchecked lets the repeated multiply-by-31 wrap around on overflow instead of
				// throwing when the project compiles in checked mode.
				int result = 17;
				result = 31 * result + _areaId;
				result = 31 * result + _categoryId;
				result = 31 * result + _color;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				// A fixed odd constant for each boolean value (1231 for true, 1237 for false)
				// keeps the flag in the hash.
				result = 31 * result + (_needStreetConnection ? 1231 : 1237);
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				result = 31 * result + (_unlockLevel == null ? 0 : _unlockLevel.GetHashCode());
				return result;
			}
		}

		/// <summary>
		/// Thin wrappers over SerializationUtils so subclasses can reach the nullable and
		/// dynamic-object helpers through the instance.
		/// </summary>
		protected bool writeNullableObject(object value, IDataOutput output) {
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
		/// Always instantiates AreaDefinitionVO. It marks the copy duplicated, runs the
		/// initializeDuplicate hook, copies this class's fields, then gives subclasses
		/// duplicateSubclassValues to copy theirs.
		/// </summary>
		public virtual VODynamicType duplicate() {
			AreaDefinitionVO duplicate = (AreaDefinitionVO)InstantiationUtil.Instantiate(typeof(AreaDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);

			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// deltaInhabitants gets a new vector filled element by element, so changing its contents
		/// on the copy does not touch this instance; a null vector leaves the copy's field at its
		/// default. Name, type and unlock level are assigned directly.
		/// </summary>
		protected void duplicateValues(AreaDefinitionVO duplicate) {
			duplicate._areaId = _areaId;
			duplicate._categoryId = _categoryId;
			duplicate._color = _color;
			if(_deltaInhabitants != null) {
				int _deltaInhabitantsLength = _deltaInhabitants.length;
				flash.Vector<int> _deltaInhabitantsDup = new flash.Vector<int>(_deltaInhabitantsLength);
				for( int _deltaInhabitantsIndex = 0; _deltaInhabitantsIndex < _deltaInhabitantsLength; _deltaInhabitantsIndex++) {
					int _deltaInhabitantsElement = _deltaInhabitants[_deltaInhabitantsIndex];
					_deltaInhabitantsDup[_deltaInhabitantsIndex] = _deltaInhabitantsElement;
				}
				duplicate._deltaInhabitants = _deltaInhabitantsDup;
			}
			duplicate._name = _name;
			duplicate._needStreetConnection = _needStreetConnection;
			duplicate._type = _type;
			duplicate._unlockLevel = _unlockLevel;
		}

		protected void initializeDuplicate(AreaDefinitionVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(AreaDefinitionVO duplicate) {
		}

		/// <summary>
		/// Names AreaDefinitionVO as the type to serialize as, the same type duplicate creates.
		/// </summary>
		public virtual Type serializationType() {
			return typeof(AreaDefinitionVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
