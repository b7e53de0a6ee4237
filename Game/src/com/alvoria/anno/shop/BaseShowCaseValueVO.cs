using com.alvoria.anno.serialization;

using flash;

using FluorineFx.AMF3;

using System;
using System.Linq;

namespace com.alvoria.anno.shop { 
	/// <summary>
	/// <para>Generated base class for value object com.alvoria.anno.shop.ShowCaseValueVO.</para>
	/// 
	/// <para>
	///       Value object for values in com.alvoria.anno.shop.ShowCaseVO.
	/// </para>
	/// </summary>
	public abstract class BaseShowCaseValueVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		// Property fields
		
		private com.alvoria.anno.shop.ShowCaseValueFormat _format;
		
		private Double _value;
		
		protected BaseShowCaseValueVO ()
		
		
		{
			
			// Start custom initialization
			// End custom initialization
		}
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Chainable setter for Property format.
		/// 
		/// <para>
		///       Format of entry's value.
		/// </para>
		/// @see #format
		/// </summary>
		public com.alvoria.anno.shop.ShowCaseValueVO setFormat (com.alvoria.anno.shop.ShowCaseValueFormat _format)
		{
			// Null format is rejected because writeExternal needs its ordinal. Any non-null value
			// is stored as given.
			if (_format == null) {
				throw new ArgumentException("format cannot be null");
			}
			
			bool HasChanged = false;
			
			// Only reached with a non-null argument. It replaces the held format when none is set
			// or it differs by Equals.
			if (this._format == null) {
				if (_format != null) {
					this._format = _format;
					
				}
			}
			else if (HasChanged || !this._format.Equals(_format)) {
				this._format = _format;
				
			}
			
			return (ShowCaseValueVO)this;
		}
		
		/// <summary>@see #setFormat()</summary>
		public com.alvoria.anno.shop.ShowCaseValueFormat format { 
			get { return _format; }
			set {
				setFormat(value);
			}
		}
		
		/// <summary>
		/// Chainable setter for Property value.
		/// 
		/// <para>
		///       Value of entry.
		/// </para>
		/// @see #value
		/// </summary>
		public com.alvoria.anno.shop.ShowCaseValueVO setValue (System.Double _value)
		{
			bool HasChanged = false;
			
			if (this._value != _value) {
				this._value = _value;
				
			}
			
			return (ShowCaseValueVO)this;
		}
		
		/// <summary>@see #setValue()</summary>
		public System.Double value { 
			get { return _value; }
			set {
				setValue(value);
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
			if (_format == null) {
				// A null format cannot be encoded as an ordinal. The method throws before anything
				// is written, so the stream is never left half-written.
				throw new ArgumentException("format cannot be null");
			}
			// Wire layout: int ordinal (4 bytes), then double value (8 bytes), 12 bytes in total.
			// readExternal reads them in the same order.
			output.writeInt(_format.ordinal);
			
			output.writeDouble(_value);
			
			// Write references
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
			_format = com.alvoria.anno.shop.ShowCaseValueFormat.byOrdinal(input.readInt());
			// byOrdinal throws ArgumentException for an unknown ordinal before the value is read,
			// so the rest of the stream is left unread.
			_value = input.readDouble();
			
			// Read references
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
			return "ShowCaseValueVO [format=" + _format + ", value=" + _value + "]";
		}

		/// <summary>
		/// <para>Checks if this ShowCaseValueVO is equal to some <code>object</code>.</para>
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
			BaseShowCaseValueVO other = (BaseShowCaseValueVO) obj;
			if (_format == null) {
				if (other._format != null) 
						return false;
			}
			else if (!_format.Equals(other._format)) 
					return false;
			// Plain double comparison. A NaN value never equals another instance, and a copy only
			// equals itself through the reference check above.
			if (_value != other._value) 
					return false;
			return true;
		}
		
		public override int GetHashCode ()
		
		{
			int hash = _format == null ? 0 : _format.GetHashCode();
			return hash * 31 + (_value == 0 ? 0 : _value.GetHashCode());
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
			ShowCaseValueVO duplicate = (ShowCaseValueVO) InstantiationUtil.Instantiate(typeof(ShowCaseValueVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues (ShowCaseValueVO duplicate)
			
		{
			// Duplicate base-class data
			
			// Duplicate properties
			duplicate._format = _format;
			
			duplicate._value = _value;
			
			// Duplicate references
			// Start duplicate custom data
			// End duplicate custom data
		}
		
		protected void initializeDuplicate (ShowCaseValueVO duplicate)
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
		protected virtual void duplicateSubclassValues (ShowCaseValueVO duplicate)
		{
			// Start duplicateSubclassValues custom data
			// End duplicateSubclassValues custom data
		}

		/// @see com.alvoria.anno.VODynamicType#serializationType()
		public virtual System.Type serializationType ()
			
		{
			return typeof(ShowCaseValueVO);
		}
		
		/// @see com.alvoria.anno.VODynamicType#isDuplicated()
		public virtual bool isDuplicated ()
		{
			return this.duplicated;
		}
		
	} // End of class BaseShowCaseValueVO
} // End of namespace com.alvoria.anno.shop
