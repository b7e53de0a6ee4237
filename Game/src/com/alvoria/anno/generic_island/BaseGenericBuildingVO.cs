namespace com.alvoria.anno.generic_island
{
	/// <summary>
	/// Base for the building value object; setters, serialization and duplication all cast to
	/// GenericBuildingVO, so a subclass of any other type fails those casts at runtime.
	/// </summary>
	public abstract class BaseGenericBuildingVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		private com.alvoria.anno.building.BuildingDefinitionVO _buildingDefinition;
		private int _gridPos;
		private int _upgradelevel;
		private int _variationAndAutoMerge;

		protected BaseGenericBuildingVO ()
		{
		}
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get { return	com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}

		/// <summary> 
		/// Sets the value of the field that stores <see cref="buildingDefinition"/>
		/// </summary> 
		protected GenericBuildingVO setBuildingDefinition( com.alvoria.anno.building.BuildingDefinitionVO _buildingDefinition ) {
			// A null definition is rejected here and again in writeExternal, so a building always
			// carries a definition once set through this setter.
			if ( _buildingDefinition == null ) {
				throw new System.ArgumentException( "buildingDefinition cannot be null" );
			}

			bool isDirty = false;
			// A duplicated definition that is a different instance replaces the stored one even
			// when Equals reports it equal, so a fresh copy is never silently dropped in favour of
			// the old reference.
			isDirty = _buildingDefinition.isDuplicated() && _buildingDefinition != this._buildingDefinition;
			// Only the first assignment takes this branch; the inner null check can never fail
			// because null was already rejected above.
			if ( this._buildingDefinition == null ) {
				if ( _buildingDefinition != null ) {
					this._buildingDefinition = _buildingDefinition;
				}
			} else if ( isDirty || !this._buildingDefinition.Equals( _buildingDefinition ) ) {
				this._buildingDefinition = _buildingDefinition;
			}

			return ( GenericBuildingVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="buildingDefinition"/>.</summary> 
		/// <remark><see cref="buildingDefinition"/> is the backing property for this setter and getter.</remark> 
		public com.alvoria.anno.building.BuildingDefinitionVO buildingDefinition {
			get { return _buildingDefinition; }
			set { setBuildingDefinition( value ); }
		}
		/// <summary> 
		/// Sets the value of the field that stores <see cref="gridPos"/>
		/// </summary> 
		protected GenericBuildingVO setGridPos( int _gridPos ) {
			// The flag is unused here; gridPos is stored without any dirty marking.
			bool isDirty = false;
			if ( this._gridPos != _gridPos ) {
				this._gridPos = _gridPos;
			}

			return ( GenericBuildingVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="gridPos"/>.</summary> 
		/// <remark><see cref="gridPos"/> is the backing property for this setter and getter.</remark> 
		public int gridPos {
			get { return _gridPos; }
			set { setGridPos( value ); }
		}
		/// <summary> 
		/// Sets the value of the field that stores <see cref="upgradelevel"/>
		/// </summary> 
		protected GenericBuildingVO setUpgradelevel( int _upgradelevel ) {
			bool isDirty = false;
			if ( this._upgradelevel != _upgradelevel ) {
				this._upgradelevel = _upgradelevel;
			}

			return ( GenericBuildingVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="upgradelevel"/>.</summary> 
		/// <remark><see cref="upgradelevel"/> is the backing property for this setter and getter.</remark> 
		public int upgradelevel {
			get { return _upgradelevel; }
			set { setUpgradelevel( value ); }
		}
		/// <summary> 
		/// Sets the value of the field that stores <see cref="variationAndAutoMerge"/>
		/// </summary> 
		protected GenericBuildingVO setVariationAndAutoMerge( int _variationAndAutoMerge ) {
			bool isDirty = false;
			if ( this._variationAndAutoMerge != _variationAndAutoMerge ) {
				this._variationAndAutoMerge = _variationAndAutoMerge;
			}

			return ( GenericBuildingVO ) this;
		}
		/// <summary> Gets or sets the value of <see cref="variationAndAutoMerge"/>.</summary> 
		/// <remark><see cref="variationAndAutoMerge"/> is the backing property for this setter and getter.</remark> 
		public int variationAndAutoMerge {
			get { return _variationAndAutoMerge; }
			set { setVariationAndAutoMerge( value ); }
		}


		/// <summary> 
		/// This class can be serialized over flex BlazeDS.
		/// </summary> 
		public virtual void writeExternal( FluorineFx.AMF3.IDataOutput output ) {
			// Fails before any bytes are written, so a missing definition never leaves a
			// half-written record in the stream.
			if ( _buildingDefinition == null ) {
				throw new System.ArgumentException( "buildingDefinition cannot be null" );
			}

			// The definition is written as a short class id first so the reader can create the
			// right subtype; the id must fit in a short.
			short _buildingDefinition_TYPED_ORDINAL = serializationFactory.getClassIdentifier( _buildingDefinition );
			output.writeShort( _buildingDefinition_TYPED_ORDINAL );
			// Component types get an extra header between the id and the body; readExternal
			// expects the same order.
			if ( serializationFactory.isComponent( _buildingDefinition_TYPED_ORDINAL ) ) {
				( ( com.alvoria.anno.component.ComponentVO )(object) _buildingDefinition ).writeComponentHeader( output );
			}
			// Field order here (definition, gridPos, upgradelevel, variationAndAutoMerge) must
			// match readExternal exactly, or every following value is misread.
			_buildingDefinition.writeExternal( output );
			output.writeInt( _gridPos );
			output.writeInt( _upgradelevel );
			output.writeInt( _variationAndAutoMerge );
		}

		/// <summary> 
		/// This class can be deserialized over flex BlazeDS.
		/// </summary> 
		public virtual void readExternal( FluorineFx.AMF3.IDataInput input ) {
			// Reads the class id written first by writeExternal and picks between reading a
			// component and creating a plain instance.
			short _buildingDefinition_TYPED_ORDINAL = input.readShort();
			if ( serializationFactory.isComponent( _buildingDefinition_TYPED_ORDINAL ) ) {
				_buildingDefinition = ( com.alvoria.anno.building.BuildingDefinitionVO ) serializationFactory.readComponent( input, _buildingDefinition_TYPED_ORDINAL );
			} else {
				_buildingDefinition = ( com.alvoria.anno.building.BuildingDefinitionVO ) serializationFactory.instantiate( _buildingDefinition_TYPED_ORDINAL );
			}
			// Both branches then read the definition body, so the object is filled after it is
			// created.
			_buildingDefinition.readExternal( input ); 
			_gridPos = input.readInt();
			_upgradelevel = input.readInt();
			_variationAndAutoMerge = input.readInt();
		}

		/// <summary> 
		/// This method generates a simple String representation of this object.
		/// </summary> 
		public virtual string toString() {
			return "GenericBuildingVO [buildingDefinition=" + _buildingDefinition + ", gridPos=" + _gridPos + ", upgradelevel=" + _upgradelevel + ", variationAndAutoMerge=" + _variationAndAutoMerge + "]";
		}

		public virtual bool equals( object obj ) {
			return Equals( obj );
		}

		/// <summary> 
		/// This method returns true, if the values of the passed object are equal to the values of this object.
		/// </summary> 
		public override bool Equals( object obj ) {
			// Reference equality short-cuts the field comparison; the exact-type check below means
			// a subclass instance never equals a base instance.
			if ( this == obj ) {
				return true;
			}

			if ( obj == null ) {
				return false;
			}

			if ( GetType() != obj.GetType() ) {
				return false;
			}

			BaseGenericBuildingVO other = ( BaseGenericBuildingVO ) obj;
			// The definition is compared by value through its own Equals, not by reference.
			if ( _buildingDefinition == null ) {
				if ( other._buildingDefinition != null ) {
					return false;
				}
			} else if ( !_buildingDefinition.Equals( other._buildingDefinition ) ) {
				return false;
			}

			if ( _gridPos != other._gridPos ) {
				return false;
			}

			if ( _upgradelevel != other._upgradelevel ) {
				return false;
			}

			if ( _variationAndAutoMerge != other._variationAndAutoMerge ) {
				return false;
			}

			return true;
		}

		/// <summary> 
		/// This method should be implemented by all subclasses and generates a hash code that is based on all values of the object.
		/// </summary> 
		public override int GetHashCode() {
			// Hash built from the simple fields Equals compares (not its lists or nested objects),
			// so equal instances hash alike.
			unchecked {
				int result = 17;
				result = 31 * result + _gridPos;
				result = 31 * result + _upgradelevel;
				result = 31 * result + _variationAndAutoMerge;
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
			// The copy is always created as GenericBuildingVO, regardless of the runtime type of
			// this instance.
			GenericBuildingVO duplicate = ( GenericBuildingVO ) com.alvoria.anno.serialization.InstantiationUtil.Instantiate( typeof( GenericBuildingVO ) );
			// Marking the copy as duplicated lets setters replace an equal stored definition with
			// this copy.
			duplicate.duplicated = true;
			initializeDuplicate( duplicate );
			duplicateValues( duplicate );
			// Steps run in order: initialization hook, own field copy, then the subclass hook, so
			// subclasses can overwrite copied values.
			duplicateSubclassValues( duplicate );
			return duplicate;
		}

		/// <summary> 
		/// Duplicates all values of this object to an passed instance.
		/// </summary> 
		protected void duplicateValues( GenericBuildingVO duplicate ) {
			if ( _buildingDefinition != null) {
				// The definition is deep-copied, so editing the copy's definition leaves this
				// building's untouched; a null definition stays unset on the copy.
				duplicate._buildingDefinition = ( com.alvoria.anno.building.BuildingDefinitionVO ) _buildingDefinition.duplicate();
			}
			duplicate._gridPos = _gridPos;
			duplicate._upgradelevel = _upgradelevel;
			duplicate._variationAndAutoMerge = _variationAndAutoMerge;
		}
		/// <summary> 
		/// Hook method for implementing custom initialization code, e.g. default values
		/// </summary> 
		protected void initializeDuplicate( GenericBuildingVO duplicate ) {
		}

		/// <summary> 
		/// Hook method for implementing custom duplication code
		/// </summary> 
		protected virtual void duplicateSubclassValues( GenericBuildingVO duplicate ) {
		}

		/// <summary>
		/// Returns the type of this VO object for serialization.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof( GenericBuildingVO );
		}

		/// <summary>
		/// Returns <code>true</code> if this VO object has been created by the &quot;duplicate&quot; method.
		/// </summary>
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
