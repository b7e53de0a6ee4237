/*
 * Describes one island slot with four fields, each changed through a chainable setter that returns
 * IslandSlotDefinitionVO. The defaults are initial false, instantBuyCost -1, position 0 and an
 * empty unlockAchievement, so a fresh instance can be written at once. writeExternal and
 * readExternal use the same fixed order. Equals and GetHashCode cover all four fields, and
 * duplicate copies them into a new concrete instance marked as duplicated.
 */
namespace com.alvoria.anno.zone {
    using FluorineFx.AMF3;
    using System;
    using com.alvoria.anno.component;
    using com.alvoria.anno.serialization;
    
    
    /// <summary>
    /// Rules for one island slot: its position, whether it is available from the start, an
    /// instant-buy cost and an unlock achievement name.
    /// </summary>
    public abstract class BaseIslandSlotDefinitionVO : Duplicable, IExternalizable, VODynamicType {

        /// <summary>
        /// Set only on instances returned by duplicate.
        /// </summary>
        protected bool duplicated = false;

        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        protected BaseIslandSlotDefinitionVO() {
        }

        /// <summary>
        /// Defaults to false. readExternal overwrites it with the sent value.
        /// </summary>
        private bool _initial;

        /// <summary>
        /// Chainable, as in setInitial(true).setPosition(3). The cast to IslandSlotDefinitionVO
        /// throws for any other subclass.
        /// </summary>
        public IslandSlotDefinitionVO setInitial(bool _initial) {
            bool __dirty = false;
            if ((this._initial != _initial)) {
                __dirty = true;
                this._initial = _initial;
            }
            return ((IslandSlotDefinitionVO)(this));
        }

        public bool initial {
            get {
                return _initial;
            }
            set {
                setInitial(value);
            }
        }

        /// <summary>
        /// -1 is the default when no cost is set. Code elsewhere decides what -1 means.
        /// </summary>
        private int _instantBuyCost = -1;

        public IslandSlotDefinitionVO setInstantBuyCost(int _instantBuyCost) {
            bool __dirty = false;
            if ((this._instantBuyCost != _instantBuyCost)) {
                __dirty = true;
                this._instantBuyCost = _instantBuyCost;
            }
            return ((IslandSlotDefinitionVO)(this));
        }

        public int instantBuyCost {
            get {
                return _instantBuyCost;
            }
            set {
                setInstantBuyCost(value);
            }
        }

        /// <summary>
        /// No range check, so any int, negative ones included, is stored and sent.
        /// </summary>
        private int _position;

        public IslandSlotDefinitionVO setPosition(int _position) {
            bool __dirty = false;
            if ((this._position != _position)) {
                __dirty = true;
                this._position = _position;
            }
            return ((IslandSlotDefinitionVO)(this));
        }

        public int position {
            get {
                return _position;
            }
            set {
                setPosition(value);
            }
        }

        /// <summary>
        /// Starts as an empty string, not null, so writeExternal can run without a setter call.
        /// </summary>
        private string _unlockAchievement = string.Empty;

        /// <summary>
        /// Null is refused because the wire format writes this field without a presence marker.
        /// </summary>
        public IslandSlotDefinitionVO setUnlockAchievement(
                    string _unlockAchievement) {
            if ((_unlockAchievement == null)) {
                throw new ArgumentException("unlockAchievement cannot be null");
            }
            bool __dirty = false;
            if ((this._unlockAchievement == null)) {
                if ((_unlockAchievement != null)) {
                    __dirty = true;
                    this._unlockAchievement = _unlockAchievement;
                }
            }
            else if ((__dirty || (this._unlockAchievement.Equals(_unlockAchievement) == false))) {
                __dirty = true;
                this._unlockAchievement = _unlockAchievement;
            }
            return ((IslandSlotDefinitionVO)(this));
        }

        public string unlockAchievement {
            get {
                return _unlockAchievement;
            }
            set {
                setUnlockAchievement(value);
            }
        }

