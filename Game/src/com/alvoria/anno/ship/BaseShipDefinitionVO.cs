/*
 * Holds a ship type's definition values (capacity, slot counts, ids, speed, upkeep, size, task
 * type, a nested layer definition and more) and moves them through an AMF3 IExternalizable stream.
 * Each property setter goes through a protected set method. For reference fields that method
 * rejects null, and every set method returns the object cast to ShipDefinitionVO so calls can be
 * chained. writeExternal and readExternal walk the same fixed field order, and the nested layer
 * definition is written behind a SerializationFactory class identifier so its concrete type can be
 * rebuilt. duplicate produces a ShipDefinitionVO copy that deep-copies only the layer definition
 * and is flagged as duplicated.
 */
using System;
using String = System.String;
using Object = System.Object;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.task;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.ship {
    public abstract class BaseShipDefinitionVO : IExternalizable, Duplicable, VODynamicType {
        /// <summary>
        /// Set to true only on objects produced by duplicate(). readExternal and the setters leave
        /// it alone.
        /// </summary>
        protected bool duplicated;
        private double _capacity;
        private int _capacityIndex;
        private int _epicSlots;
        private int _generalSlots;
        /// <summary>
        /// Starts at -1, not 0. readExternal and duplicateValues overwrite it with the stored
        /// value.
        /// </summary>
        private int _goodCategoryId = -1;
        private int _id;
        private String _intermediateLevel;
        private ShipLayerDefinitionVO _layerInfos;
        private String _name;
        private int _points;
        private int _sailFilter;
        private int _sailIndex;
        private ShipSize _size;
        private int _skillSlots;
        private int _speed;
        private int _taskIndex;
        private TaskType _taskType;
        private double _upkeep;
        protected BaseShipDefinitionVO() {
        }

        /// <summary>
        /// Every access returns SerializationFactory.INSTANCE. writeExternal turns the layer
        /// definition into a class identifier through it, and readExternal turns that identifier
        /// back into an object through it.
        /// </summary>
        protected static SerializationFactory serializationFactory {
            get { return SerializationFactory.INSTANCE; }
        }
        #region capacity

        /// <summary>
        /// Assigns only when the value differs, which for a value type ends in the same state as a
        /// plain assignment. The cast to ShipDefinitionVO on return lets calls chain, but it throws
        /// InvalidCastException when the runtime object is some other subclass. The same holds for
        /// every set method here.
        /// </summary>
        protected ShipDefinitionVO setCapacity(double _capacity) {
            bool updateRequired = false;
            if ((this._capacity != _capacity)) {
                this._capacity = _capacity;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property capacity (Number) default = 0
	 */
        public double capacity {
            get { return _capacity; }
            set { setCapacity(value); }
        }

        #endregion
        #region capacityIndex

        protected ShipDefinitionVO setCapacityIndex(int _capacityIndex) {
            bool updateRequired = false;
            if ((this._capacityIndex != _capacityIndex)) {
                this._capacityIndex = _capacityIndex;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property capacityIndex (int) default = 0
	 */
        public int capacityIndex {
            get { return _capacityIndex; }
            set { setCapacityIndex(value); }
        }

        #endregion
        #region epicSlots

        protected ShipDefinitionVO setEpicSlots(int _epicSlots) {
            bool updateRequired = false;
            if ((this._epicSlots != _epicSlots)) {
                this._epicSlots = _epicSlots;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property epicSlots (int) default = 0
	 */
        public int epicSlots {
            get { return _epicSlots; }
            set { setEpicSlots(value); }
        }

        #endregion
        #region generalSlots

        protected ShipDefinitionVO setGeneralSlots(int _generalSlots) {
            bool updateRequired = false;
            if ((this._generalSlots != _generalSlots)) {
                this._generalSlots = _generalSlots;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property generalSlots (int) default = 0
	 */
        public int generalSlots {
            get { return _generalSlots; }
            set { setGeneralSlots(value); }
        }

        #endregion
        #region goodCategoryId

        protected ShipDefinitionVO setGoodCategoryId(int _goodCategoryId) {
            bool updateRequired = false;
            if ((this._goodCategoryId != _goodCategoryId)) {
                this._goodCategoryId = _goodCategoryId;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property goodCategoryId (int) default = -1
	 */
        public int goodCategoryId {
            get { return _goodCategoryId; }
            set { setGoodCategoryId(value); }
        }

        #endregion
        #region id

        /// <summary>
        /// Any int is accepted here, but writeExternal narrows id to a short.
        /// </summary>
        protected ShipDefinitionVO setId(int _id) {
            bool updateRequired = false;
            if ((this._id != _id)) {
                this._id = _id;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property id (int) default = 0
	 */
        public int id {
            get { return _id; }
            set { setId(value); }
        }

        #endregion
        #region intermediateLevel

        /// <summary>
        /// Null throws ArgumentException before anything changes, so the old value stays. A string
        /// equal by Equals leaves the current instance stored, and an unequal one replaces it.
        /// </summary>
        protected ShipDefinitionVO setIntermediateLevel(String _intermediateLevel) {
            if ((_intermediateLevel == null)) {
                throw new ArgumentException("intermediateLevel cannot be null");
            }
            bool updateRequired = false;
            if ((this._intermediateLevel == null)) {
                if ((_intermediateLevel != null)) {
                    this._intermediateLevel = _intermediateLevel;
                }
            } else if (updateRequired || (!this._intermediateLevel.Equals(_intermediateLevel))) {
                this._intermediateLevel = _intermediateLevel;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property intermediateLevel (String) default = null
	 */
        public String intermediateLevel {
            get { return _intermediateLevel; }
            set { setIntermediateLevel(value); }
        }

        #endregion
        #region layerInfos

        protected ShipDefinitionVO setLayerInfos(ShipLayerDefinitionVO _layerInfos) {
            if ((_layerInfos == null)) {
                throw new ArgumentException("layerInfos cannot be null");
            }
            bool updateRequired = false;
            // An incoming object whose isDuplicated() is true and which is a different instance
            // forces the assignment even when Equals finds it equal to the current one, so the
            // caller's object is the one kept. Any other non-null input replaces the field only
            // when Equals reports a difference.
            updateRequired = _layerInfos.isDuplicated() && (_layerInfos != this._layerInfos);
            if ((this._layerInfos == null)) {
                if ((_layerInfos != null)) {
                    this._layerInfos = _layerInfos;
                }
            } else if (updateRequired || (!this._layerInfos.Equals(_layerInfos))) {
                this._layerInfos = _layerInfos;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property layerInfos (ShipLayerDefinitionVO) default = null
	 */
        public ShipLayerDefinitionVO layerInfos {
            get { return _layerInfos; }
            set { setLayerInfos(value); }
        }

        #endregion
        #region name

        protected ShipDefinitionVO setName(String _name) {
            if ((_name == null)) {
                throw new ArgumentException("name cannot be null");
            }
            bool updateRequired = false;
            if ((this._name == null)) {
                if ((_name != null)) {
                    this._name = _name;
                }
            } else if (updateRequired || (!this._name.Equals(_name))) {
                this._name = _name;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property name (String) default = null
	 */
        public String name {
            get { return _name; }
            set { setName(value); }
        }

        #endregion
        #region points

        protected ShipDefinitionVO setPoints(int _points) {
            bool updateRequired = false;
            if ((this._points != _points)) {
                this._points = _points;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property points (int) default = 0
	 */
        public int points {
            get { return _points; }
            set { setPoints(value); }
        }

        #endregion
        #region sailFilter

        protected ShipDefinitionVO setSailFilter(int _sailFilter) {
            bool updateRequired = false;
            if ((this._sailFilter != _sailFilter)) {
                this._sailFilter = _sailFilter;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property sailFilter (int) default = 0
	 */
        public int sailFilter {
            get { return _sailFilter; }
            set { setSailFilter(value); }
        }

        #endregion
        #region sailIndex

        protected ShipDefinitionVO setSailIndex(int _sailIndex) {
            bool updateRequired = false;
            if ((this._sailIndex != _sailIndex)) {
                this._sailIndex = _sailIndex;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property sailIndex (int) default = 0
	 */
        public int sailIndex {
            get { return _sailIndex; }
            set { setSailIndex(value); }
        }

        #endregion
        #region size

        /// <summary>
        /// size and taskType follow the same null-rejecting pattern as name. Equal values keep the
        /// stored instance.
        /// </summary>
        protected ShipDefinitionVO setSize(ShipSize _size) {
            if ((_size == null)) {
                throw new ArgumentException("size cannot be null");
            }
            bool updateRequired = false;
            if ((this._size == null)) {
                if ((_size != null)) {
                    this._size = _size;
                }
            } else if (updateRequired || (!this._size.Equals(_size))) {
                this._size = _size;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property size (ShipSize) default = null
	 */
        public ShipSize size {
            get { return _size; }
            set { setSize(value); }
        }

        #endregion
        #region skillSlots

        protected ShipDefinitionVO setSkillSlots(int _skillSlots) {
            bool updateRequired = false;
            if ((this._skillSlots != _skillSlots)) {
                this._skillSlots = _skillSlots;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property skillSlots (int) default = 0
	 */
        public int skillSlots {
            get { return _skillSlots; }
            set { setSkillSlots(value); }
        }

        #endregion
        #region speed

        protected ShipDefinitionVO setSpeed(int _speed) {
            bool updateRequired = false;
            if ((this._speed != _speed)) {
                this._speed = _speed;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property speed (int) default = 0
	 */
        public int speed {
            get { return _speed; }
            set { setSpeed(value); }
        }

        #endregion
        #region taskIndex

        protected ShipDefinitionVO setTaskIndex(int _taskIndex) {
            bool updateRequired = false;
            if ((this._taskIndex != _taskIndex)) {
                this._taskIndex = _taskIndex;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property taskIndex (int) default = 0
	 */
        public int taskIndex {
            get { return _taskIndex; }
            set { setTaskIndex(value); }
        }

        #endregion
        #region taskType

        protected ShipDefinitionVO setTaskType(TaskType _taskType) {
            if ((_taskType == null)) {
                throw new ArgumentException("taskType cannot be null");
            }
            bool updateRequired = false;
            if ((this._taskType == null)) {
                if ((_taskType != null)) {
                    this._taskType = _taskType;
                }
            } else if (updateRequired || (!this._taskType.Equals(_taskType))) {
                this._taskType = _taskType;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property taskType (TaskType) default = null
	 */
        public TaskType taskType {
            get { return _taskType; }
            set { setTaskType(value); }
        }

        #endregion
        #region upkeep

        protected ShipDefinitionVO setUpkeep(double _upkeep) {
            bool updateRequired = false;
            if ((this._upkeep != _upkeep)) {
                this._upkeep = _upkeep;
            }
            return (ShipDefinitionVO) this;
        }

        /**
	 * Property upkeep (Number) default = 0
	 */
        public double upkeep {
            get { return _upkeep; }
            set { setUpkeep(value); }
        }

        #endregion
        /// <summary>
        /// All five reference fields are checked before the first write, so a missing one throws
        /// ArgumentException with nothing written to output. readExternal reads in exactly this
        /// order and with these widths. Reordering a write, or changing its width, shifts every
        /// field read after it.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            if ((_intermediateLevel == null)) {
                throw new ArgumentException("intermediateLevel cannot be null");
            }
            if ((_layerInfos == null)) {
                throw new ArgumentException("layerInfos cannot be null");
            }
            if ((_name == null)) {
                throw new ArgumentException("name cannot be null");
            }
            if ((_size == null)) {
                throw new ArgumentException("size cannot be null");
            }
            if ((_taskType == null)) {
                throw new ArgumentException("taskType cannot be null");
            }
            output.writeDouble(_capacity);
            // Only the low 8 bits are written, and readExternal turns them back into a signed
            // byte. So only values from -128 to 127 come back unchanged: 200 reads back as -56.
            // sailFilter, sailIndex and taskIndex are stored the same way.
            output.writeByte((byte) _capacityIndex);
            output.writeInt(_epicSlots);
            output.writeInt(_generalSlots);
            output.writeInt(_goodCategoryId);
            // Only the low 16 bits are written, so id must lie in -32768..32767 to come back
            // unchanged. For example, 40000 reads back as -25536. points below has the same range.
            output.writeShort((short) _id);
            output.writeUTF(_intermediateLevel);
            // The class identifier goes ahead of the body so readExternal knows which concrete
            // type to create. Component types also get their component header between the
            // identifier and the body.
            short _layerInfosClassIdentifier = serializationFactory.getClassIdentifier(_layerInfos);
            output.writeShort(_layerInfosClassIdentifier);
            if (serializationFactory.isComponent(_layerInfosClassIdentifier)) {
                ((ComponentVO) (object) _layerInfos).writeComponentHeader(output);
            }
            _layerInfos.writeExternal(output);
            output.writeUTF(_name);
            output.writeShort((short) _points);
            output.writeByte((byte) _sailFilter);
            output.writeByte((byte) _sailIndex);
            // size and taskType travel as their ordinal ints, and readExternal looks them up again
            // with byOrdinal.
            output.writeInt(_size.ordinal);
            output.writeInt(_skillSlots);
            output.writeInt(_speed);
            output.writeByte((byte) _taskIndex);
            output.writeInt(_taskType.ordinal);
            output.writeDouble(_upkeep);
        }

        /// <summary>
        /// Assigns fields directly in writeExternal's order, bypassing the setters. No null checks
        /// or change comparisons run here, and the duplicated flag is untouched.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            this._capacity = input.readDouble();
            // & 255 gives 0..255, and the sbyte cast maps 128..255 to -128..-1. That matches the
            // (byte) cast on write for any value in -128..127.
            _capacityIndex = (sbyte) (input.readByte() & 255);
            _epicSlots = input.readInt();
            _generalSlots = input.readInt();
            _goodCategoryId = input.readInt();
            _id = input.readShort();
            _intermediateLevel = input.readUTF();
            short _layerInfosClassIdentifier = input.readShort();
            // This mirrors the header branch in writeExternal: component identifiers go through
            // readComponent, others through instantiate. Either way, readExternal then fills the
            // body from the stream.
            if (serializationFactory.isComponent(_layerInfosClassIdentifier)) {
                _layerInfos = (ShipLayerDefinitionVO) serializationFactory.readComponent(input, _layerInfosClassIdentifier);
            } else {
                _layerInfos = (ShipLayerDefinitionVO) serializationFactory.instantiate(_layerInfosClassIdentifier);
            }
            _layerInfos.readExternal(input);
            _name = input.readUTF();
            _points = input.readShort();
            _sailFilter = (sbyte) (input.readByte() & 255);
            _sailIndex = (sbyte) (input.readByte() & 255);
            _size = ShipSize.byOrdinal(input.readInt());
            _skillSlots = input.readInt();
            _speed = input.readInt();
            _taskIndex = (sbyte) (input.readByte() & 255);
            _taskType = TaskType.byOrdinal(input.readInt());
            this._upkeep = input.readDouble();
        }

        /// <summary>
        /// The label reads ShipDefinitionVO whatever the runtime subclass is. Nested and enum-like
        /// fields appear through their own string conversion.
        /// </summary>
        public virtual String toString() {
            return "ShipDefinitionVO [" + "capacity=" + _capacity + ", " + "capacityIndex=" + _capacityIndex + ", " + "epicSlots=" + _epicSlots + ", " + "generalSlots=" + _generalSlots + ", " + "goodCategoryId=" + _goodCategoryId + ", " + "id=" + _id + ", " + "intermediateLevel=" + _intermediateLevel + ", " + "layerInfos=" + _layerInfos + ", " + "name=" + _name + ", " + "points=" + _points + ", " + "sailFilter=" + _sailFilter + ", " + "sailIndex=" + _sailIndex + ", " + "size=" + _size + ", " + "skillSlots=" + _skillSlots + ", " + "speed=" + _speed + ", " + "taskIndex=" + _taskIndex + ", " + "taskType=" + _taskType + ", " + "upkeep=" + _upkeep + "]";
        }

        /// <summary>
        /// A lower-case alias that delegates to Equals, so both spellings always agree.
        /// </summary>
        public virtual bool equals(Object obj) {
            return Equals(obj);
        }

        /// <summary>
        /// Requires identical runtime types, so an instance never equals an object of another class
        /// even when every field matches. The double fields are compared with !=, so a NaN capacity
        /// or upkeep makes an object unequal to any other instance, including its own copy.
        /// </summary>
        public override bool Equals(Object obj) {
            if ((this == obj)) {
                return true;
            }
            if ((obj == null)) {
                return false;
            }
            if ((this.GetType() != obj.GetType())) {
                return false;
            }
            BaseShipDefinitionVO that = (BaseShipDefinitionVO) obj;
            if ((_capacity != that._capacity)) {
                return false;
            }
            if ((_capacityIndex != that._capacityIndex)) {
                return false;
            }
            if ((_epicSlots != that._epicSlots)) {
                return false;
            }
            if ((_generalSlots != that._generalSlots)) {
                return false;
            }
            if ((_goodCategoryId != that._goodCategoryId)) {
                return false;
            }
            if ((_id != that._id)) {
                return false;
            }
            if ((_intermediateLevel == null)) {
                if ((that._intermediateLevel != null)) {
                    return false;
                }
            } else if (!_intermediateLevel.Equals(that._intermediateLevel)) {
                return false;
            }
            // The nested layer definition is compared through its own Equals, so contents rather
            // than identity decide.
            if ((_layerInfos == null)) {
                if ((that._layerInfos != null)) {
                    return false;
                }
            } else if (!_layerInfos.Equals(that._layerInfos)) {
                return false;
            }
            if ((_name == null)) {
                if ((that._name != null)) {
                    return false;
                }
            } else if (!_name.Equals(that._name)) {
                return false;
            }
            if ((_points != that._points)) {
                return false;
            }
            if ((_sailFilter != that._sailFilter)) {
                return false;
            }
            if ((_sailIndex != that._sailIndex)) {
                return false;
            }
            if ((_size == null)) {
                if ((that._size != null)) {
                    return false;
                }
            } else if (!_size.Equals(that._size)) {
                return false;
            }
            if ((_skillSlots != that._skillSlots)) {
                return false;
            }
            if ((_speed != that._speed)) {
                return false;
            }
            if ((_taskIndex != that._taskIndex)) {
                return false;
            }
            if ((_taskType == null)) {
                if ((that._taskType != null)) {
                    return false;
                }
            } else if (!_taskType.Equals(that._taskType)) {
                return false;
            }
            if ((_upkeep != that._upkeep)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hash is built from a subset of the fields Equals compares, so two equal records land in
        /// the same hash bucket.
        /// </summary>
        public override int GetHashCode() {
            // Starts at 17 and folds each field in as 31 * result + value, with unchecked letting
            // overflow wrap instead of throwing. Null references add 0, and size and taskType add
            // their ordinals. The two doubles and layerInfos are left out.
            int result = 17;
            unchecked {
                result = 31 * result + _capacityIndex;
                result = 31 * result + _epicSlots;
                result = 31 * result + _generalSlots;
                result = 31 * result + _goodCategoryId;
                result = 31 * result + _id;
                result = 31 * result + ((_intermediateLevel == null) ? 0 : _intermediateLevel.GetHashCode());
                result = 31 * result + ((_name == null) ? 0 : _name.GetHashCode());
                result = 31 * result + _points;
                result = 31 * result + _sailFilter;
                result = 31 * result + _sailIndex;
                result = 31 * result + ((_size == null) ? 0 : _size.ordinal);
                result = 31 * result + _skillSlots;
                result = 31 * result + _speed;
                result = 31 * result + _taskIndex;
                result = 31 * result + ((_taskType == null) ? 0 : _taskType.ordinal);
            }
            return result;
        }

        /// <summary>
        /// Protected wrappers over SerializationUtils for subclass serialization code. The bool
        /// from the nullable writer tells a caller whether an object body should follow.
        /// </summary>
        protected bool writeNullableObject(Object value, IDataOutput output) {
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
        /// Always creates a ShipDefinitionVO whatever the runtime subclass is, and flags it as
        /// duplicated first. The hooks run in a fixed order: initializeDuplicate, then
        /// duplicateValues, then duplicateSubclassValues. A subclass override therefore sees the
        /// base fields already copied.
        /// </summary>
        public virtual VODynamicType duplicate() {
            ShipDefinitionVO duplicate = (ShipDefinitionVO) InstantiationUtil.Instantiate(typeof (ShipDefinitionVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(ShipDefinitionVO duplicate) {
            duplicate._capacity = _capacity;
            duplicate._capacityIndex = _capacityIndex;
            duplicate._epicSlots = _epicSlots;
            duplicate._generalSlots = _generalSlots;
            duplicate._goodCategoryId = _goodCategoryId;
            duplicate._id = _id;
            // Strings, size and taskType are shared by reference with the original, not copied.
            duplicate._intermediateLevel = _intermediateLevel;
            if ((_layerInfos != null)) {
                // layerInfos is the only field given its own copy. A null layerInfos leaves the
                // copy's field null.
                duplicate._layerInfos = (ShipLayerDefinitionVO) _layerInfos.duplicate();
            }
            duplicate._name = _name;
            duplicate._points = _points;
            duplicate._sailFilter = _sailFilter;
            duplicate._sailIndex = _sailIndex;
            duplicate._size = _size;
            duplicate._skillSlots = _skillSlots;
            duplicate._speed = _speed;
            duplicate._taskIndex = _taskIndex;
            duplicate._taskType = _taskType;
            duplicate._upkeep = _upkeep;
        }

        /// <summary>
        /// Empty and non-virtual. It runs after the duplicated flag is set and before any value is
        /// copied.
        /// </summary>
        protected void initializeDuplicate(ShipDefinitionVO duplicate) {
        }

        /// <summary>
        /// Override point for subclass fields. It is called last, after duplicateValues has copied
        /// every base field.
        /// </summary>
        protected virtual void duplicateSubclassValues(ShipDefinitionVO duplicate) {
        }

        /// <summary>
        /// Reports ShipDefinitionVO for every instance, the same type duplicate creates.
        /// </summary>
        public virtual Type serializationType() {
            return typeof (ShipDefinitionVO);
        }

        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
