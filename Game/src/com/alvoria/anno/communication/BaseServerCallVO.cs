/*
 * Describes a server call made of a version number, island and zone ids, an optional dynamically
 * typed payload, an auth token string, an auth user id and a COMMAND type. It writes these for
 * AMF3 in that order and reads them back in the same order. The token and the command are
 * required: their setters throw ArgumentException on null, and writeExternal throws before writing
 * anything if either is still unset. Both must therefore be set before a call is serialized.
 * Setters return the concrete ServerCallVO for chaining, and duplicate yields a copy with its own
 * payload object, flagged as duplicated.
 */
namespace com.alvoria.anno.communication {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using System;
	
	public abstract class BaseServerCallVO : IExternalizable, Duplicable, VODynamicType {
		protected bool duplicated;
		private int _ccVersion;
		private int _currentIslandId;
		private int _currentZoneId;
		private VODynamicType _data;
		private string _dsoAuthToken;
		private int _dsoAuthUser;
		private COMMAND _type;
		protected BaseServerCallVO() {}
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		public ServerCallVO setCcVersion(int _ccVersion) {
			var changed = false;
			if (this._ccVersion != _ccVersion) {
				this._ccVersion = _ccVersion;
			}
			// Throws InvalidCastException if the runtime object is not a ServerCallVO. Every
			// setter here uses the same cast.
			return (ServerCallVO) this;
		}
		public int ccVersion {
			get {
				return _ccVersion;
			}
			set {
				setCcVersion(value);
			}
		}
		public ServerCallVO setCurrentIslandId(int _currentIslandId) {
			var changed = false;
			if (this._currentIslandId != _currentIslandId) {
				this._currentIslandId = _currentIslandId;
			}
			return (ServerCallVO) this;
		}
		public int currentIslandId {
			get {
				return _currentIslandId;
			}
			set {
				setCurrentIslandId(value);
			}
		}
		public ServerCallVO setCurrentZoneId(int _currentZoneId) {
			var changed = false;
			if (this._currentZoneId != _currentZoneId) {
				this._currentZoneId = _currentZoneId;
			}
			return (ServerCallVO) this;
		}
		public int currentZoneId {
			get {
				return _currentZoneId;
			}
			set {
				setCurrentZoneId(value);
			}
		}
		public ServerCallVO setData(VODynamicType _data) {
			var changed = false;
			// && binds tighter than ||. A null argument, or a duplicated value that is not the
			// held reference, forces the assignment. Otherwise an equal payload keeps the existing
			// reference.
			changed = _data == null || _data.isDuplicated() && _data != this._data;
			if (this._data == null) {
				if (_data != null) {
					this._data = _data;
				}
			} else if (changed || !this._data.Equals(_data)) {
				this._data = _data;
			}
			return (ServerCallVO) this;
		}
		public VODynamicType data {
			get {
				return _data;
			}
			set {
				setData(value);
			}
		}
		public ServerCallVO setDsoAuthToken(string _dsoAuthToken) {
			// Rejects null up front, so the token can change but never return to null once set. A
			// new instance holds null until this runs.
			if (_dsoAuthToken == null) {
				throw new ArgumentException("dsoAuthToken cannot be null");
			}
			var changed = false;
			if (this._dsoAuthToken == null) {
				if (_dsoAuthToken != null) {
					this._dsoAuthToken = _dsoAuthToken;
				}
			} else if (changed || !this._dsoAuthToken.Equals(_dsoAuthToken)) {
				this._dsoAuthToken = _dsoAuthToken;
			}
			return (ServerCallVO) this;
		}
		public string dsoAuthToken {
			get {
				return _dsoAuthToken;
			}
			set {
				setDsoAuthToken(value);
			}
		}
		public ServerCallVO setDsoAuthUser(int _dsoAuthUser) {
			var changed = false;
			if (this._dsoAuthUser != _dsoAuthUser) {
				this._dsoAuthUser = _dsoAuthUser;
			}
			return (ServerCallVO) this;
		}
		public int dsoAuthUser {
			get {
				return _dsoAuthUser;
			}
			set {
				setDsoAuthUser(value);
			}
		}
		public ServerCallVO setType(COMMAND _type) {
			// Like the token, the command can be replaced but never cleared. A fresh instance
			// starts with null here.
			if (_type == null) {
				throw new ArgumentException("type cannot be null");
			}
			var changed = false;
			if (this._type == null) {
				if (_type != null) {
					this._type = _type;
				}
			} else if (changed || !this._type.Equals(_type)) {
				this._type = _type;
			}
			return (ServerCallVO) this;
		}
		public COMMAND type {
			get {
				return _type;
			}
			set {
				setType(value);
			}
		}
		public virtual void writeExternal(IDataOutput output) {
			// Both required fields are checked before any byte is written, so a failure leaves the
			// output untouched instead of holding a partial record.
			if (_dsoAuthToken == null) {
				throw new ArgumentException("dsoAuthToken cannot be null");
			}
			if (_type == null) {
				throw new ArgumentException("type cannot be null");
			}
			output.writeInt(_ccVersion);
			output.writeInt(_currentIslandId);
			output.writeInt(_currentZoneId);
			// The payload goes behind a presence marker, then its class identifier, then a
			// component header for component identifiers, then its fields. This part is variable
			// length, which is why the fixed ints come before it.
			if (writeNullableObject(_data, output)) {
				var serializationClazz = serializationFactory.getClassIdentifier(_data);
				output.writeShort(serializationClazz);
				if (serializationFactory.isComponent(serializationClazz)) {
					((ComponentVO) _data).writeComponentHeader(output);
				}
                _data.writeExternal(output);
			}
			// The token goes out as a length-prefixed UTF-8 string, matched by readUTF on the
			// reading side.
			output.writeUTF(_dsoAuthToken);
			output.writeInt(_dsoAuthUser);
			// The command is sent as its ordinal, so both ends must list COMMAND values in the
			// same order.
			output.writeInt(_type.ordinal);
		}
		public virtual void readExternal(IDataInput input) {
			_ccVersion = input.readInt();
			_currentIslandId = input.readInt();
			_currentZoneId = input.readInt();
			if (readNullableObject(input)) {
				var serializationClazz = input.readShort();
				if (serializationFactory.isComponent(serializationClazz)) {
					// Component identifiers are built by readComponent from the stream and others
					// by instantiate. Both are then filled by their own readExternal.
					_data = serializationFactory.readComponent(input, serializationClazz);
				} else {
					_data = serializationFactory.instantiate(serializationClazz);
				}
                _data.readExternal(input);
			}
			// readExternal assigns the fields directly, bypassing the null-checking setters.
			_dsoAuthToken = input.readUTF();
			_dsoAuthUser = input.readInt();
			// byOrdinal maps the int written by writeExternal back to a COMMAND value.
			_type = COMMAND.byOrdinal(input.readInt());
		}
		public virtual string toString() {
			return "ServerCallVO [ccVersion=" + _ccVersion + ", currentIslandId=" + _currentIslandId + ", currentZoneId=" + _currentZoneId + ", data=" + _data + ", dsoAuthToken=" + _dsoAuthToken + ", dsoAuthUser=" + _dsoAuthUser + ", type=" + _type + "]";
		}
		public virtual bool equals(object obj) {
			return Equals(obj);
		}
		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// Requires an exact runtime type match, so different subclasses never compare equal.
			if (GetType() != obj.GetType()) {
				return false;
			}
			var other = (BaseServerCallVO) obj;
			if (_ccVersion != other._ccVersion) {
				return false;
			}
			if (_currentIslandId != other._currentIslandId) {
				return false;
			}
			if (_currentZoneId != other._currentZoneId) {
				return false;
			}
			if (_data == null) {
				if (other._data != null) {
					return false;
				}
			} else if (!_data.Equals(other._data)) {
				return false;
			}
			// The null branches are kept even though the setters reject null, because a freshly
			// built instance still holds null in both required fields.
			if (_dsoAuthToken == null) {
				if (other._dsoAuthToken != null) {
					return false;
				}
			} else if (!_dsoAuthToken.Equals(other._dsoAuthToken)) {
				return false;
			}
			if (_dsoAuthUser != other._dsoAuthUser) {
				return false;
			}
			if (_type == null) {
				if (other._type != null) {
					return false;
				}
			} else if (!_type.Equals(other._type)) {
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
				result = 31 * result + _ccVersion;
				result = 31 * result + _currentIslandId;
				result = 31 * result + _currentZoneId;
				// The token and command contribute 0 when null, so an unset instance still hashes
				// without throwing.
				result = 31 * result + (_dsoAuthToken == null ? 0 : _dsoAuthToken.GetHashCode());
				result = 31 * result + _dsoAuthUser;
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				return result;
			}
		}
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
		public virtual VODynamicType duplicate() {
			// Always creates a ServerCallVO regardless of the runtime type of this object. Base
			// fields are copied before the subclass hook runs.
			var duplicate = (ServerCallVO) (InstantiationUtil.Instantiate(typeof(ServerCallVO)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		protected void duplicateValues(ServerCallVO duplicate) {
			duplicate._ccVersion = _ccVersion;
			duplicate._currentIslandId = _currentIslandId;
			duplicate._currentZoneId = _currentZoneId;
			if (_data != null) {
				duplicate._data = _data.duplicate();
			}
			// The token string is shared rather than copied. .NET strings are immutable, so the
			// copy still cannot affect the original through it.
			duplicate._dsoAuthToken = _dsoAuthToken;
			duplicate._dsoAuthUser = _dsoAuthUser;
			duplicate._type = _type;
		}
		protected void initializeDuplicate(ServerCallVO duplicate) {}
		protected virtual void duplicateSubclassValues(ServerCallVO duplicate) {}
		public virtual Type serializationType() {
			return typeof(ServerCallVO);
		}
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
