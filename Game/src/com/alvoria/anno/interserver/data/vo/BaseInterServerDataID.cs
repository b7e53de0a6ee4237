/*
 * Identifies a piece of data passed between servers by the int id of its source player plus a uuid
 * string. The pair is written as an int followed by a UTF string and read back in that order.
 * Equality needs an exact runtime type match and both fields equal, and the hash combines both
 * fields in the same order. The uuid starts null and must be set or read before writeExternal,
 * which rejects a missing uuid; the setters raise no dirty flag. duplicate builds an
 * InterServerDataID and copies both fields through initializeDuplicate, duplicateValues and the
 * subclass hook.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.interserver.data.vo {
	public abstract class BaseInterServerDataID : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;


	    private int _sourcePlayerId;

	    private string _uuid;


		protected BaseInterServerDataID() : base()
		{
		}

		
		protected static SerializationFactory serializationFactory
		{
		    get { return SerializationFactory.INSTANCE; }
		}
		
		
		public InterServerDataID setSourcePlayerId (int _sourcePlayerId)
		{
		    bool atMod = false; // at modified start
			// Stores only on change; each setter returns this as InterServerDataID, so calls can
			// chain.
			if (this._sourcePlayerId != _sourcePlayerId) {
				this._sourcePlayerId = _sourcePlayerId; // at modified
			}
			return (InterServerDataID) this;
		}
		
		
		public int sourcePlayerId  {
			get { return this._sourcePlayerId; }
			set { setSourcePlayerId(value); }
		}
		
		public InterServerDataID setUuid (string _uuid)
		{
		    if (_uuid == null) {
		        throw new System.ArgumentException("uuid cannot be null");
		    }
		
		    bool atMod = false; // at modified start
			// The first set always stores; later sets store only when the text differs by
			// string.Equals.
			if (this._uuid == null) {
				if (_uuid != null) {
					this._uuid = _uuid; // at modified
				}
			} else if (atMod || ! this._uuid.Equals(_uuid)) {
				this._uuid = _uuid; // at modified
			}
			return (InterServerDataID) this;
		}
		
		
		public string uuid  {
			get { return this._uuid; }
			set { setUuid(value); }
		}
		
		
		public virtual void writeExternal (IDataOutput output)
		{
			// assert params for our type
		    if (_uuid == null) {
		        throw new System.ArgumentException("uuid cannot be null");
		    }
			// set params
			output.writeInt(_sourcePlayerId);
			output.writeUTF(_uuid);
		}
		
		public virtual void readExternal (IDataInput input)
		{
			// get params
			_sourcePlayerId = input.readInt();
			_uuid = input.readUTF();
		}
		
		
		public virtual string toString ()
		{
		    return "InterServerDataID [sourcePlayerId=" + _sourcePlayerId + ", uuid=" + _uuid + "]";
		}
		
		public virtual bool equals (object obj)
		{
		    return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			BaseInterServerDataID other = (BaseInterServerDataID) obj;
			// Both fields must match; a null uuid equals only another null uuid.
			if (_sourcePlayerId != other._sourcePlayerId)
				return false;
			if (_uuid == null) {
				if (other._uuid != null)
					return false;
			} else if (! _uuid.Equals(other._uuid))
				return false;
			return true;
		}

        /// <summary>
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
			// unchecked lets the multiply-and-add wrap around on overflow instead of throwing in a
			// checked build.
			unchecked
			{
				// With player id 2 and a null uuid: 17 * 31 + 2 = 529, then 529 * 31 + 0 = 16399.
				int result = 17;
				result = 31 * result + _sourcePlayerId;
				result = 31 * result + (_uuid == null ? 0 : _uuid.GetHashCode());
				return result;
			}
		}
		
		
		protected new bool writeNullableObject (object value, IDataOutput output)
		{
		    return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected new bool readNullableObject (IDataInput input)
		{
		    return SerializationUtils.readNullableObject(input);
		}
		
		protected new void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
		    SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected new VODynamicType readDynamicObject (IDataInput input)
		{
		    return SerializationUtils.readDynamicObject(input);
		}
		
		
		public virtual VODynamicType duplicate ()
		{
		    // Asks InstantiationUtil for an InterServerDataID and flags it duplicated before the
		    // field values reach it.
		    InterServerDataID duplicate = (InterServerDataID) InstantiationUtil.Instantiate(typeof(InterServerDataID));
		    duplicate.duplicated = true;
		    this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
		    return duplicate;
		}
		
		protected void duplicateValues (InterServerDataID duplicate)
		{
		    duplicate._sourcePlayerId = _sourcePlayerId;
		    // The uuid string is immutable, so the copy can share the same reference.
		    duplicate._uuid = _uuid;
		}
		
		protected void initializeDuplicate (InterServerDataID duplicate) {}
		
		protected virtual void duplicateSubclassValues (InterServerDataID duplicate) {}
		
		
		public virtual Type serializationType ()
		{
		    return typeof(InterServerDataID);
		}
		
		
		public virtual bool isDuplicated()
		{
		    return duplicated;
		}
	}
}
