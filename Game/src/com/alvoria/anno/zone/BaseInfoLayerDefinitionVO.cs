/*
 * Holds the settings of one notice layer definition in nine private fields, each changed through a
 * chainable setter that returns the concrete InfoLayerDefinitionVO, so calls like
 * setDelay(5).setPrio(2) can be strung together. writeExternal and readExternal turn those fields
 * into a fixed-order binary record and back, and must stay in step field for field. Equals and
 * GetHashCode compare all nine fields by value. duplicate builds a fresh concrete instance, marks
 * it through the duplicated flag and copies the fields into it. The type field starts null, so
 * setType must be called before writeExternal or that call throws.
 */
namespace com.alvoria.anno.zone {
    using FluorineFx.AMF3;
    using System;
    using com.alvoria.anno.component;
    using com.alvoria.anno.serialization;
    
    
    /// <summary>
    /// Definition of a timed on-screen notice layer. Most fields are plain ints. exclusive defaults
    /// to true, and type must be set before writing.
    /// </summary>
    public abstract class BaseInfoLayerDefinitionVO : Duplicable, IExternalizable, VODynamicType {

        /// <summary>
        /// Stays false on normal construction and through readExternal. Only duplicate() sets it,
        /// and only on the new instance. BaseInfoLayerVO.setDefinition reads it through
        /// isDuplicated to treat a copied definition as a change.
        /// </summary>
        protected bool duplicated = false;

        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        /// <summary>
        /// Protected because the class is abstract. Instances come from the concrete
        /// InfoLayerDefinitionVO, as duplicate shows.
        /// </summary>
        protected BaseInfoLayerDefinitionVO() {
        }

        private int _delay;

        /// <summary>
        /// Each setter casts this to InfoLayerDefinitionVO, so chaining works only on that type or
        /// its subclasses. Any other subclass gets an InvalidCastException.
        /// </summary>
        public InfoLayerDefinitionVO setDelay(int _delay) {
            bool __dirty = false;
            if ((this._delay != _delay)) {
                __dirty = true;
                this._delay = _delay;
            }
            return ((InfoLayerDefinitionVO)(this));
        }

        public int delay {
            get {
                return _delay;
            }
            set {
                setDelay(value);
            }
        }

        /// <summary>
        /// This start tick belongs to the definition. BaseInfoLayerVO holds its own, and setting
        /// one never changes the other.
        /// </summary>
        private double _displayStartTick;

        public InfoLayerDefinitionVO setDisplayStartTick(double _displayStartTick) {
            bool __dirty = false;
            if ((this._displayStartTick != _displayStartTick)) {
                __dirty = true;
                this._displayStartTick = _displayStartTick;
            }
            return ((InfoLayerDefinitionVO)(this));
        }

        public double displayStartTick {
            get {
                return _displayStartTick;
            }
            set {
                setDisplayStartTick(value);
            }
        }

        /// <summary>
        /// Defaults to true, so a layer built without calling setExclusive is exclusive.
        /// </summary>
        private bool _exclusive = true;

        public InfoLayerDefinitionVO setExclusive(bool _exclusive) {
            bool __dirty = false;
            if ((this._exclusive != _exclusive)) {
                __dirty = true;
                this._exclusive = _exclusive;
            }
            return ((InfoLayerDefinitionVO)(this));
        }

        public bool exclusive {
            get {
                return _exclusive;
            }
            set {
                setExclusive(value);
            }
        }

        private int _graphicsID;

        public InfoLayerDefinitionVO setGraphicsID(int _graphicsID) {
            bool __dirty = false;
            if ((this._graphicsID != _graphicsID)) {
                __dirty = true;
                this._graphicsID = _graphicsID;
            }
            return ((InfoLayerDefinitionVO)(this));
        }

        public int graphicsID {
            get {
                return _graphicsID;
            }
            set {
                setGraphicsID(value);
            }
        }

        private int _id;

        public InfoLayerDefinitionVO setId(int _id) {
            bool __dirty = false;
            if ((this._id != _id)) {
                __dirty = true;
                this._id = _id;
            }
            return ((InfoLayerDefinitionVO)(this));
        }

        public int id {
            get {
                return _id;
            }
            set {
                setId(value);
            }
        }

