/*
 * Holds one monument collection slot's state (a collection slot definition, a phase index and an
 * integer quantity) and marks the component modified only when a setter receives a different
 * value. Each setter returns the instance cast to MonumentCollectionSlotVO for chaining.
 * writeExternal writes the base fields, then the definition as a class id, an optional component
 * header and its own data, then the two ints. readExternal reads them back in the same order.
 * duplicate produces a MonumentCollectionSlotVO with a deep-copied definition and the duplicated
 * flag set.
 */
using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.monument {
    /// <summary>
    /// Abstract, yet the setters cast this to MonumentCollectionSlotVO, so instances must be of
    /// that runtime type.
    /// </summary>
    public abstract class BaseMonumentCollectionSlotVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {

        /**
         * flag to indicate if this instance was created by invocation of Duplicable.duplicate()
         */
        protected bool duplicated = false;
        
        /// <summary>
        /// Required: setDefinition and writeExternal throw on null, though it starts null until
        /// assigned or read.
        /// </summary>
        private CollectionSlotDefinitionVO _definition;

        private int _phaseIndex;

        private int _quantity;


	    #region Encapsulated field: definition

        /// <summary>
        /// Null throws. A stored null is replaced unconditionally. Otherwise replacement needs
        /// either inequality by Equals or a duplicated instance that is a different reference, so
        /// passing back the stored object is a no-op.
        /// </summary>
        public MonumentCollectionSlotVO setDefinition(CollectionSlotDefinitionVO _definition) {
		    if (_definition == null) {
                throw new ArgumentException("definition cannot be null");
            }
            bool valueChanged = false;
            valueChanged = _definition.isDuplicated() && _definition != this._definition;
            if (this._definition == null) {
                if (_definition != null) {
                    this._definition = _definition;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if (valueChanged || !this._definition.Equals(_definition)) {
                 this._definition = _definition;
                 setDirtyFlagFor_MODIFIED();
            }
            return (MonumentCollectionSlotVO) this;
        }

        public CollectionSlotDefinitionVO definition {
            get { return _definition; }
            set { setDefinition(value); }
        }
	    #endregion

	    #region Encapsulated field: phaseIndex

        /// <summary>
        /// Setting 3 when the phase is already 3 marks nothing, and any other value stores it and
        /// flags the slot.
        /// </summary>
        public MonumentCollectionSlotVO setPhaseIndex(int _phaseIndex) {
            if (this._phaseIndex != _phaseIndex) {
                this._phaseIndex = _phaseIndex;
                setDirtyFlagFor_MODIFIED();
            }
            return (MonumentCollectionSlotVO) this;
        }

        public int phaseIndex {
            get { return _phaseIndex; }
            set { setPhaseIndex(value); }
        }
	    #endregion

	    #region Encapsulated field: quantity

        /// <summary>
        /// An integer quantity, compared exactly, so 4 to 4 is a no-op and 4 to 5 stores and flags.
        /// </summary>
        public MonumentCollectionSlotVO setQuantity(int _quantity) {
            if (this._quantity != _quantity) {
                this._quantity = _quantity;
                setDirtyFlagFor_MODIFIED();
            }
            return (MonumentCollectionSlotVO) this;
        }

        public int quantity {
            get { return _quantity; }
            set { setQuantity(value); }
        }
	    #endregion




    	// explicitly serializable fields
    	
        public override void writeExternal(IDataOutput output) {
            // Checked before base.writeExternal, so a null definition fails before this slot
            // writes anything.
            if (_definition == null) {
            	throw new ArgumentException("definition cannot be null");
        	}
            base.writeExternal(output);
            // The short class id lets readExternal choose between readComponent and instantiate.
            // The header is written only for ids the factory reports as components.
            short definitionFieldId = ComponentVO.serializationFactory.getClassIdentifier(_definition);
            output.writeShort(definitionFieldId);
            if (ComponentVO.serializationFactory.isComponent(definitionFieldId)) {
                ((ComponentVO)(object)_definition).writeComponentHeader(output);
            }
           	_definition.writeExternal(output);
            output.writeInt(_phaseIndex);
            output.writeInt(_quantity);
        }

        /// <summary>
        /// Must consume exactly what writeExternal produced, in order: base fields, id, optional
        /// header, definition data, phase, quantity. Fields are assigned directly, so no dirty flag
        /// is set.
        /// </summary>
        public override void readExternal(IDataInput input) {
            base.readExternal(input);
            short definitionFieldId = input.readShort();
            if (ComponentVO.serializationFactory.isComponent(definitionFieldId)) {
                _definition = (CollectionSlotDefinitionVO)ComponentVO.serializationFactory.readComponent(input, definitionFieldId);
            }
            else {
                _definition = (CollectionSlotDefinitionVO)ComponentVO.serializationFactory.instantiate(definitionFieldId);
            }
            _definition.readExternal(input);
            _phaseIndex = input.readInt();
            _quantity = input.readInt();
        }
        
        
        public override String toString() {
            return "MonumentCollectionSlotVO [super="+base.toString()
                +", definition="+_definition
                +", phaseIndex="+_phaseIndex
                +", quantity="+_quantity
                +"]";
        }


        public override bool equals(Object obj) {
            return Equals(obj);
        }

        /// <summary>
        /// Requires matching base state, the exact same runtime type, an equal definition and equal
        /// phase and quantity.
        /// </summary>
        public override bool Equals(Object obj) {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (!base.Equals(obj))
                return false;
            if (GetType() != obj.GetType())
                return false;
            BaseMonumentCollectionSlotVO other = (BaseMonumentCollectionSlotVO) obj;
            if (_definition == null) {
                if (other._definition != null)
                    return false;
            } else if (!_definition.Equals(other._definition))
                return false;
            if (this._phaseIndex != other._phaseIndex)
                return false;
            if (this._quantity != other._quantity)
                return false;
            return true;
        }
        
        /// <summary>
        /// The hash comes from the base alone, so changing the definition, phase or quantity never
        /// changes it.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }



    #region VODynamicType implementation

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
    #endregion
    #region Duplicable implementation

    	/// <summary>
    	/// Builds a MonumentCollectionSlotVO and sets its duplicated flag. It then runs the empty
    	/// initializer, the value copy and the overridable subclass hook, in that order.
    	/// </summary>
    	public override VODynamicType duplicate() {
    	    MonumentCollectionSlotVO duplicate = (MonumentCollectionSlotVO) InstantiationUtil.Instantiate(typeof(MonumentCollectionSlotVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
        	return duplicate;
    	}
    	
        /// <summary>
        /// Deep-copies the definition through its own duplicate and copies both ints. No setter
        /// runs, so the copy gets no dirty flag, and a null definition stays null.
        /// </summary>
        protected void duplicateValues(MonumentCollectionSlotVO duplicate) {
        	base.duplicateValues(duplicate);
            if (_definition != null) {
                duplicate._definition = (CollectionSlotDefinitionVO) _definition.duplicate();
            }
            duplicate._phaseIndex = _phaseIndex;
            duplicate._quantity = _quantity;
        }
        
        protected void initializeDuplicate(MonumentCollectionSlotVO duplicate) {
        }
        
        protected virtual void duplicateSubclassValues(MonumentCollectionSlotVO duplicate) {
        }
        
    	/// <summary>
    	/// Reports the concrete MonumentCollectionSlotVO type rather than this abstract base.
    	/// </summary>
    	public override System.Type serializationType() { 
    		return typeof(MonumentCollectionSlotVO);
    	}
    	
        /// <summary>
        /// True only on copies made by duplicate, which setters of owning objects treat as a change
        /// even when Equals holds.
        /// </summary>
        public override bool isDuplicated() {
            return duplicated;
        }
    #endregion
    }
}
