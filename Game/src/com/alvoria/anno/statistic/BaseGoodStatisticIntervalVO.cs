using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

using flash;

using FluorineFx.AMF3;

using System;
using System.Linq;

namespace com.alvoria.anno.statistic { 
	/// <summary>
	/// <para>Generated base class for value object com.alvoria.anno.statistic.GoodStatisticIntervalVO.</para>
	/// 
	/// <para>
	///       Value object for com.alvoria.anno.statistic.GoodStatisticIntervals.
	/// </para>
	/// </summary>
	public abstract class BaseGoodStatisticIntervalVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Declared here and read by this class's isDuplicated() override. duplicate() sets it on
		/// the copy.
		/// </summary>
		protected bool duplicated;
		// Property fields
		
		// Reference fields
		private com.alvoria.anno.statistic.GoodStatisticArrayVO _data;
		// Reference fields with owner
		
		
		private Double _endTime;
		
		private Double _startTime;
		
		protected BaseGoodStatisticIntervalVO ()
		
		
		{
			
			// Start custom initialization
			// End custom initialization
		}
		
		/// <summary>
		/// Chainable setter for Property data.
		/// 
		/// <para>
		///       Reference to com.alvoria.anno.statistic.GoodStatisticArrayVO containing
		///       goods data for same interval.
		/// </para>
		/// @see #data
		/// </summary>
		public com.alvoria.anno.statistic.GoodStatisticIntervalVO setData (com.alvoria.anno.statistic.GoodStatisticArrayVO _data)
		{
			// data is mandatory. writeExternal writes it without a null marker, so null could not
			// be encoded.
			if (_data == null) {
				throw new ArgumentException("data cannot be null");
			}
			
			bool HasChanged = false;
			
			// A duplicated instance other than the held one forces replacement even when Equals
			// reports it equal.
			HasChanged = _data.isDuplicated() && _data != this._data;
			
			if (this._data == null) {
				if (_data != null) {
					this._data = _data;
					// Setters raise the modified dirty flag only when the stored value actually
					// changes.
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (HasChanged || !this._data.Equals(_data)) {
				this._data = _data;
				setDirtyFlagFor_MODIFIED();
			}
			
			return (GoodStatisticIntervalVO)this;
		}
		
		/// <summary>@see #setData()</summary>
		public com.alvoria.anno.statistic.GoodStatisticArrayVO data { 
			get { return _data; }
			set {
				setData(value);
			}
		}
		
		/// <summary>
		/// Chainable setter for Property endTime.
		/// 
		/// <para>
		///       End tick of interval.
		/// </para>
		/// @see #endTime
		/// </summary>
		public com.alvoria.anno.statistic.GoodStatisticIntervalVO setEndTime (System.Double _endTime)
		{
			bool HasChanged = false;
			
			if (this._endTime != _endTime) {
				this._endTime = _endTime;
				setDirtyFlagFor_MODIFIED();
			}
			
			return (GoodStatisticIntervalVO)this;
		}
		
		/// <summary>@see #setEndTime()</summary>
		public System.Double endTime { 
			get { return _endTime; }
			set {
				setEndTime(value);
			}
		}
		
		/// <summary>
		/// Chainable setter for Property startTime.
		/// 
		/// <para>
		///       Start tick of interval.
		/// </para>
		/// @see #startTime
		/// </summary>
		public com.alvoria.anno.statistic.GoodStatisticIntervalVO setStartTime (System.Double _startTime)
		{
			bool HasChanged = false;
			
			if (this._startTime != _startTime) {
				this._startTime = _startTime;
				setDirtyFlagFor_MODIFIED();
			}
			
			return (GoodStatisticIntervalVO)this;
		}
		
		/// <summary>@see #setStartTime()</summary>
		public System.Double startTime { 
			get { return _startTime; }
			set {
				setStartTime(value);
			}
		}
		
		
		/// <summary>
		/// <para>Implementation for IExternalizable interface.</para>
		/// 
		/// <para>
		///       Has no effect for non-component value objects. On invocation, writes this value
		///       object to IDataOutput. Sequence and structure of written fields are
		///       important and must stay consistent to readExternal(). All property and reference field
		///       values are written except for link-look-ups.
		/// </para>
		/// <para>Protected constructors are ignored ; check for your own initialization needs.</para>
		/// </summary>
		public override void writeExternal (IDataOutput output)
		{
			// Checked before base.writeExternal, so a null data throws without leaving a partial
			// record in the output.
			if (_data == null) {
				throw new ArgumentException("data cannot be null");
			}
			// The base ComponentVO fields come first. readExternal calls base.readExternal first
			// to match.
			base.writeExternal(output);
			
			// Write references
			short classIdentifier = serializationFactory.getClassIdentifier(_data);
			// No null marker here, unlike optional references. The class id directly follows the
			// base data.
			output.writeShort(classIdentifier);
			if (serializationFactory.isComponent(classIdentifier)) {
				((ComponentVO)(object)_data).writeComponentHeader(output);
			}
			_data.writeExternal(output);
			
			// Write properties
			output.writeDouble(_endTime);
			
			output.writeDouble(_startTime);
			
			// Write references with owners
			
			// Start write custom data
			// End write custom data
		}
		
		/// <summary>
		/// <para>Implementation for IExternalizable interface.</para>
		/// 
		/// <para>
		///       Has no effect for non-component value objects. On invocation, reads this value
		///       object from IDataInput. Sequence and structure of read fields are
		///       important and must stay consistent to writeExternal(). All property and reference field
		///       values are read except for link-look-ups.
		/// </para>
		/// <para>Protected constructors are ignored ; check for your own initialization needs.</para>
		/// </summary>
		public override void readExternal (IDataInput input)
			
		{
			base.readExternal(input);
			
			// Read references
			short classIdentifier = input.readShort();
			// The class id picks component read or plain instantiation. The body is then read in
			// both cases.
			if (serializationFactory.isComponent(classIdentifier)) {
				_data = (GoodStatisticArrayVO) serializationFactory.readComponent(input, classIdentifier);
			}
			else {
				_data = (GoodStatisticArrayVO) serializationFactory.instantiate(classIdentifier);
			}
			((IExternalizable)_data).readExternal(input);
			// Read properties
			Double valueofEndTime = input.readDouble();
			// Fields are assigned directly, so reading raises no dirty flag.
			_endTime = valueofEndTime;
			_startTime = input.readDouble();
			
			
			// Read references with owners
			
			// Start read custom data
			// End read custom data
		}
		
		/// <summary>
		/// Debugging helper.
		/// 
		/// <para>Default ToString()-method implementation does not work on SWX-generated subclasses.</para>
		/// </summary>
		public override string toString ()
		{
			return "GoodStatisticIntervalVO [super=" + base.toString() + ", data=" + _data + ", endTime=" + _endTime + ", startTime=" + _startTime + "]";
		}
		
		/// <summary>
		/// <para>Checks if this GoodStatisticIntervalVO is equal to some <code>object</code>.</para>
		/// </summary>
		public override bool equals (object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
			
		{
			if (this == obj) 
					return true;
			if (obj == null) 
					return false;
			// Base component state must match before this class's fields are compared.
			if (!base.Equals(obj)) 
				return false;
			if (GetType() != obj.GetType()) 
					return false;
			BaseGoodStatisticIntervalVO other = (BaseGoodStatisticIntervalVO) obj;
			if (_data == null) {
				if (other._data != null) 
						return false;
			}
			else if (!_data.Equals(other._data)) 
					return false;
			if (_endTime != other._endTime) 
					return false;
			if (_startTime != other._startTime) 
					return false;
			return true;
		}
		
		public override int GetHashCode ()
		
		{
			return base.GetHashCode();
		}
		
		
		
		// Start custom code
		// End custom code
		
		protected bool writeNullableObject (object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value,output);
		}
		
		protected bool readNullableObject (IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value,output);
		}
		
		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		
		/// <summary>@see com.alvoria.anno.Duplicable#duplicate()</summary>
		public override VODynamicType duplicate ()
		{
			GoodStatisticIntervalVO duplicate = (GoodStatisticIntervalVO) InstantiationUtil.Instantiate(typeof(GoodStatisticIntervalVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues (GoodStatisticIntervalVO duplicate)
			
		{
			// Duplicate base-class data
			base.duplicateValues(duplicate);
			
			// Duplicate references
			if (_data != null) {
				// data is duplicated, not shared, so changes to the copy's goods array do not
				// reach the source.
				duplicate._data = (com.alvoria.anno.statistic.GoodStatisticArrayVO) _data.duplicate();
			}
			
			// Duplicate properties
			duplicate._endTime = _endTime;
			
			duplicate._startTime = _startTime;
			
			// Start duplicate custom data
			// End duplicate custom data
		}
		
		protected void initializeDuplicate (GoodStatisticIntervalVO duplicate)
		{
			// Start initializeDuplicate custom data
			// End initializeDuplicate custom data
		}
		
		/// <summary>
		/// <para>
		///       Placeholder to prevent breakage. Will be invoked in duplication process for
		///       every subclass of valueobject class.
		/// </para>
		/// 
		/// @see #duplicate()
		/// </summary>
		protected virtual void duplicateSubclassValues (GoodStatisticIntervalVO duplicate)
		{
			// Start duplicateSubclassValues custom data
			// End duplicateSubclassValues custom data
		}

		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#serializationType()
		/// </summary>
		public override System.Type serializationType ()
			
		{
			return typeof(GoodStatisticIntervalVO);
		}
		
		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#isDuplicated()
		/// </summary>
		public override bool isDuplicated ()
		{
			return this.duplicated;
		}
		
	} // End of class BaseGoodStatisticIntervalVO
} // End of namespace com.alvoria.anno.statistic
