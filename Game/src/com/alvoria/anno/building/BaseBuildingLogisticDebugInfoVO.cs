/*
 * Holds a BuildingVO together with five int values and one double, behind chaining setters that
 * mark the object modified only when a value actually changes. The property setters route through
 * those set methods, so both paths share the same change detection. writeExternal and readExternal
 * stream the fields in one fixed order, with the nested building prefixed by its class identifier,
 * and each side must mirror the other. duplicate builds a BuildingLogisticDebugInfoVO flagged as
 * duplicated and deep-copies the nested building. setBuildingVO then treats any duplicated value
 * as a change even when it compares equal.
 */
namespace com.alvoria.anno.building {
	using System;
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;

	public abstract class BaseBuildingLogisticDebugInfoVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// Codes meant for ignoreReason. setIgnoreReason stores any int without checking it against
		/// this set, and IGNORE_REASON_NONE (0) matches the field's default value.
		/// </summary>
		public const int IGNORE_REASON_DESTBUILDING_IS_EMPTY = 3;

		public const int IGNORE_REASON_NONE = 0;

		public const int IGNORE_REASON_NO_INTERESSTING_GOODSTYPE = 6;

		public const int IGNORE_REASON_OUTPUTSTORAGE_TO_LOW = 1;

		public const int IGNORE_REASON_RADIUS_OUTSIDE = 5;

		public const int IGNORE_REASON_RESOURCE_IS_ALREADY_ALLOCATED = 2;

		public const int IGNORE_REASON_SOURCEBUILDING_IS_FULL = 4;

		/// <summary>
		/// Flag indicating whether VO is duplicated </summary>
		protected bool duplicated;

		/// <summary>
		/// Must be set before serializing, because writeExternal throws while this is still null.
		/// readExternal always fills it from the stream.
		/// </summary>
		private BuildingVO _buildingVO;

		private int _destFullNessPriority;

		private int _distancePriority;

		/// <summary>
		/// The only floating-point field here. Its setter and Equals compare it with plain !=.
		/// </summary>
		private double _ignoreInfo;

		private int _ignoreReason;

		private int _priority;

		private int _sourceFullNessPriority;

		protected BaseBuildingLogisticDebugInfoVO() {
		}

