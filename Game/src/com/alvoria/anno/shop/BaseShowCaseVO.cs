using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

using flash;

using FluorineFx.AMF3;

using System;
using System.Linq;

namespace com.alvoria.anno.shop { 
	/// <summary>
	/// <para>Generated base class for value object com.alvoria.anno.shop.ShowCaseVO.</para>
	/// 
	/// <para>
	///       Value object for ShowCaseEntryComp.entry instances.
	/// </para>
	/// </summary>
	public abstract class BaseShowCaseVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set only by duplicate(). Setters of objects that hold this one read it through
		/// isDuplicated() to decide whether to replace a reference.
		/// </summary>
		protected bool duplicated;
		// Property fields
		
		private Int32 _bestLevel;
		// Reference fields
		private com.alvoria.anno.shop.ShowCaseValueVO _expectedAmount;
		private com.alvoria.anno.shop.ShowCaseValueVO _maxAmount;
		// Property fields
		
		private Int32 _maxLevel;
		
		private Int32 _minLevel;
		
		private Int32 _valuePercent;
		
		protected BaseShowCaseVO ()
		
		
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
		/// Chainable setter for Property bestLevel.
		/// 
		/// <para>
		///       Highest reached level. Only Buildings can have this.
		/// </para>
		/// @see #bestLevel
		/// </summary>
		public com.alvoria.anno.shop.ShowCaseVO setBestLevel (System.Int32 _bestLevel)
		{
			bool HasChanged = false;
			
			if (this._bestLevel != _bestLevel) {
				this._bestLevel = _bestLevel;
				
			}
			
			return (ShowCaseVO)this;
		}
		
		/// <summary>@see #setBestLevel()</summary>
		public System.Int32 bestLevel { 
			get { return _bestLevel; }
			set {
				setBestLevel(value);
			}
		}
		
		/// <summary>
		/// Chainable setter for Property expectedAmount.
		/// 
		/// <para>
		///       Expected value at maxLevel (and bestLevel if set).
		/// </para>
		/// @see #expectedAmount
		/// </summary>
		public com.alvoria.anno.shop.ShowCaseVO setExpectedAmount (com.alvoria.anno.shop.ShowCaseValueVO _expectedAmount)
		{
			bool HasChanged = false;
			
			// True when the field is being cleared (null argument) or when a duplicated instance
			// other than the one held is passed. Either case forces replacement even if Equals
			// would match.
			HasChanged = _expectedAmount == null || (_expectedAmount.isDuplicated() && _expectedAmount != this._expectedAmount);
			
			// With nothing held yet, a null argument leaves the field null, and any non-null
			// argument is stored as given.
			if (this._expectedAmount == null) {
				if (_expectedAmount != null) {
					this._expectedAmount = _expectedAmount;
					
				}
			}
			else if (HasChanged || !this._expectedAmount.Equals(_expectedAmount)) {
				// Reached only when a value is held. It is replaced on null, on a different
				// duplicated instance, or when not Equal. An equal, non-duplicated argument keeps
				// the existing reference.
				this._expectedAmount = _expectedAmount;
				
			}
			
			return (ShowCaseVO)this;
		}
		
		/// <summary>@see #setExpectedAmount()</summary>
		public com.alvoria.anno.shop.ShowCaseValueVO expectedAmount { 
			get { return _expectedAmount; }
			set {
				setExpectedAmount(value);
			}
		}
		
		/// <summary>
		/// Chainable setter for Property maxAmount.
		/// 
		/// <para>
		///       Max value at maxLevel (and or bestLevel if set).
		/// </para>
		/// @see #maxAmount
		/// </summary>
		public com.alvoria.anno.shop.ShowCaseVO setMaxAmount (com.alvoria.anno.shop.ShowCaseValueVO _maxAmount)
		{
			bool HasChanged = false;
			
			HasChanged = _maxAmount == null || (_maxAmount.isDuplicated() && _maxAmount != this._maxAmount);
			
			if (this._maxAmount == null) {
				if (_maxAmount != null) {
					this._maxAmount = _maxAmount;
					
				}
			}
			else if (HasChanged || !this._maxAmount.Equals(_maxAmount)) {
				this._maxAmount = _maxAmount;
				
			}
			
			return (ShowCaseVO)this;
		}
		
