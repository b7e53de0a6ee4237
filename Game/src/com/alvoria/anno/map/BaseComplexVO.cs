/*
 * Stores a named object with a replacing string and two groups of vectors, active and static,
 * holding part names, x and y coordinates, z depths, plus active animation frames and trigger
 * values. The chainable setters reject null and return the object as ComplexVO. writeExternal and
 * readExternal walk the fields in one fixed order with fixed widths: strings carry a nullable
 * marker, coordinates use 16-bit shorts, and frames and depths use single bytes. Both methods must
 * change together. Equals compares every field, GetHashCode uses only the two strings, and
 * duplicate copies every vector into a new ComplexVO.
 */
using System;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.map {
    public abstract class BaseComplexVO : IExternalizable, Duplicable, VODynamicType {

        /// <summary>
        /// Set to true only on objects created by duplicate(), and read back through isDuplicated.
        /// </summary>
        protected bool duplicated;

        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        /// <summary>
        /// Both strings start as null while every vector starts empty. On a new object,
        /// writeExternal therefore fails at the name check first.
        /// </summary>
        private string _name;
        private string _replacing;

        /// <summary>
        /// Animation frames are stored as int but serialized as one byte each, so only -128..127
        /// survive a write and read.
        /// </summary>
        private flash.Vector<int> _activeAnimFrame = new flash.Vector<int>();

        /// <summary>
        /// Entries may be null. Each entry is serialized with its own nullable marker, so a null
        /// slot comes back as null.
        /// </summary>
        private flash.Vector<string> _activePartList = new flash.Vector<string>();

        /// <summary>
        /// Handled the same way as the part lists: nullable string entries, each with its own
        /// marker in the stream.
        /// </summary>
        private flash.Vector<string> _activeTriggerValues = new flash.Vector<string>();

        /// <summary>
        /// Serialized as 16-bit shorts, so only -32768..32767 survive a write and read unchanged.
        /// </summary>
        private flash.Vector<int> _activeXCoords = new flash.Vector<int>();

        private flash.Vector<int> _activeYCoords = new flash.Vector<int>();

        /// <summary>
        /// Serialized as single bytes, like activeAnimFrame.
        /// </summary>
        private flash.Vector<int> _activeZDepth = new flash.Vector<int>();

        /// <summary>
        /// Static counterpart of _activePartList, encoded the same way. It is written after name
        /// and replacing in the stream.
        /// </summary>
        private flash.Vector<string> _staticPartList = new flash.Vector<string>();

        /// <summary>
        /// Static x coordinates, written as shorts just like the active ones.
        /// </summary>
        private flash.Vector<int> _staticXCoords = new flash.Vector<int>();

        private flash.Vector<int> _staticYCoords = new flash.Vector<int>();

        /// <summary>
        /// Last field in the stream. Its bytes end what writeExternal produces and what
        /// readExternal consumes.
        /// </summary>
        private flash.Vector<int> _staticZDepth = new flash.Vector<int>();

        /// <summary>
        /// The field is replaced only when SerializationUtils.ListElementEquals reports a
        /// difference. Passing an equal vector keeps the old reference, so the caller's vector is
        /// not stored. The cast return allows chaining, e.g. setName("a").setReplacing("b").
        /// </summary>
        public ComplexVO setActiveAnimFrame(flash.Vector<int> _activeAnimFrame) {
            if (_activeAnimFrame == null) {
                throw new System.ArgumentException("activeAnimFrame cannot be null");
            }

            bool shouldSet = false;
            if (this._activeAnimFrame == null) {
                if (_activeAnimFrame != null) {
                    this._activeAnimFrame = _activeAnimFrame;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._activeAnimFrame, _activeAnimFrame)) {
                    this._activeAnimFrame = _activeAnimFrame;
                }
            }
            return (ComplexVO)this;
        }
        /// <summary>
        /// Assigning through the property goes through the setter, so null throws ArgumentException
        /// instead of being stored.
        /// </summary>
        public flash.Vector<int> activeAnimFrame {
            get {
                return _activeAnimFrame;
            }
            set {
                setActiveAnimFrame(value);
            }
        }
        /// <summary>
        /// Same replace-only-on-difference rule. A list containing null entries is accepted; only a
        /// null vector is rejected.
        /// </summary>
        public ComplexVO setActivePartList(flash.Vector<string> _activePartList) {
            if (_activePartList == null) {
                throw new System.ArgumentException("activePartList cannot be null");
            }

            bool shouldSet = false;
            if (this._activePartList == null) {
                if (_activePartList != null) {
                    this._activePartList = _activePartList;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._activePartList, _activePartList)) {
                    this._activePartList = _activePartList;
                }
            }
            return (ComplexVO)this;
        }
        public flash.Vector<string> activePartList {
            get {
                return _activePartList;
            }
            set {
                setActivePartList(value);
            }
        }
        /// <summary>
        /// Follows the same pattern. The stored vector may be the caller's own instance, so later
        /// edits to it also show up here.
        /// </summary>
        public ComplexVO setActiveTriggerValues(flash.Vector<string> _activeTriggerValues) {
            if (_activeTriggerValues == null) {
                throw new System.ArgumentException("activeTriggerValues cannot be null");
            }

            bool shouldSet = false;
            if (this._activeTriggerValues == null) {
                if (_activeTriggerValues != null) {
                    this._activeTriggerValues = _activeTriggerValues;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._activeTriggerValues, _activeTriggerValues)) {
                    this._activeTriggerValues = _activeTriggerValues;
                }
            }
            return (ComplexVO)this;
        }
        public flash.Vector<string> activeTriggerValues {
            get {
                return _activeTriggerValues;
            }
            set {
                setActiveTriggerValues(value);
            }
        }
        /// <summary>
        /// Same rule. Range is not checked here; a value outside the short range is only cut down
        /// when written.
        /// </summary>
        public ComplexVO setActiveXCoords(flash.Vector<int> _activeXCoords) {
            if (_activeXCoords == null) {
                throw new System.ArgumentException("activeXCoords cannot be null");
            }

            bool shouldSet = false;
            if (this._activeXCoords == null) {
                if (_activeXCoords != null) {
                    this._activeXCoords = _activeXCoords;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._activeXCoords, _activeXCoords)) {
                    this._activeXCoords = _activeXCoords;
                }
            }
            return (ComplexVO)this;
        }
        public flash.Vector<int> activeXCoords {
            get {
                return _activeXCoords;
            }
            set {
                setActiveXCoords(value);
            }
        }
        /// <summary>
        /// Same rule as setActiveXCoords, including no range check before serialization.
        /// </summary>
        public ComplexVO setActiveYCoords(flash.Vector<int> _activeYCoords) {
            if (_activeYCoords == null) {
                throw new System.ArgumentException("activeYCoords cannot be null");
            }

            bool shouldSet = false;
            if (this._activeYCoords == null) {
                if (_activeYCoords != null) {
                    this._activeYCoords = _activeYCoords;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._activeYCoords, _activeYCoords)) {
                    this._activeYCoords = _activeYCoords;
                }
            }
            return (ComplexVO)this;
        }
        public flash.Vector<int> activeYCoords {
            get {
                return _activeYCoords;
            }
            set {
                setActiveYCoords(value);
            }
        }
        /// <summary>
        /// Same rule. Values are stored as given; the byte cut happens only in writeExternal.
        /// </summary>
        public ComplexVO setActiveZDepth(flash.Vector<int> _activeZDepth) {
            if (_activeZDepth == null) {
                throw new System.ArgumentException("activeZDepth cannot be null");
            }

            bool shouldSet = false;
            if (this._activeZDepth == null) {
                if (_activeZDepth != null) {
                    this._activeZDepth = _activeZDepth;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._activeZDepth, _activeZDepth)) {
                    this._activeZDepth = _activeZDepth;
                }
            }
            return (ComplexVO)this;
        }
        public flash.Vector<int> activeZDepth {
            get {
                return _activeZDepth;
            }
            set {
                setActiveZDepth(value);
            }
        }
        /// <summary>
        /// Compares with string.Equals, so an equal string keeps the existing reference. Until this
        /// is called, writeExternal throws on _name.
        /// </summary>
        public ComplexVO setName(string _name) {
            if (_name == null) {
                throw new System.ArgumentException("name cannot be null");
            }

            bool shouldSet = false;
            if (this._name == null) {
                if (_name != null) {
                    this._name = _name;
                }
            } else {
                if (shouldSet || !this._name.Equals(_name)) {
                    this._name = _name;
                }
            }
            return (ComplexVO)this;
        }
        public string name {
            get {
                return _name;
            }
            set {
                setName(value);
            }
        }
        /// <summary>
        /// Same pattern as setName. Until both are set, writeExternal cannot succeed.
        /// </summary>
        public ComplexVO setReplacing(string _replacing) {
            if (_replacing == null) {
                throw new System.ArgumentException("replacing cannot be null");
            }

            bool shouldSet = false;
            if (this._replacing == null) {
                if (_replacing != null) {
                    this._replacing = _replacing;
                }
            } else {
                if (shouldSet || !this._replacing.Equals(_replacing)) {
                    this._replacing = _replacing;
                }
            }
            return (ComplexVO)this;
        }
        public string replacing {
            get {
                return _replacing;
            }
            set {
                setReplacing(value);
            }
        }
        /// <summary>
        /// Same replace-only-on-difference rule as the active part list.
        /// </summary>
        public ComplexVO setStaticPartList(flash.Vector<string> _staticPartList) {
            if (_staticPartList == null) {
                throw new System.ArgumentException("staticPartList cannot be null");
            }

            bool shouldSet = false;
            if (this._staticPartList == null) {
                if (_staticPartList != null) {
                    this._staticPartList = _staticPartList;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._staticPartList, _staticPartList)) {
                    this._staticPartList = _staticPartList;
                }
            }
            return (ComplexVO)this;
        }
        public flash.Vector<string> staticPartList {
            get {
                return _staticPartList;
            }
            set {
                setStaticPartList(value);
            }
        }
        /// <summary>
        /// Same rule. Values are cut to 16 bits only when written.
        /// </summary>
        public ComplexVO setStaticXCoords(flash.Vector<int> _staticXCoords) {
            if (_staticXCoords == null) {
                throw new System.ArgumentException("staticXCoords cannot be null");
            }

            bool shouldSet = false;
            if (this._staticXCoords == null) {
                if (_staticXCoords != null) {
                    this._staticXCoords = _staticXCoords;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._staticXCoords, _staticXCoords)) {
                    this._staticXCoords = _staticXCoords;
                }
            }
            return (ComplexVO)this;
        }
        public flash.Vector<int> staticXCoords {
            get {
                return _staticXCoords;
            }
            set {
                setStaticXCoords(value);
            }
        }
        /// <summary>
        /// Same rule as setStaticXCoords.
        /// </summary>
        public ComplexVO setStaticYCoords(flash.Vector<int> _staticYCoords) {
            if (_staticYCoords == null) {
                throw new System.ArgumentException("staticYCoords cannot be null");
            }

            bool shouldSet = false;
            if (this._staticYCoords == null) {
                if (_staticYCoords != null) {
                    this._staticYCoords = _staticYCoords;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._staticYCoords, _staticYCoords)) {
                    this._staticYCoords = _staticYCoords;
                }
            }
            return (ComplexVO)this;
        }
        public flash.Vector<int> staticYCoords {
            get {
                return _staticYCoords;
            }
            set {
                setStaticYCoords(value);
            }
        }
        /// <summary>
        /// Same rule. Values are cut to one byte only when written.
        /// </summary>
        public ComplexVO setStaticZDepth(flash.Vector<int> _staticZDepth) {
            if (_staticZDepth == null) {
                throw new System.ArgumentException("staticZDepth cannot be null");
            }

            bool shouldSet = false;
            if (this._staticZDepth == null) {
                if (_staticZDepth != null) {
                    this._staticZDepth = _staticZDepth;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._staticZDepth, _staticZDepth)) {
                    this._staticZDepth = _staticZDepth;
                }
            }
            return (ComplexVO)this;
        }
        public flash.Vector<int> staticZDepth {
            get {
                return _staticZDepth;
            }
            set {
                setStaticZDepth(value);
            }
        }

        /// <summary>
        /// All twelve null checks run before any byte is written, so a missing field throws and
        /// leaves the output untouched.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            if (_activeAnimFrame == null) {
                throw new System.ArgumentException("activeAnimFrame cannot be null");
            }
            if (_activePartList == null) {
                throw new System.ArgumentException("activePartList cannot be null");
            }
            if (_activeTriggerValues == null) {
                throw new System.ArgumentException("activeTriggerValues cannot be null");
            }
            if (_activeXCoords == null) {
                throw new System.ArgumentException("activeXCoords cannot be null");
            }
            if (_activeYCoords == null) {
                throw new System.ArgumentException("activeYCoords cannot be null");
            }
            if (_activeZDepth == null) {
                throw new System.ArgumentException("activeZDepth cannot be null");
            }
            if (_name == null) {
                throw new System.ArgumentException("name cannot be null");
            }
            if (_replacing == null) {
                throw new System.ArgumentException("replacing cannot be null");
            }
            if (_staticPartList == null) {
                throw new System.ArgumentException("staticPartList cannot be null");
            }
            if (_staticXCoords == null) {
                throw new System.ArgumentException("staticXCoords cannot be null");
            }
            if (_staticYCoords == null) {
                throw new System.ArgumentException("staticYCoords cannot be null");
            }
            if (_staticZDepth == null) {
                throw new System.ArgumentException("staticZDepth cannot be null");
            }

            // Each vector is written as a 32-bit count followed by its elements. Example:
            // activeAnimFrame [1, 2] produces int 2, byte 1, byte 2, which is six bytes in all.
            output.writeInt(_activeAnimFrame == null ? 0 : _activeAnimFrame.length);
            if (_activeAnimFrame != null) {
                foreach (var item in _activeAnimFrame) {

                    // The byte cast keeps the low 8 bits. -3 becomes 253 and reads back as -3, but
                    // 300 becomes 44.
                    output.writeByte((byte)item);
                }
            }

            output.writeInt(_activePartList == null ? 0 : _activePartList.length);
            if (_activePartList != null) {
                foreach (var item in _activePartList) {

                    // writeNullableObject's result decides whether the string follows. For a null
                    // entry only the marker is written.
                    if (writeNullableObject(item, output)) {
                        output.writeUTF(item);
                    }
                }
            }

            output.writeInt(_activeTriggerValues == null ? 0 : _activeTriggerValues.length);
            if (_activeTriggerValues != null) {
                foreach (var item in _activeTriggerValues) {

                    if (writeNullableObject(item, output)) {
                        output.writeUTF(item);
                    }
                }
            }

            output.writeInt(_activeXCoords == null ? 0 : _activeXCoords.length);
            if (_activeXCoords != null) {
                foreach (var item in _activeXCoords) {

                    // The short cast keeps the low 16 bits. -5 round-trips, but 70000 is written
                    // as 4464.
                    output.writeShort((short)item);
                }
            }

            output.writeInt(_activeYCoords == null ? 0 : _activeYCoords.length);
            if (_activeYCoords != null) {
                foreach (var item in _activeYCoords) {

                    output.writeShort((short)item);
                }
            }

            // Depths use the same one-byte encoding as animation frames.
            output.writeInt(_activeZDepth == null ? 0 : _activeZDepth.length);
            if (_activeZDepth != null) {
                foreach (var item in _activeZDepth) {

                    output.writeByte((byte)item);
                }
            }

            // The two strings sit between the active and static groups. readExternal reads them at
            // exactly this point.
            output.writeUTF(_name);

            output.writeUTF(_replacing);

            // The static group repeats the active encodings, except that it has no animation
            // frames and no trigger values.
            output.writeInt(_staticPartList == null ? 0 : _staticPartList.length);
            if (_staticPartList != null) {
                foreach (var item in _staticPartList) {

                    if (writeNullableObject(item, output)) {
                        output.writeUTF(item);
                    }
                }
            }

            output.writeInt(_staticXCoords == null ? 0 : _staticXCoords.length);
            if (_staticXCoords != null) {
                foreach (var item in _staticXCoords) {

                    // Same 16-bit cut as the active coordinates.
                    output.writeShort((short)item);
                }
            }

            output.writeInt(_staticYCoords == null ? 0 : _staticYCoords.length);
            if (_staticYCoords != null) {
                foreach (var item in _staticYCoords) {

                    output.writeShort((short)item);
                }
            }

            output.writeInt(_staticZDepth == null ? 0 : _staticZDepth.length);
            if (_staticZDepth != null) {
                foreach (var item in _staticZDepth) {

                    // Same one-byte cut as activeZDepth. This is the last data written.
                    output.writeByte((byte)item);
                }
            }
        }

        /// <summary>
        /// Every vector is rebuilt from its count instead of merging into the old one, so reading
        /// fully overwrites all twelve fields in write order.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            int _length_activeAnimFrame = input.readInt();
            _activeAnimFrame = new flash.Vector<int>(_length_activeAnimFrame);
            for (int i = 0; i < _length_activeAnimFrame; ++i) {
                int value = default(int);
                // The & 0xff step gives 0..255, and the sbyte cast maps 128..255 to -128..-1. For
                // example, byte 253 becomes -3.
                value = (sbyte)(input.readByte() & 0xff);
                _activeAnimFrame[i] = value;
            }

            int _length_activePartList = input.readInt();
            _activePartList = new flash.Vector<string>(_length_activePartList);
            for (int i = 0; i < _length_activePartList; ++i) {
                string value = null;
                // When the marker says null, no string is read and the slot stays null.
                if (readNullableObject(input)) {
                    value = input.readUTF();
                }
                _activePartList[i] = value;
            }

            int _length_activeTriggerValues = input.readInt();
            _activeTriggerValues = new flash.Vector<string>(_length_activeTriggerValues);
            for (int i = 0; i < _length_activeTriggerValues; ++i) {
                string value = null;
                if (readNullableObject(input)) {
                    value = input.readUTF();
                }
                _activeTriggerValues[i] = value;
            }

            int _length_activeXCoords = input.readInt();
            _activeXCoords = new flash.Vector<int>(_length_activeXCoords);
            for (int i = 0; i < _length_activeXCoords; ++i) {
                int value = default(int);
                // The signed short is widened into the int, keeping its sign: a stored -5 reads
                // back as -5.
                value = input.readShort();
                _activeXCoords[i] = value;
            }

            int _length_activeYCoords = input.readInt();
            _activeYCoords = new flash.Vector<int>(_length_activeYCoords);
            for (int i = 0; i < _length_activeYCoords; ++i) {
                int value = default(int);
                value = input.readShort();
                _activeYCoords[i] = value;
            }

            int _length_activeZDepth = input.readInt();
            _activeZDepth = new flash.Vector<int>(_length_activeZDepth);
            for (int i = 0; i < _length_activeZDepth; ++i) {
                int value = default(int);
                // Decoded the same way as animation frames, so depths come back in -128..127.
                value = (sbyte)(input.readByte() & 0xff);
                _activeZDepth[i] = value;
            }

            // Read between the active and static groups to match the write order. Moving either
            // string here or in writeExternal alone shifts every later read.
            _name = input.readUTF();

            _replacing = input.readUTF();

            // Static part names use the same null-marker decoding as the active lists.
            int _length_staticPartList = input.readInt();
            _staticPartList = new flash.Vector<string>(_length_staticPartList);
            for (int i = 0; i < _length_staticPartList; ++i) {
                string value = null;
                if (readNullableObject(input)) {
                    value = input.readUTF();
                }
                _staticPartList[i] = value;
            }

            int _length_staticXCoords = input.readInt();
            _staticXCoords = new flash.Vector<int>(_length_staticXCoords);
            for (int i = 0; i < _length_staticXCoords; ++i) {
                int value = default(int);
                // Same signed-short widening as the active coordinates.
                value = input.readShort();
                _staticXCoords[i] = value;
            }

            int _length_staticYCoords = input.readInt();
            _staticYCoords = new flash.Vector<int>(_length_staticYCoords);
            for (int i = 0; i < _length_staticYCoords; ++i) {
                int value = default(int);
                value = input.readShort();
                _staticYCoords[i] = value;
            }

            int _length_staticZDepth = input.readInt();
            _staticZDepth = new flash.Vector<int>(_length_staticZDepth);
            for (int i = 0; i < _length_staticZDepth; ++i) {
                int value = default(int);
                // Last read. It consumes the final bytes written by writeExternal.
                value = (sbyte)(input.readByte() & 0xff);
                _staticZDepth[i] = value;
            }
        }

        public virtual string toString() {
            return "ComplexVO" + " [activeAnimFrame=" + _activeAnimFrame + ", activePartList=" + _activePartList + ", activeTriggerValues=" + _activeTriggerValues + ", activeXCoords=" + _activeXCoords + ", activeYCoords=" + _activeYCoords + ", activeZDepth=" + _activeZDepth + ", name=" + _name + ", replacing=" + _replacing + ", staticPartList=" + _staticPartList + ", staticXCoords=" + _staticXCoords + ", staticYCoords=" + _staticYCoords + ", staticZDepth=" + _staticZDepth + "]";
        }

        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        /// <summary>
        /// Requires the exact same runtime type, then checks the fields in order and returns false
        /// at the first mismatch. Vectors are compared with ListElementEquals and strings with
        /// string.Equals.
        /// </summary>
        public override bool Equals(object obj) {
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            if (this.GetType() != obj.GetType()) {
                return false;
            }
            var other = (BaseComplexVO) obj;
            // A null vector matches only another null vector.
            if (_activeAnimFrame == null) {
                if (other._activeAnimFrame != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_activeAnimFrame, other._activeAnimFrame)) {
                return false;
            }

            if (_activePartList == null) {
                if (other._activePartList != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_activePartList, other._activePartList)) {
                return false;
            }

            if (_activeTriggerValues == null) {
                if (other._activeTriggerValues != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_activeTriggerValues, other._activeTriggerValues)) {
                return false;
            }

            if (_activeXCoords == null) {
                if (other._activeXCoords != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_activeXCoords, other._activeXCoords)) {
                return false;
            }

            if (_activeYCoords == null) {
                if (other._activeYCoords != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_activeYCoords, other._activeYCoords)) {
                return false;
            }

            if (_activeZDepth == null) {
                if (other._activeZDepth != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_activeZDepth, other._activeZDepth)) {
                return false;
            }

            // The strings are compared after all the active vectors and before the static ones.
            // The order affects only which check fails first, not the result.
            if (_name == null) {
                if (other._name != null) {
                    return false;
                }
            } else if (!_name.Equals(other._name)) {
                return false;
            }

            if (_replacing == null) {
                if (other._replacing != null) {
                    return false;
                }
            } else if (!_replacing.Equals(other._replacing)) {
                return false;
            }

            if (_staticPartList == null) {
                if (other._staticPartList != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_staticPartList, other._staticPartList)) {
                return false;
            }

            if (_staticXCoords == null) {
                if (other._staticXCoords != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_staticXCoords, other._staticXCoords)) {
                return false;
            }

            if (_staticYCoords == null) {
                if (other._staticYCoords != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_staticYCoords, other._staticYCoords)) {
                return false;
            }

            if (_staticZDepth == null) {
                if (other._staticZDepth != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_staticZDepth, other._staticZDepth)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Combines only name and replacing, starting at 17 and multiplying by 31. With both null
        /// the result is 17*31*31 = 16337. Equal objects share both strings, so they hash alike,
        /// and unchecked lets the arithmetic wrap instead of throwing.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int hash = 17;
                hash = hash * 31 + (_name == null ? 0 : _name.GetHashCode());
                hash = hash * 31 + (_replacing == null ? 0 : _replacing.GetHashCode());
                return hash;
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
        /// The flag is set before the hooks run, then initializeDuplicate, then the base fields,
        /// then the virtual subclass hook, which sees the base values already copied.
        /// </summary>
        public virtual VODynamicType duplicate() {
            ComplexVO __result = (ComplexVO) InstantiationUtil.Instantiate(typeof(ComplexVO));
            __result.duplicated = true;
            initializeDuplicate(__result);
            duplicateValues(__result);
            duplicateSubclassValues(__result);
            return __result;
        }

        /// <summary>
        /// Each non-null vector is copied into a new vector, so edits to the duplicate's vectors
        /// leave the original alone. Ints are copied by value and strings by reference, which is
        /// harmless because .NET strings are immutable.
        /// </summary>
        protected void duplicateValues(ComplexVO duplicate) {
            if (this._activeAnimFrame != null) {
                int _length__activeAnimFrame = this._activeAnimFrame.length;
                flash.Vector<int> __activeAnimFrame = new flash.Vector<int>(_length__activeAnimFrame);
                for (int i = 0; i < _length__activeAnimFrame; i++) {
                    int _item__activeAnimFrame = this._activeAnimFrame[i];
                    __activeAnimFrame[i] = _item__activeAnimFrame;
                }
                duplicate._activeAnimFrame = __activeAnimFrame;
            }

            if (this._activePartList != null) {
                int _length__activePartList = this._activePartList.length;
                flash.Vector<string> __activePartList = new flash.Vector<string>(_length__activePartList);
                for (int i = 0; i < _length__activePartList; i++) {
                    string _item__activePartList = this._activePartList[i];
                    __activePartList[i] = _item__activePartList;
                }
                duplicate._activePartList = __activePartList;
            }

            if (this._activeTriggerValues != null) {
                int _length__activeTriggerValues = this._activeTriggerValues.length;
                flash.Vector<string> __activeTriggerValues = new flash.Vector<string>(_length__activeTriggerValues);
                for (int i = 0; i < _length__activeTriggerValues; i++) {
                    string _item__activeTriggerValues = this._activeTriggerValues[i];
                    __activeTriggerValues[i] = _item__activeTriggerValues;
                }
                duplicate._activeTriggerValues = __activeTriggerValues;
            }

            if (this._activeXCoords != null) {
                int _length__activeXCoords = this._activeXCoords.length;
                flash.Vector<int> __activeXCoords = new flash.Vector<int>(_length__activeXCoords);
                for (int i = 0; i < _length__activeXCoords; i++) {
                    int _item__activeXCoords = this._activeXCoords[i];
                    __activeXCoords[i] = _item__activeXCoords;
                }
                duplicate._activeXCoords = __activeXCoords;
            }

            if (this._activeYCoords != null) {
                int _length__activeYCoords = this._activeYCoords.length;
                flash.Vector<int> __activeYCoords = new flash.Vector<int>(_length__activeYCoords);
                for (int i = 0; i < _length__activeYCoords; i++) {
                    int _item__activeYCoords = this._activeYCoords[i];
                    __activeYCoords[i] = _item__activeYCoords;
                }
                duplicate._activeYCoords = __activeYCoords;
            }

            if (this._activeZDepth != null) {
                int _length__activeZDepth = this._activeZDepth.length;
                flash.Vector<int> __activeZDepth = new flash.Vector<int>(_length__activeZDepth);
                for (int i = 0; i < _length__activeZDepth; i++) {
                    int _item__activeZDepth = this._activeZDepth[i];
                    __activeZDepth[i] = _item__activeZDepth;
                }
                duplicate._activeZDepth = __activeZDepth;
            }

            // Strings are assigned directly. A null source string stays null in the duplicate.
            duplicate._name = this._name;

            duplicate._replacing = this._replacing;

            if (this._staticPartList != null) {
                int _length__staticPartList = this._staticPartList.length;
                flash.Vector<string> __staticPartList = new flash.Vector<string>(_length__staticPartList);
                for (int i = 0; i < _length__staticPartList; i++) {
                    string _item__staticPartList = this._staticPartList[i];
                    __staticPartList[i] = _item__staticPartList;
                }
                duplicate._staticPartList = __staticPartList;
            }

            if (this._staticXCoords != null) {
                int _length__staticXCoords = this._staticXCoords.length;
                flash.Vector<int> __staticXCoords = new flash.Vector<int>(_length__staticXCoords);
                for (int i = 0; i < _length__staticXCoords; i++) {
                    int _item__staticXCoords = this._staticXCoords[i];
                    __staticXCoords[i] = _item__staticXCoords;
                }
                duplicate._staticXCoords = __staticXCoords;
            }

            if (this._staticYCoords != null) {
                int _length__staticYCoords = this._staticYCoords.length;
                flash.Vector<int> __staticYCoords = new flash.Vector<int>(_length__staticYCoords);
                for (int i = 0; i < _length__staticYCoords; i++) {
                    int _item__staticYCoords = this._staticYCoords[i];
                    __staticYCoords[i] = _item__staticYCoords;
                }
                duplicate._staticYCoords = __staticYCoords;
            }

            // A null source vector skips its copy, leaving the duplicate's own initial empty
            // vector.
            if (this._staticZDepth != null) {
                int _length__staticZDepth = this._staticZDepth.length;
                flash.Vector<int> __staticZDepth = new flash.Vector<int>(_length__staticZDepth);
                for (int i = 0; i < _length__staticZDepth; i++) {
                    int _item__staticZDepth = this._staticZDepth[i];
                    __staticZDepth[i] = _item__staticZDepth;
                }
                duplicate._staticZDepth = __staticZDepth;
            }
        }

        /// <summary>
        /// Not virtual, so duplicate always calls this empty version, even when a subclass declares
        /// a method with the same name.
        /// </summary>
        protected void initializeDuplicate(ComplexVO duplicate) {
        }

        /// <summary>
        /// Virtual hook called last by duplicate, where subclasses copy the fields this class does
        /// not know.
        /// </summary>
        protected virtual void duplicateSubclassValues(ComplexVO duplicate) {
        }

        /// <summary>
        /// Reports ComplexVO for this class and for every subclass that does not override it.
        /// </summary>
        public virtual Type serializationType() {
            return typeof(ComplexVO);
        }

        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
