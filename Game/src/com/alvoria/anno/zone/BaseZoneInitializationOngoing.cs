/*
 * Carries a zone ID and a retry delay in seconds for a zone whose initialization is still in
 * progress. Unlike the ComponentVO-based types, it has no base data and no dirty tracking, so its
 * setters just store the value and return this for chaining. writeExternal and readExternal move
 * the two ints in a fixed order. Equals and GetHashCode use the same two fields, and duplicate
 * copies them into a new ZoneInitializationOngoing.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno;
using com.alvoria;

namespace com.alvoria.anno.zone
{
	public abstract class BaseZoneInitializationOngoing : IExternalizable, Duplicable, com.alvoria.anno.VODynamicType
	{
		private int _retryInSecs;
		private int _zoneID;
		
		protected bool duplicated;
		
		protected BaseZoneInitializationOngoing()
		{
		}
		
		/// <summary>
		/// Gives subclasses access to the shared SerializationFactory.INSTANCE.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// There is no modified flag here, so the if only decides whether the assignment happens.
		/// The result is the same either way.
		/// </summary>
		public ZoneInitializationOngoing setRetryInSecs (int _retryInSecs)
		{
			if (this._retryInSecs != _retryInSecs) {
				this._retryInSecs = _retryInSecs;
			}
			return (ZoneInitializationOngoing)this;
		}
		
		[Property ("_retryInSecs", typeInfo = "int")]
		public int retryInSecs {
			get { return _retryInSecs; }
			set { this.setRetryInSecs (value); }
		}
		
		public ZoneInitializationOngoing setZoneID (int _zoneID)
		{
			if (this._zoneID != _zoneID) {
				this._zoneID = _zoneID;
			}
			return (ZoneInitializationOngoing)this;
		}
		
		[Property ("_zoneID", typeInfo = "int")]
		public int zoneID {
			get { return _zoneID; }
			set { this.setZoneID (value); }
		}
		
		public virtual void writeExternal (IDataOutput output)
		{
			// Writes only the two fields: retryInSecs first, then zoneID, the order readExternal
			// expects.
			output.writeInt (this._retryInSecs);
			output.writeInt (this._zoneID);
		}
		
		public virtual void readExternal (IDataInput input)
		{
			this._retryInSecs = input.readInt ();
			this._zoneID = input.readInt ();
		}
		
		public virtual System.String toString ()
		{
			return "ZoneInitializationOngoing [" +
				"retryInSecs=" + _retryInSecs + ", " +
				"zoneID=" + _zoneID + "]";
		}
		
		public virtual System.Boolean equals (System.Object obj)
		{
			return this.Equals (obj);
		}
		
		public override System.Boolean Equals (System.Object obj)
		{
			if (this == obj)
				return (true);
			if (obj == null)
				return (false);
			// The exact runtime type must match, so equality never crosses subclasses.
			if (base.GetType () != obj.GetType ())
				return (false);
			BaseZoneInitializationOngoing other = (BaseZoneInitializationOngoing)obj;
			if (_retryInSecs != other._retryInSecs)
				return (false);
			if (_zoneID != other._zoneID)
				return (false);
			return (true);
		}
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override System.Int32 GetHashCode ()
		{
			// unchecked lets the multiply-and-add wrap on overflow instead of throwing. For
			// retryInSecs 2 and zoneID 7, the result is 17*31+2 = 529, then 529*31+7 = 16406.
			unchecked
			{
				int result = 17;
				result = 31 * result + _retryInSecs;
				result = 31 * result + _zoneID;
				return result;
			}
		}
		
		protected System.Boolean writeNullableObject (System.Object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject (value, output);
		}
		
		protected System.Boolean readNullableObject (IDataInput input)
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
		
		public virtual VODynamicType duplicate ()
		{
			// The copy is created as a ZoneInitializationOngoing and marked as duplicated before
			// its values are filled in.
			ZoneInitializationOngoing copy = (ZoneInitializationOngoing)InstantiationUtil.Instantiate (typeof(ZoneInitializationOngoing));
			copy.duplicated = true;
			
			initializeDuplicate (copy);
			duplicateValues (copy);
			duplicateSubclassValues (copy);
			
			return(copy);
		}
		
		protected void duplicateValues (ZoneInitializationOngoing duplicate)
		{	
			// Copies the fields directly. The setters have no side effects here, so nothing else
			// needs updating.
			duplicate._retryInSecs = this._retryInSecs;
			duplicate._zoneID = this._zoneID;
			
		}
		
		protected void initializeDuplicate (ZoneInitializationOngoing duplicate)
		{
		}
		
		protected virtual void duplicateSubclassValues (ZoneInitializationOngoing duplicate)
		{
			// Implement If this Entity is expected to be extended.
			// This method will be called to copy subclass fields.
		}
		
		public virtual System.Type serializationType ()
		{
			return typeof(ZoneInitializationOngoing);
		}
		
		public virtual System.Boolean isDuplicated ()
		{
			return duplicated;
		}
	}
}
