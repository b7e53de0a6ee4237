/*
 * Carries a list of cached map names and moves it over AMF3 as a length followed by each entry.
 * readExternal reads back exactly what writeExternal writes. The setter returns the instance as
 * GetZoneMessageVO so calls can be chained. duplicate builds that concrete type and fills it
 * through initializeDuplicate, duplicateValues and then duplicateSubclassValues. Equality requires
 * the same runtime type and element-by-element equal lists.
 */
namespace com.alvoria.anno.zone {
    using FluorineFx.AMF3;
    using System;
    using com.alvoria.anno.component;
    using com.alvoria.anno.serialization;
    
    
    /// <summary>
    /// The setter and duplicate cast to GetZoneMessageVO, so any other concrete subclass gets an
    /// InvalidCastException from those calls.
    /// </summary>
    public abstract class BaseGetZoneMessageVO : Duplicable, IExternalizable, VODynamicType {

        protected bool duplicated = false;

        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        protected BaseGetZoneMessageVO() {
        }

        private global::flash.Vector<string> _listOfCachedMaps;

        /// <summary>
        /// Null throws ArgumentException, so once the list is set it is never null again. The
        /// caller's Vector is kept by reference. A list that ListElementEquals reports equal leaves
        /// the existing reference in place.
        /// </summary>
        public GetZoneMessageVO setListOfCachedMaps(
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
            return ((GetZoneMessageVO)(this));
        }

        public global::flash.Vector<string> listOfCachedMaps {
            get {
                return _listOfCachedMaps;
            }
            set {
                setListOfCachedMaps(value);
            }
        }

        /// <summary>
        /// Throws if the list was never set, since a new instance starts with a null list. For
        /// ["a", null] it writes int 2, then writeNullableObject's output for each entry, with UTF
        /// "a" only for the entry where that call returns true.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            if ((_listOfCachedMaps == null)) {
                throw new ArgumentException("listOfCachedMaps cannot be null");
            }
            output.writeInt(((_listOfCachedMaps == null) ? 0 : _listOfCachedMaps.length));
            if ((_listOfCachedMaps != null)) {
                foreach (string value in _listOfCachedMaps) {
                    if (writeNullableObject(value, output)) {
                        output.writeUTF(value);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the list with a new Vector of exactly the read length. A length of 0 gives an
        /// empty list, not null.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            int listOfCachedMapsLength = input.readInt();
            // A negative length throws before anything is built, and the previous list remains.
            if ((listOfCachedMapsLength < 0)) {
                throw new ArgumentException("listOfCachedMaps length cannot be negative");
            }
            global::System.Collections.Generic.List<string> readListOfCachedMaps = new global::System.Collections.Generic.List<string>();
            for (int listOfCachedMapsIndex = 0; (listOfCachedMapsIndex < listOfCachedMapsLength); listOfCachedMapsIndex = (listOfCachedMapsIndex + 1)) {
                string listOfCachedMaps = default(string);
                // If readNullableObject returns false, the entry stays null but is still added,
                // which keeps positions aligned with the writer.
                if (readNullableObject(input)) {
                    listOfCachedMaps = input.readUTF();
                }
                readListOfCachedMaps.Add(listOfCachedMaps);
            }
            _listOfCachedMaps = new global::flash.Vector<string>(readListOfCachedMaps.Count);
            for (int listOfCachedMapsIndex = 0; (listOfCachedMapsIndex < readListOfCachedMaps.Count); listOfCachedMapsIndex = (listOfCachedMapsIndex + 1)) {
                _listOfCachedMaps[listOfCachedMapsIndex] = readListOfCachedMaps[listOfCachedMapsIndex];
            }
        }

        public virtual string toString() {
            return (("GetZoneMessageVO [listOfCachedMaps=" + _listOfCachedMaps) 
                        + "]");
        }

        /// <summary>
        /// Lower-case alias that routes to the Equals override.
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
            // The runtime types must match exactly, so instances of different subclasses are never
            // equal.
            if ((base.GetType() != obj.GetType())) {
                return false;
            }
            BaseGetZoneMessageVO other = ((BaseGetZoneMessageVO)(obj));
            // Two null lists are equal. Otherwise equality depends on ListElementEquals comparing
            // element by element.
            if ((_listOfCachedMaps == null)) {
                if ((other._listOfCachedMaps != null)) {
                    return false;
                }
            }
            else if ((SerializationUtils.ListElementEquals<string>(_listOfCachedMaps, other._listOfCachedMaps) == false)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hash follows the runtime type, which Equals also compares; the lists and nested
        /// objects it compares are left out, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode() {
            return GetType().GetHashCode();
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
        /// The copy comes from InstantiationUtil and is flagged as duplicated. Subclass fields are
        /// copied last, through duplicateSubclassValues.
        /// </summary>
        public virtual VODynamicType duplicate() {
            GetZoneMessageVO result = ((GetZoneMessageVO)(InstantiationUtil.Instantiate(typeof(GetZoneMessageVO))));
            result.duplicated = true;
            initializeDuplicate(result);
            duplicateValues(result);
            duplicateSubclassValues(result);
            return result;
        }

        /// <summary>
        /// Builds a new Vector with the same strings, so changing entries in the copy does not
        /// touch the original. A null list leaves the copy's list null.
        /// </summary>
        protected void duplicateValues(GetZoneMessageVO duplicate) {
            if ((_listOfCachedMaps != null)) {
                int listOfCachedMapsLength = this._listOfCachedMaps.length;
                global::flash.Vector<string> duplicateListOfCachedMaps = new global::flash.Vector<string>(listOfCachedMapsLength);
                for (int listOfCachedMapsIndex = 0; (listOfCachedMapsIndex < listOfCachedMapsLength); listOfCachedMapsIndex = (listOfCachedMapsIndex + 1)) {
                    string cachedMap = this._listOfCachedMaps[listOfCachedMapsIndex];
                    duplicateListOfCachedMaps[listOfCachedMapsIndex] = cachedMap;
                }
                duplicate._listOfCachedMaps = duplicateListOfCachedMaps;
            }
        }

        protected void initializeDuplicate(GetZoneMessageVO duplicate) {
        }

        protected virtual void duplicateSubclassValues(GetZoneMessageVO duplicate) {
        }

        /// <summary>
        /// Always reports GetZoneMessageVO, whatever the runtime type is.
        /// </summary>
        public virtual global::System.Type serializationType() {
            return typeof(GetZoneMessageVO);
        }

        public virtual global::System.Boolean isDuplicated() {
            return duplicated;
        }
    }
}
