namespace com.alvoria.anno.generic_island
{
	/// <summary>
	/// Base for a street piece on the grid: two ints, no references, so its duplicate is fully
	/// independent.
	/// </summary>
	public abstract class BaseGenericStreetInfoVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		private int _gridId;
		private int _streetDefintionId;

		protected BaseGenericStreetInfoVO ()
		{
		}
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get { return	com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}

		/// <summary> 
		/// Sets the value of the field that stores <see cref="gridId"/>
		/// </summary> 
		protected GenericStreetInfoVO setGridId( int _gridId ) {
			// The flag is unused; the value is stored only when it changes and nothing is marked
			// dirty.
			bool isDirty = false;
			if ( this._gridId != _gridId ) {
				this._gridId = _gridId;
			}

			return ( GenericStreetInfoVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="gridId"/>.</summary> 
		/// <remark><see cref="gridId"/> is the backing property for this setter and getter.</remark> 
		public int gridId {
			get { return _gridId; }
			set { setGridId( value ); }
		}
		/// <summary> 
		/// Sets the value of the field that stores <see cref="streetDefintionId"/>
		/// </summary> 
		protected GenericStreetInfoVO setStreetDefintionId( int _streetDefintionId ) {
			bool isDirty = false;
			if ( this._streetDefintionId != _streetDefintionId ) {
				this._streetDefintionId = _streetDefintionId;
			}

			return ( GenericStreetInfoVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="streetDefintionId"/>.</summary> 
		/// <remark><see cref="streetDefintionId"/> is the backing property for this setter and getter.</remark> 
		public int streetDefintionId {
			get { return _streetDefintionId; }
			set { setStreetDefintionId( value ); }
		}


		/// <summary> 
		/// This class can be serialized over flex BlazeDS.
		/// </summary> 
		public virtual void writeExternal( FluorineFx.AMF3.IDataOutput output ) {
			// Writes exactly two ints, gridId then streetDefintionId; readExternal must read them
			// in the same order.
			output.writeInt( _gridId );
			output.writeInt( _streetDefintionId );
		}

		/// <summary> 
		/// This class can be deserialized over flex BlazeDS.
		/// </summary> 
		public virtual void readExternal( FluorineFx.AMF3.IDataInput input ) {
			// Read order mirrors writeExternal; swapping these lines would swap the grid and
			// definition ids.
			_gridId = input.readInt();
			_streetDefintionId = input.readInt();
		}

		/// <summary> 
		/// This method generates a simple String representation of this object.
		/// </summary> 
		public virtual string toString() {
			return "GenericStreetInfoVO [gridId=" + _gridId + ", streetDefintionId=" + _streetDefintionId + "]";
		}

		public virtual bool equals( object obj ) {
			return Equals( obj );
		}

		/// <summary> 
		/// This method returns true, if the values of the passed object are equal to the values of this object.
		/// </summary> 
		public override bool Equals( object obj ) {
			if ( this == obj ) {
				return true;
			}

			if ( obj == null ) {
				return false;
			}

			// An exact runtime type match is required, so a subclass never equals this base type.
			if ( GetType() != obj.GetType() ) {
				return false;
			}

			BaseGenericStreetInfoVO other = ( BaseGenericStreetInfoVO ) obj;
			if ( _gridId != other._gridId ) {
				return false;
			}

			if ( _streetDefintionId != other._streetDefintionId ) {
				return false;
			}

			return true;
		}

		/// <summary> 
		/// This method should be implemented by all subclasses and generates a hash code that is based on all values of the object.
		/// </summary> 
		public override int GetHashCode() {
			// Value hash over both ids, consistent with Equals.
			unchecked {
				return 31 * _gridId + _streetDefintionId;
			}
		}
		/// <summary> 
		/// Writes a nullable object to an FluorineFx.AMF3.IDataOutput, by giving a boolean flag as hint, that the object is <code>null</code>.
		/// </summary> 
		protected bool writeNullableObject( object value, FluorineFx.AMF3.IDataOutput output ) {
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject( value, output );
		}

		/// <summary> 
		/// Reads a nullable object from an FluorineFx.AMF3.IDataInput. The method returns true, if the value of the object in the FluorineFx.AMF3.IDataInput is <code>null</code>; otherwise it returns false.
		/// </summary> 
		protected bool readNullableObject( FluorineFx.AMF3.IDataInput input ) {
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject( input );
		}

		/// <summary> 
		/// Writes a VO declared as VODynamicType to an FluorineFx.AMF3.IDataOutput.
		/// </summary> 
		protected void writeDynamicObject( VODynamicType value, FluorineFx.AMF3.IDataOutput output ){
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject( value, output );
		}

		/// <summary> 
		/// Reads a VO declared as VODynamicType from an FluorineFx.AMF3.IDataInput.
		/// </summary> 
		protected VODynamicType readDynamicObject( FluorineFx.AMF3.IDataInput input ) {
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject( input );
		}

		/// <summary>
		/// Returns a deep copy of this instance.
		/// </summary>
		public virtual VODynamicType duplicate() {
			// Always creates a GenericStreetInfoVO, whatever the runtime type of this instance.
			GenericStreetInfoVO duplicate = ( GenericStreetInfoVO ) com.alvoria.anno.serialization.InstantiationUtil.Instantiate( typeof( GenericStreetInfoVO ) );
			duplicate.duplicated = true;
			initializeDuplicate( duplicate );
			duplicateValues( duplicate );
			// The subclass hook runs last, so it can overwrite the copied ids.
			duplicateSubclassValues( duplicate );
			return duplicate;
		}

		/// <summary> 
		/// Duplicates all values of this object to an passed instance.
		/// </summary> 
		protected void duplicateValues( GenericStreetInfoVO duplicate ) {
			duplicate._gridId = _gridId;
			duplicate._streetDefintionId = _streetDefintionId;
		}
		/// <summary> 
		/// Hook method for implementing custom initialization code, e.g. default values
		/// </summary> 
		protected void initializeDuplicate( GenericStreetInfoVO duplicate ) {
		}

		/// <summary> 
		/// Hook method for implementing custom duplication code
		/// </summary> 
		protected virtual void duplicateSubclassValues( GenericStreetInfoVO duplicate ) {
		}

		/// <summary>
		/// Returns the type of this VO object for serialization.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof( GenericStreetInfoVO );
		}

		/// <summary>
		/// Returns <code>true</code> if this VO object has been created by the &quot;duplicate&quot; method.
		/// </summary>
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