		/// <summary>@see #setMaxAmount()</summary>
		public com.alvoria.anno.shop.ShowCaseValueVO maxAmount { 
			get { return _maxAmount; }
			set {
				setMaxAmount(value);
			}
		}
		
		/// <summary>
		/// Chainable setter for Property maxLevel.
		/// 
		/// <para>
		///       Maximum level. If no more levels are upgradeable, this will be
		///       the same as minLevel.
		/// </para>
		/// @see #maxLevel
		/// </summary>
		public com.alvoria.anno.shop.ShowCaseVO setMaxLevel (System.Int32 _maxLevel)
		{
			bool HasChanged = false;
			
			if (this._maxLevel != _maxLevel) {
				this._maxLevel = _maxLevel;
				
			}
			
			return (ShowCaseVO)this;
		}
		
		/// <summary>@see #setMaxLevel()</summary>
		public System.Int32 maxLevel { 
			get { return _maxLevel; }
			set {
				setMaxLevel(value);
			}
		}
		
		/// <summary>
		/// Chainable setter for Property minLevel.
		/// 
		/// <para>
		///       Minimum level.
		/// </para>
		/// @see #minLevel
		/// </summary>
		public com.alvoria.anno.shop.ShowCaseVO setMinLevel (System.Int32 _minLevel)
		{
			bool HasChanged = false;
			
			if (this._minLevel != _minLevel) {
				this._minLevel = _minLevel;
				
			}
			
			return (ShowCaseVO)this;
		}
		
		/// <summary>@see #setMinLevel()</summary>
		public System.Int32 minLevel { 
			get { return _minLevel; }
			set {
				setMinLevel(value);
			}
		}
		
		/// <summary>
		/// Chainable setter for Property valuePercent.
		/// 
		/// <para>
		///       Percentage of currency value returned when player sells this item.
		/// </para>
		/// @see #valuePercent
		/// </summary>
		public com.alvoria.anno.shop.ShowCaseVO setValuePercent (System.Int32 _valuePercent)
		{
			bool HasChanged = false;
			
			if (this._valuePercent != _valuePercent) {
				this._valuePercent = _valuePercent;
				
			}
			
			return (ShowCaseVO)this;
		}
		
