/*
 * Holds the state of one production run as a change-tracked value object: two efficiency values, a
 * field count, a list of input storage amounts, output storage, start and end times, a required
 * farm field amount and a ProductionState. Each setter stores a value and raises the MODIFIED
 * dirty flag only when it differs from the current one, then returns the object cast to
 * ProductionVO so calls can be chained. writeExternal and readExternal move the same fields in one
 * fixed order after the base ComponentVO fields, so the two must change together. duplicate builds
 * a fresh ProductionVO and copies every field into it.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using flash;
using System;
using UnityEngine;

namespace com.alvoria.anno.production
{
	public abstract class BaseProductionVO: ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
		#region Protected properties
		protected bool duplicated;
		#endregion
		#region Private structure
		private int _currentEfficiency;
		/// <summary>
		/// Starts at -1 rather than 0, so an object that never had this value set still serializes
		/// -1.
		/// </summary>
		private int _externalResourceEfficiency = -1;
		private int _fieldCount;
		private Vector<double> _inputStorageList = new Vector<double>();
		private double _outputStorage;
		private double _productionEndTime;
		private double _productionStartTime;
		private int _requiredFarmFieldAmount;
		/// <summary>
		/// A new object starts in WAITING; setState refuses null, and writeExternal needs a
		/// non-null state to write its ordinal.
		/// </summary>
		private ProductionState _state = ProductionState.WAITING;
		#endregion
		protected BaseProductionVO() {
		}
		/// <summary>
		/// Raises the dirty flag only on a real change: with currentEfficiency already 80,
		/// setCurrentEfficiency(80) leaves the object untouched, while setCurrentEfficiency(90)
		/// stores 90 and marks it MODIFIED. The other scalar setters below follow the same pattern.
		/// </summary>
		public ProductionVO setCurrentEfficiency(int _currentEfficiency) {
			bool propertyChanged = false;
			if (!(this._currentEfficiency == _currentEfficiency)) {
				this._currentEfficiency = _currentEfficiency;
				setDirtyFlagFor_MODIFIED();
			}
			// The cast lets calls chain on the ProductionVO type, so the concrete instance must be
			// a ProductionVO or the cast throws InvalidCastException.
			return (ProductionVO) this;
		}
		public int currentEfficiency 
		{
			get 
			{
				return _currentEfficiency;
			}
			set 
			{
				setCurrentEfficiency(value);
			}
		}
		public ProductionVO setExternalResourceEfficiency(int _externalResourceEfficiency) {
			bool propertyChanged = false;
			if (!(this._externalResourceEfficiency == _externalResourceEfficiency)) {
				this._externalResourceEfficiency = _externalResourceEfficiency;
				setDirtyFlagFor_MODIFIED();
			}
			return (ProductionVO) this;
		}
		public int externalResourceEfficiency 
		{
			get 
			{
				return _externalResourceEfficiency;
			}
			set 
			{
				setExternalResourceEfficiency(value);
			}
		}
		public ProductionVO setFieldCount(int _fieldCount) {
			bool propertyChanged = false;
			if (!(this._fieldCount == _fieldCount)) {
				this._fieldCount = _fieldCount;
				setDirtyFlagFor_MODIFIED();
			}
			return (ProductionVO) this;
		}
		public int fieldCount 
		{
			get 
			{
				return _fieldCount;
			}
			set 
			{
				setFieldCount(value);
			}
		}
		/// <summary>
		/// Null is refused with ArgumentException. A different list is compared element by element
		/// through SerializationUtils.ListElementEquals, so passing a new vector with the same
		/// values, such as [3.0, 1.5] for a stored [3.0, 1.5], leaves the object unchanged and
		/// clean.
		/// </summary>
		public ProductionVO setInputStorageList(Vector<double> _inputStorageList) {
			if (_inputStorageList == null) {
				throw new ArgumentException("inputStorageList cannot be null");
			}
			bool propertyChanged = false;
			if (this._inputStorageList == null) {
				if (!(_inputStorageList == null)) {
					this._inputStorageList = _inputStorageList;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (propertyChanged || !(SerializationUtils.ListElementEquals(this._inputStorageList, _inputStorageList))) {
				this._inputStorageList = _inputStorageList;
				setDirtyFlagFor_MODIFIED();
			}
			return (ProductionVO) this;
		}
		public Vector<double> inputStorageList 
		{
			get 
			{
				return _inputStorageList;
			}
			set 
			{
				setInputStorageList(value);
			}
		}
		public ProductionVO setOutputStorage(double _outputStorage) {
			bool propertyChanged = false;
			if (!(this._outputStorage == _outputStorage)) {
				this._outputStorage = _outputStorage;
				setDirtyFlagFor_MODIFIED();
			}
			return (ProductionVO) this;
		}
		public double outputStorage 
		{
			get 
			{
				return _outputStorage;
			}
			set 
			{
				setOutputStorage(value);
			}
		}
		public ProductionVO setProductionEndTime(double _productionEndTime) {
			bool propertyChanged = false;
			if (!(this._productionEndTime == _productionEndTime)) {
				this._productionEndTime = _productionEndTime;
				setDirtyFlagFor_MODIFIED();
			}
			return (ProductionVO) this;
		}
		public double productionEndTime 
		{
			get 
			{
				return _productionEndTime;
			}
			set 
			{
				setProductionEndTime(value);
			}
		}
		public ProductionVO setProductionStartTime(double _productionStartTime) {
			bool propertyChanged = false;
			if (!(this._productionStartTime == _productionStartTime)) {
				this._productionStartTime = _productionStartTime;
				setDirtyFlagFor_MODIFIED();
			}
			return (ProductionVO) this;
		}
		public double productionStartTime 
		{
			get 
			{
				return _productionStartTime;
			}
			set 
			{
				setProductionStartTime(value);
			}
		}
		public ProductionVO setRequiredFarmFieldAmount(int _requiredFarmFieldAmount) {
			bool propertyChanged = false;
			if (!(this._requiredFarmFieldAmount == _requiredFarmFieldAmount)) {
				this._requiredFarmFieldAmount = _requiredFarmFieldAmount;
				setDirtyFlagFor_MODIFIED();
			}
			return (ProductionVO) this;
		}
		public int requiredFarmFieldAmount 
		{
			get 
			{
				return _requiredFarmFieldAmount;
			}
			set 
			{
				setRequiredFarmFieldAmount(value);
			}
		}
		/// <summary>
		/// Same change-only rule as the other setters, with equality decided by
		/// ProductionState.Equals; a null state is refused with ArgumentException.
		/// </summary>
		public ProductionVO setState(ProductionState _state) {
			if (_state == null) {
				throw new ArgumentException("state cannot be null");
			}
			bool propertyChanged = false;
			if (this._state == null) {
				if (!(_state == null)) {
					this._state = _state;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (propertyChanged || !(this._state.Equals(_state))) {
				this._state = _state;
				setDirtyFlagFor_MODIFIED();
			}
			return (ProductionVO) this;
		}
		public ProductionState state 
		{
			get 
			{
				return _state;
			}
			set 
			{
				setState(value);
			}
		}
		/// <summary>
		/// Both reference fields are checked before anything is written, so a failing object writes
		/// nothing. The stream order is base fields, three ints, the list length and its doubles,
		/// three doubles, one int and the state ordinal; readExternal reads in exactly this order.
		/// </summary>
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			if (_inputStorageList == null)
			{
				throw new ArgumentException("inputStorageList cannot be null");
			}
			if (_state == null)
			{
				throw new ArgumentException("state cannot be null");
			}
			base.writeExternal(output);
			output.writeInt(_currentEfficiency);
			output.writeInt(_externalResourceEfficiency);
			output.writeInt(_fieldCount);
			// The count precedes the items so the reader knows how many doubles follow: a list
			// [2.0, 5.5] is written as the int 2 and then two doubles.
			output.writeInt((_inputStorageList == null) ? 0 : _inputStorageList.length);
			if (_inputStorageList != null)
			{
				foreach (double _inputStorageListItem in _inputStorageList)
				{
					output.writeDouble(_inputStorageListItem);
				}
			}
			output.writeDouble(_outputStorage);
			output.writeDouble(_productionEndTime);
			output.writeDouble(_productionStartTime);
			output.writeInt(_requiredFarmFieldAmount);
			// Only the ordinal goes on the stream; readExternal turns it back into a state through
			// ProductionState.byOrdinal.
			output.writeInt(_state.ordinal);
		}

		/// <summary>
		/// Mirrors writeExternal field for field; reading in any other order would shift every
		/// later value. Fields are assigned directly rather than through the setters, so reading
		/// raises no dirty flag.
		/// </summary>
		public override void readExternal(FluorineFx.AMF3.IDataInput input) {
			base.readExternal(input);
			_currentEfficiency = input.readInt();
			_externalResourceEfficiency = input.readInt();
			_fieldCount = input.readInt();
			int _inputStorageListLength = input.readInt();
			// writeExternal never writes a negative count, so one is rejected before any loop
			// runs; a count of 0 gives an empty list.
			if (_inputStorageListLength < 0)
			{
				throw new ArgumentException("inputStorageList length cannot be negative");
			}
			System.Collections.Generic.List<double> _inputStorageListValues = new System.Collections.Generic.List<double>();
			for (int _inputStorageListIndex = 0; _inputStorageListIndex < _inputStorageListLength; ++_inputStorageListIndex)
			{
				double _inputStorageListItem = 0;
				_inputStorageListItem = input.readDouble();
				_inputStorageListValues.Add(_inputStorageListItem);
			}
			// The doubles are gathered first and then copied by index into a vector created with
			// the final count.
			_inputStorageList = new Vector<double>(_inputStorageListValues.Count);
			for (int _inputStorageListIndex = 0; _inputStorageListIndex < _inputStorageListValues.Count; ++_inputStorageListIndex)
			{
				_inputStorageList[_inputStorageListIndex] = _inputStorageListValues[_inputStorageListIndex];
			}
			this._outputStorage = input.readDouble();
			this._productionEndTime = input.readDouble();
			this._productionStartTime = input.readDouble();
			_requiredFarmFieldAmount = input.readInt();
			_state = ProductionState.byOrdinal(input.readInt());
		}

		public override string toString() {
			return "ProductionVO [super=" + base.toString() + ", currentEfficiency=" + _currentEfficiency + ", externalResourceEfficiency=" + _externalResourceEfficiency + ", fieldCount=" + _fieldCount + ", inputStorageList=" + _inputStorageList + ", outputStorage=" + _outputStorage + ", productionEndTime=" + _productionEndTime + ", productionStartTime=" + _productionStartTime + ", requiredFarmFieldAmount=" + _requiredFarmFieldAmount + ", state=" + _state + "]";
		}
		public override bool equals(System.Object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Two objects are equal only if base.Equals agrees, their runtime types match exactly and
		/// every field matches; input storage lists are compared element by element, so two
		/// separate vectors holding the same values count as equal.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (!base.Equals(obj))
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseProductionVO other = (BaseProductionVO) obj;
			if (_currentEfficiency != other._currentEfficiency)
				return false;
			if (_externalResourceEfficiency != other._externalResourceEfficiency)
				return false;
			if (_fieldCount != other._fieldCount)
				return false;
			if (_inputStorageList == null) {
				if (other._inputStorageList != null)
					return false;
			}
			else if (!(SerializationUtils.ListElementEquals(_inputStorageList, other._inputStorageList)))
				return false;
			// Doubles are compared with !=, so a NaN in any of these fields makes the two objects
			// unequal.
			if (this._outputStorage != other._outputStorage)
				return false;
			if (this._productionEndTime != other._productionEndTime)
				return false;
			if (this._productionStartTime != other._productionStartTime)
				return false;
			if (_requiredFarmFieldAmount != other._requiredFarmFieldAmount)
				return false;
			if (_state == null) {
				if (other._state != null)
					return false;
			}
			else if (!(_state.Equals(other._state)))
				return false;
			return true;
		}

		/// <summary>
		/// Hashing only the base state stays consistent with Equals, since equal objects have
		/// already passed base.Equals; objects differing only in production fields share a hash.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}
			 
		#region Serialization methods
		protected bool writeNullableObject(System.Object  value, FluorineFx.AMF3.IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}
		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		#endregion

		#region Duplicate methods
		/// <summary>
		/// Builds a new ProductionVO, marks it as duplicated, then runs initializeDuplicate,
		/// duplicateValues for base and production fields, and duplicateSubclassValues for subclass
		/// fields, in that order. The copy is always a ProductionVO, whatever the runtime type of
		/// this object.
		/// </summary>
		public override VODynamicType duplicate()
		{
			ProductionVO copy = (ProductionVO) InstantiationUtil.Instantiate(typeof(ProductionVO));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

		protected void duplicateValues(ProductionVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._currentEfficiency = _currentEfficiency;
			duplicate._externalResourceEfficiency = _externalResourceEfficiency;
			duplicate._fieldCount = _fieldCount;
			// The list is copied element by element into a new vector, so later changes to either
			// object's list do not reach the other.
			if (_inputStorageList != null)
			{
				int _inputStorageLength = _inputStorageList.length;
				Vector<double> _inputStorageCopy = new Vector<double>(_inputStorageLength);
				for(int _inputStorageIndex = 0; _inputStorageIndex < _inputStorageLength; _inputStorageIndex++) 
				{
					double _inputStorageItem = _inputStorageList[_inputStorageIndex];
					_inputStorageCopy[_inputStorageIndex] = _inputStorageItem;
				}
				duplicate._inputStorageList = _inputStorageCopy;
			}
			duplicate._outputStorage = _outputStorage;
			duplicate._productionEndTime = _productionEndTime;
			duplicate._productionStartTime = _productionStartTime;
			duplicate._requiredFarmFieldAmount = _requiredFarmFieldAmount;
			duplicate._state = _state;
		}
		protected void initializeDuplicate(ProductionVO duplicate)
		{
		}
		/// <summary>
		/// Empty here; a subclass overrides it to copy its own fields, and duplicate calls it last,
		/// after the base and production values are in place.
		/// </summary>
		protected virtual void duplicateSubclassValues(ProductionVO duplicate)
		{
		}
		#endregion
		/// <summary>
		/// Reports ProductionVO as the serialization type for every instance, whatever its runtime
		/// type.
		/// </summary>
		public override System.Type serializationType()
		{
			return (typeof(ProductionVO));
		}
		/// <summary>
		/// True only for objects made by duplicate, which sets the flag on the copy it returns.
		/// </summary>
		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}
