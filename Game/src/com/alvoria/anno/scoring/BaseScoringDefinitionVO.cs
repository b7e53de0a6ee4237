/*
 * Holds one leaderboard definition as a set of flags, strings, value-type references and a list of
 * view filters, and moves it to and from an AMF3 byte stream in a fixed field order. Chainable
 * setters reject null for required references and return the instance cast to ScoringDefinitionVO,
 * while the matching properties route through those setters. writeExternal refuses to emit a
 * record until every required reference is set, and readExternal must consume the fields in the
 * same order. Equals and GetHashCode cover the same fields. duplicate() builds a flagged copy,
 * giving it its own filter list but sharing the values inside it.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.scoring {
    /// <summary>
    /// Base for a leaderboard definition; the concrete type is always ScoringDefinitionVO, which
    /// the setters and duplicate() cast to.
    /// </summary>
    public abstract class BaseScoringDefinitionVO : IExternalizable, Duplicable, VODynamicType {
        /// <summary>
        /// False on instances built normally; duplicate() sets it to true on the copy it returns
        /// and leaves the source's flag as it was, and isDuplicated reports it.
        /// </summary>
        protected bool duplicated = false;

        /// <summary>
        /// Booleans and ints start as false and 0. Every reference field except _filter starts
        /// null, so writeExternal throws until each required one has been set through its setter or
        /// by readExternal.
        /// </summary>
        private bool _active;
        private ScoringTable _aggregatedScoringTable;
        private string _category;
        private bool _cheatingAllowed;
        private bool _defaultScoring;
        private ScoringSortType _defaultSort;
        /// <summary>
        /// Starts as an empty vector, so a definition that never calls setFilter still passes
        /// writeExternal's filter check and writes a count of 0.
        /// </summary>
        private flash.Vector<ScoringViewFilterType> _filter = new flash.Vector<ScoringViewFilterType>();
        private string _icon;
        private ScoringIdType _idType;
        private string _loca;
        private int _maxEntries;
        private ScoringTable _scoringTable;
        private ScoringValueModifier _valueModifier;
        private ScoringValueType _valueType;
        private bool _visibleOnClient;

        protected BaseScoringDefinitionVO() {
        }

        /// <summary>
        /// Exposes the shared SerializationFactory instance to subclasses; it is fetched on each
        /// access rather than stored per instance.
        /// </summary>
        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }
        
        /// <summary>
        /// Boolean and int setters store the value directly and return this cast to
        /// ScoringDefinitionVO, so calls chain, for example
        /// setActive(true).setMaxEntries(10).setVisibleOnClient(false).
        /// </summary>
        public ScoringDefinitionVO setActive(bool _active) {
            var modified = false;
            if(this._active != _active) {
                this._active = _active;
            }
            return (ScoringDefinitionVO)this;
        }
        
        /// <summary>
        /// Assigning through a property calls the set method, so property syntax and chained calls
        /// apply the same checks.
        /// </summary>
        public bool active {
            get {
                return _active;
            }
            set {
                setActive(value);
            }
        }
        
        /// <summary>
        /// Unlike the other reference setters, null is allowed, but it only clears an already set
        /// table; on an unset field null is ignored.
        /// </summary>
        public ScoringDefinitionVO setAggregatedScoringTable(ScoringTable _aggregatedScoringTable) {
            var modified = false;
            if(this._aggregatedScoringTable == null) {
                if(_aggregatedScoringTable != null) {
                    this._aggregatedScoringTable = _aggregatedScoringTable;
                }
            } else if(modified || !this._aggregatedScoringTable.Equals(_aggregatedScoringTable)) {
                this._aggregatedScoringTable = _aggregatedScoringTable;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public ScoringTable aggregatedScoringTable {
            get {
                return _aggregatedScoringTable;
            }
            set {
                setAggregatedScoringTable(value);
            }
        }
        
        /// <summary>
        /// Null is rejected, so the null branch only runs on first assignment; an equal string
        /// leaves the field unchanged.
        /// </summary>
        public ScoringDefinitionVO setCategory(string _category) {
            if(_category == null) {
                throw new System.ArgumentException("category cannot be null");
            }
            var modified = false;
            // Whichever branch runs, a call that passes the null check leaves the field equal to
            // the argument. string.Equals compares ordinally and case-sensitively, so "Daily" and
            // "daily" count as different values.
            if(this._category == null) {
                if(_category != null) {
                    this._category = _category;
                }
            } else if(modified || !this._category.Equals(_category)) {
                this._category = _category;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public string category {
            get {
                return _category;
            }
            set {
                setCategory(value);
            }
        }
        
        public ScoringDefinitionVO setCheatingAllowed(bool _cheatingAllowed) {
            var modified = false;
            if(this._cheatingAllowed != _cheatingAllowed) {
                this._cheatingAllowed = _cheatingAllowed;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public bool cheatingAllowed {
            get {
                return _cheatingAllowed;
            }
            set {
                setCheatingAllowed(value);
            }
        }
        
        public ScoringDefinitionVO setDefaultScoring(bool _defaultScoring) {
            var modified = false;
            if(this._defaultScoring != _defaultScoring) {
                this._defaultScoring = _defaultScoring;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public bool defaultScoring {
            get {
                return _defaultScoring;
            }
            set {
                setDefaultScoring(value);
            }
        }
        
        /// <summary>
        /// A null argument throws before anything is touched, so the previous sort value stays in
        /// place. Any other value ends up stored.
        /// </summary>
        public ScoringDefinitionVO setDefaultSort(ScoringSortType _defaultSort) {
            if(_defaultSort == null) {
                throw new System.ArgumentException("defaultSort cannot be null");
            }
            var modified = false;
            if(this._defaultSort == null) {
                if(_defaultSort != null) {
                    this._defaultSort = _defaultSort;
                }
            } else if(modified || !this._defaultSort.Equals(_defaultSort)) {
                this._defaultSort = _defaultSort;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public ScoringSortType defaultSort {
            get {
                return _defaultSort;
            }
            set {
                setDefaultSort(value);
            }
        }
        
        /// <summary>
        /// The list is compared element by element and, when different, the caller's instance is
        /// stored rather than copied, so later edits by the caller show through.
        /// </summary>
        public ScoringDefinitionVO setFilter(flash.Vector<ScoringViewFilterType> _filter) {
            // A rejected null leaves the current list untouched, which keeps _filter non-null
            // through this setter. An empty vector is accepted and later writes as a count of 0.
            if(_filter == null) {
                throw new System.ArgumentException("filter cannot be null");
            }
            var modified = false;
            if(this._filter == null) {
                if(_filter != null) {
                    this._filter = _filter;
                }
            } else if(modified || !SerializationUtils.ListElementEquals<ScoringViewFilterType>(this._filter, _filter)) {
                this._filter = _filter;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public flash.Vector<ScoringViewFilterType> filter {
            get {
                return _filter;
            }
            set {
                setFilter(value);
            }
        }
        
        /// <summary>
        /// Any non-null string is accepted; no length or content check is made here or in
        /// writeExternal.
        /// </summary>
        public ScoringDefinitionVO setIcon(string _icon) {
            if(_icon == null) {
                throw new System.ArgumentException("icon cannot be null");
            }
            var modified = false;
            if(this._icon == null) {
                if(_icon != null) {
                    this._icon = _icon;
                }
            } else if(modified || !this._icon.Equals(_icon)) {
                this._icon = _icon;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public string icon {
            get {
                return _icon;
            }
            set {
                setIcon(value);
            }
        }
        
        public ScoringDefinitionVO setIdType(ScoringIdType _idType) {
            if(_idType == null) {
                throw new System.ArgumentException("idType cannot be null");
            }
            var modified = false;
            if(this._idType == null) {
                if(_idType != null) {
                    this._idType = _idType;
                }
            } else if(modified || !this._idType.Equals(_idType)) {
                this._idType = _idType;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public ScoringIdType idType {
            get {
                return _idType;
            }
            set {
                setIdType(value);
            }
        }
        
        public ScoringDefinitionVO setLoca(string _loca) {
            if(_loca == null) {
                throw new System.ArgumentException("loca cannot be null");
            }
            var modified = false;
            if(this._loca == null) {
                if(_loca != null) {
                    this._loca = _loca;
                }
            } else if(modified || !this._loca.Equals(_loca)) {
                this._loca = _loca;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public string loca {
            get {
                return _loca;
            }
            set {
                setLoca(value);
            }
        }
        
        /// <summary>
        /// Any int is stored, including zero and negatives, and writeExternal writes it unchanged.
        /// </summary>
        public ScoringDefinitionVO setMaxEntries(int _maxEntries) {
            var modified = false;
            if(this._maxEntries != _maxEntries) {
                this._maxEntries = _maxEntries;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public int maxEntries {
            get {
                return _maxEntries;
            }
            set {
                setMaxEntries(value);
            }
        }
        
        public ScoringDefinitionVO setScoringTable(ScoringTable _scoringTable) {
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
            return (ScoringDefinitionVO)this;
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
        /// Same pattern as the other required references: only null is refused, and after a
        /// successful call the field equals the argument.
        /// </summary>
        public ScoringDefinitionVO setValueModifier(ScoringValueModifier _valueModifier) {
            if(_valueModifier == null) {
                throw new System.ArgumentException("valueModifier cannot be null");
            }
            var modified = false;
            if(this._valueModifier == null) {
                if(_valueModifier != null) {
                    this._valueModifier = _valueModifier;
                }
            } else if(modified || !this._valueModifier.Equals(_valueModifier)) {
                this._valueModifier = _valueModifier;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public ScoringValueModifier valueModifier {
            get {
                return _valueModifier;
            }
            set {
                setValueModifier(value);
            }
        }
        
        public ScoringDefinitionVO setValueType(ScoringValueType _valueType) {
            if(_valueType == null) {
                throw new System.ArgumentException("valueType cannot be null");
            }
            var modified = false;
            if(this._valueType == null) {
                if(_valueType != null) {
                    this._valueType = _valueType;
                }
            } else if(modified || !this._valueType.Equals(_valueType)) {
                this._valueType = _valueType;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public ScoringValueType valueType {
            get {
                return _valueType;
            }
            set {
                setValueType(value);
            }
        }
        
        public ScoringDefinitionVO setVisibleOnClient(bool _visibleOnClient) {
            var modified = false;
            if(this._visibleOnClient != _visibleOnClient) {
                this._visibleOnClient = _visibleOnClient;
            }
            return (ScoringDefinitionVO)this;
        }
        
        public bool visibleOnClient {
            get {
                return _visibleOnClient;
            }
            set {
                setVisibleOnClient(value);
            }
        }
        
        /// <summary>
        /// Every required reference is checked before the first write, so a failed check emits no
        /// partial record; aggregatedScoringTable is the only optional field.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            // The checks run in field order, so when several references are missing the exception
            // names the first one, category, before the others.
            if(_category == null) {
                throw new System.ArgumentException("category cannot be null");
            }
            if(_defaultSort == null) {
                throw new System.ArgumentException("defaultSort cannot be null");
            }
            if(_filter == null) {
                throw new System.ArgumentException("filter cannot be null");
            }
            if(_icon == null) {
                throw new System.ArgumentException("icon cannot be null");
            }
            if(_idType == null) {
                throw new System.ArgumentException("idType cannot be null");
            }
            if(_loca == null) {
                throw new System.ArgumentException("loca cannot be null");
            }
            if(_scoringTable == null) {
                throw new System.ArgumentException("scoringTable cannot be null");
            }
            if(_valueModifier == null) {
                throw new System.ArgumentException("valueModifier cannot be null");
            }
            if(_valueType == null) {
                throw new System.ArgumentException("valueType cannot be null");
            }
            // Fields go out in their declaration order. A new field must be written and read at
            // the same position in both methods, or every later value is misread.
            output.writeBoolean(_active);
            // A presence marker goes first, and the ordinal follows only when the table is set;
            // readExternal must mirror this.
            if(writeNullableObject(_aggregatedScoringTable, output)) {
                output.writeInt(_aggregatedScoringTable.ordinal);
            }
            // Strings are written with writeUTF; the checks above guarantee none of them is null
            // here.
            output.writeUTF(_category);
            output.writeBoolean(_cheatingAllowed);
            output.writeBoolean(_defaultScoring);
            // Value types travel as their ordinal ints, so the reading side's byOrdinal must map
            // the same numbers back to the same values.
            output.writeInt(_defaultSort.ordinal);
            // The count is written before the elements; for example two entries give the count 2,
            // then per entry a marker and, if present, its ordinal.
            output.writeInt(_filter == null ? 0 : _filter.length);
            if(_filter != null) {
                foreach(ScoringViewFilterType value in _filter) {
                    // Null entries are kept as a marker with no ordinal, so the list length
                    // survives a round trip.
                    if(writeNullableObject(value, output)) {
                        output.writeInt(value.ordinal);
                    }
                }
            }
            output.writeUTF(_icon);
            output.writeInt(_idType.ordinal);
            output.writeUTF(_loca);
            output.writeInt(_maxEntries);
            output.writeInt(_scoringTable.ordinal);
            output.writeInt(_valueModifier.ordinal);
            output.writeInt(_valueType.ordinal);
            output.writeBoolean(_visibleOnClient);
        }
        
        /// <summary>
        /// Must read in exactly the order writeExternal writes; any mismatch shifts every later
        /// field.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            // readExternal assigns the fields directly rather than through the setters, so the
            // setters' null checks and equality comparisons do not apply to data read from the
            // stream.
            _active = input.readBoolean();
            // When the marker says absent, the table keeps its prior value instead of being
            // cleared.
            if(readNullableObject(input)) {
                _aggregatedScoringTable = ScoringTable.byOrdinal(input.readInt());
            }
            _category = input.readUTF();
            _cheatingAllowed = input.readBoolean();
            _defaultScoring = input.readBoolean();
            _defaultSort = ScoringSortType.byOrdinal(input.readInt());
            // The count arrives before the entries. For example, a count of 3 means three
            // marker-plus-optional-ordinal entries follow before the icon string.
            int filterSize = input.readInt();
            // A negative count means a corrupt stream; zero yields an empty list.
            if(filterSize < 0) {
                throw new System.ArgumentException("Invalid filter size " + filterSize);
            }
            // Entries are collected in a temporary list first, because the vector is only created
            // once the number of entries actually read is known.
            System.Collections.Generic.List<ScoringViewFilterType> filterValues = new System.Collections.Generic.List<ScoringViewFilterType>();
            for(int i = 0; i < filterSize; i++) {
                // Absent entries are read back as null, keeping positions aligned with the
                // sender's list.
                ScoringViewFilterType value = null;
                if(readNullableObject(input)) {
                    value = ScoringViewFilterType.byOrdinal(input.readInt());
                }
                filterValues.Add(value);
            }
            // The list is rebuilt at its exact size so the vector's length equals the count read.
            _filter = new flash.Vector<ScoringViewFilterType>(filterValues.Count);
            // Copies each staged entry, nulls included, into the same index of the new vector, so
            // index 2 of the sender's list is index 2 here.
            for(int i = 0; i < filterValues.Count; i++) {
                _filter[i] = filterValues[i];
            }
            // The fields after the filter list are read in the same order writeExternal writes
            // them: icon, idType, loca, maxEntries, scoringTable, valueModifier, valueType,
            // visibleOnClient.
            _icon = input.readUTF();
            _idType = ScoringIdType.byOrdinal(input.readInt());
            _loca = input.readUTF();
            _maxEntries = input.readInt();
            _scoringTable = ScoringTable.byOrdinal(input.readInt());
            _valueModifier = ScoringValueModifier.byOrdinal(input.readInt());
            _valueType = ScoringValueType.byOrdinal(input.readInt());
            _visibleOnClient = input.readBoolean();
        }
        
        /// <summary>
        /// C# concatenation turns a null field into empty text, so an unset category shows as
        /// "category=," rather than the word null. The prefix is fixed whatever the runtime type
        /// is.
        /// </summary>
        public virtual string toString() {
            return "ScoringDefinitionVO [active=" + _active + ", aggregatedScoringTable=" + _aggregatedScoringTable + ", category=" + _category + ", cheatingAllowed=" + _cheatingAllowed + ", defaultScoring=" + _defaultScoring + ", defaultSort=" + _defaultSort + ", filter=" + _filter + ", icon=" + _icon + ", idType=" + _idType + ", loca=" + _loca + ", maxEntries=" + _maxEntries + ", scoringTable=" + _scoringTable + ", valueModifier=" + _valueModifier + ", valueType=" + _valueType + ", visibleOnClient=" + _visibleOnClient + "]";
        }
        
        /// <summary>
        /// Lower-case alias that forwards to Equals, so both spellings give the same answer.
        /// </summary>
        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        
        /// <summary>
        /// Compares every field, lists element by element; only the exact same runtime type can
        /// match.
        /// </summary>
        public override bool Equals(object obj) {
            // Same reference means equal without comparing any fields.
            if(this == obj) {
                return true;
            }
            if(obj == null) {
                return false;
            }
            if(GetType() != obj.GetType()) {
                return false;
            }

            // The cast cannot fail here because the runtime types were just checked as identical.
            BaseScoringDefinitionVO other = (BaseScoringDefinitionVO)obj;
            if(_active != other._active) {
                return false;
            }
            // Each reference field uses the same null-aware test: two nulls match, null against a
            // value does not, and otherwise the field's own Equals decides.
            if(_aggregatedScoringTable == null) {
                if(other._aggregatedScoringTable != null) {
                    return false;
                }
            } else if(!_aggregatedScoringTable.Equals(other._aggregatedScoringTable)) {
                return false;
            }
            if(_category == null) {
                if(other._category != null) {
                    return false;
                }
            } else if(!_category.Equals(other._category)) {
                return false;
            }
            // Flags and ints are compared by value.
            if(_cheatingAllowed != other._cheatingAllowed) {
                return false;
            }
            if(_defaultScoring != other._defaultScoring) {
                return false;
            }
            if(_defaultSort == null) {
                if(other._defaultSort != null) {
                    return false;
                }
            } else if(!_defaultSort.Equals(other._defaultSort)) {
                return false;
            }
            // The filter lists are compared with ListElementEquals, the same helper setFilter
            // uses.
            if(_filter == null) {
                if(other._filter != null) {
                    return false;
                }
            } else if(!SerializationUtils.ListElementEquals<ScoringViewFilterType>(_filter, other._filter)) {
                return false;
            }
            if(_icon == null) {
                if(other._icon != null) {
                    return false;
                }
            } else if(!_icon.Equals(other._icon)) {
                return false;
            }
            if(_idType == null) {
                if(other._idType != null) {
                    return false;
                }
            } else if(!_idType.Equals(other._idType)) {
                return false;
            }
            if(_loca == null) {
                if(other._loca != null) {
                    return false;
                }
            } else if(!_loca.Equals(other._loca)) {
                return false;
            }
            if(_maxEntries != other._maxEntries) {
                return false;
            }
            if(_scoringTable == null) {
                if(other._scoringTable != null) {
                    return false;
                }
            } else if(!_scoringTable.Equals(other._scoringTable)) {
                return false;
            }
            if(_valueModifier == null) {
                if(other._valueModifier != null) {
                    return false;
                }
            } else if(!_valueModifier.Equals(other._valueModifier)) {
                return false;
            }
            if(_valueType == null) {
                if(other._valueType != null) {
                    return false;
                }
            } else if(!_valueType.Equals(other._valueType)) {
                return false;
            }
            if(_visibleOnClient != other._visibleOnClient) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hash is built from the same fields Equals compares, so equal instances hash alike in
        /// hashed collections.
        /// </summary>
        public override int GetHashCode() {
            // The unchecked block lets the repeated multiply-and-add wrap on overflow instead of
            // throwing. With fifteen or more fields, large intermediate values are expected.
            unchecked {
                int prime = 31;
                int result = 1;
                // A boolean adds 1231 when true and 1237 when false. Starting from result 1 with
                // active true: 31*1+1231 = 1262; a null aggregated table then gives 31*1262+0 =
                // 39122.
                result = prime * result + (_active ? 1231 : 1237);
                result = prime * result + (_aggregatedScoringTable == null ? 0 : _aggregatedScoringTable.GetHashCode());
                result = prime * result + (_category == null ? 0 : _category.GetHashCode());
                result = prime * result + (_cheatingAllowed ? 1231 : 1237);
                result = prime * result + (_defaultScoring ? 1231 : 1237);
                result = prime * result + (_defaultSort == null ? 0 : _defaultSort.GetHashCode());
                // Each filter element is folded in by position and the count itself is not added.
                // Order therefore matters: two lists holding the same values in a different order
                // usually hash differently, and a list holding one null element still changes the
                // result by a factor of 31.
                if(_filter != null) {
                    foreach(ScoringViewFilterType value in _filter) {
                        result = prime * result + (value == null ? 0 : value.GetHashCode());
                    }
                }
                result = prime * result + (_icon == null ? 0 : _icon.GetHashCode());
                result = prime * result + (_idType == null ? 0 : _idType.GetHashCode());
                result = prime * result + (_loca == null ? 0 : _loca.GetHashCode());
                result = prime * result + _maxEntries;
                result = prime * result + (_scoringTable == null ? 0 : _scoringTable.GetHashCode());
                result = prime * result + (_valueModifier == null ? 0 : _valueModifier.GetHashCode());
                result = prime * result + (_valueType == null ? 0 : _valueType.GetHashCode());
                result = prime * result + (_visibleOnClient ? 1231 : 1237);
                return result;
            }
        }
        
        /// <summary>
        /// Forwards to SerializationUtils. The caller treats a true result as meaning the value is
        /// present and writes its payload next, as writeExternal does for the aggregated table and
        /// each filter entry.
        /// </summary>
        protected bool writeNullableObject(object value, IDataOutput output) {
            return SerializationUtils.writeNullableObject(value, output);
        }
        
        /// <summary>
        /// Read-side counterpart: true means a payload follows and must be read, while false means
        /// nothing else was written for this value.
        /// </summary>
        protected bool readNullableObject(IDataInput input) {
            return SerializationUtils.readNullableObject(input);
        }
        
        /// <summary>
        /// Thin pass-throughs to SerializationUtils that subclasses can use; the writeExternal and
        /// readExternal shown above do not call them.
        /// </summary>
        protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
            SerializationUtils.writeDynamicObject(value, output);
        }
        
        protected VODynamicType readDynamicObject(IDataInput input) {
            return SerializationUtils.readDynamicObject(input);
        }
        
        /// <summary>
        /// Always creates a ScoringDefinitionVO, whatever the runtime type of this instance, and
        /// marks it as a copy before any field is filled.
        /// </summary>
        public virtual VODynamicType duplicate() {
            ScoringDefinitionVO duplicate = (ScoringDefinitionVO)InstantiationUtil.Instantiate(typeof(ScoringDefinitionVO));
            duplicate.duplicated = true;
        
            // Runs on the empty new instance before values are copied; in this class it does
            // nothing and cannot be overridden.
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            // The subclass hook runs last, so an override sees every base field already copied
            // onto the duplicate.
            duplicateSubclassValues(duplicate);
            return duplicate;
        }
        
        /// <summary>
        /// Strings and value-type references are shared by reference with the source. Only the
        /// filter vector gets a separate instance.
        /// </summary>
        protected void duplicateValues(ScoringDefinitionVO duplicate) {
            duplicate._active = _active;
            duplicate._aggregatedScoringTable = _aggregatedScoringTable;
            duplicate._category = _category;
            duplicate._cheatingAllowed = _cheatingAllowed;
            duplicate._defaultScoring = _defaultScoring;
            duplicate._defaultSort = _defaultSort;
            // The filter list is copied so the duplicate and the source can change their lists
            // independently; its elements are shared.
            if(_filter != null) {
                // Creates a vector with the source's length and fills it index by index. For
                // example, a source of length 2 yields a new vector of length 2 with the same two
                // entries.
                int size = _filter.length;
                flash.Vector<ScoringViewFilterType> copy = new flash.Vector<ScoringViewFilterType>(size);
                for(int i = 0; i < size; i++) {
                    ScoringViewFilterType value = _filter[i];
                    copy[i] = value;
                }
                duplicate._filter = copy;
            }
            duplicate._icon = _icon;
            duplicate._idType = _idType;
            duplicate._loca = _loca;
            duplicate._maxEntries = _maxEntries;
            duplicate._scoringTable = _scoringTable;
            duplicate._valueModifier = _valueModifier;
            duplicate._valueType = _valueType;
            duplicate._visibleOnClient = _visibleOnClient;
        }
        
        /// <summary>
        /// An empty, non-virtual step that runs before duplicateValues.
        /// </summary>
        protected void initializeDuplicate(ScoringDefinitionVO duplicate) {
        }
        
        /// <summary>
        /// An empty virtual hook; overrides copy any extra fields onto the duplicate after the base
        /// values are set.
        /// </summary>
        protected virtual void duplicateSubclassValues(ScoringDefinitionVO duplicate) {
        }
        
        /// <summary>
        /// Reports ScoringDefinitionVO as the serialized type even when the runtime type differs,
        /// unless a subclass overrides this method.
        /// </summary>
        public virtual System.Type serializationType() {
            return typeof(ScoringDefinitionVO);
        }
        
        /// <summary>
        /// True only on instances returned by duplicate(), because that is the only place shown
        /// that sets the flag.
        /// </summary>
        public virtual bool isDuplicated() {
            return duplicated;
        }
    
    }
}