		/// <summary>
		/// Rejects null, then swaps in the new building and flags the object modified in three
		/// cases: nothing is stored yet, the argument is a different duplicated instance, or Equals
		/// reports a difference. For example, passing an equal but non-duplicated instance keeps
		/// the old reference and leaves the dirty state alone. Passing an equal duplicate replaces
		/// it and flags the object.
		/// </summary>
		public BuildingLogisticDebugInfoVO setBuildingVO(BuildingVO _buildingVO) {
			if(_buildingVO == null) {
				throw new ArgumentException("buildingVO cannot be null");
			}

			bool valueChanged = false;
			// A duplicated instance that is a different reference counts as a change even when
			// Equals says it matches, so a fresh copy always replaces the stored one.
			valueChanged = _buildingVO.isDuplicated() && _buildingVO != this._buildingVO;

			if(this._buildingVO == null) {
				if(_buildingVO != null) {
					this._buildingVO = _buildingVO;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if(valueChanged || !this._buildingVO.Equals(_buildingVO)) {
				this._buildingVO = _buildingVO;
				setDirtyFlagFor_MODIFIED();
			}

			// Returns the concrete subclass for chaining. The cast requires this instance to
			// actually be a BuildingLogisticDebugInfoVO.
			return (BuildingLogisticDebugInfoVO) this;
		}

		/// <summary>
		/// buildingVO getter </summary>
		public BuildingVO buildingVO {
			get {
				return _buildingVO;
			}
			set {
				setBuildingVO(value);
			}
		}

		/// <summary>
		/// Like the other int setters in this class: only a differing value is stored and flags the
		/// object modified, so setting the same number twice leaves the dirty state untouched.
		/// </summary>
		public BuildingLogisticDebugInfoVO setDestFullNessPriority(int _destFullNessPriority) {
			bool valueChanged = false;

			if(this._destFullNessPriority != _destFullNessPriority) {
				this._destFullNessPriority = _destFullNessPriority;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingLogisticDebugInfoVO) this;
		}

		/// <summary>
		/// destFullNessPriority getter </summary>
		public int destFullNessPriority {
			get {
				return _destFullNessPriority;
			}
			set {
				setDestFullNessPriority(value);
			}
		}

		public BuildingLogisticDebugInfoVO setDistancePriority(int _distancePriority) {
			bool valueChanged = false;

			if(this._distancePriority != _distancePriority) {
				this._distancePriority = _distancePriority;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingLogisticDebugInfoVO) this;
		}

		/// <summary>
		/// distancePriority getter </summary>
		public int distancePriority {
			get {
				return _distancePriority;
			}
			set {
				setDistancePriority(value);
			}
		}

		public BuildingLogisticDebugInfoVO setIgnoreInfo(double _ignoreInfo) {
			bool valueChanged = false;

			// Plain != means a NaN argument always differs from the stored value, so setting NaN
			// again flags the object modified each time.
			if(this._ignoreInfo != _ignoreInfo) {
				this._ignoreInfo = _ignoreInfo;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingLogisticDebugInfoVO) this;
		}

		/// <summary>
		/// ignoreInfo getter </summary>
		public double ignoreInfo {
			get {
				return _ignoreInfo;
			}
			set {
				setIgnoreInfo(value);
			}
		}

		public BuildingLogisticDebugInfoVO setIgnoreReason(int _ignoreReason) {
			bool valueChanged = false;

			if(this._ignoreReason != _ignoreReason) {
				this._ignoreReason = _ignoreReason;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingLogisticDebugInfoVO) this;
		}

		/// <summary>
		/// ignoreReason getter </summary>
		public int ignoreReason {
			get {
				return _ignoreReason;
			}
			set {
				setIgnoreReason(value);
			}
		}

		public BuildingLogisticDebugInfoVO setPriority(int _priority) {
			bool valueChanged = false;

			if(this._priority != _priority) {
				this._priority = _priority;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingLogisticDebugInfoVO) this;
		}

		/// <summary>
		/// priority getter </summary>
		public int priority {
			get {
				return _priority;
			}
			set {
				setPriority(value);
			}
		}

		public BuildingLogisticDebugInfoVO setSourceFullNessPriority(int _sourceFullNessPriority) {
			bool valueChanged = false;

			if(this._sourceFullNessPriority != _sourceFullNessPriority) {
				this._sourceFullNessPriority = _sourceFullNessPriority;
				setDirtyFlagFor_MODIFIED();
			}

			return (BuildingLogisticDebugInfoVO) this;
		}

		/// <summary>
		/// sourceFullNessPriority getter </summary>
		public int sourceFullNessPriority {
			get {
				return _sourceFullNessPriority;
			}
			set {
				setSourceFullNessPriority(value);
			}
		}

		/// <summary>
		/// Throws before writing anything if buildingVO is null, so a failed write emits no partial
		/// base data.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			if(_buildingVO == null) {
				throw new ArgumentException("buildingVO cannot be null");
			}

			base.writeExternal(output);

			// The short class identifier lets readExternal choose the concrete BuildingVO type.
			// Component types also get their header written between the identifier and the body.
			short buildingVOType = serializationFactory.getClassIdentifier(_buildingVO);
			output.writeShort(buildingVOType);
			if(serializationFactory.isComponent(buildingVOType)) {
				_buildingVO.writeComponentHeader(output);
			}
			_buildingVO.writeExternal(output);
			// These six fields follow in exactly this order. readExternal reads them in the same
			// order, so reordering either side corrupts the stream.
			output.writeInt(_destFullNessPriority);
			output.writeInt(_distancePriority);
			output.writeDouble(_ignoreInfo);
			output.writeInt(_ignoreReason);
			output.writeInt(_priority);
			output.writeInt(_sourceFullNessPriority);
		}