		/// <summary>@see #setValuePercent()</summary>
		public System.Int32 valuePercent { 
			get { return _valuePercent; }
			set {
				setValuePercent(value);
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
			output.writeInt(_bestLevel);
			
			// Write references
			if (writeNullableObject(_expectedAmount, output)) {
				// Wire layout: int bestLevel, then per reference a null marker, a short class id,
				// an optional component header and the body, then int maxLevel, minLevel and
				// valuePercent. readExternal must mirror this exactly.
				short classIdentifier = serializationFactory.getClassIdentifier(_expectedAmount);
				output.writeShort(classIdentifier);
				if (serializationFactory.isComponent(classIdentifier)) {
					((ComponentVO)(object)_expectedAmount).writeComponentHeader(output);
				}
				_expectedAmount.writeExternal(output);
			}
			// Same framing as expectedAmount. The class id lets the reader instantiate the
			// concrete type before reading its body.
			if (writeNullableObject(_maxAmount, output)) {
				short classIdentifier = serializationFactory.getClassIdentifier(_maxAmount);
				output.writeShort(classIdentifier);
				if (serializationFactory.isComponent(classIdentifier)) {
					((ComponentVO)(object)_maxAmount).writeComponentHeader(output);
				}
				_maxAmount.writeExternal(output);
			}
			
			// Write properties
			output.writeInt(_maxLevel);
			
			output.writeInt(_minLevel);
			
			output.writeInt(_valuePercent);
			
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
			_bestLevel = input.readInt();

			// Read references
			if (readNullableObject(input)) {
				// Mirrors writeExternal. The id decides between component read, which consumes the
				// header, and plain instantiation, before the body is read.
				short classIdentifier = input.readShort();
				if (serializationFactory.isComponent(classIdentifier)) {
					_expectedAmount = (ShowCaseValueVO) serializationFactory.readComponent(input, classIdentifier);
				}
				else {
					_expectedAmount = (ShowCaseValueVO) serializationFactory.instantiate(classIdentifier);
				}
				((IExternalizable)_expectedAmount).readExternal(input);
			}
			// A false null marker leaves _maxAmount untouched, so a reused instance keeps its
			// previous value.
			if (readNullableObject(input)) {
				short classIdentifier = input.readShort();
				if (serializationFactory.isComponent(classIdentifier)) {
					_maxAmount = (ShowCaseValueVO) serializationFactory.readComponent(input, classIdentifier);
				}
				else {
					_maxAmount = (ShowCaseValueVO) serializationFactory.instantiate(classIdentifier);
				}
				((IExternalizable)_maxAmount).readExternal(input);
			}
			
			// Read properties
			_maxLevel = input.readInt();

			_minLevel = input.readInt();

			_valuePercent = input.readInt();
			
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
			return "ShowCaseVO [bestLevel=" + _bestLevel + ", expectedAmount=" + _expectedAmount + ", maxAmount=" + _maxAmount + ", maxLevel=" + _maxLevel + ", minLevel=" + _minLevel + ", valuePercent=" + _valuePercent + "]";
		}
		
		
		/// <summary>
		/// <para>Checks if this ShowCaseVO is equal to some <code>object</code>.</para>
		/// </summary>
		public virtual bool equals (object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
			
		{
			// Requires the exact same runtime type, so a subclass instance never equals a
			// base-typed one with the same fields.
			if (this == obj) 
					return true;
			if (obj == null) 
					return false;
			if (GetType() != obj.GetType()) 
					return false;
			BaseShowCaseVO other = (BaseShowCaseVO) obj;
			if (_bestLevel != other._bestLevel) 
					return false;
			// Null-safe comparison of nested values. They are compared with their own Equals, not
			// by reference.
			if (_expectedAmount == null) {
				if (other._expectedAmount != null) 
						return false;
			}
			else if (!_expectedAmount.Equals(other._expectedAmount)) 
					return false;
			if (_maxAmount == null) {
				if (other._maxAmount != null) 
						return false;
			}
			else if (!_maxAmount.Equals(other._maxAmount)) 
					return false;
			if (_maxLevel != other._maxLevel) 
					return false;
			if (_minLevel != other._minLevel) 
					return false;
			if (_valuePercent != other._valuePercent) 
					return false;
			return true;
		}
		
		public override int GetHashCode ()
		
		{
			unchecked
			{
				int result = 17;
				result = 31 * result + _bestLevel;
				result = 31 * result + _maxLevel;
				result = 31 * result + _minLevel;
				result = 31 * result + _valuePercent;
				return result;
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
		
		/// @see com.alvoria.anno.Duplicable#duplicate()
		public virtual VODynamicType duplicate ()
		{
			// Order matters. The flag is set first, then custom init, then the field copy, then
			// subclass hooks, so hooks see fully copied values.
			ShowCaseVO duplicate = (ShowCaseVO) InstantiationUtil.Instantiate(typeof(ShowCaseVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues (ShowCaseVO duplicate)
			
		{
			// Duplicate base-class data
			
			// Duplicate properties
			duplicate._bestLevel = _bestLevel;
			
			// Duplicate references
			if (_expectedAmount != null) {
				// Nested values are duplicated too, so the copy shares no ShowCaseValueVO with the
				// source. Null references stay null.
				duplicate._expectedAmount = (com.alvoria.anno.shop.ShowCaseValueVO) _expectedAmount.duplicate();
			}
			if (_maxAmount != null) {
				duplicate._maxAmount = (com.alvoria.anno.shop.ShowCaseValueVO) _maxAmount.duplicate();
			}
			
			// Duplicate properties
			duplicate._maxLevel = _maxLevel;
			
			duplicate._minLevel = _minLevel;
			
			duplicate._valuePercent = _valuePercent;
			
			// Start duplicate custom data
			// End duplicate custom data
		}
		
		protected void initializeDuplicate (ShowCaseVO duplicate)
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
		protected virtual void duplicateSubclassValues (ShowCaseVO duplicate)
		{
			// Start duplicateSubclassValues custom data
			// End duplicateSubclassValues custom data
		}

		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#serializationType()
		/// </summary>
		public virtual System.Type serializationType ()
			
		{
			// The type is fixed to ShowCaseVO no matter which subclass runs, so duplicate() and
			// serialization always produce ShowCaseVO.
			return typeof(ShowCaseVO);
		}
		
		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#isDuplicated()
		/// </summary>
		public virtual bool isDuplicated ()
		{
			return this.duplicated;
		}
		
	} // End of class BaseShowCaseVO
} // End of namespace com.alvoria.anno.shop
