using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;

namespace com.alvoria.anno.communication {
	
	
	/// <summary>
	/// Result of queuing an event. The stream layout is error code ordinal, a null marker with an
	/// optional error message, the event id, then the timestamp as a double.
	/// </summary>
	public abstract class BaseEventQueuingResultVO: IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated;
		
		private ErrorCodes _errorCode;
		
		private string _errorMessage;
		
		private string _eventId;
		
		private double _timestamp;
		
		/// <summary> Abstract base class for com.alvoria.anno.communication.EventQueuingResultVO. </summary>
		protected BaseEventQueuingResultVO() {
		}
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
			
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public EventQueuingResultVO setErrorCode(ErrorCodes _errorCode) {
			// Error code and event id are required. The error message is the only field that may
			// stay null.
			if (_errorCode == null) {
				throw new System.ArgumentException("errorCode cannot be null");
			}
			bool valueWasEqual = false;
			if (this._errorCode == null) {
				if (_errorCode != null) {
					this._errorCode = _errorCode;
				}
			} else if (valueWasEqual || !this._errorCode.Equals(_errorCode)) {
				this._errorCode = _errorCode;
			}
			// The cast assumes the runtime type is EventQueuingResultVO or a subclass of it.
			return (EventQueuingResultVO) this;
		}
		public ErrorCodes errorCode {
			get {
				return _errorCode;
			}
			set {
				setErrorCode(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public EventQueuingResultVO setErrorMessage(string _errorMessage) {
			// Unlike the other setters, this one has no null check. Passing null while a message
			// is set still replaces it, because Equals(null) is false.
			bool valueWasEqual = false;
			if (this._errorMessage == null) {
				if (_errorMessage != null) {
					this._errorMessage = _errorMessage;
				}
			} else if (valueWasEqual || !this._errorMessage.Equals(_errorMessage)) {
				this._errorMessage = _errorMessage;
			}
			return (EventQueuingResultVO) this;
		}
		public string errorMessage {
			get {
				return _errorMessage;
			}
			set {
				setErrorMessage(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public EventQueuingResultVO setEventId(string _eventId) {
			if (_eventId == null) {
				throw new System.ArgumentException("eventId cannot be null");
			}
			bool valueWasEqual = false;
			if (this._eventId == null) {
				if (_eventId != null) {
					this._eventId = _eventId;
				}
			} else if (valueWasEqual || !this._eventId.Equals(_eventId)) {
				this._eventId = _eventId;
			}
			return (EventQueuingResultVO) this;
		}
		public string eventId {
			get {
				return _eventId;
			}
			set {
				setEventId(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public EventQueuingResultVO setTimestamp(double _timestamp) {
			if (this._timestamp != _timestamp) {
				this._timestamp = _timestamp;
			}
			return (EventQueuingResultVO) this;
		}
		public double timestamp {
			get {
				return _timestamp;
			}
			set {
				setTimestamp(value);
			}
		}
		
		public virtual void  writeExternal(IDataOutput output) {
			
			
			// The null checks come before any bytes are written, so a failure leaves nothing
			// partial in the stream.
			if (_errorCode == null) {
				throw new System.ArgumentException("errorCode cannot be null");
			}
			if (_eventId == null) {
				throw new System.ArgumentException("eventId cannot be null");
			}
			// The error code goes out as its ordinal, so the ErrorCodes order must match on both
			// ends.
			output.writeInt(_errorCode.ordinal);
			// The marker is written first. The string follows only when the marker reports a
			// value, and readExternal relies on that same marker.
			if (writeNullableObject(_errorMessage, output)) {
				output.writeUTF(_errorMessage);
			}
			output.writeUTF(_eventId);
			output.writeDouble(_timestamp);
		}
		
		public virtual void  readExternal(IDataInput input) {
			
			
			_errorCode = ErrorCodes.byOrdinal(input.readInt());
			// If the marker reports null, _errorMessage keeps its previous value. On a reused
			// instance, a stale message can therefore survive the read.
			if (readNullableObject(input)) {
				_errorMessage = input.readUTF();
			}
			// The event id has no marker because it can never be null on the wire.
			_eventId = input.readUTF();
			_timestamp = input.readDouble();
		}
		public virtual string toString() {
			
			
			return "EventQueuingResultVO [" + "errorCode=" + _errorCode + ", " + "errorMessage=" + _errorMessage + ", " + "eventId=" + _eventId + ", " + "timestamp=" + _timestamp + "]";
		}
		
		public virtual bool equals(System.Object obj) {
			
			return Equals(obj);
		}
		
		/// <summary>
		/// All four fields are compared, and the strings by value. The timestamp uses ==, so a NaN
		/// timestamp is never equal, not even to itself.
		/// </summary>
		public override bool Equals(System.Object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseEventQueuingResultVO other = (BaseEventQueuingResultVO) obj;
			if (_errorCode == null) {
				if (other._errorCode != null)
					return false;
			} else if (!_errorCode.Equals(other._errorCode))
				return false;
			if (_errorMessage == null) {
				if (other._errorMessage != null)
					return false;
			} else if (!_errorMessage.Equals(other._errorMessage))
				return false;
			if (_eventId == null) {
				if (other._eventId != null)
					return false;
			} else if (!_eventId.Equals(other._eventId))
				return false;
			if (_timestamp != other._timestamp)
				return false;
			return true;
		}
		/// <summary>
		/// Hashing combines the same fields that Equals compares.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 1;
				result = 31 * result + (_errorCode == null ? 0 : _errorCode.GetHashCode());
				result = 31 * result + (_errorMessage == null ? 0 : _errorMessage.GetHashCode());
				result = 31 * result + (_eventId == null ? 0 : _eventId.GetHashCode());
				result = 31 * result + _timestamp.GetHashCode();
				return result;
			}
		}
		
		protected bool writeNullableObject(System.Object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void  writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		/// <summary> Duplicates this instance for the serialization protocol.</summary>
		public virtual VODynamicType duplicate() {
			// The copy is always created as EventQueuingResultVO. The hooks run in order:
			// initialize, copy the base values, then copy subclass values.
			EventQueuingResultVO duplicate = (EventQueuingResultVO) InstantiationUtil.Instantiate(typeof(com.alvoria.anno.communication.EventQueuingResultVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary> Copies every property to the duplicate instance.</summary>
		protected void  duplicateValues(EventQueuingResultVO duplicate) {
			
			
			duplicate._errorCode = _errorCode;
			// Strings are immutable, so sharing these references with the original is enough.
			duplicate._errorMessage = _errorMessage;
			duplicate._eventId = _eventId;
			duplicate._timestamp = _timestamp;
		}
		
		/// <summary> Prepares the duplicate instance before its properties are copied. This method is used by the 
		/// duplicate() method, which always calls the default empty constructor.
		/// </summary>
		protected void  initializeDuplicate(EventQueuingResultVO duplicate) {
		}
		
		/// <summary> Copies the properties added by subclasses to the duplicate instance.
		/// It is used by the duplicate() method; the implementation here is empty.
		/// </summary>
		protected virtual void  duplicateSubclassValues(EventQueuingResultVO duplicate) {
		}
		
		/// <summary> Reveals the actual type used during serialization. Override this method to 
		/// allow a different class to be used instead of this VO's type.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(EventQueuingResultVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
