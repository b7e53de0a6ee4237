/*
 * Holds the per-building numbers, flags, multipliers, a production buff id list and a resolved
 * definition object, behind chaining setters that flag the object modified only on real changes.
 * Doubles are compared by bit pattern, and the id list is compared through
 * SerializationUtils.ListElementEquals. writeExternal and readExternal stream every field except
 * the definition object in one fixed order. After reading, and after every setBuildingDefinitionID
 * call, the abstract updateBuildingDefinition hook runs. duplicate produces a BuildingVO marked as
 * duplicated, with its own copy of the id list and a duplicated definition.
 */
namespace com.alvoria.anno.building {
	using System;
	using com.alvoria.anno.map;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;

	/// <summary>
	/// Subclasses must implement updateBuildingDefinition. Every chaining setter casts this to
	/// BuildingVO, so the runtime type must be BuildingVO or derive from it.
	/// </summary>
	public abstract class BaseBuildingVO : InfoLayerHolderVO, IExternalizable, Duplicable, VODynamicType, IUpdateBuildingVO {
		private int _areaDefinitionId;

		private int _areaRadius;

		private int _baseCitizenValue;

		/// <summary>
		/// Not part of the serialized stream. It is only set through setBuildingDefinition,
		/// duplicated in duplicateValues, or handled by the subclass hook.
		/// </summary>
		private BuildingDefinitionVO _buildingDefinition;

		/// <summary>
		/// Starts at -1, not 0. The value is streamed and compared as is.
		/// </summary>
		private int _buildingDefinitionID = -1;

		private bool _connectedToConsumptionArea;

		private int _fertilityBitmapModifier;

		/// <summary>
		/// All four double multipliers start at 1 and are copied, streamed and compared by bit
		/// pattern.
		/// </summary>
		private double _fertilityEfficiencyMultiplier = 1;

		private int _gridPos;

		private bool _hidden;

		private double _itemProductionInputAmountMultiplier = 1;

		private double _itemProductionSpeedMultiplier = 1;

		private double _monumentBuildupSpeedMultiplier = 1;

		private bool _premium;

		/// <summary>
		/// Kept non-null within this class: the initializer creates an empty vector, the setter
		/// rejects null, and readExternal and duplicateValues each assign a new vector.
		/// </summary>
		private Vector<int> _productionBuffDefinitionIds = new Vector<int>();

		private int _productionID = -1;

		/// <summary>
		/// Flag indicating whether VO is duplicated </summary>
		protected bool duplicated;

		private int _upgradeLevel;

		private int _upkeep;

		private int _variationAndAutoMerge;

		protected BaseBuildingVO() {
		}

