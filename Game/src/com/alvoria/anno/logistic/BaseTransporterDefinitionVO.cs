/*
 * Holds the settings of one transporter definition and moves them across an AMF3 stream. Fluent
 * setters store a new value only when it differs from the current one, and each returns the object
 * cast to TransporterDefinitionVO. writeExternal emits the fields in one fixed order, and
 * readExternal must consume them in that same order, rebuilding the string vector through a
 * temporary list. duplicate builds a fresh TransporterDefinitionVO, flags it as duplicated and
 * copies every field, giving the vector its own storage. Equals compares all nine fields, while
 * GetHashCode mixes only the ints, the name and the vector length.
 */
namespace com.alvoria.anno.logistic {
    using com.alvoria.anno.serialization;
    
    
    /// <summary>
    /// Base for a transporter definition. The setters and duplicate() return
    /// TransporterDefinitionVO, so that is the only concrete subclass this works with.
    /// </summary>
    public abstract class BaseTransporterDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
        
        /// <summary>
        /// Default id for a definition that has not been given one. It is written to the wire
        /// unchanged.
        /// </summary>
        public const int ID_NOT_SET = -1;
        
        /// <summary>
        /// logicType is a plain int. The LOGICTYPE_ constants are not enforced by the setter or by
        /// readExternal.
        /// </summary>
        public const int LOGICTYPE_ITEM_PRODUCER = 3;
        
        /// <summary>
        /// Zero is also the default of an int field, so a new object reports LOGICTYPE_UNDEFINED
        /// until setLogicType or readExternal assigns something else.
        /// </summary>
        public const int LOGICTYPE_UNDEFINED = 0;
        
        public const int LOGICTYPE_WAREHOUSE_COLLECTOR = 1;
        
        public const int LOGICTYPE_WORKSHOP_SUPPLIER = 2;
        
        public const int VISUALTYPE_GOAL = 1;
        
        public const int VISUALTYPE_GOAL_WITH_GOOD = 2;
        
        /// <summary>
        /// This is the only VISUALTYPE_ value that carries no suffix, and the value above every
        /// other one, 0 to 4.
        /// </summary>
        public const int VISUALTYPE_NOF = 5;
        
        public const int VISUALTYPE_RETURN = 3;
        
        public const int VISUALTYPE_RETURN_WITH_GOOD = 4;
        
        /// <summary>
        /// These VISUALTYPE_ values are ints, while visualTypes holds strings, and nothing in this
        /// class converts between the two.
        /// </summary>
        public const int VISUALTYPE_UNDEFINED = 0;
        
        /// <summary>
        /// Set to true only on the object that duplicate() creates. The source object's flag is
        /// never copied, and the setters and readExternal leave it unchanged. Setters in other VOs,
        /// such as setTransporter in the message VO, read it through isDuplicated and then store
        /// the instance even when it equals the current one.
        /// </summary>
        protected bool duplicated;
        
        private double _amount;
        
        private double _collect;
        
        private int _collectionIntervall;
        
        /// <summary>
        /// The field initializer puts -1 here, so a definition that is never given an id goes to
        /// the wire as -1. readExternal then overwrites it with whatever the stream holds.
        /// </summary>
        private int _id = ID_NOT_SET;
        
        private int _logicType;
        
        private double _maxCapacity;
        
        private string _name;
        
        private int _speed;
        
        /// <summary>
        /// Starts as null. setVisualTypes and readExternal never leave it null, and writeExternal
        /// refuses null, so a new object needs both setName and setVisualTypes before it can be
        /// written.
        /// </summary>
        private flash.Vector<string> _visualTypes;
        