        /// <summary>
        /// Any int is accepted and kept in memory unchanged. The narrowing happens only when the
        /// layer is written.
        /// </summary>
        private int _level;

        public InfoLayerDefinitionVO setLevel(int _level) {
            bool __dirty = false;
            if ((this._level != _level)) {
                __dirty = true;
                this._level = _level;
            }
            return ((InfoLayerDefinitionVO)(this));
        }

        public int level {
            get {
                return _level;
            }
            set {
                setLevel(value);
            }
        }

        /// <summary>
        /// Kept and sent as a whole 32-bit int. This class never reads or tests its bits.
        /// </summary>
        private int _neededVisibilityRightsBitmask;

        public InfoLayerDefinitionVO setNeededVisibilityRightsBitmask(
                    int _neededVisibilityRightsBitmask) {
            bool __dirty = false;
            if ((this._neededVisibilityRightsBitmask != _neededVisibilityRightsBitmask)) {
                __dirty = true;
                this._neededVisibilityRightsBitmask = _neededVisibilityRightsBitmask;
            }
            return ((InfoLayerDefinitionVO)(this));
        }

        public int neededVisibilityRightsBitmask {
            get {
                return _neededVisibilityRightsBitmask;
            }
            set {
                setNeededVisibilityRightsBitmask(value);
            }
        }

        private int _prio;

        public InfoLayerDefinitionVO setPrio(int _prio) {
            bool __dirty = false;
            if ((this._prio != _prio)) {
                __dirty = true;
                this._prio = _prio;
            }
            return ((InfoLayerDefinitionVO)(this));
        }

        public int prio {
            get {
                return _prio;
            }
            set {
                setPrio(value);
            }
        }

        /// <summary>
        /// Null until setType or readExternal assigns it, which is why writeExternal checks it
        /// first.
        /// </summary>
        private InfoLayerType _type;

        /// <summary>
        /// Null is rejected. An equal type keeps the current reference.
        /// </summary>
        public InfoLayerDefinitionVO setType(InfoLayerType _type) {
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
            return ((InfoLayerDefinitionVO)(this));
        }

        public InfoLayerType type {
            get {
                return _type;
            }
            set {
                setType(value);
            }
        }

        /// <summary>
        /// Fixed field order for the wire format. readExternal reads the same order.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            // The check comes before any write, so a missing type throws without leaving a partial
            // record in the output.
            if ((_type == null)) {
                throw new ArgumentException("type cannot be null");
            }
            // The ints here go out as 32-bit values and the tick as a 64-bit double, matching the
            // readInt and readDouble calls on the reading side.
            output.writeInt(_delay);
            output.writeDouble(_displayStartTick);
            output.writeBoolean(_exclusive);
            output.writeInt(_graphicsID);
            output.writeInt(_id);
            // Only the low 8 bits of level are sent, so values outside -128 to 127 do not survive
            // a round trip. For example, 200 is read back as -56.
            output.writeByte(((byte)(_level)));
            output.writeInt(_neededVisibilityRightsBitmask);
            output.writeInt(_prio);
            // Type goes out as its ordinal, so reordering InfoLayerType values breaks messages
            // exchanged with the other side.
            output.writeInt(_type.ordinal);
        }

