/*
 * Holds a landscape definition made of an animation speed, a file name, a name and a tag, and
 * converts it to and from an AMF3 byte stream. Each setter returns the object cast to
 * LandscapeDefinitionVO so calls can be chained. The matching properties go through those setters,
 * so the null checks on file name and name also apply to property writes. writeExternal and
 * readExternal must keep the same field order: float speed, UTF file name, UTF name, int tag.
 * Equals and GetHashCode read the same four fields, and duplicate copies them into a new
 * LandscapeDefinitionVO that is flagged as a copy.
 */
namespace com.alvoria.anno.landscape {
    using com.alvoria.anno.serialization;
    
    
    public abstract class BaseLandscapeDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
        
        /// <summary>
        /// Set to true on copies made by duplicate and reported by isDuplicated; the constructor
        /// and readExternal leave it at its default of false.
        /// </summary>
        protected bool duplicated;
        
        /// <summary>
        /// Held as a double but written as a 32-bit float, so any precision beyond a float is lost
        /// on a round trip.
        /// </summary>
        private double _animationSpeed;
        
        private string _filename;
        
        private string _name;
        
        private int _tag;
        
        protected BaseLandscapeDefinitionVO() {
        }
        
        /// <summary>
        /// Exposes SerializationFactory.INSTANCE to subclasses through protected static access.
        /// </summary>
        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }
        
        /// <summary>
        /// Compares the values FloatToBinaryInt returns for the old and new speed, not the doubles
        /// themselves, and writes the field only when those differ. The final cast to
        /// LandscapeDefinitionVO throws InvalidCastException unless the runtime object is a
        /// LandscapeDefinitionVO or a subclass of it.
        /// </summary>
        public LandscapeDefinitionVO setAnimationSpeed(double _animationSpeed) {
            bool dirtyFlagSet = false;
            if ((SerializationUtils.FloatToBinaryInt(this._animationSpeed) != SerializationUtils.FloatToBinaryInt(_animationSpeed))) {
                this._animationSpeed = _animationSpeed;
            }
            return ((LandscapeDefinitionVO)(this));
        }
        
        public double animationSpeed {
            get {
                return this._animationSpeed;
            }
            set {
                this.setAnimationSpeed(value);
            }
        }
        
        /// <summary>
        /// A null argument throws ArgumentException before anything changes, so the field keeps its
        /// old value. Otherwise the new string is stored when the field is still null or differs
        /// under ordinal, case-sensitive string Equals.
        /// </summary>
        public LandscapeDefinitionVO setFilename(string _filename) {
            if ((_filename == null)) {
                throw new System.ArgumentException("filename cannot be null");
            }
            bool dirtyFlagSet = false;
            if ((this._filename == null)) {
                if ((_filename != null)) {
                    this._filename = _filename;
                }
            }
            else {
                // dirtyFlagSet is still false at this point, so only a difference in content leads
                // to the store.
                if ((dirtyFlagSet || !this._filename.Equals(_filename))) {
                    this._filename = _filename;
                }
            }
            return ((LandscapeDefinitionVO)(this));
        }
        
        public string filename {
            get {
                return this._filename;
            }
            set {
                this.setFilename(value);
            }
        }
        
        /// <summary>
        /// Same rules as setFilename: null throws ArgumentException, and a new value is stored only
        /// when it differs by ordinal string comparison.
        /// </summary>
        public LandscapeDefinitionVO setName(string _name) {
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
                if ((dirtyFlagSet || !this._name.Equals(_name))) {
                    this._name = _name;
                }
            }
            return ((LandscapeDefinitionVO)(this));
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
        /// Plain int comparison; setting the same tag again leaves the object untouched.
        /// </summary>
        public LandscapeDefinitionVO setTag(int _tag) {
            bool dirtyFlagSet = false;
            if ((this._tag != _tag)) {
                this._tag = _tag;
            }
            return ((LandscapeDefinitionVO)(this));
        }
        
        public int tag {
            get {
                return this._tag;
            }
            set {
                this.setTag(value);
            }
        }
        
        /// <summary>
        /// Both strings are checked before anything is written, so a null never leaves a partly
        /// written record in the output. The order of the writes is the wire format and must match
        /// readExternal.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
            if ((this._filename == null)) {
                throw new System.ArgumentException("filename cannot be null");
            }
            if ((this._name == null)) {
                throw new System.ArgumentException("name cannot be null");
            }
            // Narrowing cast: a speed of 0.1 is written as the nearest float, about 0.100000001,
            // and reads back as that value.
            output.writeFloat(((float)(this._animationSpeed)));
            output.writeUTF(this._filename);
            output.writeUTF(this._name);
            output.writeInt(this._tag);
        }
        
        /// <summary>
        /// Reads straight into the fields without going through the setters, so no null check runs
        /// here. The reads must follow the same order as writeExternal.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
            this._animationSpeed = input.readFloat();
            this._filename = input.readUTF();
            this._name = input.readUTF();
            this._tag = input.readInt();
        }
        
        /// <summary>
        /// Lowercase method name, separate from the .NET ToString override; it prints the raw field
        /// values, including nulls.
        /// </summary>
        public virtual string toString() {
            return ("LandscapeDefinitionVO [animationSpeed=" + this._animationSpeed 
                        + ", filename=" 
                        + this._filename 
                        + ", name=" 
                        + this._name 
                        + ", tag=" 
                        + this._tag 
                        + "]");
        }
        
        /// <summary>
        /// Forwards to Equals, so both spellings give the same result.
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
            // Requires an exact runtime type match, so an instance of a subclass never equals an
            // instance of a different class even when all four fields match.
            if ((base.GetType() != obj.GetType())) {
                return false;
            }
            BaseLandscapeDefinitionVO other = ((BaseLandscapeDefinitionVO)(obj));
            // Uses the same FloatToBinaryInt comparison as setAnimationSpeed, which keeps Equals
            // in line with GetHashCode.
            if ((SerializationUtils.FloatToBinaryInt(this._animationSpeed) != SerializationUtils.FloatToBinaryInt(other._animationSpeed))) {
                return false;
            }
            if ((this._filename == null)) {
                if ((other._filename != null)) {
                    return false;
                }
            }
            else {
                if ((!this._filename.Equals(other._filename))) {
                    return false;
                }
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
            if ((this._tag != other._tag)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hashes the same fields that Equals compares, using the float bits of the speed, so
        /// equal objects get equal hash codes.
        /// </summary>
        public override int GetHashCode() {
            // unchecked lets the repeated multiply-by-31 wrap on overflow instead of throwing in a
            // checked build; the tag is added unchanged as the last term.
            unchecked {
                int result = 1;
                result = 31 * result + SerializationUtils.FloatToBinaryInt(this._animationSpeed).GetHashCode();
                result = 31 * result + ((this._filename == null) ? 0 : this._filename.GetHashCode());
                result = 31 * result + ((this._name == null) ? 0 : this._name.GetHashCode());
                result = 31 * result + this._tag;
                return result;
            }
        }
        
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
        /// Always creates a LandscapeDefinitionVO through InstantiationUtil, whatever this object's
        /// runtime type is, and flags it as a copy. It then runs initializeDuplicate,
        /// duplicateValues and duplicateSubclassValues in that order, so an override of
        /// duplicateSubclassValues already sees the base fields copied.
        /// </summary>
        public virtual VODynamicType duplicate() {
            LandscapeDefinitionVO duplicate = ((LandscapeDefinitionVO)(InstantiationUtil.Instantiate(typeof(LandscapeDefinitionVO))));
            duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }
        
        /// <summary>
        /// The strings are copied as shared references, which is harmless because .NET strings are
        /// immutable.
        /// </summary>
        protected void duplicateValues(LandscapeDefinitionVO duplicate) {
            duplicate._animationSpeed = this._animationSpeed;
            duplicate._filename = this._filename;
            duplicate._name = this._name;
            duplicate._tag = this._tag;
        }
        
        protected void initializeDuplicate(LandscapeDefinitionVO duplicate) {
        }
        
        /// <summary>
        /// Empty hook for subclasses to copy their own fields; duplicate calls it last.
        /// </summary>
        protected virtual void duplicateSubclassValues(LandscapeDefinitionVO duplicate) {
        }
        
        /// <summary>
        /// Reports LandscapeDefinitionVO as the type to serialize, even when called on another
        /// subclass.
        /// </summary>
        public virtual System.Type serializationType() {
            return typeof(LandscapeDefinitionVO);
        }
        
        public virtual bool isDuplicated() {
            return this.duplicated;
        }
    }
}