		public override void readExternal(IDataInput input) {
			base.readExternal(input);

			// Mirrors writeExternal: component identifiers go through readComponent, and other
			// identifiers get a bare instance. Either way the building body is then read by its
			// own readExternal.
			short buildingVOType = input.readShort();
			if(serializationFactory.isComponent(buildingVOType)) {
				_buildingVO = (BuildingVO) serializationFactory.readComponent(input, buildingVOType);
			}
			else {
				_buildingVO = (BuildingVO) serializationFactory.instantiate(buildingVOType);
			}
			_buildingVO.readExternal(input);
			_destFullNessPriority = input.readInt();
			_distancePriority = input.readInt();
			_ignoreInfo = input.readDouble();
			_ignoreReason = input.readInt();
			_priority = input.readInt();
			_sourceFullNessPriority = input.readInt();
		}

		public override string toString() {
			return "BuildingLogisticDebugInfoVO [" + "super=" + base.toString() + ", " + "buildingVO=" + _buildingVO + ", " + "destFullNessPriority=" + _destFullNessPriority + ", " + "distancePriority=" + _distancePriority + ", " + "ignoreInfo=" + _ignoreInfo + ", " + "ignoreReason=" + _ignoreReason + ", " + "priority=" + _priority + ", " + "sourceFullNessPriority=" + _sourceFullNessPriority + "]";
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
			// Checks run in order: same reference, null, base equality, exact runtime type, then
			// each field. A subclass instance therefore never equals an instance of a different
			// concrete type.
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
			BaseBuildingLogisticDebugInfoVO other = (BaseBuildingLogisticDebugInfoVO) obj;
			if(_buildingVO == null) {
				if(other._buildingVO != null) {
					return false;
				}
			}
			else if(!_buildingVO.Equals(other._buildingVO)) {
				return false;
			}
			if(_destFullNessPriority != other._destFullNessPriority) {
				return false;
			}
			if(_distancePriority != other._distancePriority) {
				return false;
			}
			if(_ignoreInfo != other._ignoreInfo) {
				return false;
			}
			if(_ignoreReason != other._ignoreReason) {
				return false;
			}
			if(_priority != other._priority) {
				return false;
			}
			if(_sourceFullNessPriority != other._sourceFullNessPriority) {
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
		/// These four helpers only forward to SerializationUtils so that subclasses can call them
		/// without the class prefix.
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
		/// Marks the copy as duplicated before any copying. It then runs the init hook, the field
		/// copy and the subclass hook, in that order.
		/// </summary>
		public override VODynamicType duplicate() {
			BuildingLogisticDebugInfoVO copy = (BuildingLogisticDebugInfoVO) InstantiationUtil.Instantiate(typeof(BuildingLogisticDebugInfoVO));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

		protected void duplicateValues(BuildingLogisticDebugInfoVO duplicate) {
			base.duplicateValues(duplicate);
			if(_buildingVO != null) {
				// The nested building is duplicated rather than shared. If the source has none,
				// the copy keeps its own default of null.
				duplicate._buildingVO = (BuildingVO) _buildingVO.duplicate();
			}
			duplicate._destFullNessPriority = _destFullNessPriority;
			duplicate._distancePriority = _distancePriority;
			duplicate._ignoreInfo = _ignoreInfo;
			duplicate._ignoreReason = _ignoreReason;
			duplicate._priority = _priority;
			duplicate._sourceFullNessPriority = _sourceFullNessPriority;
		}

		/// Subclass initialization point for duplicating.<br/>
		/// This method will be called AFTER the common initialization was done.<br/>
		/// Subclasses may implement this method to do their work.
		protected void initializeDuplicate(BuildingLogisticDebugInfoVO duplicate) {
			// NOOP
		}

		/// Subclass implementation point for duplicating.<br/>
		/// This method will be called AFTER the common copying was done.<br/>
		/// Does subclasses need to handle property copying by themselves.
		protected virtual void duplicateSubclassValues(BuildingLogisticDebugInfoVO duplicate) {
		}

		/// <summary>
		/// Always reports BuildingLogisticDebugInfoVO as the serialized type, whatever concrete
		/// subclass is running.
		/// </summary>
		public override System.Type serializationType() {
			return typeof(BuildingLogisticDebugInfoVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
