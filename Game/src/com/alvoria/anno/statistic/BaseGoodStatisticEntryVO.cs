using com.alvoria.anno.serialization;

using flash;

using FluorineFx.AMF3;

using System;
using System.Linq;

namespace com.alvoria.anno.statistic { 
	/// <summary>
	/// <para>Generated base class for value object com.alvoria.anno.statistic.GoodStatisticEntryVO.</para>
	/// 
	/// <para>
	///       Value object for com.alvoria.anno.statistic.GoodStatisticArrayVO.
	/// </para>
	/// </summary>
	public abstract class BaseGoodStatisticEntryVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		// Property fields
		
		private Double _consumed;
		
		private Double _produced;
		
		protected BaseGoodStatisticEntryVO ()
		
		
		{
			
			// Start custom initialization
			// End custom initialization
		}
		
		// Reference fields
		
		// Reference fields with owner
		
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Chainable setter for Property consumed.
		/// 
		/// <para>
		///       Consumed amount of good in interval.
		/// </para>
		/// @see #consumed
		/// </summary>
		public com.alvoria.anno.statistic.GoodStatisticEntryVO setConsumed (System.Double _consumed)
		{
			bool HasChanged = false;
			
			if (this._consumed != _consumed) {
				this._consumed = _consumed;
				
			}
			
			return (GoodStatisticEntryVO)this;
		}
		
		/// <summary>@see #setConsumed()</summary>
		public System.Double consumed { 
			get { return _consumed; }
			set {
				setConsumed(value);
			}
		}
		
		/// <summary>
		/// Chainable setter for Property produced.
		/// 
		/// <para>
		///       Produced amount of good in interval.
		/// </para>
		/// @see #produced
		/// </summary>
		public com.alvoria.anno.statistic.GoodStatisticEntryVO setProduced (System.Double _produced)
		{
			bool HasChanged = false;
			
			if (this._produced != _produced) {
				this._produced = _produced;
				
			}
			
			return (GoodStatisticEntryVO)this;
		}
		
		/// <summary>@see #setProduced()</summary>
		public System.Double produced { 
			get { return _produced; }
			set {
				setProduced(value);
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
		public virtual void writeExternal (IDataOutput output)
		
		{
			// Write properties
			output.writeDouble(_consumed);
			
			// Wire layout: double consumed, then double produced, 16 bytes. readExternal reads
			// them in the same order.
			output.writeDouble(_produced);
			
			// Write references
			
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
		public virtual void readExternal (IDataInput input)
			
		{
			// Read properties
			Double valueofConsumed = input.readDouble();
			// Assignment bypasses the setter. Reading needs no change checks.
			_consumed = valueofConsumed;
			_produced = input.readDouble();
			
			// Read references
			
			// Read references with owners
			
			// Start read custom data
			// End read custom data
		}
		
		/// <summary>
		/// Debugging helper.
		/// 
		/// <para>Default ToString()-method implementation does not work on SWX-generated subclasses.</para>
		/// </summary>
		public virtual string toString ()
		{
			return "GoodStatisticEntryVO [consumed=" + _consumed + ", produced=" + _produced + "]";
		}
		
		
		/// <summary>
		/// <para>Checks if this GoodStatisticEntryVO is equal to some <code>object</code>.</para>
		/// </summary>
		public virtual bool equals (object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
			
		{
			if (this == obj) 
					return true;
			if (obj == null) 
					return false;
			if (GetType() != obj.GetType()) 
					return false;
			BaseGoodStatisticEntryVO other = (BaseGoodStatisticEntryVO) obj;
			// Exact double comparison. NaN in either field makes two distinct instances unequal,
			// and nearly equal sums such as 0.1+0.2 and 0.3 also differ.
			if (_consumed != other._consumed) 
					return false;
			if (_produced != other._produced) 
					return false;
			return true;
		}
		
		public override int GetHashCode ()
		
		{
			unchecked {
				int hash = 17;
				hash = hash * 31 + _consumed.GetHashCode();
				hash = hash * 31 + _produced.GetHashCode();
				return hash;
			}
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
		public virtual VODynamicType duplicate ()
		{
			// Both doubles are value copies, so the copy is fully independent of the source.
			GoodStatisticEntryVO duplicate = (GoodStatisticEntryVO) InstantiationUtil.Instantiate(typeof(GoodStatisticEntryVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues (GoodStatisticEntryVO duplicate)
			
		{
			// Duplicate base-class data
			
			// Duplicate properties
			duplicate._consumed = _consumed;
			
			duplicate._produced = _produced;
			
			// Duplicate references
			// Start duplicate custom data
			// End duplicate custom data
		}
		
		protected void initializeDuplicate (GoodStatisticEntryVO duplicate)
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
		protected virtual void duplicateSubclassValues (GoodStatisticEntryVO duplicate)
		{
			// Start duplicateSubclassValues custom data
			// End duplicateSubclassValues custom data
		}

		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#serializationType()
		/// </summary>
		public virtual System.Type serializationType ()
			
		{
			// The type is fixed to GoodStatisticEntryVO for every subclass.
			return typeof(GoodStatisticEntryVO);
		}
		
		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#isDuplicated()
		/// </summary>
		public virtual bool isDuplicated ()
		{
			return this.duplicated;
		}
		
	} // End of class BaseGoodStatisticEntryVO
} // End of namespace com.alvoria.anno.statistic
