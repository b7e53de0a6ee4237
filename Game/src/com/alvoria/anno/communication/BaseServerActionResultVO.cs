/*
 * Holds the result of a server action (a client time stamp, an optional dynamically typed payload,
 * an optional error code and an optional update message) and moves it to and from an AMF3 byte
 * stream. writeExternal and readExternal handle the fields in the same fixed order, so the two
 * methods must change together. Each polymorphic child is written as a presence marker, then a
 * short class identifier from the shared SerializationFactory, then a component header when the
 * identifier names a component, then the child's own fields. Reading reverses these steps, asking
 * the factory for an instance before filling it. Setters return the concrete ServerActionResultVO
 * so calls can be chained, and duplicate builds a copy flagged as duplicated.
 */
namespace com.alvoria.anno.communication {
	using com.alvoria.anno.component;
	using com.alvoria.anno.enums;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using System;
	
	public abstract class BaseServerActionResultVO : IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// Set to true only on objects built by duplicate. The setData and setUpdateMessage tests
		/// read this flag from incoming values through isDuplicated.
		/// </summary>
		protected bool duplicated;
		private double _clientTime;
		private VODynamicType _data;
		private ErrorCodes _errorCode;
		private ComponentControllerUpdateMessage _updateMessage;
		protected BaseServerActionResultVO() {}
		/// <summary>
		/// Every instance goes through the one factory instance, which maps objects to short class
		/// identifiers and identifiers back to new objects.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		public ServerActionResultVO setClientTime(double _clientTime) {
			var changed = false;
			// Compares raw bit patterns instead of using ==, so NaN counts as equal to NaN while
			// 0.0 and -0.0 count as different. Equals applies the same test.
			if (BitConverter.DoubleToInt64Bits(this._clientTime) != BitConverter.DoubleToInt64Bits(_clientTime)) {
				this._clientTime = _clientTime;
			}
			// Throws InvalidCastException if the runtime object is not a ServerActionResultVO.
			// Every setter here relies on the same cast to return a chainable object.
			return (ServerActionResultVO) this;
		}
		public double clientTime {
			get {
				return _clientTime;
			}
			set {
				setClientTime(value);
			}
		}
		public ServerActionResultVO setData(VODynamicType _data) {
			var changed = false;
			// && binds tighter than ||, so the test reads: null, or (duplicated and a different
			// reference). Either case forces the assignment below even when Equals would call the
			// two values equal. For example, passing null while a payload is held sets changed to
			// true and clears the field.
			changed = _data == null || _data.isDuplicated() && _data != this._data;
			// When no payload is held yet, a non-null argument is stored and a null argument
			// leaves the field null.
			if (this._data == null) {
				if (_data != null) {
					this._data = _data;
				}
			} else if (changed || !this._data.Equals(_data)) {
				this._data = _data;
			}
			return (ServerActionResultVO) this;
		}
		public VODynamicType data {
			get {
				return _data;
			}
			set {
				setData(value);
			}
		}
		public ServerActionResultVO setErrorCode(ErrorCodes _errorCode) {
			var changed = false;
			// changed is never set here, so a held error code is replaced only when Equals reports
			// a difference.
			if (this._errorCode == null) {
				if (_errorCode != null) {
					this._errorCode = _errorCode;
				}
			} else if (changed || !this._errorCode.Equals(_errorCode)) {
				this._errorCode = _errorCode;
			}
			return (ServerActionResultVO) this;
		}
		public ErrorCodes errorCode {
			get {
				return _errorCode;
			}
			set {
				setErrorCode(value);
			}
		}
		public ServerActionResultVO setUpdateMessage(ComponentControllerUpdateMessage _updateMessage) {
			var changed = false;
			// Same forcing rule as setData: a null argument, or a duplicated message that is not
			// the held reference, is always stored.
			changed = _updateMessage == null || _updateMessage.isDuplicated() && _updateMessage != this._updateMessage;
			if (this._updateMessage == null) {
				if (_updateMessage != null) {
					this._updateMessage = _updateMessage;
				}
			} else if (changed || !this._updateMessage.Equals(_updateMessage)) {
				this._updateMessage = _updateMessage;
			}
			return (ServerActionResultVO) this;
		}
		public ComponentControllerUpdateMessage updateMessage {
			get {
				return _updateMessage;
			}
			set {
				setUpdateMessage(value);
			}
		}
		/// <summary>
		/// The client time goes first as a raw double with no marker. After it, each reference
		/// field goes behind a presence marker, in the order payload, error code, update message.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			output.writeDouble(_clientTime);
			// The boolean returned after writing the marker gates the rest. The class identifier
			// and body follow only when it is true, matching the readNullableObject test on the
			// reading side.
			if (writeNullableObject(_data, output)) {
				var serializationClazz = serializationFactory.getClassIdentifier(_data);
				output.writeShort(serializationClazz);
				// For identifiers the factory marks as components, the component header sits
				// between the identifier and the body. readExternal reads that position through
				// readComponent.
				if (serializationFactory.isComponent(serializationClazz)) {
					((ComponentVO) _data).writeComponentHeader(output);
				}
                _data.writeExternal(output);
			}
			if (writeNullableObject(_errorCode, output)) {
				// An error code travels as its ordinal int and is rebuilt with byOrdinal. Both
				// sides must therefore list ErrorCodes in the same order.
				output.writeInt(_errorCode.ordinal);
			}
			if (writeNullableObject(_updateMessage, output)) {
				var serializationClazz = serializationFactory.getClassIdentifier(_updateMessage);
				output.writeShort(serializationClazz);
				if (serializationFactory.isComponent(serializationClazz)) {
					((ComponentVO)(object) _updateMessage).writeComponentHeader(output);
				}
				((IExternalizable) _updateMessage).writeExternal(output);
			}
		}
		public virtual void readExternal(IDataInput input) {
			_clientTime = input.readDouble();
			if (readNullableObject(input)) {
				var serializationClazz = input.readShort();
				// Component identifiers are built by readComponent from the stream. Other
				// identifiers get a fresh object from instantiate. Either way the object is then
				// filled by its own readExternal.
				if (serializationFactory.isComponent(serializationClazz)) {
					_data = serializationFactory.readComponent(input, serializationClazz);
				} else {
					_data = serializationFactory.instantiate(serializationClazz);
				}
                _data.readExternal(input);
			}
			if (readNullableObject(input)) {
				_errorCode = ErrorCodes.byOrdinal(input.readInt());
			}
			if (readNullableObject(input)) {
				var serializationClazz = input.readShort();
				if (serializationFactory.isComponent(serializationClazz)) {
					// The cast throws if the identifier on the stream names a type that is not a
					// ComponentControllerUpdateMessage.
					_updateMessage = (ComponentControllerUpdateMessage) serializationFactory.readComponent(input, serializationClazz);
				} else {
					_updateMessage = (ComponentControllerUpdateMessage) serializationFactory.instantiate(serializationClazz);
				}
				((IExternalizable) _updateMessage).readExternal(input);
			}
		}
		public virtual string toString() {
			return "ServerActionResultVO [clientTime=" + _clientTime + ", data=" + _data + ", errorCode=" + _errorCode + ", updateMessage=" + _updateMessage + "]";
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
			// Requires an exact runtime type match, so an instance never equals one of a different
			// subclass even when all fields match.
			if (GetType() != obj.GetType()) {
				return false;
			}
			var other = (BaseServerActionResultVO) obj;
			// Uses the same bitwise double test as setClientTime, so NaN times compare equal here.
			if (BitConverter.DoubleToInt64Bits(_clientTime) != BitConverter.DoubleToInt64Bits(other._clientTime)) {
				return false;
			}
			if (_data == null) {
				if (other._data != null) {
					return false;
				}
			} else if (!_data.Equals(other._data)) {
				return false;
			}
			if (_errorCode == null) {
				if (other._errorCode != null) {
					return false;
				}
			} else if (!_errorCode.Equals(other._errorCode)) {
				return false;
			}
			if (_updateMessage == null) {
				if (other._updateMessage != null) {
					return false;
				}
			} else if (!_updateMessage.Equals(other._updateMessage)) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects), so
		/// equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + _clientTime.GetHashCode();
				result = 31 * result + (_errorCode == null ? 0 : _errorCode.GetHashCode());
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
		/// <summary>
		/// Always creates a ServerActionResultVO through InstantiationUtil, whatever the runtime
		/// type of this object. It marks the copy as duplicated, then copies the base fields before
		/// calling the subclass hook. An override of duplicateSubclassValues therefore sees the
		/// base values already in place.
		/// </summary>
		public virtual VODynamicType duplicate() {
			var duplicate = (ServerActionResultVO) (InstantiationUtil.Instantiate(typeof(ServerActionResultVO)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		/// <summary>
		/// The payload and update message are copied through their own duplicate methods, so the
		/// copy gets separate child objects. The error code reference is shared. Null children stay
		/// null in the copy.
		/// </summary>
		protected void duplicateValues(ServerActionResultVO duplicate) {
			duplicate._clientTime = _clientTime;
			if (_data != null) {
				duplicate._data = _data.duplicate();
			}
			duplicate._errorCode = _errorCode;
			if (_updateMessage != null) {
				duplicate._updateMessage = (ComponentControllerUpdateMessage) _updateMessage.duplicate();
			}
		}
		/// <summary>
		/// Empty hooks. Only duplicateSubclassValues is virtual, so initializeDuplicate cannot be
		/// overridden and does nothing.
		/// </summary>
		protected void initializeDuplicate(ServerActionResultVO duplicate) {}
		protected virtual void duplicateSubclassValues(ServerActionResultVO duplicate) {}
		/// <summary>
		/// Names the same concrete type that duplicate creates.
		/// </summary>
		public virtual Type serializationType() {
			return typeof(ServerActionResultVO);
		}
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
