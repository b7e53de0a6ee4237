using com.alvoria.anno.serialization;

using flash;

using FluorineFx.AMF3;

using System;
using System.Linq;

namespace com.alvoria.anno.statistic { 
	/// <summary>
	/// <para>Generated base class for value object com.alvoria.anno.statistic.GoodStatisticArrayVO.</para>
	/// 
	/// <para>
	///       Value object for array of com.alvoria.anno.statistic.GoodStatisticDataVO.
	/// </para>
	/// </summary>
	public abstract class BaseGoodStatisticArrayVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		// Property fields
		
		
		protected BaseGoodStatisticArrayVO ()
		
		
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
			// There are no fields to show, so every instance prints the same text.
			return "GoodStatisticArrayVO []";
		}
		
		
		/// <summary>
		/// <para>Checks if this GoodStatisticArrayVO is equal to some <code>object</code>.</para>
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
			BaseGoodStatisticArrayVO other = (BaseGoodStatisticArrayVO) obj;
			// The only checks are reference, null and exact runtime type, so any two instances of
			// the same type are equal.
			return true;
		}
		
		public override int GetHashCode ()
		
		{
			return GetType().GetHashCode();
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
			// The copy carries only the duplicated flag and whatever the custom hooks add, because
			// duplicateValues copies nothing.
			GoodStatisticArrayVO duplicate = (GoodStatisticArrayVO) InstantiationUtil.Instantiate(typeof(GoodStatisticArrayVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues (GoodStatisticArrayVO duplicate)
			
		{
			// Duplicate base-class data
			
		}
		
		protected void initializeDuplicate (GoodStatisticArrayVO duplicate)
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
		protected virtual void duplicateSubclassValues (GoodStatisticArrayVO duplicate)
		{
			// Start duplicateSubclassValues custom data
			// End duplicateSubclassValues custom data
		}

		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#serializationType()
		/// </summary>
		public virtual System.Type serializationType ()
			
		{
			// The type is fixed to GoodStatisticArrayVO for every subclass.
			return typeof(GoodStatisticArrayVO);
		}
		
		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#isDuplicated()
		/// </summary>
		public virtual bool isDuplicated ()
		{
			return this.duplicated;
		}
		
	} // End of class BaseGoodStatisticArrayVO
} // End of namespace com.alvoria.anno.statistic
