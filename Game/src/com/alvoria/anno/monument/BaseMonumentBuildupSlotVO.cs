/*
 * Holds one monument buildup slot's state (a cost entry, a good definition, a phase index and a
 * quantity) and marks the component modified only when a setter receives a different value. Each
 * setter returns the instance cast to MonumentBuildupSlotVO so calls can chain. writeExternal and
 * readExternal stream the base component fields first. Each nested object follows as a class id,
 * an optional component header and its own data, then the two numbers come last, and both methods
 * must keep this order. duplicate builds a MonumentBuildupSlotVO with deep copies of the nested
 * objects and marks it duplicated, a flag that setters read through isDuplicated.
 */
using System;
using com.alvoria.anno.component;
using com.alvoria.anno.cost;
using com.alvoria.anno.good;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.monument {
    /// <summary>
    /// Abstract, but the setters cast this to MonumentBuildupSlotVO, so an instance of any other
    /// runtime type would make every setter throw InvalidCastException.
    /// </summary>
    public abstract class BaseMonumentBuildupSlotVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {

        /**
         * flag to indicate if this instance was created by invocation of Duplicable.duplicate()
         */
        protected bool duplicated = false;
        
        /// <summary>
        /// Required: setDefinition and writeExternal both throw on null, though a new instance
        /// holds null until a value is set or read.
        /// </summary>
        private CostEntryVO _definition;

        private GoodDefinitionVO _goodDefinition;

        private int _phaseIndex;

        private double _quantity;


	    #region Encapsulated field: definition

        /// <summary>
        /// Null throws. When nothing is stored yet, the value is always stored and the slot
        /// flagged. After that, a value replaces the stored one if Equals says they differ, or if
        /// it is a duplicated object that is a different reference. So a duplicate equal to the
        /// stored definition still replaces it and flags the slot, while passing back the very same
        /// reference changes nothing.
        /// </summary>
        public MonumentBuildupSlotVO setDefinition(CostEntryVO _definition) {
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
            return (MonumentBuildupSlotVO) this;
        }

        public CostEntryVO definition {
            get { return _definition; }
            set { setDefinition(value); }
        }
	    #endregion

	    #region Encapsulated field: goodDefinition

        /// <summary>
        /// Same rules as setDefinition: null throws, and a duplicated value counts as a change
        /// whenever it is a different reference from the stored one.
        /// </summary>
        public MonumentBuildupSlotVO setGoodDefinition(GoodDefinitionVO _goodDefinition) {
		    if (_goodDefinition == null) {
                throw new ArgumentException("goodDefinition cannot be null");
            }
            bool valueChanged = false;
            valueChanged = _goodDefinition.isDuplicated() && _goodDefinition != this._goodDefinition;
            if (this._goodDefinition == null) {
                if (_goodDefinition != null) {
                    this._goodDefinition = _goodDefinition;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if (valueChanged || !this._goodDefinition.Equals(_goodDefinition)) {
                 this._goodDefinition = _goodDefinition;
                 setDirtyFlagFor_MODIFIED();
            }
            return (MonumentBuildupSlotVO) this;
        }

        public GoodDefinitionVO goodDefinition {
            get { return _goodDefinition; }
            set { setGoodDefinition(value); }
        }
	    #endregion

	    #region Encapsulated field: phaseIndex

        /// <summary>
        /// Plain value comparison: setting 2 when the phase is already 2 leaves the dirty flag
        /// alone, and any other number stores it and flags the slot.
        /// </summary>
        public MonumentBuildupSlotVO setPhaseIndex(int _phaseIndex) {
            if (this._phaseIndex != _phaseIndex) {
                this._phaseIndex = _phaseIndex;
                setDirtyFlagFor_MODIFIED();
            }
            return (MonumentBuildupSlotVO) this;
        }

        public int phaseIndex {
            get { return _phaseIndex; }
            set { setPhaseIndex(value); }
        }
	    #endregion

	    #region Encapsulated field: quantity

        /// <summary>
        /// Compared with !=, so 1.5 over a stored 1.5 is no change, while 1.5 over 1.50001 stores
        /// the value and marks the slot modified.
        /// </summary>
        public MonumentBuildupSlotVO setQuantity(double _quantity) {
            if (this._quantity != _quantity) {
                this._quantity = _quantity;
                setDirtyFlagFor_MODIFIED();
            }
            return (MonumentBuildupSlotVO) this;
        }

        public double quantity {
            get { return _quantity; }
            set { setQuantity(value); }
        }
	    #endregion




    	// explicitly serializable fields
    	
        public override void writeExternal(IDataOutput output) {
            // Both nested objects are checked before base.writeExternal runs, so a missing one
            // throws before this slot writes any bytes.
            if (_definition == null) {
            	throw new ArgumentException("definition cannot be null");
        	}
            if (_goodDefinition == null) {
            	throw new ArgumentException("goodDefinition cannot be null");
        	}
            base.writeExternal(output);
            // Each nested object is written as a short class id, then a component header only when
            // the factory treats that id as a component, then the object's own fields.
            // readExternal uses the same id to choose how to rebuild the object.
            short definitionFieldId = ComponentVO.serializationFactory.getClassIdentifier(_definition);
            output.writeShort(definitionFieldId);
            if (ComponentVO.serializationFactory.isComponent(definitionFieldId)) {
                ((ComponentVO)(object)_definition).writeComponentHeader(output);
            }
           	_definition.writeExternal(output);
            short goodDefinitionFieldId = ComponentVO.serializationFactory.getClassIdentifier(_goodDefinition);
            output.writeShort(goodDefinitionFieldId);
            if (ComponentVO.serializationFactory.isComponent(goodDefinitionFieldId)) {
                ((ComponentVO)(object)_goodDefinition).writeComponentHeader(output);
            }
           	_goodDefinition.writeExternal(output);
            // The numbers follow the nested objects as an int phase and then a double quantity.
            // Reordering any write here without the matching read breaks readExternal.
            output.writeInt(_phaseIndex);
            output.writeDouble(_quantity);
        }

        /// <summary>
        /// Mirrors writeExternal step by step and assigns the backing fields directly, so reading
        /// sets no dirty flag and bypasses the setters' null checks.
        /// </summary>
        public override void readExternal(IDataInput input) {
            base.readExternal(input);
            short definitionFieldId = input.readShort();
            // Component ids are rebuilt through readComponent, which consumes the header written
            // by writeComponentHeader; other ids get a bare instance from instantiate. Either way
            // the object then reads its own fields.
            if (ComponentVO.serializationFactory.isComponent(definitionFieldId)) {
                _definition = (CostEntryVO)ComponentVO.serializationFactory.readComponent(input, definitionFieldId);
            }
            else {
                _definition = (CostEntryVO)ComponentVO.serializationFactory.instantiate(definitionFieldId);
            }
            _definition.readExternal(input);
            short goodDefinitionFieldId = input.readShort();
            if (ComponentVO.serializationFactory.isComponent(goodDefinitionFieldId)) {
                _goodDefinition = (GoodDefinitionVO)ComponentVO.serializationFactory.readComponent(input, goodDefinitionFieldId);
            }
            else {
                _goodDefinition = (GoodDefinitionVO)ComponentVO.serializationFactory.instantiate(goodDefinitionFieldId);
            }
            _goodDefinition.readExternal(input);
            _phaseIndex = input.readInt();
            _quantity = input.readDouble();
        }
        
        
        /// <summary>
        /// Labels the text with the concrete subclass name and relies on the nested objects' own
        /// string conversion for their parts.
        /// </summary>
        public override String toString() {
            return "MonumentBuildupSlotVO [super="+base.toString()
                +", definition="+_definition
                +", goodDefinition="+_goodDefinition
                +", phaseIndex="+_phaseIndex
                +", quantity="+_quantity
                +"]";
        }


        public override bool equals(Object obj) {
            return Equals(obj);
        }

        /// <summary>
        /// Equal only when base.Equals holds, the runtime types match exactly, both nested objects
        /// compare equal and both numbers match. Two instances of different subclasses with the
        /// same values are never equal.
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
            BaseMonumentBuildupSlotVO other = (BaseMonumentBuildupSlotVO) obj;
            if (_definition == null) {
                if (other._definition != null)
                    return false;
            } else if (!_definition.Equals(other._definition))
                return false;
            if (_goodDefinition == null) {
                if (other._goodDefinition != null)
                    return false;
            } else if (!_goodDefinition.Equals(other._goodDefinition))
                return false;
            if (this._phaseIndex != other._phaseIndex)
                return false;
            if (this._quantity != other._quantity)
                return false;
            return true;
        }
        
        /// <summary>
        /// Only the base hash is used, so the slot's own fields never change the hash code.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }



    #region VODynamicType implementation

        /// <summary>
        /// These helpers forward to SerializationUtils for subclasses that stream nullable or
        /// dynamically typed values. The fields of this class do not use them.
        /// </summary>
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
    	/// Creates a fresh MonumentBuildupSlotVO and marks it duplicated. It then runs the empty
    	/// initializer, the value copy and the overridable subclass hook in that order, so an
    	/// override sees the copied values.
    	/// </summary>
    	public override VODynamicType duplicate() {
    	    MonumentBuildupSlotVO duplicate = (MonumentBuildupSlotVO) InstantiationUtil.Instantiate(typeof(MonumentBuildupSlotVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
        	return duplicate;
    	}
    	
        /// <summary>
        /// Nested objects are duplicated rather than shared, so edits to the copy's definitions
        /// leave the original alone. Fields are assigned directly, so this step sets no dirty flag,
        /// and a null nested object leaves the copy's field null.
        /// </summary>
        protected void duplicateValues(MonumentBuildupSlotVO duplicate) {
        	base.duplicateValues(duplicate);
            if (_definition != null) {
                duplicate._definition = (CostEntryVO) _definition.duplicate();
            }
            if (_goodDefinition != null) {
                duplicate._goodDefinition = (GoodDefinitionVO) _goodDefinition.duplicate();
            }
            duplicate._phaseIndex = _phaseIndex;
            duplicate._quantity = _quantity;
        }
        
        protected void initializeDuplicate(MonumentBuildupSlotVO duplicate) {
        }
        
        protected virtual void duplicateSubclassValues(MonumentBuildupSlotVO duplicate) {
        }
        
    	/// <summary>
    	/// Reports the concrete MonumentBuildupSlotVO type rather than this abstract base.
    	/// </summary>
    	public override System.Type serializationType() { 
    		return typeof(MonumentBuildupSlotVO);
    	}
    	
        /// <summary>
        /// True only for instances made by duplicate. Setters of owning objects treat such a value
        /// as changed even when Equals reports it equal.
        /// </summary>
        public override bool isDuplicated() {
            return duplicated;
        }
    #endregion
    }
}
