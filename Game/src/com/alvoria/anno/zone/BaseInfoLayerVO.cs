/*
 * Represents one running notice layer: a nested InfoLayerDefinitionVO plus its own start tick,
 * progress tick and type, each set through chainable setters that return InfoLayerVO.
 * writeExternal writes the definition first, prefixed by a short class identifier from
 * SerializationFactory, and then the layer's own three fields. readExternal uses that identifier
 * to build the definition object before it reads the definition's fields and the rest. Both
 * definition and type must be set before writing. duplicate copies the definition through its own
 * duplicate call, so the copy owns a separate definition.
 */
namespace com.alvoria.anno.zone {
    using FluorineFx.AMF3;
    using System;
    using com.alvoria.anno.component;
    using com.alvoria.anno.serialization;
    
    
    /// <summary>
    /// A live notice layer instance. It holds its definition, plus its own start tick, progress and
    /// type.
    /// </summary>
    public abstract class BaseInfoLayerVO : Duplicable, IExternalizable, VODynamicType {

        /// <summary>
        /// Set to true only on the object that duplicate() returns.
        /// </summary>
        protected bool duplicated = false;

        /// <summary>
        /// Resolves the definition's class identifier when writing and builds the matching instance
        /// when reading.
        /// </summary>
        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        protected BaseInfoLayerVO() {
        }

        /// <summary>
        /// Null until setDefinition or readExternal assigns it. writeExternal refuses to run while
        /// it is null.
        /// </summary>
        private InfoLayerDefinitionVO _definition;

        /// <summary>
        /// Null is rejected. A duplicated definition that is a different object counts as a change
        /// even when it is equal by value. This makes a copy replace the stored definition.
        /// </summary>
        public InfoLayerVO setDefinition(InfoLayerDefinitionVO _definition) {
            if ((_definition == null)) {
                throw new ArgumentException("definition cannot be null");
            }
            bool __dirty = false;
            // Example: with d1 stored, passing d1 itself gives false here, and Equals then keeps
            // it. Passing a separate but equal d2 that was not duplicated also keeps d1, because
            // __dirty is false and Equals is true.
            __dirty = (_definition.isDuplicated() 
                        && (_definition != this._definition));
            if ((this._definition == null)) {
                if ((_definition != null)) {
                    __dirty = true;
                    this._definition = _definition;
                }
            }
            else if ((__dirty || (this._definition.Equals(_definition) == false))) {
                __dirty = true;
                this._definition = _definition;
            }
            return ((InfoLayerVO)(this));
        }

        public InfoLayerDefinitionVO definition {
            get {
                return _definition;
            }
            set {
                setDefinition(value);
            }
        }

        /// <summary>
        /// Separate from definition.displayStartTick. Neither setter updates the other.
        /// </summary>
        private double _displayStartTick;

        public InfoLayerVO setDisplayStartTick(double _displayStartTick) {
            bool __dirty = false;
            if ((this._displayStartTick != _displayStartTick)) {
                __dirty = true;
                this._displayStartTick = _displayStartTick;
            }
            return ((InfoLayerVO)(this));
        }

        public double displayStartTick {
            get {
                return _displayStartTick;
            }
            set {
                setDisplayStartTick(value);
            }
        }

        private int _progressTick;

        public InfoLayerVO setProgressTick(int _progressTick) {
            bool __dirty = false;
            if ((this._progressTick != _progressTick)) {
                __dirty = true;
                this._progressTick = _progressTick;
            }
            return ((InfoLayerVO)(this));
        }

        public int progressTick {
            get {
                return _progressTick;
            }
            set {
                setProgressTick(value);
            }
        }

        /// <summary>
        /// Also separate from definition.type. The two may differ, and nothing here keeps them in
        /// step.
        /// </summary>
        private InfoLayerType _type;

        /// <summary>
        /// Null throws ArgumentException. An equal type leaves the stored reference in place.
        /// </summary>
        public InfoLayerVO setType(InfoLayerType _type) {
            if ((_type == null)) {
                throw new ArgumentException("type cannot be null");
            }
            bool __dirty = false;
            if ((this._type == null)) {
                if ((_type != null)) {
                    __dirty = true;
                    this._type = _type;
                }
            }
            else if ((__dirty || (this._type.Equals(_type) == false))) {
                __dirty = true;
                this._type = _type;
            }
            return ((InfoLayerVO)(this));
        }

        public InfoLayerType type {
            get {
                return _type;
            }
            set {
                setType(value);
            }
        }

