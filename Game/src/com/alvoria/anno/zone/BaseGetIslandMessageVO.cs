/*
 * Carries an island id, a requested zone id and a list of cached map names, and moves them over
 * AMF3 in a fixed order: island id, list length, each list entry, then requested zone id.
 * readExternal must read the fields in exactly the order writeExternal writes them, so a new field
 * needs both methods changed together. Setters return the instance as GetIslandMessageVO so calls
 * can be chained. duplicate builds that concrete type and fills it by calling initializeDuplicate,
 * then duplicateValues, then duplicateSubclassValues.
 */
namespace com.alvoria.anno.zone {
    using FluorineFx.AMF3;
    using System;
    using com.alvoria.anno.component;
    using com.alvoria.anno.serialization;
    
    
    /// <summary>
    /// The setters and duplicate cast to GetIslandMessageVO, so a concrete instance of any other
    /// subclass gets an InvalidCastException from those calls.
    /// </summary>
    public abstract class BaseGetIslandMessageVO : Duplicable, IExternalizable, VODynamicType {

        /// <summary>
        /// True only on objects created by duplicate, and read back through isDuplicated; the
        /// source object keeps false.
        /// </summary>
        protected bool duplicated = false;

        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        protected BaseGetIslandMessageVO() {
        }

        private int _islandId;

        /// <summary>
        /// Assigns only when the value differs and always returns this instance, so a call such as
        /// setIslandId(3).setRequestedZoneId(7) chains.
        /// </summary>
        public GetIslandMessageVO setIslandId(int _islandId) {
            bool __dirty = false;
            if ((this._islandId != _islandId)) {
                __dirty = true;
                this._islandId = _islandId;
            }
            return ((GetIslandMessageVO)(this));
        }

        public int islandId {
            get {
                return _islandId;
            }
            set {
                setIslandId(value);
            }
        }

        private global::flash.Vector<string> _listOfCachedMaps;

        /// <summary>
        /// A null argument throws ArgumentException, so once the list is set it stays non-null. The
        /// caller's Vector is stored by reference, not copied. If ListElementEquals reports the new
        /// list equal to the current one, the old reference is kept.
        /// </summary>
        public GetIslandMessageVO setListOfCachedMaps(
                    global::flash.Vector<string> _listOfCachedMaps) {
            if ((_listOfCachedMaps == null)) {
                throw new ArgumentException("listOfCachedMaps cannot be null");
            }
            bool __dirty = false;
            if ((this._listOfCachedMaps == null)) {
                if ((_listOfCachedMaps != null)) {
                    __dirty = true;
                    this._listOfCachedMaps = _listOfCachedMaps;
                }
            }
            else if ((__dirty || (SerializationUtils.ListElementEquals<string>(this._listOfCachedMaps, _listOfCachedMaps) == false))) {
                __dirty = true;
                this._listOfCachedMaps = _listOfCachedMaps;
            }
            return ((GetIslandMessageVO)(this));
        }

        public global::flash.Vector<string> listOfCachedMaps {
            get {
                return _listOfCachedMaps;
            }
            set {
                setListOfCachedMaps(value);
            }
        }

        private int _requestedZoneId;

        public GetIslandMessageVO setRequestedZoneId(int _requestedZoneId) {
            bool __dirty = false;
            if ((this._requestedZoneId != _requestedZoneId)) {
                __dirty = true;
                this._requestedZoneId = _requestedZoneId;
            }
            return ((GetIslandMessageVO)(this));
        }

        public int requestedZoneId {
            get {
                return _requestedZoneId;
            }
            set {
                setRequestedZoneId(value);
            }
        }

