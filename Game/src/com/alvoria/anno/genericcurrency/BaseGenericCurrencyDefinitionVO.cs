namespace com.alvoria.anno.genericcurrency
{
	/// <summary>
	/// Definition of a currency: a numeric id and a required name, written as an int followed by a
	/// UTF string.
	/// </summary>
	public abstract class BaseGenericCurrencyDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		private int _id;
		private string _name;

		protected BaseGenericCurrencyDefinitionVO ()
		{
		}
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get { return	com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}

		/// <summary> 
		/// Sets the value of the field that stores <see cref="id"/>
		/// </summary> 
		public GenericCurrencyDefinitionVO setId( int _id ) {
			bool isDirty = false;
			if ( this._id != _id ) {
				this._id = _id;
			}

			return ( GenericCurrencyDefinitionVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="id"/>.</summary> 
		/// <remark><see cref="id"/> is the backing property for this setter and getter.</remark> 
		public int id {
			get { return _id; }
			set { setId( value ); }
		}
		/// <summary> 
		/// Sets the value of the field that stores <see cref="name"/>
		/// </summary> 
		public GenericCurrencyDefinitionVO setName( string _name ) {
			// A null name is rejected both here and in writeExternal, though readExternal and
			// duplicateValues assign without this check.
			if ( _name == null ) {
				throw new System.ArgumentException( "name cannot be null" );
			}

			bool isDirty = false;
			// The first assignment always stores; later ones store only when the text differs by
			// ordinal string equality.
			if ( this._name == null ) {
				if ( _name != null ) {
					this._name = _name;
				}
			} else if ( isDirty || !this._name.Equals( _name ) ) {
				this._name = _name;
			}

			return ( GenericCurrencyDefinitionVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="name"/>.</summary> 
		/// <remark><see cref="name"/> is the backing property for this setter and getter.</remark> 
		public string name {
			get { return _name; }
			set { setName( value ); }
		}


		/// <summary> 
		/// This class can be serialized over flex BlazeDS.
		/// </summary> 
		public virtual void writeExternal( FluorineFx.AMF3.IDataOutput output ) {
			// Checked before writing anything, since writeUTF needs a non-null string and a
			// partial record would break the stream.
			if ( _name == null ) {
				throw new System.ArgumentException( "name cannot be null" );
			}

			// The id comes before the name on the wire; readExternal reads them in this order.
			output.writeInt( _id );
			output.writeUTF( _name );
		}

		/// <summary> 
		/// This class can be deserialized over flex BlazeDS.
		/// </summary> 
		public virtual void readExternal( FluorineFx.AMF3.IDataInput input ) {
			_id = input.readInt();
			_name = input.readUTF();
		}

		/// <summary> 
		/// This method generates a simple String representation of this object.
		/// </summary> 
		public virtual string toString() {
			return "GenericCurrencyDefinitionVO [id=" + _id + ", name=" + _name + "]";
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

			// Requires the same runtime type and then compares id and name by value.
			if ( GetType() != obj.GetType() ) {
				return false;
			}

			BaseGenericCurrencyDefinitionVO other = ( BaseGenericCurrencyDefinitionVO ) obj;
			if ( _id != other._id ) {
				return false;
			}

			if ( _name == null ) {
				if ( other._name != null ) {
					return false;
				}
			} else if ( !_name.Equals( other._name ) ) {
				return false;
			}

			return true;
		}

		/// <summary> 
		/// This method should be implemented by all subclasses and generates a hash code that is based on all values of the object.
		/// </summary> 
		public override int GetHashCode() {
			// Based on id and name, the same values that Equals compares.
			unchecked {
				int result = 31 + _id;
				result = 31 * result + ( _name == null ? 0 : _name.GetHashCode() );
				return result;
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
			// Always creates a GenericCurrencyDefinitionVO and marks it as duplicated before
			// copying.
			GenericCurrencyDefinitionVO duplicate = ( GenericCurrencyDefinitionVO ) com.alvoria.anno.serialization.InstantiationUtil.Instantiate( typeof( GenericCurrencyDefinitionVO ) );
			duplicate.duplicated = true;
			initializeDuplicate( duplicate );
			duplicateValues( duplicate );
			duplicateSubclassValues( duplicate );
			return duplicate;
		}

		/// <summary> 
		/// Duplicates all values of this object to an passed instance.
		/// </summary> 
		protected void duplicateValues( GenericCurrencyDefinitionVO duplicate ) {
			duplicate._id = _id;
			// Strings are immutable, so sharing the name reference still gives an independent
			// copy.
			duplicate._name = _name;
		}
		/// <summary> 
		/// Hook method for implementing custom initialization code, e.g. default values
		/// </summary> 
		protected void initializeDuplicate( GenericCurrencyDefinitionVO duplicate ) {
		}

		/// <summary> 
		/// Hook method for implementing custom duplication code
		/// </summary> 
		protected virtual void duplicateSubclassValues( GenericCurrencyDefinitionVO duplicate ) {
		}

		/// <summary>
		/// Returns the type of this VO object for serialization.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof( GenericCurrencyDefinitionVO );
		}

		/// <summary>
		/// Returns <code>true</code> if this VO object has been created by the &quot;duplicate&quot; method.
		/// </summary>
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
