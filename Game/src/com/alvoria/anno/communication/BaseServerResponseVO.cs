/*
 * Holds a server response made of an optional nested payload, an auth token, an auth user number,
 * an event id and a required COMMAND, and moves it to and from a binary stream. Callers fill it
 * through chained setters that cast this to ServerResponseVO, so the runtime object must be that
 * type. writeExternal and readExternal walk the fields in the same fixed order, because the stream
 * carries no field names. duplicate builds a ServerResponseVO whose payload is itself duplicated.
 * Equals compares every field, but GetHashCode leaves the payload out.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.consumption;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using flash;
using com.alvoria.anno.communication;

namespace com.alvoria.anno.communication
{
	public abstract class BaseServerResponseVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Creates the copy as a ServerResponseVO through InstantiationUtil and marks it duplicated
		/// before any values go in. It then copies the base fields and runs the subclass hook last,
		/// so subclass code sees the base values already in place.
		/// </summary>
		public virtual VODynamicType duplicate ()
		{
			var duplicate = (ServerResponseVO) InstantiationUtil.Instantiate (typeof(ServerResponseVO));
			duplicate.duplicated = true;
			initializeDuplicate (duplicate);
			duplicateValues (duplicate);
			duplicateSubclassValues (duplicate);
			return duplicate;
		}

		/// <summary>
		/// The payload is copied through its own duplicate, so the copy does not hold the same
		/// payload object. The strings, the user number and the COMMAND reference are assigned as
		/// they are.
		/// </summary>
		protected void duplicateValues (ServerResponseVO duplicate)
		{
			if (_data != null) {
				duplicate._data = _data.duplicate ();
			}
			duplicate._dsoAuthToken = _dsoAuthToken;
			duplicate._dsoAuthUser = _dsoAuthUser;
			duplicate._eventId = _eventId;
			duplicate._type = _type;
		}

		protected void initializeDuplicate (ServerResponseVO duplicate)
		{
		}

		/// <summary>
		/// Hook for subclasses that runs last in duplicate; the base version copies nothing.
		/// </summary>
		protected virtual void duplicateSubclassValues (ServerResponseVO duplicate)
		{
		}

		public virtual System.Type serializationType ()
		{
			return typeof(ServerResponseVO);
		}

		public virtual bool isDuplicated ()
		{
			return duplicated;
		}

		/// <summary>
		/// Set on objects made by duplicate. setData reads it on an incoming payload to decide
		/// whether to replace a held payload that is Equal to it.
		/// </summary>
		protected bool duplicated;

		private VODynamicType _data;

		private string _dsoAuthToken;

		private int _dsoAuthUser;

		private string _eventId;

		private COMMAND _type;

		protected static SerializationFactory serializationFactory { 
			get { 
				return SerializationFactory.INSTANCE;
			}
		}

		protected BaseServerResponseVO ()
		{
		}

		public ServerResponseVO setData (VODynamicType _data)
		{
			bool shouldSet = false;
			// A null argument, or a duplicated object that is not the instance already held,
			// forces the store. For example, holding A and passing B where B.Equals(A) is true: if
			// B came from duplicate it replaces A, and otherwise A stays. Passing null while a
			// payload is held clears it, because shouldSet is true.
			shouldSet = _data == null || (_data.isDuplicated () && _data != this._data);
			if (this._data == null) {
				if (_data != null) {
					this._data = _data;
				}
			} else {
				if (shouldSet || !this._data.Equals (_data)) {
					this._data = _data;
				}
			}
			return (ServerResponseVO)this;
		}

		public VODynamicType data {
			get { return _data; }
			set { setData (value); }
		}

		/// <summary>
		/// Stores the token when it differs by string equality. Passing null while a token is held
		/// clears it, because the held string's Equals(null) is false.
		/// </summary>
		public ServerResponseVO setDsoAuthToken (string _dsoAuthToken)
		{
			bool shouldSet = false;
			if (this._dsoAuthToken == null) {
				if (_dsoAuthToken != null) {
					this._dsoAuthToken = _dsoAuthToken;
				}
			} else {
				if (shouldSet || !this._dsoAuthToken.Equals (_dsoAuthToken)) {
					this._dsoAuthToken = _dsoAuthToken;
				}
			}
			return (ServerResponseVO)this;
		}

		public string dsoAuthToken {
			get { return _dsoAuthToken; }
			set { setDsoAuthToken (value); }
		}

		public ServerResponseVO setDsoAuthUser (int _dsoAuthUser)
		{
			bool shouldSet = false;
			if (this._dsoAuthUser != _dsoAuthUser) {
				this._dsoAuthUser = _dsoAuthUser;
			}
			return (ServerResponseVO)this;
		}

		public int dsoAuthUser {
			get { return _dsoAuthUser; }
			set { setDsoAuthUser (value); }
		}

		public ServerResponseVO setEventId (string _eventId)
		{
			bool shouldSet = false;
			if (this._eventId == null) {
				if (_eventId != null) {
					this._eventId = _eventId;
				}
			} else {
				if (shouldSet || !this._eventId.Equals (_eventId)) {
					this._eventId = _eventId;
				}
			}
			return (ServerResponseVO)this;
		}

		public string eventId {
			get { return _eventId; }
			set { setEventId (value); }
		}

		/// <summary>
		/// The type is required, so null throws at once and the inner null checks never see a null
		/// argument.
		/// </summary>
		public ServerResponseVO setType (COMMAND _type)
		{
			if (_type == null) {
				throw new System.ArgumentException ("type cannot be null");
			}
			bool shouldSet = false;
			if (this._type == null) {
				if (_type != null) {
					this._type = _type;
				}
			} else {
				if (shouldSet || !this._type.Equals (_type)) {
					this._type = _type;
				}
			}
			return (ServerResponseVO)this;
		}

		public COMMAND type {
			get { return _type; }
			set { setType (value); }
		}

		/// <summary>
		/// The stream layout is a presence marker and, if present, a short class id, a component
		/// header when the factory marks that id as a component, and the payload body; then a
		/// presence marker and UTF token; an int user; a presence marker and UTF event id; and
		/// finally the int COMMAND ordinal. readExternal reads in exactly this order, so any change
		/// here must be mirrored there.
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		{
			// The check runs before any bytes go out, so a failed call leaves the stream
			// untouched.
			if (_type == null) {
				throw new System.ArgumentException ("type cannot be null");
			}
			if (writeNullableObject (_data, output)) {
				var _dataClassIdentifier = serializationFactory.getClassIdentifier (_data);
				output.writeShort (_dataClassIdentifier);
				if (serializationFactory.isComponent (_dataClassIdentifier)) {
					((ComponentVO)_data).writeComponentHeader (output);
				}
				_data.writeExternal (output);
			}
			if (writeNullableObject (_dsoAuthToken, output)) {
				output.writeUTF (_dsoAuthToken);
			}
			output.writeInt (_dsoAuthUser);
			if (writeNullableObject (_eventId, output)) {
				output.writeUTF (_eventId);
			}
			output.writeInt (_type.ordinal);
		}

		public virtual void readExternal (IDataInput input)
		{
			if (readNullableObject (input)) {
				var _dataClassIdentifier = input.readShort ();
				// The class id decides how the payload is built. Component ids go through
				// readComponent with the stream, which matches the header the writer added; any
				// other id is plainly instantiated. Either way, the object then reads its own
				// body.
				if (serializationFactory.isComponent (_dataClassIdentifier)) {
					_data = serializationFactory.readComponent (input, _dataClassIdentifier);
				} else {
					_data = serializationFactory.instantiate (_dataClassIdentifier);
				}
				_data.readExternal (input);
			}
			if (readNullableObject (input)) {
				_dsoAuthToken = input.readUTF ();
			}
			_dsoAuthUser = input.readInt ();
			if (readNullableObject (input)) {
				_eventId = input.readUTF ();
			}
			// Maps the written ordinal back to a COMMAND.
			_type = COMMAND.byOrdinal (input.readInt ());
		}

		public virtual string toString ()
		{
			return "ServerResponseVO [data=" + _data + ", dsoAuthToken=" + _dsoAuthToken
			+ ", dsoAuthUser=" + _dsoAuthUser + ", eventId=" + _eventId + ", type=" + _type
			+ "]";
		}

		public virtual bool equals (object obj)
		{
			return this.Equals (obj);
		}

		public override bool Equals (object obj)
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// The runtime types must match exactly, so an instance never equals one of a different
			// subclass, even with the same field values. The cast then gives access to the other
			// object's private fields.
			if (this.GetType () != obj.GetType ()) {
				return false;
			}
			var other = (BaseServerResponseVO)obj;
			if (_data == null) {
				if (other._data != null) {
					return false;
				}
			} else {
				if (!_data.Equals (other._data)) {
					return false;
				}
			}
			if (_dsoAuthToken == null) {
				if (other._dsoAuthToken != null) {
					return false;
				}
			} else {
				if (!_dsoAuthToken.Equals (other._dsoAuthToken)) {
					return false;
				}
			}
			if (_dsoAuthUser != other._dsoAuthUser) {
				return false;
			}
			if (_eventId == null) {
				if (other._eventId != null) {
					return false;
				}
			} else {
				if (!_eventId.Equals (other._eventId)) {
					return false;
				}
			}
			if (_type == null) {
				if (other._type != null) {
					return false;
				}
			} else {
				if (!_type.Equals (other._type)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects), so
		/// equal instances hash alike.
		/// </summary>
		public override int GetHashCode ()
		{
			// Example: with the token and event id null, user 5 and type null, the steps give
			// 17*31 = 527, then 527*31+5 = 16342, then 16342*31 = 506602, then 506602*31 =
			// 15704662. Unchecked lets larger values wrap instead of throwing.
			unchecked
			{
				int result = 17;
				result = 31 * result + (_dsoAuthToken == null ? 0 : _dsoAuthToken.GetHashCode());
				result = 31 * result + _dsoAuthUser;
				result = 31 * result + (_eventId == null ? 0 : _eventId.GetHashCode());
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				return result;
			}
		}

		protected bool writeNullableObject (object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject (value, output);
		}

		protected bool readNullableObject (IDataInput input)
		{
			return SerializationUtils.readNullableObject (input);
		}

		protected void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject (value, output);
		}

		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return SerializationUtils.readDynamicObject (input);
		}
	}
}
