/*
 * Carries a server message: an optional dynamically typed payload and a required
 * ServerToClientNotification type, exchanged over AMF3. The payload is written first behind a
 * presence marker and class identifier, then the notification as its ordinal. The notification is
 * required: its setter rejects null, and writeExternal throws before writing anything if it is
 * unset. Setters return the concrete ServerMessageVO for chaining, and duplicate yields a copy
 * with its own payload object, flagged as duplicated.
 */
namespace com.alvoria.anno.communication {
	using com.alvoria.anno.component;
	using com.alvoria.anno.notification;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using System;
	
	public abstract class BaseServerMessageVO : IExternalizable, Duplicable, VODynamicType {
		protected bool duplicated;
		private VODynamicType _data;
		private ServerToClientNotification _messageType;
		protected BaseServerMessageVO() {}
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		/// <summary>
		/// A null argument, or a duplicated value that is not the held reference, forces the
		/// assignment. Otherwise an equal payload keeps the existing reference.
		/// </summary>
		public ServerMessageVO setData(VODynamicType _data) {
			var changed = false;
			changed = _data == null || _data.isDuplicated() && _data != this._data;
			if (this._data == null) {
				if (_data != null) {
					this._data = _data;
				}
			} else if (changed || !this._data.Equals(_data)) {
				this._data = _data;
			}
			// Throws InvalidCastException if the runtime object is not a ServerMessageVO.
			return (ServerMessageVO) this;
		}
		public VODynamicType data {
			get {
				return _data;
			}
			set {
				setData(value);
			}
		}
		public ServerMessageVO setMessageType(ServerToClientNotification _messageType) {
			// Rejects null up front, so the type can change but never return to null once set. A
			// new instance holds null until this runs.
			if (_messageType == null) {
				throw new ArgumentException("messageType cannot be null");
			}
			var changed = false;
			if (this._messageType == null) {
				if (_messageType != null) {
					this._messageType = _messageType;
				}
			} else if (changed || !this._messageType.Equals(_messageType)) {
				this._messageType = _messageType;
			}
			return (ServerMessageVO) this;
		}
		public ServerToClientNotification messageType {
			get {
				return _messageType;
			}
			set {
				setMessageType(value);
			}
		}
		public virtual void writeExternal(IDataOutput output) {
			// Checked before any byte is written, so a failure leaves the output untouched.
			if (_messageType == null) {
				throw new ArgumentException("messageType cannot be null");
			}
			if (writeNullableObject(_data, output)) {
				var serializationClazz = serializationFactory.getClassIdentifier(_data);
				output.writeShort(serializationClazz);
				if (serializationFactory.isComponent(serializationClazz)) {
					((ComponentVO) _data).writeComponentHeader(output);
				}
                _data.writeExternal(output);
			}
			// The notification travels as its ordinal and is rebuilt with byOrdinal, so both ends
			// must list the values in the same order.
			output.writeInt(_messageType.ordinal);
		}
		public virtual void readExternal(IDataInput input) {
			if (readNullableObject(input)) {
				var serializationClazz = input.readShort();
				// Component identifiers are built by readComponent from the stream and others by
				// instantiate. Both are then filled by their own readExternal.
				if (serializationFactory.isComponent(serializationClazz)) {
					_data = serializationFactory.readComponent(input, serializationClazz);
				} else {
					_data = serializationFactory.instantiate(serializationClazz);
				}
                _data.readExternal(input);
			}
			_messageType = ServerToClientNotification.byOrdinal(input.readInt());
		}
		public virtual string toString() {
			return "ServerMessageVO [data=" + _data + ", messageType=" + _messageType + "]";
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
			var other = (BaseServerMessageVO) obj;
			if (_data == null) {
				if (other._data != null) {
					return false;
				}
			} else if (!_data.Equals(other._data)) {
				return false;
			}
			if (_messageType == null) {
				if (other._messageType != null) {
					return false;
				}
			} else if (!_messageType.Equals(other._messageType)) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// Only the notification type feeds the hash. Two messages with the same type share a
			// hash whatever their payload, and an unset type hashes to 0.
			return _messageType == null ? 0 : _messageType.GetHashCode();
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
			// Always creates a ServerMessageVO regardless of the runtime type of this object. Base
			// fields are copied before the subclass hook runs.
			var duplicate = (ServerMessageVO) (InstantiationUtil.Instantiate(typeof(ServerMessageVO)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		protected void duplicateValues(ServerMessageVO duplicate) {
			// The payload is copied through its own duplicate method, while the notification
			// reference is shared.
			if (_data != null) {
				duplicate._data = _data.duplicate();
			}
			duplicate._messageType = _messageType;
		}
		protected void initializeDuplicate(ServerMessageVO duplicate) {}
		protected virtual void duplicateSubclassValues(ServerMessageVO duplicate) {}
		public virtual Type serializationType() {
			return typeof(ServerMessageVO);
		}
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