        /// <summary>
        /// Overwrites every field with stream values, including the true default of exclusive. The
        /// duplicated flag is left as it was.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            _delay = input.readInt();
            this._displayStartTick = input.readDouble();
            _exclusive = input.readBoolean();
            _graphicsID = input.readInt();
            _id = input.readInt();
            // Masking with 255 then casting to sbyte turns the byte back into a signed value
            // between -128 and 127.
            _level = ((sbyte)((input.readByte() & 255)));
            _neededVisibilityRightsBitmask = input.readInt();
            _prio = input.readInt();
            // The ordinal is mapped back to the type. Unknown ordinals are handled by byOrdinal.
            _type = InfoLayerType.byOrdinal(input.readInt());
        }

        public virtual string toString() {
            // This lowercase toString is a separate virtual method, not an override of
            // object.ToString, so string concatenation and debuggers do not call it.
            return ((((((((((("InfoLayerDefinitionVO [delay=" + _delay) 
                        + (", displayStartTick=" + _displayStartTick)) 
                        + (", exclusive=" + _exclusive)) 
                        + (", graphicsID=" + _graphicsID)) 
                        + (", id=" + _id)) 
                        + (", level=" + _level)) 
                        + (", neededVisibilityRightsBitmask=" + _neededVisibilityRightsBitmask)) 
                        + (", prio=" + _prio)) 
                        + (", type=" + _type)) 
                        + "]"));
        }

        /// <summary>
        /// Forwards to the Equals override, so both spellings give the same result.
        /// </summary>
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
            // GetType is not virtual, so base.GetType() still returns the runtime type of this
            // instance.
            if ((base.GetType() != obj.GetType())) {
                return false;
            }
            BaseInfoLayerDefinitionVO other = ((BaseInfoLayerDefinitionVO)(obj));
            if ((_delay != other._delay)) {
                return false;
            }
            // Compared with !=, so a NaN tick never equals itself, and two layers holding NaN are
            // unequal.
            if ((_displayStartTick != other._displayStartTick)) {
                return false;
            }
            if ((_exclusive != other._exclusive)) {
                return false;
            }
            if ((_graphicsID != other._graphicsID)) {
                return false;
            }
            if ((_id != other._id)) {
                return false;
            }
            if ((_level != other._level)) {
                return false;
            }
            if ((_neededVisibilityRightsBitmask != other._neededVisibilityRightsBitmask)) {
                return false;
            }
            if ((_prio != other._prio)) {
                return false;
            }
            // A null type can still occur on an instance that never had setType called, so both
            // sides are checked before Equals is called on it.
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
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode() {
            // unchecked lets the multiply-and-add steps wrap on overflow instead of throwing, even
            // if checked arithmetic is turned on for the build.
            unchecked {
                int result = 17;
                result = 31 * result + _delay;
                result = 31 * result + _displayStartTick.GetHashCode();
                result = 31 * result + (_exclusive ? 1231 : 1237);
                result = 31 * result + _graphicsID;
                result = 31 * result + _id;
                result = 31 * result + _level;
                result = 31 * result + _neededVisibilityRightsBitmask;
                result = 31 * result + _prio;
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

        /// <summary>
        /// The steps run in a fixed order: create the concrete type, set its duplicated flag, run
        /// the empty initializeDuplicate, copy the base fields, then let a subclass copy its own.
        /// This instance's own flag is not changed.
        /// </summary>
        public virtual VODynamicType duplicate() {
            InfoLayerDefinitionVO result = ((InfoLayerDefinitionVO)(InstantiationUtil.Instantiate(typeof(InfoLayerDefinitionVO))));
            result.duplicated = true;
            initializeDuplicate(result);
            duplicateValues(result);
            duplicateSubclassValues(result);
            return result;
        }

        /// <summary>
        /// Every field is a value or the shared type instance, so a field copy is a complete copy.
        /// </summary>
        protected void duplicateValues(InfoLayerDefinitionVO duplicate) {
            duplicate._delay = _delay;
            duplicate._displayStartTick = _displayStartTick;
            duplicate._exclusive = _exclusive;
            duplicate._graphicsID = _graphicsID;
            duplicate._id = _id;
            duplicate._level = _level;
            duplicate._neededVisibilityRightsBitmask = _neededVisibilityRightsBitmask;
            duplicate._prio = _prio;
            duplicate._type = _type;
        }

        /// <summary>
        /// Non-virtual and empty. A subclass method with the same name would hide it, and duplicate
        /// would still call this one.
        /// </summary>
        protected void initializeDuplicate(InfoLayerDefinitionVO duplicate) {
        }

        /// <summary>
        /// Called last in duplicate, after duplicateValues, so an override can rely on the base
        /// fields already being set on the copy.
        /// </summary>
        protected virtual void duplicateSubclassValues(InfoLayerDefinitionVO duplicate) {
        }

        /// <summary>
        /// Returns the concrete InfoLayerDefinitionVO type rather than this abstract base, unless a
        /// subclass overrides it.
        /// </summary>
        public virtual global::System.Type serializationType() {
            return typeof(InfoLayerDefinitionVO);
        }

        /// <summary>
        /// True only for instances produced by duplicate.
        /// </summary>
        public virtual global::System.Boolean isDuplicated() {
            return duplicated;
        }
    }
}