        public virtual void writeExternal(IDataOutput output) {
            // Both checks run before anything is written, so a failure here leaves the output
            // untouched by this layer.
            if ((_definition == null)) {
                throw new ArgumentException("definition cannot be null");
            }
            if ((_type == null)) {
                throw new ArgumentException("type cannot be null");
            }
            // The definition is written with a class id first, so the reader can build the right
            // concrete type, possibly a subclass.
            short definitionType = serializationFactory.getClassIdentifier(_definition);
            // The identifier goes out as a 16-bit short and is read back with readShort.
            output.writeShort(definitionType);
            // Component types carry an extra header before their fields. readComponent consumes it
            // on the other side.
            if (serializationFactory.isComponent(definitionType)) {
                ((ComponentVO)((object)(_definition))).writeComponentHeader(output);
            }
            // The definition writes its own fields here. It throws if its own type is unset, and
            // by then the class identifier and any header are already in the output.
            _definition.writeExternal(output);
            // The layer's fields follow the definition's, so the reader reaches them only after
            // the definition has consumed exactly its own bytes.
            output.writeDouble(_displayStartTick);
            output.writeInt(_progressTick);
            output.writeInt(_type.ordinal);
        }

        /// <summary>
        /// Reads the class id, builds the instance either as a component or plain, then fills its
        /// fields. Order must match writeExternal.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            short definitionType = input.readShort();
            // A component identifier goes through readComponent, which also reads the header that
            // writeExternal wrote. Any other identifier gets a plain instance. The cast throws
            // InvalidCastException if the identifier maps to a class that is not an
            // InfoLayerDefinitionVO.
            if (serializationFactory.isComponent(definitionType)) {
                _definition = ((InfoLayerDefinitionVO)(serializationFactory.readComponent(input, definitionType)));
            }
            else {
                _definition = ((InfoLayerDefinitionVO)(serializationFactory.instantiate(definitionType)));
            }
            ((IExternalizable)(_definition)).readExternal(input);
            this._displayStartTick = input.readDouble();
            _progressTick = input.readInt();
            _type = InfoLayerType.byOrdinal(input.readInt());
        }

        /// <summary>
        /// Lowercase, so object.ToString does not use it. The definition is appended through its
        /// ToString, not its toString.
        /// </summary>
        public virtual string toString() {
            return (((((("InfoLayerVO [definition=" + _definition) 
                        + (", displayStartTick=" + _displayStartTick)) 
                        + (", progressTick=" + _progressTick)) 
                        + (", type=" + _type)) 
                        + "]"));
        }

        public virtual bool equals(object obj) {
            return Equals(obj);
        }

        public override bool Equals(object obj) {
            if ((this == obj)) {
                return true;
            }
            if ((obj == null)) {
                return false;
            }
            if ((base.GetType() != obj.GetType())) {
                return false;
            }
            // The definition is compared by value, so two layers with separate but equal
            // definitions are equal.
            BaseInfoLayerVO other = ((BaseInfoLayerVO)(obj));
            if ((_definition == null)) {
                if ((other._definition != null)) {
                    return false;
                }
            }
            else if ((_definition.Equals(other._definition) == false)) {
                return false;
            }
            // Compared with !=, so a NaN start tick makes a layer unequal by value even to an
            // identical layer.
            if ((_displayStartTick != other._displayStartTick)) {
                return false;
            }
            if ((_progressTick != other._progressTick)) {
                return false;
            }
            if ((_type == null)) {
                if ((other._type != null)) {
                    return false;
                }
            }
            else if ((_type.Equals(other._type) == false)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hash built from the simple fields Equals compares (not its lists or nested objects),
        /// so equal instances hash alike.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int result = 17;
                result = 31 * result + _displayStartTick.GetHashCode();
                result = 31 * result + _progressTick;
                result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
                return result;
            }
        }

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

        public virtual VODynamicType duplicate() {
            // Always creates an InfoLayerVO, whatever subclass this instance is.
            InfoLayerVO result = ((InfoLayerVO)(InstantiationUtil.Instantiate(typeof(InfoLayerVO))));
            result.duplicated = true;
            initializeDuplicate(result);
            duplicateValues(result);
            duplicateSubclassValues(result);
            return result;
        }

        /// <summary>
        /// The definition is deep-copied, so changes to the copy's definition do not reach this
        /// one. The type is shared.
        /// </summary>
        protected void duplicateValues(InfoLayerVO duplicate) {
            if ((_definition != null)) {
                // The copied definition has isDuplicated true. Handing it to setDefinition on
                // another layer therefore replaces that layer's definition even when the values
                // match.
                duplicate._definition = ((InfoLayerDefinitionVO)(_definition.duplicate()));
            }
            duplicate._displayStartTick = _displayStartTick;
            duplicate._progressTick = _progressTick;
            duplicate._type = _type;
        }

        protected void initializeDuplicate(InfoLayerVO duplicate) {
        }

        /// <summary>
        /// Runs after duplicateValues, so an override sees the base fields and the copied
        /// definition already in place.
        /// </summary>
        protected virtual void duplicateSubclassValues(InfoLayerVO duplicate) {
        }

        /// <summary>
        /// Names the concrete InfoLayerVO type unless a subclass overrides it.
        /// </summary>
        public virtual global::System.Type serializationType() {
            return typeof(InfoLayerVO);
        }

        public virtual global::System.Boolean isDuplicated() {
            return duplicated;
        }
    }
}
