/*
 * Pairs a charge level with a leaf definition as a component, adding to ComponentVO's serialized
 * state and change tracking. The setters raise the MODIFIED dirty flag through
 * setDirtyFlagFor_MODIFIED only when the stored value actually changes, while readExternal assigns
 * fields directly and raises nothing. The stream carries the base component data first, then the
 * charge level, then the definition behind its class identifier. duplicate deep-copies the
 * definition, and setDefinition treats a duplicated definition as a change even when it equals the
 * current one.
 */
namespace com.alvoria.anno.techtree
{
    public abstract class BaseLeafVO : com.alvoria.anno.component.ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Starts at -1 and keeps that value until it is set or read. It is compared and serialized
        /// like any other int.
        /// </summary>
        private int _chargeLevel = -1;
        private LeafDefinitionVO _definition;
        protected bool duplicated;

        protected BaseLeafVO() {
        }

        /// <summary>
        /// Marks the component MODIFIED only on a real change, so setting the same level twice
        /// raises the flag once.
        /// </summary>
        public LeafVO setChargeLevel(int _chargeLevel) {
            if (this._chargeLevel != _chargeLevel) {
                this._chargeLevel = _chargeLevel;
                setDirtyFlagFor_MODIFIED();
            }
            return (LeafVO)(this);
        }

        public int chargeLevel
        {
            get { return _chargeLevel; }
            set { setChargeLevel(value); }
        }

        /// <summary>
        /// Null throws. The definition is stored and marked MODIFIED when none is held, when the
        /// incoming one is a duplicate and a different object, or when Equals reports a difference.
        /// An equal definition that is not a duplicate changes nothing and raises no flag.
        /// </summary>
        public LeafVO setDefinition(LeafDefinitionVO _definition) {
            if (_definition == null) {
                throw new System.ArgumentException("definition cannot be null");
            }
            bool dirtyFlag = false;
            dirtyFlag = _definition.isDuplicated() && !ReferenceEquals(_definition, this._definition);
            if (this._definition == null) {
                if (_definition != null) {
                    this._definition = _definition;
                    setDirtyFlagFor_MODIFIED();
                }
            } else if (dirtyFlag || !this._definition.Equals(_definition)) {
                this._definition = _definition;
                setDirtyFlagFor_MODIFIED();
            }
            return (LeafVO)(this);
        }

        public LeafDefinitionVO definition
        {
            get { return _definition; }
            set { setDefinition(value); }
        }

        /// <summary>
        /// The null check runs before base.writeExternal, so nothing is written for a leaf without
        /// a definition. The base part goes first and readExternal reads it first; moving either
        /// one would misalign the stream.
        /// </summary>
        public override void writeExternal(FluorineFx.AMF3.IDataOutput output) {
            if (_definition == null) {
                throw new System.ArgumentException("definition cannot be null");
            }
            base.writeExternal(output);
            output.writeInt(_chargeLevel);
            short definitionIdentifier = serializationFactory.getClassIdentifier(_definition);
            output.writeShort(definitionIdentifier);
            if (serializationFactory.isComponent(definitionIdentifier)) {
                ((com.alvoria.anno.component.ComponentVO)(object)_definition).writeComponentHeader(output);
            }
            _definition.writeExternal(output);
        }

        /// <summary>
        /// Mirrors the write order. Fields are assigned directly, so a read neither raises MODIFIED
        /// nor checks for null.
        /// </summary>
        public override void readExternal(FluorineFx.AMF3.IDataInput input) {
            base.readExternal(input);
            _chargeLevel = input.readInt();
            short definitionIdentifier = input.readShort();
            if (serializationFactory.isComponent(definitionIdentifier)) {
                _definition = (LeafDefinitionVO)serializationFactory.readComponent(input, definitionIdentifier);
            } else {
                _definition = (LeafDefinitionVO)serializationFactory.instantiate(definitionIdentifier);
            }
            ((FluorineFx.AMF3.IExternalizable)_definition).readExternal(input);
        }

        public override string toString() {
            return "LeafVO [super=" + base.toString() + ", chargeLevel=" + _chargeLevel + ", definition=" + _definition + "]";
        }

        public override bool equals(object obj) {
            return Equals(obj);
        }
        /// <summary>
        /// base.Equals runs before the type check, so the base state must also match. Then the
        /// charge level is compared, followed by the definition through LeafDefinitionVO's Equals.
        /// </summary>
        public override bool Equals(object obj) {
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            if (!base.Equals(obj)) {
                return false;
            }
            if (GetType() != obj.GetType()) {
                return false;
            }
            BaseLeafVO other = (BaseLeafVO)obj;
            if (_chargeLevel != other._chargeLevel) {
                return false;
            }
            if (_definition == null) {
                if (other._definition != null) {
                    return false;
                }
            } else if (!_definition.Equals(other._definition)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The hash comes from the base only; the charge level and the definition do not
        /// contribute.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
            return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
        }

        protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
        }

        protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
            com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
        }

        protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
        }

        /// <summary>
        /// Builds a LeafVO marked duplicated. duplicateValues first copies the base component state
        /// through base.duplicateValues, then copies the charge level, and gives the copy its own
        /// duplicated definition.
        /// </summary>
        public override VODynamicType duplicate() {
            LeafVO duplicate = (LeafVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(LeafVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(LeafVO duplicate) {
            base.duplicateValues(duplicate);
            duplicate._chargeLevel = _chargeLevel;
            if (_definition != null) {
                duplicate._definition = (LeafDefinitionVO)_definition.duplicate();
            }
        }

        protected void initializeDuplicate(LeafVO duplicate) {}

        protected virtual void duplicateSubclassValues(LeafVO duplicate) {}

        public override System.Type serializationType() {
            return typeof(LeafVO);
        }

        public override bool isDuplicated() {
            return duplicated;
        }
    }
}
