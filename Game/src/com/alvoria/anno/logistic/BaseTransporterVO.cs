/*
 * Transporter component state layered on ComponentVO: a priority-queue flag, a path of ints and
 * one int named visualTypeAndLogicType. Each setter stores a changed value and then calls
 * setDirtyFlagFor_MODIFIED, so only real changes mark the component modified. Serialization,
 * Equals and duplicate each call the ComponentVO version first and then handle this class's three
 * fields, so on the wire the base part comes before these fields. The path is written as a length
 * followed by that many ints, and a null path is written the same way as an empty one.
 */
namespace com.alvoria.anno.logistic {
    using com.alvoria.anno.component;
    using com.alvoria.anno.serialization;
    using flash;
    
    
    public abstract class BaseTransporterVO : ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
        
        protected bool duplicated;
        
        private bool _inPrioQueue;
        
        /// <summary>
        /// May be null. writeExternal sends null as length 0, and readExternal always builds a
        /// non-null vector, so a null path comes back empty after a round trip.
        /// </summary>
        private flash.Vector<int> _path;
        
        private int _visualTypeAndLogicType;
        
        protected BaseTransporterVO() {
        }
        
        /// <summary>
        /// Marks the component modified only when the value actually changes; setting the same
        /// value does nothing.
        /// </summary>
        public TransporterVO setInPrioQueue(bool _inPrioQueue) {
            bool dirtyFlagSet = false;
            if ((this._inPrioQueue != _inPrioQueue)) {
                this._inPrioQueue = _inPrioQueue;
                this.setDirtyFlagFor_MODIFIED();
            }
            return ((TransporterVO)(this));
        }
        
        public bool inPrioQueue {
            get {
                return this._inPrioQueue;
            }
            set {
                this.setInPrioQueue(value);
            }
        }
        
        /// <summary>
        /// Stores the caller's vector reference, not a copy. Later changes made through that
        /// reference alter this object without marking it modified. Passing null while the field is
        /// null does nothing.
        /// </summary>
        public TransporterVO setPath(flash.Vector<int> _path) {
            bool dirtyFlagSet = false;
            if ((this._path == null)) {
                if ((_path != null)) {
                    this._path = _path;
                    this.setDirtyFlagFor_MODIFIED();
                }
            }
            else {
                // With a path already set, a change is detected by comparing elements through
                // ListElementEquals, so an equal vector with the same elements neither replaces
                // the field nor marks it modified.
                if ((dirtyFlagSet || !SerializationUtils.ListElementEquals(this._path, _path))) {
                    this._path = _path;
                    this.setDirtyFlagFor_MODIFIED();
                }
            }
            return ((TransporterVO)(this));
        }
        
        public flash.Vector<int> path {
            get {
                return this._path;
            }
            set {
                this.setPath(value);
            }
        }
        
        /// <summary>
        /// Any differing int is stored and marks the component modified.
        /// </summary>
        public TransporterVO setVisualTypeAndLogicType(int _visualTypeAndLogicType) {
            bool dirtyFlagSet = false;
            if ((this._visualTypeAndLogicType != _visualTypeAndLogicType)) {
                this._visualTypeAndLogicType = _visualTypeAndLogicType;
                this.setDirtyFlagFor_MODIFIED();
            }
            return ((TransporterVO)(this));
        }
        
        public int visualTypeAndLogicType {
            get {
                return this._visualTypeAndLogicType;
            }
            set {
                this.setVisualTypeAndLogicType(value);
            }
        }
        
        /// <summary>
        /// Writes the ComponentVO fields first, then the flag, the path length, the path elements
        /// and visualTypeAndLogicType. Example: a path of [4, 7] is written as 2, 4, 7.
        /// </summary>
        public override void writeExternal(FluorineFx.AMF3.IDataOutput output) {
            base.writeExternal(output);
            output.writeBoolean(this._inPrioQueue);
            // A null path is written as length 0, which the reader cannot tell apart from an empty
            // path.
            output.writeInt(((this._path == null) 
                        ? 0 
                        : this._path.length));
            if ((this._path != null)) {
                for (int i = 0; (i < this._path.length); i = (i + 1)) {
                    int _elem = this._path[i];
                    output.writeInt(_elem);
                }
            }
            output.writeInt(this._visualTypeAndLogicType);
        }
        