		/// <summary>
		/// Every plain scalar setter in this class follows this shape: store and flag modified only
		/// when the value differs, then return this for chaining.
		/// </summary>
		public BuildingVO setAreaDefinitionId(int _areaDefinitionId) {
			bool valueChanged = false;

			if(this._areaDefinitionId != _areaDefinitionId) {
				this._areaDefinitionId = _areaDefinitionId;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// areaDefinitionId getter </summary>
		public int areaDefinitionId {
			get {
				return _areaDefinitionId;
			}
			set {
				setAreaDefinitionId(value);
			}
		}

		public BuildingVO setAreaRadius(int _areaRadius) {
			bool valueChanged = false;

			if(this._areaRadius != _areaRadius) {
				this._areaRadius = _areaRadius;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// areaRadius getter </summary>
		public int areaRadius {
			get {
				return _areaRadius;
			}
			set {
				setAreaRadius(value);
			}
		}

		public BuildingVO setBaseCitizenValue(int _baseCitizenValue) {
			bool valueChanged = false;

			if(this._baseCitizenValue != _baseCitizenValue) {
				this._baseCitizenValue = _baseCitizenValue;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// baseCitizenValue getter </summary>
		public int baseCitizenValue {
			get {
				return _baseCitizenValue;
			}
			set {
				setBaseCitizenValue(value);
			}
		}

		/// <summary>
		/// Unlike setBuildingVO, null is accepted here. When a definition is stored, passing null
		/// makes valueChanged true, so the field is cleared and the object flagged modified. When
		/// nothing is stored, null is ignored. A different duplicated instance always replaces the
		/// stored one; otherwise Equals decides.
		/// </summary>
		public BuildingVO setBuildingDefinition(BuildingDefinitionVO _buildingDefinition) {
			bool valueChanged = false;
			valueChanged = _buildingDefinition == null || _buildingDefinition.isDuplicated() && _buildingDefinition != this._buildingDefinition;

			if(this._buildingDefinition == null) {
				if(_buildingDefinition != null) {
					this._buildingDefinition = _buildingDefinition;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if(valueChanged || !this._buildingDefinition.Equals(_buildingDefinition)) {
				this._buildingDefinition = _buildingDefinition;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// buildingDefinition getter </summary>
		public BuildingDefinitionVO buildingDefinition {
			get {
				return _buildingDefinition;
			}
			set {
				setBuildingDefinition(value);
			}
		}

		/// <summary>
		/// The ID change is flagged as usual, but updateBuildingDefinition runs on every call, even
		/// when the ID is unchanged. Callers can therefore rely on it re-running.
		/// </summary>
		public BuildingVO setBuildingDefinitionID(int _buildingDefinitionID) {
			bool valueChanged = false;

			if(this._buildingDefinitionID != _buildingDefinitionID) {
				this._buildingDefinitionID = _buildingDefinitionID;
				setDirtyFlagFor_MODIFIED();
			}
			updateBuildingDefinition();

			return (BuildingVO) this;
		}

		/// <summary>
		/// buildingDefinitionID getter </summary>
		public int buildingDefinitionID {
			get {
				return _buildingDefinitionID;
			}
			set {
				setBuildingDefinitionID(value);
			}
		}

		public BuildingVO setConnectedToConsumptionArea(bool _connectedToConsumptionArea) {
			bool valueChanged = false;

			if(this._connectedToConsumptionArea != _connectedToConsumptionArea) {
				this._connectedToConsumptionArea = _connectedToConsumptionArea;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// connectedToConsumptionArea getter </summary>
		public bool connectedToConsumptionArea {
			get {
				return _connectedToConsumptionArea;
			}
			set {
				setConnectedToConsumptionArea(value);
			}
		}

		public BuildingVO setFertilityBitmapModifier(int _fertilityBitmapModifier) {
			bool valueChanged = false;

			if(this._fertilityBitmapModifier != _fertilityBitmapModifier) {
				this._fertilityBitmapModifier = _fertilityBitmapModifier;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// fertilityBitmapModifier getter </summary>
		public int fertilityBitmapModifier {
			get {
				return _fertilityBitmapModifier;
			}
			set {
				setFertilityBitmapModifier(value);
			}
		}

		/// <summary>
		/// Compares bit patterns instead of values. So 0.0 and -0.0 count as different and flag the
		/// object modified, while storing the same NaN bits again does not.
		/// </summary>
		public BuildingVO setFertilityEfficiencyMultiplier(double _fertilityEfficiencyMultiplier) {
			bool valueChanged = false;

			if(BitConverter.DoubleToInt64Bits(this._fertilityEfficiencyMultiplier) != BitConverter.DoubleToInt64Bits(_fertilityEfficiencyMultiplier)) {
				this._fertilityEfficiencyMultiplier = _fertilityEfficiencyMultiplier;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// fertilityEfficiencyMultiplier getter </summary>
		public double fertilityEfficiencyMultiplier {
			get {
				return _fertilityEfficiencyMultiplier;
			}
			set {
				setFertilityEfficiencyMultiplier(value);
			}
		}

		/// <summary>
		/// Stored as a plain int; no range check is made here.
		/// </summary>
		public BuildingVO setGridPos(int _gridPos) {
			bool valueChanged = false;

			if(this._gridPos != _gridPos) {
				this._gridPos = _gridPos;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// gridPos getter </summary>
		public int gridPos {
			get {
				return _gridPos;
			}
			set {
				setGridPos(value);
			}
		}

		public BuildingVO setHidden(bool _hidden) {
			bool valueChanged = false;

			if(this._hidden != _hidden) {
				this._hidden = _hidden;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// hidden getter </summary>
		public bool hidden {
			get {
				return _hidden;
			}
			set {
				setHidden(value);
			}
		}

		public BuildingVO setItemProductionInputAmountMultiplier(double _itemProductionInputAmountMultiplier) {
			bool valueChanged = false;

			if(BitConverter.DoubleToInt64Bits(this._itemProductionInputAmountMultiplier) != BitConverter.DoubleToInt64Bits(_itemProductionInputAmountMultiplier)) {
				this._itemProductionInputAmountMultiplier = _itemProductionInputAmountMultiplier;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// itemProductionInputAmountMultiplier getter </summary>
		public double itemProductionInputAmountMultiplier {
			get {
				return _itemProductionInputAmountMultiplier;
			}
			set {
				setItemProductionInputAmountMultiplier(value);
			}
		}

		public BuildingVO setItemProductionSpeedMultiplier(double _itemProductionSpeedMultiplier) {
			bool valueChanged = false;

			if(BitConverter.DoubleToInt64Bits(this._itemProductionSpeedMultiplier) != BitConverter.DoubleToInt64Bits(_itemProductionSpeedMultiplier)) {
				this._itemProductionSpeedMultiplier = _itemProductionSpeedMultiplier;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// itemProductionSpeedMultiplier getter </summary>
		public double itemProductionSpeedMultiplier {
			get {
				return _itemProductionSpeedMultiplier;
			}
			set {
				setItemProductionSpeedMultiplier(value);
			}
		}

		public BuildingVO setMonumentBuildupSpeedMultiplier(double _monumentBuildupSpeedMultiplier) {
			bool valueChanged = false;

			if(BitConverter.DoubleToInt64Bits(this._monumentBuildupSpeedMultiplier) != BitConverter.DoubleToInt64Bits(_monumentBuildupSpeedMultiplier)) {
				this._monumentBuildupSpeedMultiplier = _monumentBuildupSpeedMultiplier;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// monumentBuildupSpeedMultiplier getter </summary>
		public double monumentBuildupSpeedMultiplier {
			get {
				return _monumentBuildupSpeedMultiplier;
			}
			set {
				setMonumentBuildupSpeedMultiplier(value);
			}
		}

		public BuildingVO setPremium(bool _premium) {
			bool valueChanged = false;

			if(this._premium != _premium) {
				this._premium = _premium;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// premium getter </summary>
		public bool premium {
			get {
				return _premium;
			}
			set {
				setPremium(value);
			}
		}

		/// <summary>
		/// The null check runs first, so the stored vector is only ever replaced by another
		/// non-null vector. The replacement happens when SerializationUtils.ListElementEquals
		/// reports a difference.
		/// </summary>
		public BuildingVO setProductionBuffDefinitionIds(Vector<int> _productionBuffDefinitionIds) {
			if(_productionBuffDefinitionIds == null) {
				throw new ArgumentException("productionBuffDefinitionIds cannot be null");
			}

			bool valueChanged = false;

			if(this._productionBuffDefinitionIds == null) {
				if(_productionBuffDefinitionIds != null) {
					this._productionBuffDefinitionIds = _productionBuffDefinitionIds;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if(valueChanged || !SerializationUtils.ListElementEquals(this._productionBuffDefinitionIds, _productionBuffDefinitionIds)) {
				this._productionBuffDefinitionIds = _productionBuffDefinitionIds;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// productionBuffDefinitionIds getter </summary>
		public Vector<int> productionBuffDefinitionIds {
			get {
				return _productionBuffDefinitionIds;
			}
			set {
				setProductionBuffDefinitionIds(value);
			}
		}

		public BuildingVO setProductionID(int _productionID) {
			bool valueChanged = false;

			if(this._productionID != _productionID) {
				this._productionID = _productionID;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// productionID getter </summary>
		public int productionID {
			get {
				return _productionID;
			}
			set {
				setProductionID(value);
			}
		}

		public BuildingVO setUpgradeLevel(int _upgradeLevel) {
			bool valueChanged = false;

			if(this._upgradeLevel != _upgradeLevel) {
				this._upgradeLevel = _upgradeLevel;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// upgradeLevel getter </summary>
		public int upgradeLevel {
			get {
				return _upgradeLevel;
			}
			set {
				setUpgradeLevel(value);
			}
		}

		public BuildingVO setUpkeep(int _upkeep) {
			bool valueChanged = false;

			if(this._upkeep != _upkeep) {
				this._upkeep = _upkeep;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// upkeep getter </summary>
		public int upkeep {
			get {
				return _upkeep;
			}
			set {
				setUpkeep(value);
			}
		}

		public BuildingVO setVariationAndAutoMerge(int _variationAndAutoMerge) {
			bool valueChanged = false;

			if(this._variationAndAutoMerge != _variationAndAutoMerge) {
				this._variationAndAutoMerge = _variationAndAutoMerge;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingVO) this;
		}

		/// <summary>
		/// variationAndAutoMerge getter </summary>
		public int variationAndAutoMerge {
			get {
				return _variationAndAutoMerge;
			}
			set {
				setVariationAndAutoMerge(value);
			}
		}

		/// <summary>
		/// Writes the base data first, then every field in a fixed order, with the id list as an
		/// int count followed by one int per element. _buildingDefinition is not written; only its
		/// ID is.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			if(_productionBuffDefinitionIds == null) {
				throw new ArgumentException("productionBuffDefinitionIds cannot be null");
			}

			base.writeExternal(output);
			output.writeInt(_areaDefinitionId);
			output.writeInt(_areaRadius);
			output.writeInt(_baseCitizenValue);
			output.writeInt(_buildingDefinitionID);
			output.writeBoolean(_connectedToConsumptionArea);
			// The unchecked cast keeps only the low 16 bits. For example, 40000 goes out as -25536
			// and readExternal reads back -25536, so only values in -32768..32767 survive a round
			// trip.
			output.writeShort(unchecked((short) _fertilityBitmapModifier));
			output.writeDouble(_fertilityEfficiencyMultiplier);
			output.writeInt(_gridPos);
			output.writeBoolean(_hidden);
			output.writeDouble(_itemProductionInputAmountMultiplier);
			output.writeDouble(_itemProductionSpeedMultiplier);
			output.writeDouble(_monumentBuildupSpeedMultiplier);
			output.writeBoolean(_premium);
			// The null branch yields a count of 0, matching an empty list. readExternal accepts 0
			// and builds an empty vector.
			output.writeInt(_productionBuffDefinitionIds == null ? 0 : _productionBuffDefinitionIds.length);
			if(_productionBuffDefinitionIds != null) {
				foreach(int element in _productionBuffDefinitionIds) {
					output.writeInt(element);
				}
			}
			output.writeInt(_productionID);
			output.writeInt(_upgradeLevel);
			output.writeInt(_upkeep);
			output.writeInt(_variationAndAutoMerge);
		}

		/// <summary>
		/// Reads the fields in exactly the order writeExternal writes them. Any change to one side
		/// must be made to the other.
		/// </summary>
		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			_areaDefinitionId = input.readInt();
			_areaRadius = input.readInt();
			_baseCitizenValue = input.readInt();
			_buildingDefinitionID = input.readInt();
			_connectedToConsumptionArea = input.readBoolean();
			// readShort returns a signed 16-bit value, so the field always comes back within the
			// short range, whatever was stored before writing.
			_fertilityBitmapModifier = input.readShort();
			_fertilityEfficiencyMultiplier = input.readDouble();
			_gridPos = input.readInt();
			_hidden = input.readBoolean();
			_itemProductionInputAmountMultiplier = input.readDouble();
			_itemProductionSpeedMultiplier = input.readDouble();
			_monumentBuildupSpeedMultiplier = input.readDouble();
			_premium = input.readBoolean();
			int _productionBuffDefinitionIdsSize = input.readInt();
			// A negative count fails fast instead of silently producing an empty list.
			if(_productionBuffDefinitionIdsSize < 0) {
				throw new ArgumentException("productionBuffDefinitionIds size cannot be negative");
			}
			// Elements are gathered in a List first, then copied into a Vector sized to the final
			// count.
			System.Collections.Generic.List<int> _productionBuffDefinitionIdsItems = new System.Collections.Generic.List<int>();
			for(int i_productionBuffDefinitionIds = 0; i_productionBuffDefinitionIds < _productionBuffDefinitionIdsSize; i_productionBuffDefinitionIds++) {
				int _item = 0;
				_item = input.readInt();
				_productionBuffDefinitionIdsItems.Add(_item);
			}
			_productionBuffDefinitionIds = new Vector<int>(_productionBuffDefinitionIdsItems.Count);
			for(int i_productionBuffDefinitionIds = 0; i_productionBuffDefinitionIds < _productionBuffDefinitionIdsItems.Count; i_productionBuffDefinitionIds++) {
				_productionBuffDefinitionIds[i_productionBuffDefinitionIds] = _productionBuffDefinitionIdsItems[i_productionBuffDefinitionIds];
			}
			_productionID = input.readInt();
			_upgradeLevel = input.readInt();
			_upkeep = input.readInt();
			_variationAndAutoMerge = input.readInt();
			// Runs only after every field is read. This mirrors setBuildingDefinitionID, since the
			// definition object itself is not in the stream.
			updateBuildingDefinition();
		}

		public override string toString() {
			return "BuildingVO [" + "super=" + base.toString() + ", " + "areaDefinitionId=" + _areaDefinitionId + ", " + "areaRadius=" + _areaRadius + ", " + "baseCitizenValue=" + _baseCitizenValue + ", " + "buildingDefinition=" + _buildingDefinition + ", " + "buildingDefinitionID=" + _buildingDefinitionID + ", " + "connectedToConsumptionArea=" + _connectedToConsumptionArea + ", " + "fertilityBitmapModifier=" + _fertilityBitmapModifier + ", " + "fertilityEfficiencyMultiplier=" + _fertilityEfficiencyMultiplier + ", " + "gridPos=" + _gridPos + ", " + "hidden=" + _hidden + ", " + "itemProductionInputAmountMultiplier=" + _itemProductionInputAmountMultiplier + ", " + "itemProductionSpeedMultiplier=" + _itemProductionSpeedMultiplier + ", " + "monumentBuildupSpeedMultiplier=" + _monumentBuildupSpeedMultiplier + ", " + "premium=" + _premium + ", " + "productionBuffDefinitionIds=" + _productionBuffDefinitionIds + ", " + "productionID=" + _productionID + ", " + "upgradeLevel=" + _upgradeLevel + ", " + "upkeep=" + _upkeep + ", " + "variationAndAutoMerge=" + _variationAndAutoMerge + "]";
		}

		/// <summary>
		/// [beware] flex/as3 use this method for testing equality of data services instances.
		/// </summary>
		public override bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// [beware] c# respectively .net languages use this method for testing equality of data services instances.
		/// </summary>
		public override bool Equals(object obj) {
			// Same check order as in the other VO classes: reference, null, base, exact runtime
			// type, then every field, including both the definition object and its ID.
			if(this == obj) {
				return true;
			}
			if(obj == null) {
				return false;
			}
			if(!base.Equals(obj)) {
				return false;
			}
			if(GetType() != obj.GetType()) {
				return false;
			}
			BaseBuildingVO other = (BaseBuildingVO) obj;
			if(_areaDefinitionId != other._areaDefinitionId) {
				return false;
			}
			if(_areaRadius != other._areaRadius) {
				return false;
			}
			if(_baseCitizenValue != other._baseCitizenValue) {
				return false;
			}
			if(_buildingDefinition == null) {
				if(other._buildingDefinition != null) {
					return false;
				}
			}
			else if(!_buildingDefinition.Equals(other._buildingDefinition)) {
				return false;
			}
			if(_buildingDefinitionID != other._buildingDefinitionID) {
				return false;
			}
			if(_connectedToConsumptionArea != other._connectedToConsumptionArea) {
				return false;
			}
			if(_fertilityBitmapModifier != other._fertilityBitmapModifier) {
				return false;
			}
			// The bitwise comparison matches the setters, so two instances holding 0.0 and -0.0
			// are not equal.
			if(BitConverter.DoubleToInt64Bits(_fertilityEfficiencyMultiplier) != BitConverter.DoubleToInt64Bits(other._fertilityEfficiencyMultiplier)) {
				return false;
			}
			if(_gridPos != other._gridPos) {
				return false;
			}
			if(_hidden != other._hidden) {
				return false;
			}
			if(BitConverter.DoubleToInt64Bits(_itemProductionInputAmountMultiplier) != BitConverter.DoubleToInt64Bits(other._itemProductionInputAmountMultiplier)) {
				return false;
			}
			if(BitConverter.DoubleToInt64Bits(_itemProductionSpeedMultiplier) != BitConverter.DoubleToInt64Bits(other._itemProductionSpeedMultiplier)) {
				return false;
			}
			if(BitConverter.DoubleToInt64Bits(_monumentBuildupSpeedMultiplier) != BitConverter.DoubleToInt64Bits(other._monumentBuildupSpeedMultiplier)) {
				return false;
			}
			if(_premium != other._premium) {
				return false;
			}
			if(_productionBuffDefinitionIds == null) {
				if(other._productionBuffDefinitionIds != null) {
					return false;
				}
			}
			else if(!SerializationUtils.ListElementEquals(_productionBuffDefinitionIds, other._productionBuffDefinitionIds)) {
				return false;
			}
			if(_productionID != other._productionID) {
				return false;
			}
			if(_upgradeLevel != other._upgradeLevel) {
				return false;
			}
			if(_upkeep != other._upkeep) {
				return false;
			}
			if(_variationAndAutoMerge != other._variationAndAutoMerge) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Since Equals(...) is overridden, GetHashCode() is overridden too; it returns the base
		/// (component) hash, which follows the base's Equals.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Creates a BuildingVO, marks it duplicated, then runs the init hook, the field copy and
		/// the subclass hook, in that order.
		/// </summary>
		public override VODynamicType duplicate() {
			BuildingVO copy = (BuildingVO) InstantiationUtil.Instantiate(typeof(BuildingVO));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

		/// <summary>
		/// First runs the base class's own init, copy and subclass hooks on the duplicate, then
		/// copies this class's fields.
		/// </summary>
		protected void duplicateValues(BuildingVO duplicate) {
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._areaDefinitionId = _areaDefinitionId;
			duplicate._areaRadius = _areaRadius;
			duplicate._baseCitizenValue = _baseCitizenValue;
			if(_buildingDefinition != null) {
				// The definition is duplicated rather than shared. If none is set, the copy keeps
				// null from its field default.
				duplicate._buildingDefinition = (BuildingDefinitionVO) _buildingDefinition.duplicate();
			}
			duplicate._buildingDefinitionID = _buildingDefinitionID;
			duplicate._connectedToConsumptionArea = _connectedToConsumptionArea;
			duplicate._fertilityBitmapModifier = _fertilityBitmapModifier;
			duplicate._fertilityEfficiencyMultiplier = _fertilityEfficiencyMultiplier;
			duplicate._gridPos = _gridPos;
			duplicate._hidden = _hidden;
			duplicate._itemProductionInputAmountMultiplier = _itemProductionInputAmountMultiplier;
			duplicate._itemProductionSpeedMultiplier = _itemProductionSpeedMultiplier;
			duplicate._monumentBuildupSpeedMultiplier = _monumentBuildupSpeedMultiplier;
			duplicate._premium = _premium;
			// Copies element by element into a fresh vector, so later changes to one list never
			// show up in the other.
			if(_productionBuffDefinitionIds != null) {
				int size = _productionBuffDefinitionIds.length;
				Vector<int> idsCopy = new Vector<int>(size);
				for(int i = 0; i < size; i++) {
					int _item = _productionBuffDefinitionIds[i];
					idsCopy[i] = _item;
				}
				duplicate._productionBuffDefinitionIds = idsCopy;
			}
			duplicate._productionID = _productionID;
			duplicate._upgradeLevel = _upgradeLevel;
			duplicate._upkeep = _upkeep;
			duplicate._variationAndAutoMerge = _variationAndAutoMerge;
		}

		/// Subclass initialization point for duplicating.<br/>
		/// This method will be called AFTER the common initialization was done.<br/>
		/// Subclasses may implement this method to do their work.
		protected void initializeDuplicate(BuildingVO duplicate) {
			// NOOP
		}

		/// Subclass implementation point for duplicating.<br/>
		/// This method will be called AFTER the common copying was done.<br/>
		/// Does subclasses need to handle property copying by themselves.
		protected virtual void duplicateSubclassValues(BuildingVO duplicate) {
		}

		/// <summary>
		/// Always reports BuildingVO as the serialized type, whatever subclass is running.
		/// </summary>
		public override System.Type serializationType() {
			return typeof(BuildingVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}

		/// <summary>
		/// Called after readExternal finishes and on every setBuildingDefinitionID call.
		/// Implementations must tolerate repeated calls with an unchanged ID.
		/// </summary>
		public abstract void updateBuildingDefinition();
	}
}
