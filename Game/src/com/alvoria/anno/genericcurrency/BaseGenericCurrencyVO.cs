namespace com.alvoria.anno.genericcurrency
{
	/// <summary>
	/// Currency amount component; its own fields are written after the ComponentVO base data and
	/// read back in the same order.
	/// </summary>
	public abstract class BaseGenericCurrencyVO : com.alvoria.anno.component.ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		private double _amount;
		private GenericCurrencyDefinitionVO _definition;
		private string _name;

		protected BaseGenericCurrencyVO ()
		{
		}

		/// <summary> 
		/// Sets the value of the field that stores <see cref="amount"/>
		/// </summary> 
		public GenericCurrencyVO setAmount( double _amount ) {
			bool isDirty = false;
			// Exact double comparison: any change, however small, marks the component as modified;
			// setting the same value does not.
			if ( this._amount != _amount ) {
				this._amount = _amount;
	 			// Only actual changes call the dirty flag, so repeated identical sets stay
	 			// unmodified.
	 			setDirtyFlagFor_MODIFIED();
			}

			return ( GenericCurrencyVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="amount"/>.</summary> 
		/// <remark><see cref="amount"/> is the backing property for this setter and getter.</remark> 
		public double amount {
			get { return _amount; }
			set { setAmount( value ); }
		}
		/// <summary> 
		/// Sets the value of the field that stores <see cref="definition"/>
		/// </summary> 
		public GenericCurrencyVO setDefinition( GenericCurrencyDefinitionVO _definition ) {
			if ( _definition == null ) {
				throw new System.ArgumentException( "definition cannot be null" );
			}

			bool isDirty = false;
			// A duplicated definition that is a different instance counts as a change even if
			// Equals reports it equal, and marks the component modified.
			isDirty = _definition.isDuplicated() && _definition != this._definition;
			if ( this._definition == null ) {
				if ( _definition != null ) {
					this._definition = _definition;
	 				// The first definition assignment always counts as a modification.
	 				setDirtyFlagFor_MODIFIED();
				}
			} else if ( isDirty || !this._definition.Equals( _definition ) ) {
				this._definition = _definition;
	 			setDirtyFlagFor_MODIFIED();
			}

			return ( GenericCurrencyVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="definition"/>.</summary> 
		/// <remark><see cref="definition"/> is the backing property for this setter and getter.</remark> 
		public GenericCurrencyDefinitionVO definition {
			get { return _definition; }
			set { setDefinition( value ); }
		}
		/// <summary> 
		/// Sets the value of the field that stores <see cref="name"/>
		/// </summary> 
		public GenericCurrencyVO setName( string _name ) {
			if ( _name == null ) {
				throw new System.ArgumentException( "name cannot be null" );
			}

			bool isDirty = false;
			if ( this._name == null ) {
				if ( _name != null ) {
					this._name = _name;
	 				setDirtyFlagFor_MODIFIED();
				}
			} else if ( isDirty || !this._name.Equals( _name ) ) {
				this._name = _name;
	 			setDirtyFlagFor_MODIFIED();
			}

			return ( GenericCurrencyVO ) this;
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
		public override void writeExternal( FluorineFx.AMF3.IDataOutput output ) {
			// Both required references are checked before the base part is written, so an invalid
			// object writes nothing.
			if ( _definition == null ) {
				throw new System.ArgumentException( "definition cannot be null" );
			}

			if ( _name == null ) {
				throw new System.ArgumentException( "name cannot be null" );
			}

			// The base component data comes first; readExternal calls the base reader first to
			// match.
			base.writeExternal( output );
			output.writeDouble( _amount );
			// Definition type id as a short, then an optional component header, then the body: the
			// same layout readExternal expects.
			short _definition_TYPED_ORDINAL = com.alvoria.anno.component.ComponentVO.serializationFactory.getClassIdentifier( _definition );
			output.writeShort( _definition_TYPED_ORDINAL );
			if ( com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent( _definition_TYPED_ORDINAL ) ) {
				( ( com.alvoria.anno.component.ComponentVO )(object) _definition ).writeComponentHeader( output );
			}
			_definition.writeExternal( output );
			// The name comes last on the wire, after the nested definition.
			output.writeUTF( _name );
		}

		/// <summary> 
		/// This class can be deserialized over flex BlazeDS.
		/// </summary> 
		public override void readExternal( FluorineFx.AMF3.IDataInput input ) {
			// The read order must mirror writeExternal: base, amount, definition id, definition
			// body, name.
			base.readExternal( input );
			_amount = input.readDouble();
			short _definition_TYPED_ORDINAL = input.readShort();
			if ( com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent( _definition_TYPED_ORDINAL ) ) {
				_definition = ( GenericCurrencyDefinitionVO ) com.alvoria.anno.component.ComponentVO.serializationFactory.readComponent( input, _definition_TYPED_ORDINAL );
			} else {
				_definition = ( GenericCurrencyDefinitionVO ) com.alvoria.anno.component.ComponentVO.serializationFactory.instantiate( _definition_TYPED_ORDINAL );
			}
			// The definition body is read after its instance is created by either branch.
			_definition.readExternal( input ); 
			_name = input.readUTF();
		}

		/// <summary> 
		/// This method generates a simple String representation of this object.
		/// </summary> 
		public override string toString() {
			return "GenericCurrencyVO [super=" + base.toString() + ", amount=" + _amount + ", definition=" + _definition + ", name=" + _name + "]";
		}

		public override bool equals( object obj ) {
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

			// Base equality is checked before the type test, so both the component data and the
			// own fields must match.
			if ( !base.Equals( obj ) ) {
				return false;
			}

			if ( GetType() != obj.GetType() ) {
				return false;
			}

			BaseGenericCurrencyVO other = ( BaseGenericCurrencyVO ) obj;
			// Amounts are compared exactly, so values differing only by rounding are unequal.
			if ( _amount != other._amount ) {
				return false;
			}

			if ( _definition == null ) {
				if ( other._definition != null ) {
					return false;
				}
			} else if ( !_definition.Equals( other._definition ) ) {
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
			return base.GetHashCode();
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
		public override VODynamicType duplicate() {
			// Always creates a GenericCurrencyVO, marks it as duplicated, then copies base and own
			// fields.
			GenericCurrencyVO duplicate = ( GenericCurrencyVO ) com.alvoria.anno.serialization.InstantiationUtil.Instantiate( typeof( GenericCurrencyVO ) );
			duplicate.duplicated = true;
			initializeDuplicate( duplicate );
			duplicateValues( duplicate );
			duplicateSubclassValues( duplicate );
			return duplicate;
		}

		/// <summary> 
		/// Duplicates all values of this object to an passed instance.
		/// </summary> 
		protected void duplicateValues( GenericCurrencyVO duplicate ) {
			// Base values are copied first so the component data of the copy matches before the
			// own fields are set.
			base.duplicateValues( duplicate );
			duplicate._amount = _amount;
			if ( _definition != null) {
				// The definition is deep-copied; a null definition is left unset on the copy.
				duplicate._definition = ( GenericCurrencyDefinitionVO ) _definition.duplicate();
			}
			duplicate._name = _name;
		}
		/// <summary> 
		/// Hook method for implementing custom initialization code, e.g. default values
		/// </summary> 
		protected void initializeDuplicate( GenericCurrencyVO duplicate ) {
		}

		/// <summary> 
		/// Hook method for implementing custom duplication code
		/// </summary> 
		protected virtual void duplicateSubclassValues( GenericCurrencyVO duplicate ) {
		}

		/// <summary>
		/// Returns the type of this VO object for serialization.
		/// </summary>
		public override System.Type serializationType() {
			return typeof( GenericCurrencyVO );
		}

		/// <summary>
		/// Returns <code>true</code> if this VO object has been created by the &quot;duplicate&quot; method.
		/// </summary>
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