        /// <summary>
        /// Must consume exactly what writeExternal produced, in the same order, starting with the
        /// ComponentVO part.
        /// </summary>
        public override void readExternal(FluorineFx.AMF3.IDataInput input) {
            base.readExternal(input);
            this._inPrioQueue = input.readBoolean();
            int tmp_path_length = input.readInt();
            // A negative length from the stream throws before any element is read. The base fields
            // and the flag read before it have already been overwritten by then.
            if ((tmp_path_length < 0)) {
                throw new System.ArgumentException(("path length cannot be negative: " + tmp_path_length));
            }
            // Elements are gathered in a List first and then copied into a vector of exactly that
            // size.
            System.Collections.Generic.List<int> tmp_path = new System.Collections.Generic.List<int>();
            for (int i = 0; (i < tmp_path_length); i = (i + 1)) {
                int tmp_path_i = 0;
                tmp_path_i = input.readInt();
                tmp_path.Add(tmp_path_i);
            }
            this._path = new flash.Vector<int>(tmp_path.Count);
            for (int i = 0; (i < tmp_path.Count); i = (i + 1)) {
                this._path[i] = tmp_path[i];
            }
            this._visualTypeAndLogicType = input.readInt();
        }
        
        public override string toString() {
            return ("TransporterVO [super=" + base.toString() 
                        + ", inPrioQueue=" 
                        + this._inPrioQueue 
                        + ", path=" 
                        + this._path 
                        + ", visualTypeAndLogicType=" 
                        + this._visualTypeAndLogicType 
                        + "]");
        }
        
        public override bool equals(object obj) {
            return Equals(obj);
        }
        
        /// <summary>
        /// ComponentVO's Equals is checked before the exact type check, so its rules decide first.
        /// </summary>
        public override bool Equals(object obj) {
            if ((this == obj)) {
                return true;
            }
            if ((obj == null)) {
                return false;
            }
            if ((!base.Equals(obj))) {
                return false;
            }
            if ((base.GetType() != obj.GetType())) {
                return false;
            }
            BaseTransporterVO other = ((BaseTransporterVO)(obj));
            if ((this._inPrioQueue != other._inPrioQueue)) {
                return false;
            }
            if ((this._path == null)) {
                if ((other._path != null)) {
                    return false;
                }
            }
            else {
                // The paths are compared element by element, so two separate vectors with the same
                // ints count as equal.
                if ((!SerializationUtils.ListElementEquals(this._path, other._path))) {
                    return false;
                }
            }
            if ((this._visualTypeAndLogicType != other._visualTypeAndLogicType)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Returns ComponentVO's hash unchanged; the flag, the path and the type int have no effect
        /// on it.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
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
        /// Overrides ComponentVO's duplicate and always creates a TransporterVO, flagged as a copy,
        /// before running the copy steps.
        /// </summary>
        public override VODynamicType duplicate() {
            TransporterVO duplicate = ((TransporterVO)(InstantiationUtil.Instantiate(typeof(TransporterVO))));
            duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }
        
        /// <summary>
        /// Calls ComponentVO's duplicateValues first, then copies the path element by element into
        /// a new vector, so the copy and the original never share path storage. A null path leaves
        /// the copy's field unassigned.
        /// </summary>
        protected void duplicateValues(TransporterVO duplicate) {
            base.duplicateValues(duplicate);
            duplicate._inPrioQueue = this._inPrioQueue;
            if ((this._path != null)) {
                int tmp_path_length = this._path.length;
                {
                    flash.Vector<int> tmp_duplicate_path = new flash.Vector<int>(tmp_path_length);
                    for (int i = 0; (i < tmp_path_length); i = (i + 1)) {
                        int tmp_path_i = this._path[i];
                        tmp_duplicate_path[i] = tmp_path_i;
                    }
                    duplicate._path = tmp_duplicate_path;
                }
            }
            duplicate._visualTypeAndLogicType = this._visualTypeAndLogicType;
        }
        
        protected void initializeDuplicate(TransporterVO duplicate) {
        }
        
        protected virtual void duplicateSubclassValues(TransporterVO duplicate) {
        }
        
        /// <summary>
        /// Reports TransporterVO as the type to serialize.
        /// </summary>
        public override System.Type serializationType() {
            return typeof(TransporterVO);
        }
        
        public override bool isDuplicated() {
            return this.duplicated;
        }
    }
}