        /// <summary>
        /// The field order (initial, cost, position, achievement) is fixed and mirrored by
        /// readExternal.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            // Checked before any write, so a null name throws before the boolean and the ints go
            // out.
            if ((_unlockAchievement == null)) {
                throw new ArgumentException("unlockAchievement cannot be null");
            }
            // The boolean goes out first, then the two ints as 32-bit values. Changing this order
            // breaks readExternal.
            output.writeBoolean(_initial);
            output.writeInt(_instantBuyCost);
            output.writeInt(_position);
            // Written with writeUTF, which allows only a limited encoded length. Very long names
            // cannot be sent.
            output.writeUTF(_unlockAchievement);
        }

        /// <summary>
        /// Replaces the defaults, including the -1 cost, with whatever the stream holds, reading
        /// fields in the order writeExternal wrote them.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            _initial = input.readBoolean();
            _instantBuyCost = input.readInt();
            _position = input.readInt();
            // readUTF reads the two-byte length that writeUTF wrote, then that many UTF-8 bytes.
            _unlockAchievement = input.readUTF();
        }

        /// <summary>
        /// Lowercase and not an override, so object.ToString does not use it.
        /// </summary>
        public virtual string toString() {
            return (((((("IslandSlotDefinitionVO [initial=" + _initial) 
                        + (", instantBuyCost=" + _instantBuyCost)) 
                        + (", position=" + _position)) 
                        + (", unlockAchievement=" + _unlockAchievement)) 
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
            BaseIslandSlotDefinitionVO other = ((BaseIslandSlotDefinitionVO)(obj));
            if ((_initial != other._initial)) {
                return false;
            }
            if ((_instantBuyCost != other._instantBuyCost)) {
                return false;
            }
            if ((_position != other._position)) {
                return false;
            }
            // If this name is null, the slots match only when the other name is null too.
            // Otherwise the ordinal string comparison decides.
            if ((_unlockAchievement == null)) {
                if ((other._unlockAchievement != null)) {
                    return false;
                }
            }
            else if ((_unlockAchievement.Equals(other._unlockAchievement) == false)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode() {
            // unchecked lets the steps based on 31 wrap on overflow rather than throw.
            unchecked {
                int result = 17;
                result = 31 * result + (_initial ? 1231 : 1237);
                result = 31 * result + _instantBuyCost;
                result = 31 * result + _position;
                result = 31 * result + (_unlockAchievement == null ? 0 : _unlockAchievement.GetHashCode());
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
        /// Creates an IslandSlotDefinitionVO whatever the runtime type is, marks it as duplicated,
        /// then copies the base fields before the subclass hook runs.
        /// </summary>
        public virtual VODynamicType duplicate() {
            IslandSlotDefinitionVO result = ((IslandSlotDefinitionVO)(InstantiationUtil.Instantiate(typeof(IslandSlotDefinitionVO))));
            result.duplicated = true;
            initializeDuplicate(result);
            duplicateValues(result);
            duplicateSubclassValues(result);
            return result;
        }

        /// <summary>
        /// All fields are values or strings, so a field copy is complete.
        /// </summary>
        protected void duplicateValues(IslandSlotDefinitionVO duplicate) {
            duplicate._initial = _initial;
            duplicate._instantBuyCost = _instantBuyCost;
            duplicate._position = _position;
            duplicate._unlockAchievement = _unlockAchievement;
        }

        /// <summary>
        /// Non-virtual and empty, so duplicate always calls this version.
        /// </summary>
        protected void initializeDuplicate(IslandSlotDefinitionVO duplicate) {
        }

        /// <summary>
        /// Runs last in duplicate, after the base fields are copied.
        /// </summary>
        protected virtual void duplicateSubclassValues(
                    IslandSlotDefinitionVO duplicate) {
        }

        /// <summary>
        /// Returns IslandSlotDefinitionVO unless a subclass overrides it.
        /// </summary>
        public virtual global::System.Type serializationType() {
            return typeof(IslandSlotDefinitionVO);
        }

        /// <summary>
        /// True only on copies made by duplicate. A normally built instance stays false, even after
        /// readExternal fills it.
        /// </summary>
        public virtual global::System.Boolean isDuplicated() {
            return duplicated;
        }
    }
}
