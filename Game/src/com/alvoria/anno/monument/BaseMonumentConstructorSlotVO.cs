/*
 * Holds one monument constructor slot's state (an active item entity id, a constructor slot
 * definition, a helper id and an unlocked flag) and marks the component modified when a setter
 * receives a new value. Setters return the instance cast to MonumentConstructorSlotVO so calls
 * chain. After the base fields, the stream holds the active item id, then the definition as a
 * class id, an optional component header and its own data, then the helper id and the unlocked
 * flag. readExternal reads in that same order. duplicate returns a MonumentConstructorSlotVO with
 * a deep-copied definition and its duplicated flag set.
 */
using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.monument {
    /// <summary>
    /// Abstract, but the setters cast this to MonumentConstructorSlotVO, so instances must be of
    /// that runtime type.
    /// </summary>
    public abstract class BaseMonumentConstructorSlotVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {

        /**
         * flag to indicate if this instance was created by invocation of Duplicable.duplicate()
         */
        protected bool duplicated = false;
        
        /// <summary>
        /// Plain int, 0 on a new instance; the setter enforces no range.
        /// </summary>
        private int _activeItemEntityId;

        /// <summary>
        /// Required by setDefinition and writeExternal, both of which throw on null; holds null
        /// until assigned or read.
        /// </summary>
        private ConstructorSlotDefinitionVO _definition;

        private int _helperId;

        private bool _unlocked;


	    #region Encapsulated field: activeItemEntityId

        /// <summary>
        /// For example, 7 over a stored 7 is a no-op, while 9 over 7 stores 9 and flags the slot
        /// modified.
        /// </summary>
        public MonumentConstructorSlotVO setActiveItemEntityId(int _activeItemEntityId) {
            if (this._activeItemEntityId != _activeItemEntityId) {
                this._activeItemEntityId = _activeItemEntityId;
                setDirtyFlagFor_MODIFIED();
            }
            return (MonumentConstructorSlotVO) this;
        }

        public int activeItemEntityId {
            get { return _activeItemEntityId; }
            set { setActiveItemEntityId(value); }
        }
	    #endregion

	    #region Encapsulated field: definition

        /// <summary>
        /// Null throws. The first value always sticks and flags the slot. After that, a value
        /// Equals reports as different replaces the stored one, and so does a duplicated object
        /// that is a different reference even when Equals holds.
        /// </summary>
        public MonumentConstructorSlotVO setDefinition(ConstructorSlotDefinitionVO _definition) {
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
            return (MonumentConstructorSlotVO) this;
        }

        public ConstructorSlotDefinitionVO definition {
            get { return _definition; }
            set { setDefinition(value); }
        }
	    #endregion

	    #region Encapsulated field: helperId

        /// <summary>
        /// Exact int comparison: only a differing helper id is stored and flagged.
        /// </summary>
        public MonumentConstructorSlotVO setHelperId(int _helperId) {
            if (this._helperId != _helperId) {
                this._helperId = _helperId;
                setDirtyFlagFor_MODIFIED();
            }
            return (MonumentConstructorSlotVO) this;
        }

        public int helperId {
            get { return _helperId; }
            set { setHelperId(value); }
        }
	    #endregion

	    #region Encapsulated field: unlocked

        /// <summary>
        /// Flipping false to true or back flags the slot; repeating the current value does nothing.
        /// </summary>
        public MonumentConstructorSlotVO setUnlocked(bool _unlocked) {
            if (this._unlocked != _unlocked) {
                this._unlocked = _unlocked;
                setDirtyFlagFor_MODIFIED();
            }
            return (MonumentConstructorSlotVO) this;
        }

        public bool unlocked {
            get { return _unlocked; }
            set { setUnlocked(value); }
        }
	    #endregion




    	// explicitly serializable fields
    	
        public override void writeExternal(IDataOutput output) {
            // Validated before base.writeExternal, so a null definition throws before this slot
            // writes any bytes.
            if (_definition == null) {
            	throw new ArgumentException("definition cannot be null");
        	}
            base.writeExternal(output);
            // The int id comes before the definition here, and readExternal reads it first. Moving
            // one side alone would misread every field after it.
            output.writeInt(_activeItemEntityId);
            short definitionFieldId = ComponentVO.serializationFactory.getClassIdentifier(_definition);
            output.writeShort(definitionFieldId);
            // The header is written only for ids the factory reports as components, matching the
            // readComponent branch in readExternal.
            if (ComponentVO.serializationFactory.isComponent(definitionFieldId)) {
                ((ComponentVO)(object)_definition).writeComponentHeader(output);
            }
           	_definition.writeExternal(output);
            output.writeInt(_helperId);
            output.writeBoolean(_unlocked);
        }

        /// <summary>
        /// Reads in write order and assigns fields directly, bypassing the setters' null checks and
        /// dirty flags.
        /// </summary>
        public override void readExternal(IDataInput input) {
            base.readExternal(input);
            _activeItemEntityId = input.readInt();
            short definitionFieldId = input.readShort();
            if (ComponentVO.serializationFactory.isComponent(definitionFieldId)) {
                _definition = (ConstructorSlotDefinitionVO)ComponentVO.serializationFactory.readComponent(input, definitionFieldId);
            }
            else {
                _definition = (ConstructorSlotDefinitionVO)ComponentVO.serializationFactory.instantiate(definitionFieldId);
            }
            _definition.readExternal(input);
            _helperId = input.readInt();
            _unlocked = input.readBoolean();
        }
        
        
        public override String toString() {
            return "MonumentConstructorSlotVO [super="+base.toString()
                +", activeItemEntityId="+_activeItemEntityId
                +", definition="+_definition
                +", helperId="+_helperId
                +", unlocked="+_unlocked
                +"]";
        }


        public override bool equals(Object obj) {
            return Equals(obj);
        }

        /// <summary>
        /// Equal only with equal base state, an identical runtime type and all four fields
        /// matching.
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
            BaseMonumentConstructorSlotVO other = (BaseMonumentConstructorSlotVO) obj;
            if (this._activeItemEntityId != other._activeItemEntityId)
                return false;
            if (_definition == null) {
                if (other._definition != null)
                    return false;
            } else if (!_definition.Equals(other._definition))
                return false;
            if (this._helperId != other._helperId)
                return false;
            if (this._unlocked != other._unlocked)
                return false;
            return true;
        }
        
        /// <summary>
        /// Uses the base hash alone; none of the four slot fields influence it.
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
    	/// Builds a MonumentConstructorSlotVO and sets duplicated. It then runs the empty
    	/// initializer, the value copy and the overridable subclass hook in that order, so an
    	/// override sees the copied values.
    	/// </summary>
    	public override VODynamicType duplicate() {
    	    MonumentConstructorSlotVO duplicate = (MonumentConstructorSlotVO) InstantiationUtil.Instantiate(typeof(MonumentConstructorSlotVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
        	return duplicate;
    	}
    	
        /// <summary>
        /// Copies the ints and the flag and deep-copies the definition, so the copy shares no
        /// definition object. A null definition stays null on the copy, and no dirty flag is set.
        /// </summary>
        protected void duplicateValues(MonumentConstructorSlotVO duplicate) {
        	base.duplicateValues(duplicate);
            duplicate._activeItemEntityId = _activeItemEntityId;
            if (_definition != null) {
                duplicate._definition = (ConstructorSlotDefinitionVO) _definition.duplicate();
            }
            duplicate._helperId = _helperId;
            duplicate._unlocked = _unlocked;
        }
        
        protected void initializeDuplicate(MonumentConstructorSlotVO duplicate) {
        }
        
        protected virtual void duplicateSubclassValues(MonumentConstructorSlotVO duplicate) {
        }
        
    	/// <summary>
    	/// Reports the concrete MonumentConstructorSlotVO type rather than this abstract base.
    	/// </summary>
    	public override System.Type serializationType() { 
    		return typeof(MonumentConstructorSlotVO);
    	}
    	
        /// <summary>
        /// True only for objects created by duplicate. Setters of owning objects treat such a value
        /// as changed whenever it is a different reference.
        /// </summary>
        public override bool isDuplicated() {
            return duplicated;
        }
    #endregion
    }
}