        protected BaseTransporterDefinitionVO() {
        }
        
        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }
        
        /// <summary>
        /// The check uses the != operator on doubles, where -0.0 and 0.0 compare equal. Setting 0.0
        /// on a field that holds -0.0 therefore keeps the negative zero. NaN never compares equal,
        /// so a NaN argument is always stored.
        /// </summary>
        public TransporterDefinitionVO setAmount(double _amount) {
            bool dirtyFlagSet = false;
            // Uses exact double comparison, unlike the float-bit comparison in the landscape VO.
            // That fits, because these doubles travel at full 8-byte precision.
            if ((this._amount != _amount)) {
                this._amount = _amount;
            }
            return ((TransporterDefinitionVO)(this));
        }
        
        public double amount {
            get {
                return this._amount;
            }
            set {
                this.setAmount(value);
            }
        }
        
        public TransporterDefinitionVO setCollect(double _collect) {
            bool dirtyFlagSet = false;
            if ((this._collect != _collect)) {
                this._collect = _collect;
            }
            return ((TransporterDefinitionVO)(this));
        }
        
        public double collect {
            get {
                return this._collect;
            }
            set {
                this.setCollect(value);
            }
        }
        
        /// <summary>
        /// No range check is made. Zero and negative intervals are stored and written unchanged.
        /// </summary>
        public TransporterDefinitionVO setCollectionIntervall(int _collectionIntervall) {
            bool dirtyFlagSet = false;
            if ((this._collectionIntervall != _collectionIntervall)) {
                this._collectionIntervall = _collectionIntervall;
            }
            return ((TransporterDefinitionVO)(this));
        }
        
        public int collectionIntervall {
            get {
                return this._collectionIntervall;
            }
            set {
                this.setCollectionIntervall(value);
            }
        }
        
        /// <summary>
        /// Any int is accepted, including ID_NOT_SET, so an id can be reset to -1 through this
        /// setter.
        /// </summary>
        public TransporterDefinitionVO setId(int _id) {
            bool dirtyFlagSet = false;
            if ((this._id != _id)) {
                this._id = _id;
            }
            return ((TransporterDefinitionVO)(this));
        }
        
        public int id {
            get {
                return this._id;
            }
            set {
                this.setId(value);
            }
        }
        
        public TransporterDefinitionVO setLogicType(int _logicType) {
            bool dirtyFlagSet = false;
            if ((this._logicType != _logicType)) {
                this._logicType = _logicType;
            }
            return ((TransporterDefinitionVO)(this));
        }
        
        public int logicType {
            get {
                return this._logicType;
            }
            set {
                this.setLogicType(value);
            }
        }
        
        public TransporterDefinitionVO setMaxCapacity(double _maxCapacity) {
            bool dirtyFlagSet = false;
            if ((this._maxCapacity != _maxCapacity)) {
                this._maxCapacity = _maxCapacity;
            }
            return ((TransporterDefinitionVO)(this));
        }
        
        public double maxCapacity {
            get {
                return this._maxCapacity;
            }
            set {
                this.setMaxCapacity(value);
            }
        }
        
        /// <summary>
        /// The null check runs before any change, so a rejected call leaves the current name in
        /// place. An empty string passes and is stored.
        /// </summary>
        public TransporterDefinitionVO setName(string _name) {
            if ((_name == null)) {
                throw new System.ArgumentException("name cannot be null");
            }
            bool dirtyFlagSet = false;
            if ((this._name == null)) {
                if ((_name != null)) {
                    this._name = _name;
                }
            }
            else {
                // Equality here is ordinal string equality, so an equal but distinct string keeps
                // the old reference.
                if ((dirtyFlagSet || !this._name.Equals(_name))) {
                    this._name = _name;
                }
            }
            return ((TransporterDefinitionVO)(this));
        }
        
        public string name {
            get {
                return this._name;
            }
            set {
                this.setName(value);
            }
        }
        
        /// <summary>
        /// Stored as a plain int, and written with writeInt as 4 bytes.
        /// </summary>
        public TransporterDefinitionVO setSpeed(int _speed) {
            bool dirtyFlagSet = false;
            if ((this._speed != _speed)) {
                this._speed = _speed;
            }
            return ((TransporterDefinitionVO)(this));
        }
        
        public int speed {
            get {
                return this._speed;
            }
            set {
                this.setSpeed(value);
            }
        }
        
        /// <summary>
        /// Stores the caller's vector by reference, so later changes made through the caller's
        /// reference show up in this object.
        /// </summary>
        public TransporterDefinitionVO setVisualTypes(flash.Vector<string> _visualTypes) {
            if ((_visualTypes == null)) {
                throw new System.ArgumentException("visualTypes cannot be null");
            }
            bool dirtyFlagSet = false;
            if ((this._visualTypes == null)) {
                if ((_visualTypes != null)) {
                    this._visualTypes = _visualTypes;
                }
            }
            else {
                // Compares element by element, so passing an equal but distinct vector keeps the
                // old instance, and the caller's vector is not adopted.
                if ((dirtyFlagSet || !SerializationUtils.ListElementEquals(this._visualTypes, _visualTypes))) {
                    this._visualTypes = _visualTypes;
                }
            }
            return ((TransporterDefinitionVO)(this));
        }
        
        public flash.Vector<string> visualTypes {
            get {
                return this._visualTypes;
            }
            set {
                this.setVisualTypes(value);
            }
        }
        
        /// <summary>
        /// The wire layout is: three numeric values, id, logicType, maxCapacity, name, speed, and
        /// then a count followed by the visual types.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
            if ((this._name == null)) {
                throw new System.ArgumentException("name cannot be null");
            }
            if ((this._visualTypes == null)) {
                throw new System.ArgumentException("visualTypes cannot be null");
            }
            // Before the name and the vector elements, the fixed part takes 44 bytes. That is
            // three 8-byte doubles (amount, collect, maxCapacity), which make 24, plus five 4-byte
            // ints (collectionIntervall, id, logicType, speed and the element count), which make
            // 20.
            output.writeDouble(this._amount);
            output.writeDouble(this._collect);
            output.writeInt(this._collectionIntervall);
            output.writeInt(this._id);
            output.writeInt(this._logicType);
            output.writeDouble(this._maxCapacity);
            // An empty name is allowed here, because only null is rejected above.
            output.writeUTF(this._name);
            output.writeInt(this._speed);
            // Writes the element count before the elements. The null branch here cannot be reached
            // because of the check above, so the count always equals the vector length.
            output.writeInt(((this._visualTypes == null) 
                        ? 0 
                        : this._visualTypes.length));
            if ((this._visualTypes != null)) {
                for (int i = 0; (i < this._visualTypes.length); i = (i + 1)) {
                    string _elem = this._visualTypes[i];
                    // Each element is preceded by a null marker, and the string is written only
                    // when the element is non-null. Null elements therefore survive a round trip.
                    if (this.writeNullableObject(_elem, output)) {
                        output.writeUTF(_elem);
                    }
                }
            }
        }
        
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
            // Fields are assigned one at a time. A stream that ends partway through leaves the
            // earlier fields overwritten and the later ones with their old values.
            this._amount = input.readDouble();
            this._collect = input.readDouble();
            this._collectionIntervall = input.readInt();
            this._id = input.readInt();
            this._logicType = input.readInt();
            this._maxCapacity = input.readDouble();
            this._name = input.readUTF();
            this._speed = input.readInt();
            // For example, a count of 2 followed by the markers true "a" and false produces the
            // vector ["a", null].
            int tmp_visualTypes_length = input.readInt();
            // A negative count is rejected with ArgumentException. Zero gives an empty vector,
            // never null.
            if ((tmp_visualTypes_length < 0)) {
                throw new System.ArgumentException(("visualTypes length cannot be negative: " + tmp_visualTypes_length));
            }
            // Elements are gathered into a growable list before the fixed-size vector is built, so
            // a stream that ends early throws before _visualTypes is replaced.
            System.Collections.Generic.List<string> tmp_visualTypes = new System.Collections.Generic.List<string>();
            for (int i = 0; (i < tmp_visualTypes_length); i = (i + 1)) {
                string tmp_visualTypes_i = null;
                // Mirrors writeNullableObject. A false marker means a null entry, and no string
                // follows it.
                if (this.readNullableObject(input)) {
                    tmp_visualTypes_i = input.readUTF();
                }
                tmp_visualTypes.Add(tmp_visualTypes_i);
            }
            // The vector is sized from the list, so its length always equals the count read from
            // the stream.
            this._visualTypes = new flash.Vector<string>(tmp_visualTypes.Count);
            for (int i = 0; (i < tmp_visualTypes.Count); i = (i + 1)) {
                this._visualTypes[i] = tmp_visualTypes[i];
            }
        }
        
        public virtual string toString() {
            return ("TransporterDefinitionVO [amount=" + this._amount 
                            + ", collect=" 
                            + this._collect 
                            + ", collectionIntervall=" 
                            + this._collectionIntervall 
                            + ", id=" 
                            + this._id 
                            + ", logicType=" 
                            + this._logicType 
                            + ", maxCapacity=" 
                            + this._maxCapacity 
                            + ", name=" 
                            + this._name 
                            + ", speed=" 
                            + this._speed 
                            + ", visualTypes=" 
                            + this._visualTypes 
                            + "]");
        }
        
        /// <summary>
        /// The lowercase equals and the override share one implementation, so the two can never
        /// disagree.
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
            // Because duplicate() always builds a TransporterDefinitionVO, the copy of an instance
            // of any other runtime type fails this check against its source.
            if ((base.GetType() != obj.GetType())) {
                return false;
            }
            BaseTransporterDefinitionVO other = ((BaseTransporterDefinitionVO)(obj));
            // Compares the doubles exactly, so NaN never equals itself and an object holding NaN
            // in amount is not equal to its own copy.
            if ((this._amount != other._amount)) {
                return false;
            }
            // Like the setters, these comparisons treat -0.0 and 0.0 as equal. They differ from
            // Equals in the landscape VO, which compares float bits.
            if ((this._collect != other._collect)) {
                return false;
            }
            if ((this._collectionIntervall != other._collectionIntervall)) {
                return false;
            }
            if ((this._id != other._id)) {
                return false;
            }
            if ((this._logicType != other._logicType)) {
                return false;
            }
            if ((this._maxCapacity != other._maxCapacity)) {
                return false;
            }
            if ((this._name == null)) {
                if ((other._name != null)) {
                    return false;
                }
            }
            else {
                if ((!this._name.Equals(other._name))) {
                    return false;
                }
            }
            if ((this._speed != other._speed)) {
                return false;
            }
            // A null vector never equals an empty one. readExternal always produces a vector, so a
            // read-back object cannot match a source whose vector is still null.
            if ((this._visualTypes == null)) {
                if ((other._visualTypes != null)) {
                    return false;
                }
            }
            else {
                if ((!SerializationUtils.ListElementEquals(this._visualTypes, other._visualTypes))) {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// The three doubles are left out of the hash, so definitions that differ only in amount,
        /// collect or maxCapacity get the same hash code. For a fresh object, with id -1, zero ints
        /// and a null name and vector, the steps give 527, 16336, 506416, 15698896 and 486665776.
        /// The last step, 486665776 * 31, wraps inside the unchecked block to -2093230128.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int result = 17;
                result = ((31 * result) + this._collectionIntervall);
                result = ((31 * result) + this._id);
                result = ((31 * result) + this._logicType);
                result = ((31 * result) + this._speed);
                result = ((31 * result) + ((this._name == null) ? 0 : this._name.GetHashCode()));
                result = ((31 * result) + ((this._visualTypes == null) ? 0 : this._visualTypes.length));
                return result;
            }
        }
        
        /// <summary>
        /// writeExternal calls this wrapper once per vector element, and readExternal pairs it with
        /// readNullableObject, so the marker format is set by SerializationUtils.
        /// </summary>
        protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
            return SerializationUtils.writeNullableObject(value, output);
        }
        
        protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
            return SerializationUtils.readNullableObject(input);
        }
        
        protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
            SerializationUtils.writeDynamicObject(value, output);
        }
        
        protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
            return SerializationUtils.readDynamicObject(input);
        }
        
        /// <summary>
        /// The flag is set before initializeDuplicate and duplicateSubclassValues run, so both
        /// hooks already see a duplicated target. Duplicating a duplicate gives another object
        /// flagged true, because the flag is set anew on each copy.
        /// </summary>
        public virtual VODynamicType duplicate() {
            TransporterDefinitionVO duplicate = ((TransporterDefinitionVO)(InstantiationUtil.Instantiate(typeof(TransporterDefinitionVO))));
            duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }
        
        /// <summary>
        /// The numbers and the name are copied as values or shared immutable references. Only the
        /// vector needs the separate copy below.
        /// </summary>
        protected void duplicateValues(TransporterDefinitionVO duplicate) {
            duplicate._amount = this._amount;
            duplicate._collect = this._collect;
            duplicate._collectionIntervall = this._collectionIntervall;
            duplicate._id = this._id;
            duplicate._logicType = this._logicType;
            duplicate._maxCapacity = this._maxCapacity;
            duplicate._name = this._name;
            duplicate._speed = this._speed;
            // Copies into a new vector of the same length, so later changes to either vector stay
            // apart. A null source leaves the duplicate's vector null.
            if ((this._visualTypes != null)) {
                int tmp_visualTypes_length = this._visualTypes.length;
                {
                    flash.Vector<string> tmp_duplicate_visualTypes = new flash.Vector<string>(tmp_visualTypes_length);
                    for (int i = 0; (i < tmp_visualTypes_length); i = (i + 1)) {
                        string tmp_visualTypes_i = this._visualTypes[i];
                        tmp_duplicate_visualTypes[i] = tmp_visualTypes_i;
                    }
                    duplicate._visualTypes = tmp_duplicate_visualTypes;
                }
            }
        }
        
        protected void initializeDuplicate(TransporterDefinitionVO duplicate) {
        }
        
        /// <summary>
        /// This runs after duplicateValues, so an override finds every base field already copied
        /// into the target.
        /// </summary>
        protected virtual void duplicateSubclassValues(TransporterDefinitionVO duplicate) {
        }
        
        /// <summary>
        /// The type is always TransporterDefinitionVO, matching the type that duplicate() creates,
        /// whatever the runtime type of this object.
        /// </summary>
        public virtual System.Type serializationType() {
            return typeof(TransporterDefinitionVO);
        }
        
        /// <summary>
        /// Returns true only for objects produced by duplicate(). Objects that are constructed or
        /// read from a stream report false.
        /// </summary>
        public virtual bool isDuplicated() {
            return this.duplicated;
        }
    }
}