        /// <summary>
        /// Throws before writing anything if the list was never set, because a new instance starts
        /// with a null list. For islandId 5, list ["a", null] and zone 9, it writes int 5, then int
        /// 2, then each entry, then int 9.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            if ((_listOfCachedMaps == null)) {
                throw new ArgumentException("listOfCachedMaps cannot be null");
            }
            output.writeInt(_islandId);
            output.writeInt(((_listOfCachedMaps == null) ? 0 : _listOfCachedMaps.length));
            if ((_listOfCachedMaps != null)) {
                foreach (string value in _listOfCachedMaps) {
                    // writeNullableObject runs for every entry, and the UTF text follows only when
                    // it returns true, so a null entry writes no text.
                    if (writeNullableObject(value, output)) {
                        output.writeUTF(value);
                    }
                }
            }
            output.writeInt(_requestedZoneId);
        }

        /// <summary>
        /// Overwrites all three fields in the same order writeExternal used. A length of 0 gives an
        /// empty list rather than null.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            _islandId = input.readInt();
            int listOfCachedMapsLength = input.readInt();
            // A negative length throws before any list is built, and the list field still holds
            // its earlier value.
            if ((listOfCachedMapsLength < 0)) {
                throw new ArgumentException("listOfCachedMaps length cannot be negative");
            }
            global::System.Collections.Generic.List<string> readListOfCachedMaps = new global::System.Collections.Generic.List<string>();
            for (int listOfCachedMapsIndex = 0; (listOfCachedMapsIndex < listOfCachedMapsLength); listOfCachedMapsIndex = (listOfCachedMapsIndex + 1)) {
                string listOfCachedMaps = default(string);
                // When readNullableObject returns false the entry stays null. Null entries are
                // still added, so positions match the writer's.
                if (readNullableObject(input)) {
                    listOfCachedMaps = input.readUTF();
                }
                readListOfCachedMaps.Add(listOfCachedMaps);
            }
            // Entries are first collected into a List and then copied into a Vector sized to the
            // number actually read.
            _listOfCachedMaps = new global::flash.Vector<string>(readListOfCachedMaps.Count);
            for (int listOfCachedMapsIndex = 0; (listOfCachedMapsIndex < readListOfCachedMaps.Count); listOfCachedMapsIndex = (listOfCachedMapsIndex + 1)) {
                _listOfCachedMaps[listOfCachedMapsIndex] = readListOfCachedMaps[listOfCachedMapsIndex];
            }
            _requestedZoneId = input.readInt();
        }

        public virtual string toString() {
            return ((((("GetIslandMessageVO [islandId=" + _islandId) 
                        + (", listOfCachedMaps=" + _listOfCachedMaps)) 
                        + (", requestedZoneId=" + _requestedZoneId)) 
                        + "]"));
        }

        /// <summary>
        /// Lower-case alias that delegates to the Equals override, so both names give the same
        /// answer.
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
            // GetType is the runtime type, so an object never equals an instance of a different
            // subclass, even when all fields match.
            if ((base.GetType() != obj.GetType())) {
                return false;
            }
            BaseGetIslandMessageVO other = ((BaseGetIslandMessageVO)(obj));
            if ((_islandId != other._islandId)) {
                return false;
            }
            // Two null lists count as equal. A non-null list is compared to the other's list
            // element by element through ListElementEquals.
            if ((_listOfCachedMaps == null)) {
                if ((other._listOfCachedMaps != null)) {
                    return false;
                }
            }
            else if ((SerializationUtils.ListElementEquals<string>(_listOfCachedMaps, other._listOfCachedMaps) == false)) {
                return false;
            }
            if ((_requestedZoneId != other._requestedZoneId)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hash built from the fields Equals compares, leaving out the lists it compares element
        /// by element, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int result = 17;
                result = 31 * result + _islandId;
                result = 31 * result + _requestedZoneId;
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
        /// Creates the copy through InstantiationUtil and marks it duplicated before copying.
        /// duplicateSubclassValues runs last, so subclass overrides see the base fields already
        /// filled.
        /// </summary>
        public virtual VODynamicType duplicate() {
            GetIslandMessageVO result = ((GetIslandMessageVO)(InstantiationUtil.Instantiate(typeof(GetIslandMessageVO))));
            result.duplicated = true;
            initializeDuplicate(result);
            duplicateValues(result);
            duplicateSubclassValues(result);
            return result;
        }

        /// <summary>
        /// Copies the list into a new Vector, so replacing entries in the copy leaves this object's
        /// list untouched. The string elements themselves are shared, and strings are immutable. A
        /// null list leaves the duplicate's list null.
        /// </summary>
        protected void duplicateValues(GetIslandMessageVO duplicate) {
            duplicate._islandId = _islandId;
            if ((_listOfCachedMaps != null)) {
                int listOfCachedMapsLength = this._listOfCachedMaps.length;
                global::flash.Vector<string> duplicateListOfCachedMaps = new global::flash.Vector<string>(listOfCachedMapsLength);
                for (int listOfCachedMapsIndex = 0; (listOfCachedMapsIndex < listOfCachedMapsLength); listOfCachedMapsIndex = (listOfCachedMapsIndex + 1)) {
                    string cachedMap = this._listOfCachedMaps[listOfCachedMapsIndex];
                    duplicateListOfCachedMaps[listOfCachedMapsIndex] = cachedMap;
                }
                duplicate._listOfCachedMaps = duplicateListOfCachedMaps;
            }
            duplicate._requestedZoneId = _requestedZoneId;
        }

        protected void initializeDuplicate(GetIslandMessageVO duplicate) {
        }

        protected virtual void duplicateSubclassValues(GetIslandMessageVO duplicate) {
        }

        /// <summary>
        /// Always reports GetIslandMessageVO as the serialization type, whatever the runtime type
        /// is.
        /// </summary>
        public virtual global::System.Type serializationType() {
            return typeof(GetIslandMessageVO);
        }

        public virtual global::System.Boolean isDuplicated() {
            return duplicated;
        }
    }
}
