/*
 * Holds a scoring-table request of five values and carries them over AMF3 as five 32-bit ints: a
 * view filter, a maximum entry count, a position type, a table and a start position. Callers fill
 * it through chaining set methods or the matching properties, which reject null for the three
 * object-typed values. writeExternal checks those three again before writing, and readExternal
 * reads the ints back in the same order and maps each ordinal to its value. Equals and GetHashCode
 * use the same five fields. duplicate builds a new GetScoringMessageVO, flags it as a copy and
 * copies the fields across before a subclass hook runs.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.scoring {
    public abstract class BaseGetScoringMessageVO : IExternalizable, Duplicable, VODynamicType {
        /// <summary>
        /// Set to true only on instances built by duplicate, and isDuplicated reports it.
        /// </summary>
        protected bool duplicated = false;

        private ScoringViewFilterType _filter;
        private int _maxEntries;
        private ScoringPositionType _positionType;
        private ScoringTable _scoringTable;
        private int _startPos;

        protected BaseGetScoringMessageVO() {
        }

        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }
        
        /// <summary>
        /// Throws ArgumentException on null. Otherwise the field ends up holding a value Equals to
        /// the argument: it stores the argument when the field is empty or differs, and keeps the
        /// old reference when they are equal. Returns this object typed as GetScoringMessageVO so
        /// calls can chain, as in setFilter(f).setStartPos(0).
        /// </summary>
        public GetScoringMessageVO setFilter(ScoringViewFilterType _filter) {
            if(_filter == null) {
                throw new System.ArgumentException("filter cannot be null");
            }
            var modified = false;
            if(this._filter == null) {
                if(_filter != null) {
                    this._filter = _filter;
                }
            } else if(modified || !this._filter.Equals(_filter)) {
                this._filter = _filter;
            }
            return (GetScoringMessageVO)this;
        }
        
        /// <summary>
        /// Assigning through the property goes through setFilter, so assigning null throws as well.
        /// </summary>
        public ScoringViewFilterType filter {
            get {
                return _filter;
            }
            set {
                setFilter(value);
            }
        }
        
        /// <summary>
        /// There is no range check, so any int is stored, including zero or a negative number. The
        /// comparison only skips rewriting the same value.
        /// </summary>
        public GetScoringMessageVO setMaxEntries(int _maxEntries) {
            var modified = false;
            if(this._maxEntries != _maxEntries) {
                this._maxEntries = _maxEntries;
            }
            return (GetScoringMessageVO)this;
        }
        
        public int maxEntries {
            get {
                return _maxEntries;
            }
            set {
                setMaxEntries(value);
            }
        }
        
        /// <summary>
        /// Follows the same rules as setFilter: null throws ArgumentException, and any other
        /// argument ends up stored.
        /// </summary>
        public GetScoringMessageVO setPositionType(ScoringPositionType _positionType) {
            if(_positionType == null) {
                throw new System.ArgumentException("positionType cannot be null");
            }
            var modified = false;
            if(this._positionType == null) {
                if(_positionType != null) {
                    this._positionType = _positionType;
                }
            } else if(modified || !this._positionType.Equals(_positionType)) {
                this._positionType = _positionType;
            }
            return (GetScoringMessageVO)this;
        }
        
        public ScoringPositionType positionType {
            get {
                return _positionType;
            }
            set {
                setPositionType(value);
            }
        }
        
        /// <summary>
        /// Null throws ArgumentException, the same way as the other object-typed setters. The
        /// property setter below routes here, so it rejects null too.
        /// </summary>
        public GetScoringMessageVO setScoringTable(ScoringTable _scoringTable) {
            if(_scoringTable == null) {
                throw new System.ArgumentException("scoringTable cannot be null");
            }
            var modified = false;
            if(this._scoringTable == null) {
                if(_scoringTable != null) {
                    this._scoringTable = _scoringTable;
                }
            } else if(modified || !this._scoringTable.Equals(_scoringTable)) {
                this._scoringTable = _scoringTable;
            }
            return (GetScoringMessageVO)this;
        }
        
        public ScoringTable scoringTable {
            get {
                return _scoringTable;
            }
            set {
                setScoringTable(value);
            }
        }
        
        /// <summary>
        /// Like setMaxEntries, it stores any int with no range check.
        /// </summary>
        public GetScoringMessageVO setStartPos(int _startPos) {
            var modified = false;
            if(this._startPos != _startPos) {
                this._startPos = _startPos;
            }
            return (GetScoringMessageVO)this;
        }
        
        public int startPos {
            get {
                return _startPos;
            }
            set {
                setStartPos(value);
            }
        }
        
        /// <summary>
        /// Checks all three object-typed fields before writing, so nothing reaches the output when
        /// one is missing. On a fresh instance they are null, so each must be set first. The wire
        /// layout is five ints in this fixed order, and readExternal mirrors it.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            if(_filter == null) {
                throw new System.ArgumentException("filter cannot be null");
            }
            if(_positionType == null) {
                throw new System.ArgumentException("positionType cannot be null");
            }
            if(_scoringTable == null) {
                throw new System.ArgumentException("scoringTable cannot be null");
            }
            // Object values travel as their ordinals only; for example, ScoringPositionType.START
            // is written as the int 1.
            output.writeInt(_filter.ordinal);
            output.writeInt(_maxEntries);
            output.writeInt(_positionType.ordinal);
            output.writeInt(_scoringTable.ordinal);
            output.writeInt(_startPos);
        }
        
        /// <summary>
        /// Reads the ints in the same order writeExternal wrote them, and swapping any two would
        /// mix up the fields. ScoringPositionType.byOrdinal throws ArgumentException for any
        /// ordinal other than 0 or 1. A bad value therefore stops the read part way, with the
        /// fields read before it already assigned.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            _filter = ScoringViewFilterType.byOrdinal(input.readInt());
            _maxEntries = input.readInt();
            _positionType = ScoringPositionType.byOrdinal(input.readInt());
            _scoringTable = ScoringTable.byOrdinal(input.readInt());
            _startPos = input.readInt();
        }
        
        public virtual string toString() {
            return "GetScoringMessageVO [filter=" + _filter + ", maxEntries=" + _maxEntries + ", positionType=" + _positionType + ", scoringTable=" + _scoringTable + ", startPos=" + _startPos + "]";
        }
        
        /// <summary>
        /// Lower-case alias that forwards to the Equals override below.
        /// </summary>
        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        
        public override bool Equals(object obj) {
            if(this == obj) {
                return true;
            }
            if(obj == null) {
                return false;
            }
            // Comparing exact runtime types means an instance of one subclass never equals an
            // instance of another, even when all five fields match.
            if(GetType() != obj.GetType()) {
                return false;
            }

            BaseGetScoringMessageVO other = (BaseGetScoringMessageVO)obj;
            // Each object field is compared null-safely: two nulls count as equal, one null
            // against a value does not.
            if(_filter == null) {
                if(other._filter != null) {
                    return false;
                }
            } else if(!_filter.Equals(other._filter)) {
                return false;
            }
            if(_maxEntries != other._maxEntries) {
                return false;
            }
            if(_positionType == null) {
                if(other._positionType != null) {
                    return false;
                }
            } else if(!_positionType.Equals(other._positionType)) {
                return false;
            }
            if(_scoringTable == null) {
                if(other._scoringTable != null) {
                    return false;
                }
            } else if(!_scoringTable.Equals(other._scoringTable)) {
                return false;
            }
            if(_startPos != other._startPos) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode() {
            // unchecked lets the multiply-by-31 chain wrap around on overflow instead of throwing
            // OverflowException.
            unchecked {
                int result = 17;
                result = 31 * result + (_filter == null ? 0 : _filter.GetHashCode());
                result = 31 * result + _maxEntries;
                result = 31 * result + (_positionType == null ? 0 : _positionType.GetHashCode());
                result = 31 * result + (_scoringTable == null ? 0 : _scoringTable.GetHashCode());
                result = 31 * result + _startPos;
                return result;
            }
        }
        
        /// <summary>
        /// These protected helpers forward to SerializationUtils for subclasses that serialize
        /// extra nullable or dynamic members.
        /// </summary>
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
        /// Creates a GetScoringMessageVO whatever the runtime type of this object, and marks it as
        /// a copy before any values are filled in. The steps run in order: initializeDuplicate,
        /// then the five base fields, then duplicateSubclassValues, so a subclass override sees the
        /// base fields already set.
        /// </summary>
        public virtual VODynamicType duplicate() {
            GetScoringMessageVO duplicate = (GetScoringMessageVO)InstantiationUtil.Instantiate(typeof(GetScoringMessageVO));
            duplicate.duplicated = true;
        
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }
        
        /// <summary>
        /// Assigns the fields directly and bypasses the null-checking setters, so a source with
        /// unset values yields a duplicate with the same nulls. The object-typed fields end up
        /// referring to the same instances as the source.
        /// </summary>
        protected void duplicateValues(GetScoringMessageVO duplicate) {
            duplicate._filter = _filter;
            duplicate._maxEntries = _maxEntries;
            duplicate._positionType = _positionType;
            duplicate._scoringTable = _scoringTable;
            duplicate._startPos = _startPos;
        }
        
        protected void initializeDuplicate(GetScoringMessageVO duplicate) {
        }
        
        /// <summary>
        /// Empty hook that a subclass overrides to copy its own extra fields onto the duplicate.
        /// </summary>
        protected virtual void duplicateSubclassValues(GetScoringMessageVO duplicate) {
        }
        
        /// <summary>
        /// Reports GetScoringMessageVO rather than the runtime type, which matches the type that
        /// duplicate creates.
        /// </summary>
        public virtual System.Type serializationType() {
            return typeof(GetScoringMessageVO);
        }
        
        public virtual bool isDuplicated() {
            return duplicated;
        }
    
    }
}
