/*
 * Holds one building definition's data. Each field has a chainable set method and a property whose
 * setter calls that method, so the null checks and change tests apply to property assignment too.
 * writeExternal and readExternal move the fields through a binary stream in one shared, fixed
 * order, using SerializationUtils null markers for optional values. Nested cost and upgrade
 * objects are prefixed with a short class identifier from the shared SerializationFactory, so the
 * reader knows which type to create. Equals, GetHashCode and toString work field by field.
 * duplicate builds a copy marked as duplicated, with deep copies of costs and upgrades.
 */
using System;
using flash;
using Object = System.Object;
using flash.utils;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.building
{
    /// <summary>
    /// Base for building definitions. Setters and accessors return the concrete
    /// BuildingDefinitionVO so calls can be chained, and every concrete instance is expected to be
    /// a BuildingDefinitionVO.
    /// </summary>
    public abstract class BaseBuildingDefinitionVO : IExternalizable, Duplicable, VODynamicType 
    {
        /// <summary>
        /// Marker value -1, and the initial value of _definitionProductionID. writeExternal sends
        /// it as a plain int like any other id, so an id that was never set arrives on the reading
        /// side as -1.
        /// </summary>
        public const int NOT_SET = -1;
        public const int SPECIAL_STATE_NONE = 0;
        public const int SPECIAL_STATE_UNERASABLE = 1;
        /// <summary>
        /// Only duplicate() sets this flag to true, and only on the new copy. Objects made by the
        /// constructor or filled by readExternal keep false. isDuplicated reports it, and
        /// setBuildCosts calls the same method on incoming cost objects to decide whether an equal
        /// value still replaces the stored one.
        /// </summary>
        protected bool duplicated;
        
        /// <summary>
        /// Kept as a double in memory but written as a 32-bit float, and compared by float bit
        /// pattern in the setter and in Equals. Precision beyond float is therefore lost on a round
        /// trip and ignored by equality.
        /// </summary>
        private double _animationSpeed;
        private int _baseAreaDefinitionId;
        private int _baseAreaRadius;
        private string _blockingDefinitionName;
        /// <summary>
        /// Starts null, and setBuildCosts refuses null, so writeExternal throws until costs have
        /// been set once. readExternal always creates a cost object here.
        /// </summary>
        private com.alvoria.anno.cost.CostContainerVO _buildCosts;
        private string _buildingAnimGoSetName;
        /// <summary>
        /// Starts as "not set".
        /// </summary>
        private int _definitionProductionID = NOT_SET;
        private com.alvoria.anno.deposit.DepositType _depositType;
        private int _explorationSpotId;
        /// <summary>
        /// The amount defaults to 1, and so does transportersAmount.
        /// </summary>
        private int _farmFieldAmount = 1;
        private com.alvoria.anno.island.FertilityType _fertilityType;
        private com.alvoria.anno.island.FieldType _fieldType;
        /// <summary>
        /// Starts null, as _name and _unlockAchievement do. All three must go through their setters
        /// before writeExternal, which throws on any of them being null.
        /// </summary>
        private string _filename;
        private int _id;
        private double _internalWarehouseCapacity;
        private string _limitItemName;
        private bool _manualPickup;
        private string _name;
        private bool _oversize;
        private string _panel;
        private com.alvoria.anno.ship.ShipSlotType _shipSlotType;
        private int _specialStates;
        private int _tag;
        private int _transportersAmount = 1;
        /// <summary>
        /// Starts as BuildingType.None rather than null, so the type check in writeExternal passes
        /// even if setType is never called, and the ordinal of None is written.
        /// </summary>
        private BuildingType _type = BuildingType.None;
        private string _unlockAchievement;
        private string _unlockClickableAchievement = string.Empty;
        /// <summary>
        /// Starts as an empty list, so writeExternal writes a count of 0 until upgrades are
        /// assigned. readExternal replaces this list with a new one sized from the stream, and does
        /// not append to it.
        /// </summary>
        private Vector<UpgradeVO> _upgrades = new Vector<UpgradeVO>();
        private int _upkeep;
        private string _variation;
        private double _warehouseCapacity;
        private string _workanimFilename;

        protected BaseBuildingDefinitionVO() {
        }

        /// <summary>
        /// Every access returns the shared SerializationFactory.INSTANCE. writeExternal uses it to
        /// turn a nested object into a short class identifier, and readExternal uses it to turn
        /// that identifier back into an object. Writer and reader must therefore use the same
        /// identifier table.
        /// </summary>
        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        public BuildingDefinitionVO setAnimationSpeed(double _animationSpeed) {
            bool invalidate = false;
            // Speeds are compared by their float bit pattern, the same way Equals does it.
            // Example: two doubles that round to the same float count as equal, and the field
            // keeps its old value.
            if (SerializationUtils.FloatToBinaryInt(this._animationSpeed) != SerializationUtils.FloatToBinaryInt(_animationSpeed))
            {
                this._animationSpeed = _animationSpeed;
            }
            // The cast succeeds only when the runtime object is a BuildingDefinitionVO or one of
            // its subclasses. Otherwise InvalidCastException is thrown after the field has already
            // been assigned. Every set method in this class ends this way.
            return (BuildingDefinitionVO) this;
        }
        /// <summary>average number of updates to complete an animation</summary>
        public double animationSpeed {
            get {
                return this._animationSpeed;
            }
            // Assigning the property runs the set method with the same float comparison, and the
            // returned object is discarded. The other properties below route through their set
            // methods in the same way.
            set{
                this.setAnimationSpeed(value);
            }
        }

        public BuildingDefinitionVO setBaseAreaDefinitionId(int _baseAreaDefinitionId) {
            bool invalidate = false;
            // The int, bool and double setters all follow this form. The inequality only decides
            // whether the assignment runs, so the field always ends equal to the argument and no
            // range is enforced. Example: setBaseAreaDefinitionId(-7) stores -7.
            if(this._baseAreaDefinitionId != _baseAreaDefinitionId) {
                this._baseAreaDefinitionId = _baseAreaDefinitionId;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>DefinitionID of base building</summary>
        public int baseAreaDefinitionId {
            get {
                return this._baseAreaDefinitionId;
            }
            set{
                this.setBaseAreaDefinitionId(value);
            }
        }

        public BuildingDefinitionVO setBaseAreaRadius(int _baseAreaRadius) {
            bool invalidate = false;
            // No range check is made, so a negative or zero radius is stored and later serialized
            // exactly as given.
            if(this._baseAreaRadius != _baseAreaRadius) {
                this._baseAreaRadius = _baseAreaRadius;
            }
            return (BuildingDefinitionVO) this;
        }
        public int baseAreaRadius {
            get {
                return this._baseAreaRadius;
            }
            set{
                this.setBaseAreaRadius(value);
            }
        }

        /// <summary>
        /// A null value never replaces a null field, and it does replace a non-null one. The other
        /// nullable string and type setters below behave the same way.
        /// </summary>
        public BuildingDefinitionVO setBlockingDefinitionName(string _blockingDefinitionName) {
            bool invalidate = false;
            if(this._blockingDefinitionName == null) {
                if(_blockingDefinitionName != null) {
                    this._blockingDefinitionName = _blockingDefinitionName;
                }
            }
            else if(invalidate || !this._blockingDefinitionName.Equals(_blockingDefinitionName)) {
                this._blockingDefinitionName = _blockingDefinitionName;
            }
            return (BuildingDefinitionVO) this;
        }
        public string blockingDefinitionName {
            get {
                return this._blockingDefinitionName;
            }
            set{
                this.setBlockingDefinitionName(value);
            }
        }

        /// <summary>
        /// Null is rejected because writeExternal requires build costs.
        /// </summary>
        public BuildingDefinitionVO setBuildCosts(com.alvoria.anno.cost.CostContainerVO _buildCosts) {
            if(_buildCosts == null) {
                // The exception is thrown before any field changes, so a rejected call leaves the
                // current costs in place. The other setters that reject null behave the same way.
                throw new ArgumentException("buildCosts cannot be null");
            }
            bool invalidate = false;
            // A duplicated cost object that is a different instance is always stored, even when it
            // compares equal to the current one. This keeps the reference handed in.
            invalidate = _buildCosts.isDuplicated() && !object.ReferenceEquals(_buildCosts, this._buildCosts);
            // This branch runs only while _buildCosts is still null, which is its state on a fresh
            // object. Once it is non-null, no code in this class sets it back to null.
            if(this._buildCosts == null) {
                if(_buildCosts != null) {
                    this._buildCosts = _buildCosts;
                }
            }
            else if(invalidate || !this._buildCosts.Equals(_buildCosts)) {
                this._buildCosts = _buildCosts;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>Buildcosts</summary>
        public com.alvoria.anno.cost.CostContainerVO buildCosts {
            get {
                return this._buildCosts;
            }
            // Because the property calls setBuildCosts, assigning null through it also throws
            // ArgumentException.
            set{
                this.setBuildCosts(value);
            }
        }

        public BuildingDefinitionVO setBuildingAnimGoSetName(string _buildingAnimGoSetName) {
            bool invalidate = false;
            if(this._buildingAnimGoSetName == null) {
                if(_buildingAnimGoSetName != null) {
                    this._buildingAnimGoSetName = _buildingAnimGoSetName;
                }
            }
            else if(invalidate || !this._buildingAnimGoSetName.Equals(_buildingAnimGoSetName)) {
                this._buildingAnimGoSetName = _buildingAnimGoSetName;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>Building animation game object set name</summary>
        public string buildingAnimGoSetName {
            get {
                return this._buildingAnimGoSetName;
            }
            set{
                this.setBuildingAnimGoSetName(value);
            }
        }

        public BuildingDefinitionVO setDefinitionProductionID(int _definitionProductionID) {
            bool invalidate = false;
            // Passing NOT_SET puts back the initial not-set value. No other value is treated
            // specially here.
            if(this._definitionProductionID != _definitionProductionID) {
                this._definitionProductionID = _definitionProductionID;
            }
            return (BuildingDefinitionVO) this;
        }
        public int definitionProductionID {
            get {
                return this._definitionProductionID;
            }
            set{
                this.setDefinitionProductionID(value);
            }
        }

        public BuildingDefinitionVO setDepositType(com.alvoria.anno.deposit.DepositType _depositType) {
            bool invalidate = false;
            // The comparison uses DepositType.Equals, so passing a value equal to the stored one
            // keeps the stored instance. Passing null clears a non-null field, following the null
            // rule described on setBlockingDefinitionName.
            if(this._depositType == null) {
                if(_depositType != null) {
                    this._depositType = _depositType;
                }
            }
            else if(invalidate || !this._depositType.Equals(_depositType)) {
                this._depositType = _depositType;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>Include DepositType (For production buildings only)</summary>
        public com.alvoria.anno.deposit.DepositType depositType {
            get {
                return this._depositType;
            }
            set{
                this.setDepositType(value);
            }
        }

        public BuildingDefinitionVO setExplorationSpotId(int _explorationSpotId) {
            bool invalidate = false;
            if(this._explorationSpotId != _explorationSpotId) {
                this._explorationSpotId = _explorationSpotId;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>index to exploration spot id.</summary>
        public int explorationSpotId {
            get {
                return this._explorationSpotId;
            }
            set{
                this.setExplorationSpotId(value);
            }
        }
        
        public BuildingDefinitionVO setFarmFieldAmount(int _farmFieldAmount) {
            bool invalidate = false;
            // The field defaults to 1, but this setter accepts 0 or a negative number without
            // complaint. The value is serialized as a plain int.
            if(this._farmFieldAmount != _farmFieldAmount) {
                this._farmFieldAmount = _farmFieldAmount;
            }
            return (BuildingDefinitionVO) this;
        }
        public int farmFieldAmount {
            get {
                return this._farmFieldAmount;
            }
            set{
                this.setFarmFieldAmount(value);
            }
        }

        public BuildingDefinitionVO setFertilityType(com.alvoria.anno.island.FertilityType _fertilityType) {
            bool invalidate = false;
            if(this._fertilityType == null) {
                if(_fertilityType != null) {
                    this._fertilityType = _fertilityType;
                }
            }
            else if(invalidate || !this._fertilityType.Equals(_fertilityType)) {
                this._fertilityType = _fertilityType;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>If this building is a farm, the fertility type is important.</summary>
        public com.alvoria.anno.island.FertilityType fertilityType {
            get {
                return this._fertilityType;
            }
            set{
                this.setFertilityType(value);
            }
        }

        public BuildingDefinitionVO setFieldType(com.alvoria.anno.island.FieldType _fieldType) {
            bool invalidate = false;
            if(this._fieldType == null) {
                if(_fieldType != null) {
                    this._fieldType = _fieldType;
                }
            }
            else if(invalidate || !this._fieldType.Equals(_fieldType)) {
                this._fieldType = _fieldType;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>type of this field</summary>
        public com.alvoria.anno.island.FieldType fieldType {
            get {
                return this._fieldType;
            }
            set{
                this.setFieldType(value);
            }
        }

        /// <summary>
        /// Null is rejected because the file name is always written without a null marker.
        /// </summary>
        public BuildingDefinitionVO setFilename(string _filename) {
            if(_filename == null) {
                throw new ArgumentException("filename cannot be null");
            }
            bool invalidate = false;
            if(this._filename == null) {
                if(_filename != null) {
                    this._filename = _filename;
                }
            }
            else if(invalidate || !this._filename.Equals(_filename)) {
                this._filename = _filename;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>path of static model file</summary>
        public string filename {
            get {
                return this._filename;
            }
            set{
                this.setFilename(value);
            }
        }

        public BuildingDefinitionVO setId(int _id) {
            bool invalidate = false;
            // The id is stored as given. This class does not check it against other definitions,
            // so duplicate ids are not detected here.
            if(this._id != _id) {
                this._id = _id;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>unique does mean id</summary>
        public int id {
            get {
                return this._id;
            }
            set{
                this.setId(value);
            }
        }

        public BuildingDefinitionVO setInternalWarehouseCapacity(double _internalWarehouseCapacity) {
            bool invalidate = false;
            // Doubles here are compared with plain !=, unlike animationSpeed, so full double
            // precision is kept. A NaN argument always takes the store path, because NaN never
            // compares equal to anything.
            if(this._internalWarehouseCapacity != _internalWarehouseCapacity) {
                this._internalWarehouseCapacity = _internalWarehouseCapacity;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>the internal Warehouse capacity. so far, only construction warehouses</summary>
        public double internalWarehouseCapacity {
            get {
                return this._internalWarehouseCapacity;
            }
            set{
                this.setInternalWarehouseCapacity(value);
            }
        }

        public BuildingDefinitionVO setLimitItemName(string _limitItemName) {
            bool invalidate = false;
            if(this._limitItemName == null) {
                if(_limitItemName != null) {
                    this._limitItemName = _limitItemName;
                }
            }
            else if(invalidate || !this._limitItemName.Equals(_limitItemName)) {
                this._limitItemName = _limitItemName;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>special limit item name</summary>
        public string limitItemName {
            get {
                return this._limitItemName;
            }
            set{
                this.setLimitItemName(value);
            }
        }

        public BuildingDefinitionVO setManualPickup(bool _manualPickup) {
            bool invalidate = false;
            if(this._manualPickup != _manualPickup) {
                this._manualPickup = _manualPickup;
            }
            return (BuildingDefinitionVO) this;
        }
        public bool manualPickup {
            get {
                return this._manualPickup;
            }
            set{
                this.setManualPickup(value);
            }
        }

        /// <summary>
        /// Null is rejected because the name is always written without a null marker.
        /// </summary>
        public BuildingDefinitionVO setName(string _name) {
            if(_name == null) {
                throw new ArgumentException("name cannot be null");
            }
            bool invalidate = false;
            if(this._name == null) {
                if(_name != null) {
                    this._name = _name;
                }
            }
            else if(invalidate || !this._name.Equals(_name)) {
                this._name = _name;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>name used as reference</summary>
        public string name {
            get {
                return this._name;
            }
            set{
                // Because the property routes through setName, name = null throws
                // ArgumentException instead of clearing the field.
                this.setName(value);
            }
        }

        public BuildingDefinitionVO setOversize(bool _oversize) {
            bool invalidate = false;
            if(this._oversize != _oversize) {
                this._oversize = _oversize;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>3x3 block</summary>
        public bool oversize {
            get {
                return this._oversize;
            }
            set{
                this.setOversize(value);
            }
        }

        public BuildingDefinitionVO setPanel(string _panel) {
            bool invalidate = false;
            if(this._panel == null) {
                if(_panel != null) {
                    this._panel = _panel;
                }
            }
            else if(invalidate || !this._panel.Equals(_panel)) {
                this._panel = _panel;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>name of the panel</summary>
        public string panel {
            get {
                return this._panel;
            }
            set{
                this.setPanel(value);
            }
        }

        public BuildingDefinitionVO setShipSlotType(com.alvoria.anno.ship.ShipSlotType _shipSlotType) {
            bool invalidate = false;
            if(this._shipSlotType == null) {
                if(_shipSlotType != null) {
                    this._shipSlotType = _shipSlotType;
                }
            }
            else if(invalidate || !this._shipSlotType.Equals(_shipSlotType)) {
                this._shipSlotType = _shipSlotType;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>slot type for this ship.</summary>
        public com.alvoria.anno.ship.ShipSlotType shipSlotType {
            get {
                return this._shipSlotType;
            }
            set{
                this.setShipSlotType(value);
            }
        }

        public BuildingDefinitionVO setSpecialStates(int _specialStates) {
            bool invalidate = false;
            // Stored as one plain int. writeExternal, Equals and GetHashCode all treat it as a
            // single value and do no bit-level handling.
            if(this._specialStates != _specialStates) {
                this._specialStates = _specialStates;
            }
            return (BuildingDefinitionVO) this;
        }
        public int specialStates {
            get {
                return this._specialStates;
            }
            set{
                this.setSpecialStates(value);
            }
        }

        public BuildingDefinitionVO setTag(int _tag) {
            bool invalidate = false;
            if(this._tag != _tag) {
                this._tag = _tag;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>a generic tag.</summary>
        public int tag {
            get {
                return this._tag;
            }
            set{
                this.setTag(value);
            }
        }

        public BuildingDefinitionVO setTransportersAmount(int _transportersAmount) {
            bool invalidate = false;
            // Defaults to 1, as farmFieldAmount does. 0 or a negative count is accepted and
            // written as given.
            if(this._transportersAmount != _transportersAmount) {
                this._transportersAmount = _transportersAmount;
            }
            return (BuildingDefinitionVO) this;
        }
        public int transportersAmount {
            get {
                return this._transportersAmount;
            }
            set{
                this.setTransportersAmount(value);
            }
        }

        /// <summary>
        /// Null is rejected because the type's ordinal is always written.
        /// </summary>
        public BuildingDefinitionVO setType(BuildingType _type) {
            if(_type == null) {
                throw new ArgumentException("type cannot be null");
            }
            bool invalidate = false;
            if(this._type == null) {
                if(_type != null) {
                    this._type = _type;
                }
            }
            else if(invalidate || !this._type.Equals(_type)) {
                this._type = _type;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>Type of building, i.e: PRODUCTION</summary>
        public BuildingType type {
            get {
                return this._type;
            }
            set{
                this.setType(value);
            }
        }

        /// <summary>
        /// Null is rejected because writeExternal writes this string without a null marker. The
        /// field starts as null, so it must be set before the object is serialized.
        /// </summary>
        public BuildingDefinitionVO setUnlockAchievement(string _unlockAchievement) {
            if(_unlockAchievement == null) {
                throw new ArgumentException("unlockAchievement cannot be null");
            }
            bool invalidate = false;
            if(this._unlockAchievement == null) {
                if(_unlockAchievement != null) {
                    this._unlockAchievement = _unlockAchievement;
                }
            }
            else if(invalidate || !this._unlockAchievement.Equals(_unlockAchievement)) {
                this._unlockAchievement = _unlockAchievement;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>name of the achievement to unlock</summary>
        public string unlockAchievement {
            get {
                return this._unlockAchievement;
            }
            set{
                this.setUnlockAchievement(value);
            }
        }

        /// <summary>
        /// Null is rejected. The field starts as an empty string, so it already meets the
        /// requirement of writeExternal.
        /// </summary>
        public BuildingDefinitionVO setUnlockClickableAchievement(string _unlockClickableAchievement) {
            if(_unlockClickableAchievement == null) {
                throw new ArgumentException("unlockClickableAchievement cannot be null");
            }
            bool invalidate = false;
            if(this._unlockClickableAchievement == null) {
                if(_unlockClickableAchievement != null) {
                    this._unlockClickableAchievement = _unlockClickableAchievement;
                }
            }
            else if(invalidate || !this._unlockClickableAchievement.Equals(_unlockClickableAchievement)) {
                this._unlockClickableAchievement = _unlockClickableAchievement;
            }
            return (BuildingDefinitionVO) this;
        }
        public string unlockClickableAchievement {
            get {
                return this._unlockClickableAchievement;
            }
            set{
                this.setUnlockClickableAchievement(value);
            }
        }

        /// <summary>
        /// Null is rejected. A list whose elements are equal to the current list leaves the current
        /// instance in place.
        /// </summary>
        public BuildingDefinitionVO setUpgrades(Vector<UpgradeVO> _upgrades) {
            if(_upgrades == null) {
                throw new ArgumentException("upgrades cannot be null");
            }
            bool invalidate = false;
            if(this._upgrades == null) {
                if(_upgrades != null) {
                    this._upgrades = _upgrades;
                }
            }
            else if(invalidate || !SerializationUtils.ListElementEquals<UpgradeVO>(this._upgrades, _upgrades)) {
                this._upgrades = _upgrades;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>list of buildings to upgrade to</summary>
        public Vector<UpgradeVO> upgrades {
            get {
                // The stored list itself is returned, with no copy made here. Changes made through
                // the returned list change what Equals compares and what writeExternal sends.
                return this._upgrades;
            }
            set{
                this.setUpgrades(value);
            }
        }

        public BuildingDefinitionVO setUpkeep(int _upkeep) {
            bool invalidate = false;
            if(this._upkeep != _upkeep) {
                this._upkeep = _upkeep;
            }
            return (BuildingDefinitionVO) this;
        }
        public int upkeep {
            get {
                return this._upkeep;
            }
            set{
                this.setUpkeep(value);
            }
        }

        public BuildingDefinitionVO setVariation(string _variation) {
            bool invalidate = false;
            if(this._variation == null) {
                if(_variation != null) {
                    this._variation = _variation;
                }
            }
            else if(invalidate || !this._variation.Equals(_variation)) {
                this._variation = _variation;
            }
            return (BuildingDefinitionVO) this;
        }
        public string variation {
            get {
                return this._variation;
            }
            set{
                this.setVariation(value);
            }
        }

        public BuildingDefinitionVO setWarehouseCapacity(double _warehouseCapacity) {
            bool invalidate = false;
            if(this._warehouseCapacity != _warehouseCapacity) {
                this._warehouseCapacity = _warehouseCapacity;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>the warehouse capacity. only for warehouses</summary>
        public double warehouseCapacity {
            get {
                return this._warehouseCapacity;
            }
            set{
                this.setWarehouseCapacity(value);
            }
        }

        public BuildingDefinitionVO setWorkanimFilename(string _workanimFilename) {
            bool invalidate = false;
            if(this._workanimFilename == null) {
                if(_workanimFilename != null) {
                    this._workanimFilename = _workanimFilename;
                }
            }
            else if(invalidate || !this._workanimFilename.Equals(_workanimFilename)) {
                this._workanimFilename = _workanimFilename;
            }
            return (BuildingDefinitionVO) this;
        }
        /// <summary>path of animation file</summary>
        public string workanimFilename {
            get {
                return this._workanimFilename;
            }
            set{
                this.setWorkanimFilename(value);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can add fields. Any override that writes extra data has to read
        /// it back at the same position in its readExternal override, or every later field is
        /// misread.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            // All fields that the setters refuse as null are checked before anything is written. A
            // failed check then leaves no partial record in the output.
            if(_buildCosts == null)
            {
                throw new ArgumentException("buildCosts cannot be null");
            }
            if(_filename == null)
            {
                throw new ArgumentException("filename cannot be null");
            }
            if(_name == null)
            {
                throw new ArgumentException("name cannot be null");
            }
            if(_type == null)
            {
                throw new ArgumentException("type cannot be null");
            }
            if(_unlockAchievement == null)
            {
                throw new ArgumentException("unlockAchievement cannot be null");
            }
            if(_unlockClickableAchievement == null)
            {
                throw new ArgumentException("unlockClickableAchievement cannot be null");
            }
            if(_upgrades == null)
            {
                throw new ArgumentException("upgrades cannot be null");
            }
            // The write order below is the wire format, and it must match readExternal field for
            // field. Adding, removing or reordering a field on one side only shifts every later
            // read.
            output.writeFloat((float) this._animationSpeed);
            output.writeInt(this._baseAreaDefinitionId);
            output.writeInt(this._baseAreaRadius);
            // Nullable fields write a marker first, and the value follows only when the helper
            // returns true. readNullableObject has to consume the same marker on the reading side.
            if(writeNullableObject(_blockingDefinitionName, output))
            {
                output.writeUTF(this._blockingDefinitionName);
            }
            // Build costs are written as a short class identifier, then a component header when
            // the factory reports a component, then the object's own fields. The reader uses the
            // identifier to pick the concrete type before calling readExternal.
            short buildCostsType = serializationFactory.getClassIdentifier(this._buildCosts);
            output.writeShort(buildCostsType);
            if(serializationFactory.isComponent(buildCostsType)) {
                ((com.alvoria.anno.component.ComponentVO)(object) this._buildCosts).writeComponentHeader(output);
            }
            // The cost object's own bytes are written in line at this point. Any change to its
            // format shifts the position of every field written after it.
            this._buildCosts.writeExternal(output);
            if(writeNullableObject(_buildingAnimGoSetName, output))
            {
                output.writeUTF(this._buildingAnimGoSetName);
            }
            // Written even when it is NOT_SET, in which case -1 goes into the stream.
            output.writeInt(this._definitionProductionID);
            if(writeNullableObject(_depositType, output))
            {
                // Enum-like values are stored by ordinal and restored with byOrdinal. Reordering
                // the values of such a type changes what stored data decodes to.
                output.writeInt(this._depositType.ordinal);
            }
            output.writeInt(this._explorationSpotId);
            output.writeInt(this._farmFieldAmount);
            if(writeNullableObject(_fertilityType, output))
            {
                output.writeInt(this._fertilityType.ordinal);
            }
            if(writeNullableObject(_fieldType, output))
            {
                output.writeInt(this._fieldType.ordinal);
            }
            // filename, name, unlockAchievement and unlockClickableAchievement are written with
            // writeUTF and no marker. They rely on the null checks at the top of this method.
            output.writeUTF(this._filename);
            output.writeInt(this._id);
            // Written as a full 64-bit double, unlike animationSpeed, so this value survives the
            // round trip exactly.
            output.writeDouble(this._internalWarehouseCapacity);
            if(writeNullableObject(_limitItemName, output))
            {
                output.writeUTF(this._limitItemName);
            }
            output.writeBoolean(this._manualPickup);
            output.writeUTF(this._name);
            output.writeBoolean(this._oversize);
            if(writeNullableObject(_panel, output))
            {
                output.writeUTF(this._panel);
            }
            if(writeNullableObject(_shipSlotType, output))
            {
                output.writeInt(this._shipSlotType.ordinal);
            }
            output.writeInt(this._specialStates);
            output.writeInt(this._tag);
            output.writeInt(this._transportersAmount);
            // type has no null marker, because it is checked as non-null above. Its ordinal is
            // always present in the stream.
            output.writeInt(this._type.ordinal);
            output.writeUTF(this._unlockAchievement);
            output.writeUTF(this._unlockClickableAchievement);
            // The count includes null elements, and each element carries its own null marker. The
            // reader therefore always loads exactly this many slots.
            output.writeInt((_upgrades == null)?0: _upgrades.length);
            if(this._upgrades != null) {
                foreach(UpgradeVO upgrade in this._upgrades) {
                    if(writeNullableObject(upgrade, output))
                    {
                        // Each non-null upgrade gets its own class identifier, so one list can
                        // hold different UpgradeVO subclasses. The reader rebuilds each element as
                        // its own type.
                        short upgradeType = serializationFactory.getClassIdentifier(upgrade);
                        output.writeShort(upgradeType);
                        if(serializationFactory.isComponent(upgradeType)) {
                            ((com.alvoria.anno.component.ComponentVO)(object) upgrade).writeComponentHeader(output);
                        }
                        upgrade.writeExternal(output);
                    }
                }
            }
            // Fields after the upgrade list can be found only by reading through every upgrade's
            // bytes. If an upgrade's writeExternal and readExternal disagree, upkeep and every
            // field after it are corrupted.
            output.writeInt(this._upkeep);
            if(writeNullableObject(_variation, output))
            {
                output.writeUTF(this._variation);
            }
            output.writeDouble(this._warehouseCapacity);
            if(writeNullableObject(_workanimFilename, output))
            {
                output.writeUTF(this._workanimFilename);
            }
        }

        /// <summary>
        /// Overwrites the fields of an existing instance in place, without going through the
        /// setters, so their null checks do not run. Fields without a marker always get stream
        /// values. Nullable fields are assigned only when the marker reports a value, and on a
        /// fresh instance they start null, so a null marker leaves null.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
            // Fields are read in exactly the order writeExternal writes them. animationSpeed goes
            // over the wire as a 32-bit float, so a double read back here can differ from the
            // value before writing.
            this._animationSpeed = input.readFloat();
            this._baseAreaDefinitionId = input.readInt();
            this._baseAreaRadius = input.readInt();
            if(readNullableObject(input))
            {
                this._blockingDefinitionName = input.readUTF();
            }
            // The short identifier decides how the cost object is created. Component types are
            // built by readComponent, which consumes the header written before the fields, and
            // other types are built by plain instantiate.
            short buildCostsType = input.readShort();
            if(serializationFactory.isComponent(buildCostsType)) {
                this._buildCosts = (com.alvoria.anno.cost.CostContainerVO) serializationFactory.readComponent(input, buildCostsType);
            } else {
                this._buildCosts = (com.alvoria.anno.cost.CostContainerVO) serializationFactory.instantiate(buildCostsType);
            }
            // readExternal runs after both ways of creating the object, so component and plain
            // cost objects read their own fields from the same stream position.
            this._buildCosts.readExternal(input);
            if(readNullableObject(input))
            {
                this._buildingAnimGoSetName = input.readUTF();
            }
            this._definitionProductionID = input.readInt();
            if(readNullableObject(input))
            {
                // byOrdinal maps the stored int back to a DepositType. Correct decoding depends on
                // the ordinal numbering being the same as when the data was written.
                this._depositType = com.alvoria.anno.deposit.DepositType.byOrdinal(input.readInt());
            }
            this._explorationSpotId = input.readInt();
            this._farmFieldAmount = input.readInt();
            if(readNullableObject(input))
            {
                this._fertilityType = com.alvoria.anno.island.FertilityType.byOrdinal(input.readInt());
            }
            if(readNullableObject(input))
            {
                this._fieldType = com.alvoria.anno.island.FieldType.byOrdinal(input.readInt());
            }
            // Read without a null marker, matching writeExternal, so a stream written by this
            // class always has a string at this position.
            this._filename = input.readUTF();
            this._id = input.readInt();
            this._internalWarehouseCapacity = input.readDouble();
            if(readNullableObject(input))
            {
                this._limitItemName = input.readUTF();
            }
            this._manualPickup = input.readBoolean();
            this._name = input.readUTF();
            this._oversize = input.readBoolean();
            if(readNullableObject(input))
            {
                this._panel = input.readUTF();
            }
            if(readNullableObject(input))
            {
                this._shipSlotType = com.alvoria.anno.ship.ShipSlotType.byOrdinal(input.readInt());
            }
            this._specialStates = input.readInt();
            this._tag = input.readInt();
            this._transportersAmount = input.readInt();
            // The ordinal is always present, because writeExternal refuses a null type. setType is
            // not involved here.
            this._type = BuildingType.byOrdinal(input.readInt());
            this._unlockAchievement = input.readUTF();
            this._unlockClickableAchievement = input.readUTF();
            int upgreadesLength = input.readInt();
            // The count comes from the stream, so it is checked before allocating. A negative
            // count or one above the remaining bytes is rejected, because every element needs at
            // least its null marker. Example: 4 bytes left and a count of 10 throws instead of
            // allocating 10 slots.
            if(upgreadesLength < 0 || upgreadesLength > input.bytesAvailable)
            {
                throw new ArgumentException("upgrades length out of range: " + upgreadesLength);
            }
            // Slots are filled by index, and a null marker leaves its slot null. The list length
            // always equals the count that was written.
            this._upgrades = new Vector<UpgradeVO>(upgreadesLength);
            for(int i = 0 ; i < upgreadesLength ; i++)
            {
                // Reset to null on each pass, so a null marker stores null in this slot instead of
                // the previous element.
                UpgradeVO upgrade = null;
                if(readNullableObject(input))
                {
                    short upgradeType = input.readShort();
                    if(serializationFactory.isComponent(upgradeType)) {
                        upgrade = (UpgradeVO) serializationFactory.readComponent(input, upgradeType);
                    } else {
                        upgrade = (UpgradeVO) serializationFactory.instantiate(upgradeType);
                    }
                    // As for build costs, readExternal runs after readComponent or instantiate in
                    // both branches, mirroring the write side.
                    upgrade.readExternal(input);
                }
                this._upgrades[i] = upgrade;
            }
            this._upkeep = input.readInt();
            if(readNullableObject(input))
            {
                this._variation = input.readUTF();
            }
            this._warehouseCapacity = input.readDouble();
            if(readNullableObject(input))
            {
                this._workanimFilename = input.readUTF();
            }
        }

        /// <summary>
        /// Lists every field in declaration order. In C# string concatenation a null field adds
        /// nothing, so "panel=," means the panel is null or empty. Doubles are formatted with the
        /// current culture, and upgrades print whatever the list's ToString returns.
        /// </summary>
        public virtual string toString()
        {
            return
                "BuildingDefinitionVO [animationSpeed=" + this._animationSpeed + ", baseAreaDefinitionId=" + this._baseAreaDefinitionId + ", baseAreaRadius=" + this._baseAreaRadius + ", blockingDefinitionName=" + this._blockingDefinitionName + ", buildCosts=" + this._buildCosts + ", buildingAnimGoSetName=" + this._buildingAnimGoSetName + ", definitionProductionID=" + this._definitionProductionID + ", depositType=" + this._depositType + ", explorationSpotId=" + this._explorationSpotId + ", farmFieldAmount=" + this._farmFieldAmount + ", fertilityType=" + this._fertilityType + ", fieldType=" + this._fieldType + ", filename=" + this._filename + ", id=" + this._id + ", internalWarehouseCapacity=" + this._internalWarehouseCapacity + ", limitItemName=" + this._limitItemName + ", manualPickup=" + this._manualPickup + ", name=" + this._name + ", oversize=" + this._oversize + ", panel=" + this._panel + ", shipSlotType=" + this._shipSlotType + ", specialStates=" + this._specialStates + ", tag=" + this._tag + ", transportersAmount=" + this._transportersAmount + ", type=" + this._type + ", unlockAchievement=" + this._unlockAchievement + ", unlockClickableAchievement=" + this._unlockClickableAchievement + ", upgrades=" + this._upgrades + ", upkeep=" + this._upkeep + ", variation=" + this._variation + ", warehouseCapacity=" + this._warehouseCapacity + ", workanimFilename=" + this._workanimFilename + "]";
        }

        public virtual bool equals(Object obj)
        {
            // The lower-case form delegates to Equals, so both names always give the same answer.
            return this.Equals(obj);
        }

        public override bool Equals(object obj)
        {
            // With these operand types, == compares references, so passing the same instance
            // returns true without checking any field.
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            // Only objects of the exact same runtime type can be equal. A subclass instance never
            // equals a base instance that has the same fields.
            if (this.GetType() != obj.GetType()) {
                return false;
            }
            // This cast cannot fail, because the runtime types were just found to be equal and
            // this instance derives from this class.
            BaseBuildingDefinitionVO other = (BaseBuildingDefinitionVO) obj;
            
            // animationSpeed is compared by float bit pattern, which matches how it is serialized.
            // The other doubles are compared with ==, so NaN never equals itself in those fields.
            if (SerializationUtils.FloatToBinaryInt(this._animationSpeed) != SerializationUtils.FloatToBinaryInt(other._animationSpeed)) {
                return false;
            }
            
            if (this._baseAreaDefinitionId != other._baseAreaDefinitionId) {
                return false;
            }
            
            if (this._baseAreaRadius != other._baseAreaRadius) {
                return false;
            }
            
            // Nullable fields are equal when both are null, or when this side's ordinal,
            // case-sensitive Equals accepts the other side. A null on this side against a value on
            // the other returns false.
            if (this._blockingDefinitionName == null) {
                if (other._blockingDefinitionName != null) {
                    return false;
                }
            } else if (!this._blockingDefinitionName.Equals(other._blockingDefinitionName)) {
                return false;
            }
            
            if (this._buildCosts == null) {
                if (other._buildCosts != null) {
                    return false;
                }
            } else if (!this._buildCosts.Equals(other._buildCosts)) {
                return false;
            }
            
            if (this._buildingAnimGoSetName == null) {
                if (other._buildingAnimGoSetName != null) {
                    return false;
                }
            } else if (!this._buildingAnimGoSetName.Equals(other._buildingAnimGoSetName)) {
                return false;
            }
            
            if (this._definitionProductionID != other._definitionProductionID) {
                return false;
            }
            
            if (this._depositType == null) {
                if (other._depositType != null) {
                    return false;
                }
            } else if (!this._depositType.Equals(other._depositType)) {
                return false;
            }
            
            if (this._explorationSpotId != other._explorationSpotId) {
                return false;
            }
            
            if (this._farmFieldAmount != other._farmFieldAmount) {
                return false;
            }
            
            if (this._fertilityType == null) {
                if (other._fertilityType != null) {
                    return false;
                }
            } else if (!this._fertilityType.Equals(other._fertilityType)) {
                return false;
            }
            
            if (this._fieldType == null) {
                if (other._fieldType != null) {
                    return false;
                }
            } else if (!this._fieldType.Equals(other._fieldType)) {
                return false;
            }
            
            if (this._filename == null) {
                if (other._filename != null) {
                    return false;
                }
            } else if (!this._filename.Equals(other._filename)) {
                return false;
            }
            
            if (this._id != other._id) {
                return false;
            }
            
            if (this._internalWarehouseCapacity != other._internalWarehouseCapacity) {
                return false;
            }
            
            if (this._limitItemName == null) {
                if (other._limitItemName != null) {
                    return false;
                }
            } else if (!this._limitItemName.Equals(other._limitItemName)) {
                return false;
            }
            
            if (this._manualPickup != other._manualPickup) {
                return false;
            }
            
            if (this._name == null) {
                if (other._name != null) {
                    return false;
                }
            } else if (!this._name.Equals(other._name)) {
                return false;
            }
            
            if (this._oversize != other._oversize) {
                return false;
            }
            
            if (this._panel == null) {
                if (other._panel != null) {
                    return false;
                }
            } else if (!this._panel.Equals(other._panel)) {
                return false;
            }
            
            if (this._shipSlotType == null) {
                if (other._shipSlotType != null) {
                    return false;
                }
            } else if (!this._shipSlotType.Equals(other._shipSlotType)) {
                return false;
            }
            
            if (this._specialStates != other._specialStates) {
                return false;
            }
            
            if (this._tag != other._tag) {
                return false;
            }
            
            if (this._transportersAmount != other._transportersAmount) {
                return false;
            }
            
            if (this._type == null) {
                if (other._type != null) {
                    return false;
                }
            } else if (!this._type.Equals(other._type)) {
                return false;
            }
            
            if (this._unlockAchievement == null) {
                if (other._unlockAchievement != null) {
                    return false;
                }
            } else if (!this._unlockAchievement.Equals(other._unlockAchievement)) {
                return false;
            }
            
            if (this._unlockClickableAchievement == null) {
                if (other._unlockClickableAchievement != null) {
                    return false;
                }
            } else if (!this._unlockClickableAchievement.Equals(other._unlockClickableAchievement)) {
                return false;
            }
            
           // Upgrades are compared element by element through ListElementEquals, not by list
           // reference.
           if (this._upgrades==null){
			    if (other._upgrades!=null) {
				    return false;
			    }
           } else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<UpgradeVO>(this._upgrades, other._upgrades)){ 
				return false;   
		    }

            if (this._upkeep != other._upkeep) {
                return false;
            }
            
            if (this._variation == null) {
                if (other._variation != null) {
                    return false;
                }
            } else if (!this._variation.Equals(other._variation)) {
                return false;
            }
            
            if (this._warehouseCapacity != other._warehouseCapacity) {
                return false;
            }
            
            if (this._workanimFilename == null) {
                if (other._workanimFilename != null) {
                    return false;
                }
            } else if (!this._workanimFilename.Equals(other._workanimFilename)) {
                return false;
            }
            
            
            // Reached only when every field matched. The first difference returns false and skips
            // the remaining checks.
            return true;
        }

        /// <summary>
        /// Hash built from the simple fields Equals compares (not its lists or nested objects),
        /// so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the 31 * result products wrap on overflow instead of throwing.
            // Example: starting from 17, an animationSpeed of 0.0 (hash 0) gives 31*17+0 = 527,
            // and a baseAreaDefinitionId of 5 then gives 31*527+5 = 16342.
            unchecked
            {
                int result = 17;
                result = 31 * result + _animationSpeed.GetHashCode();
                result = 31 * result + _baseAreaDefinitionId;
                result = 31 * result + _baseAreaRadius;
                result = 31 * result + (_blockingDefinitionName == null ? 0 : _blockingDefinitionName.GetHashCode());
                result = 31 * result + (_buildingAnimGoSetName == null ? 0 : _buildingAnimGoSetName.GetHashCode());
                result = 31 * result + _definitionProductionID;
                result = 31 * result + (_depositType == null ? 0 : _depositType.GetHashCode());
                result = 31 * result + _explorationSpotId;
                result = 31 * result + _farmFieldAmount;
                result = 31 * result + (_fertilityType == null ? 0 : _fertilityType.GetHashCode());
                result = 31 * result + (_fieldType == null ? 0 : _fieldType.GetHashCode());
                result = 31 * result + (_filename == null ? 0 : _filename.GetHashCode());
                result = 31 * result + _id;
                result = 31 * result + _internalWarehouseCapacity.GetHashCode();
                result = 31 * result + (_limitItemName == null ? 0 : _limitItemName.GetHashCode());
                // Booleans add 1231 for true and 1237 for false, so the two values move the hash
                // differently. Example: from 527, true gives 31*527+1231 = 17568 and false gives
                // 17574.
                result = 31 * result + (_manualPickup ? 1231 : 1237);
                result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
                result = 31 * result + (_oversize ? 1231 : 1237);
                result = 31 * result + (_panel == null ? 0 : _panel.GetHashCode());
                result = 31 * result + (_shipSlotType == null ? 0 : _shipSlotType.GetHashCode());
                result = 31 * result + _specialStates;
                result = 31 * result + _tag;
                result = 31 * result + _transportersAmount;
                result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
                result = 31 * result + (_unlockAchievement == null ? 0 : _unlockAchievement.GetHashCode());
                result = 31 * result + (_unlockClickableAchievement == null ? 0 : _unlockClickableAchievement.GetHashCode());
                result = 31 * result + _upkeep;
                result = 31 * result + (_variation == null ? 0 : _variation.GetHashCode());
                result = 31 * result + _warehouseCapacity.GetHashCode();
                result = 31 * result + (_workanimFilename == null ? 0 : _workanimFilename.GetHashCode());
                return result;
            }
        }

        protected bool writeNullableObject(Object value, IDataOutput output) {
            // The marker is written by SerializationUtils. The returned bool tells the caller
            // whether the value must follow, and the reader has to call readNullableObject at the
            // same position.
            return SerializationUtils.writeNullableObject(value, output);
        }
        protected bool readNullableObject(IDataInput input) {
            return SerializationUtils.readNullableObject(input);
        }
        protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
            // Protected pass-throughs to SerializationUtils for VODynamicType values, available to
            // subclass serialization code that uses the same helpers.
            SerializationUtils.writeDynamicObject(value, output);
        }
        protected VODynamicType readDynamicObject(IDataInput input) {
            return SerializationUtils.readDynamicObject(input);
        }

        /// <summary>
        /// The copy is always created as BuildingDefinitionVO and then marked as duplicated. Field
        /// copies run before the subclass hook, so overrides see the base fields already filled in.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            // The type requested is BuildingDefinitionVO whatever this object's runtime type is.
            // Fields of a deeper subclass reach the copy only through duplicateSubclassValues.
            BuildingDefinitionVO clone = (BuildingDefinitionVO)(com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(BuildingDefinitionVO)));
            // The flag is set before any values are copied, so the hooks that follow already see
            // the copy marked as duplicated.
            clone.duplicated = true;
            initializeDuplicate(clone);
            duplicateValues(clone);
            duplicateSubclassValues(clone);
            return clone;
        }

        /// <summary>
        /// Copies straight into the fields and skips the setters, so their null checks and change
        /// tests do not run. A required field that is null here is copied as null.
        /// </summary>
        protected void duplicateValues(BuildingDefinitionVO duplicate)
        {
            duplicate._animationSpeed = this._animationSpeed;
            duplicate._baseAreaDefinitionId = this._baseAreaDefinitionId;
            duplicate._baseAreaRadius = this._baseAreaRadius;
            duplicate._blockingDefinitionName = this._blockingDefinitionName;
            // Build costs and each upgrade are deep-copied. Strings and type values are shared
            // with the source object.
            if (this._buildCosts != null) {
                // The copy gets its own cost object, so changing the copy's costs does not affect
                // the source's cost object.
                duplicate._buildCosts = (com.alvoria.anno.cost.CostContainerVO) this._buildCosts.duplicate();
            }
            duplicate._buildingAnimGoSetName = this._buildingAnimGoSetName;
            duplicate._definitionProductionID = this._definitionProductionID;
            duplicate._depositType = this._depositType;
            duplicate._explorationSpotId = this._explorationSpotId;
            duplicate._farmFieldAmount = this._farmFieldAmount;
            duplicate._fertilityType = this._fertilityType;
            duplicate._fieldType = this._fieldType;
            duplicate._filename = this._filename;
            duplicate._id = this._id;
            duplicate._internalWarehouseCapacity = this._internalWarehouseCapacity;
            duplicate._limitItemName = this._limitItemName;
            duplicate._manualPickup = this._manualPickup;
            duplicate._name = this._name;
            duplicate._oversize = this._oversize;
            duplicate._panel = this._panel;
            duplicate._shipSlotType = this._shipSlotType;
            duplicate._specialStates = this._specialStates;
            duplicate._tag = this._tag;
            duplicate._transportersAmount = this._transportersAmount;
            duplicate._type = this._type;
            duplicate._unlockAchievement = this._unlockAchievement;
            duplicate._unlockClickableAchievement = this._unlockClickableAchievement;
            // Null upgrade slots stay null in the copy, and the list length is kept.
            if (this._upgrades != null) {
                int upgradesSize = this._upgrades.length;
                Vector<UpgradeVO> cloneUpgrades = new Vector<UpgradeVO>(upgradesSize);
                for (int i = 0; i < upgradesSize; ++i) {
                    UpgradeVO upgrade = this._upgrades[i];
                    if (upgrade != null) {
                        upgrade = (UpgradeVO)upgrade.duplicate();
                    }
                    cloneUpgrades[i] = upgrade;
                }
                duplicate._upgrades = cloneUpgrades;
            }
            duplicate._upkeep = this._upkeep;
            duplicate._variation = this._variation;
            duplicate._warehouseCapacity = this._warehouseCapacity;
            duplicate._workanimFilename = this._workanimFilename;
        }

        /// <summary>
        /// Runs on the new copy before any field is copied. Its body is empty and the method is not
        /// virtual, so duplicate() always runs this empty step.
        /// </summary>
        protected void initializeDuplicate(BuildingDefinitionVO duplicate)
        {
        }

        /// <summary>
        /// Override point for subclasses to copy their own fields. duplicate() calls it last, after
        /// duplicateValues has filled in the base fields, and the base body does nothing.
        /// </summary>
        protected virtual void duplicateSubclassValues(BuildingDefinitionVO duplicate)
        {
        }

        /// <summary>
        /// The serialization type is always the concrete BuildingDefinitionVO, not this abstract
        /// base.
        /// </summary>
        public virtual Type serializationType()
        {
            return typeof(BuildingDefinitionVO);
        }

        public virtual bool isDuplicated()
        {
            // True only on objects returned by duplicate(). setBuildCosts relies on the matching
            // method of cost objects to replace an equal value with a copied one.
            return duplicated;
        }
    }
}
