using System;
using FluorineFx;
using IExternalizable = FluorineFx.AMF3.IExternalizable;
using IDataInput = FluorineFx.AMF3.IDataInput;
using IDataOutput = FluorineFx.AMF3.IDataOutput;


using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using flash.utils;

namespace com.alvoria.anno.map {
	/// <summary>
	/// Base for BlockVO: allowed field types and two pixel offsets, written as one byte and two
	/// shorts, five bytes in total.
	/// </summary>
	public abstract class BaseBlockVO : IExternalizable, Duplicable, VODynamicType {


		/** Marks the instance as a duplicate of another instance.
		 * <p>
		 * Duplicates can be changed internally. This fact is not supported by
		 * change lists. Hence, change lists will not return any changes on a
		 * duplicate if the original instance has been changed after the
		 * duplication.
		 */
		protected bool duplicated = false;

		

		protected static SerializationFactory serializationFactory {

			get {

				return SerializationFactory.INSTANCE;
			}
		}

		private  int _allowedFieldTypes;
		
		private  int _xPixelOffset;
		
		private  int _yPixelOffset;
		
		/**
		 * Constructs a default value object.
		 */
		protected BaseBlockVO() : base() {

		}
		
		public BlockVO setAllowedFieldTypes(int _allowedFieldTypes)
		 {
		
			if ((this._allowedFieldTypes != _allowedFieldTypes)) {
				this._allowedFieldTypes = _allowedFieldTypes;
			}
			return (BlockVO) this;
		}
		
		public int allowedFieldTypes { 
			get{ return _allowedFieldTypes; }
			set{ setAllowedFieldTypes(value); }
		}
		
		
		public BlockVO setXPixelOffset(int _xPixelOffset)
		 {
		
			if ((this._xPixelOffset != _xPixelOffset)) {
				this._xPixelOffset = _xPixelOffset;
			}
			return (BlockVO) this;
		}
		
		public int xPixelOffset { 
			get{ return _xPixelOffset; }
			set{ setXPixelOffset(value); }
		}
		
		
		public BlockVO setYPixelOffset(int _yPixelOffset)
		 {
		
			if ((this._yPixelOffset != _yPixelOffset)) {
				this._yPixelOffset = _yPixelOffset;
			}
			return (BlockVO) this;
		}
		
		public int yPixelOffset { 
			get{ return _yPixelOffset; }
			set{ setYPixelOffset(value); }
		}
		
		
		public virtual void writeExternal(IDataOutput output) {
			
			// Only the low byte is kept, so allowed field types round-trip only within -128..127;
			// for example 130 is read back as -126.
			output.writeByte((byte)_allowedFieldTypes);
	
			
			// Offsets are truncated to 16 bits, so only -32768..32767 round-trips; 40000 would
			// read back as -25536.
			output.writeShort((short)_xPixelOffset);
	
			
			output.writeShort((short)_yPixelOffset);
	
		}
		
		public virtual void readExternal(IDataInput input) {
			
			_allowedFieldTypes = (sbyte)input.readByte();
	
			
			// readShort returns the signed 16-bit value, which widens to int unchanged, so
			// negative offsets survive.
			_xPixelOffset = input.readShort();
	
			
			_yPixelOffset = input.readShort();
	
			
		}
		
		
		public virtual String toString() {
			return "BlockVO [allowedFieldTypes=" + _allowedFieldTypes + ", xPixelOffset=" + _xPixelOffset + ", yPixelOffset=" + _yPixelOffset + "]";
		}

		public virtual bool equals(object obj) {
			return Equals(obj);
		}
		
		/**
	     * The Equals(Object) method should implement an equivalence relation on non-null object references:
	     * <p>
	     * It is reflexive: for any non-null reference value x, x.Equals(x) should return true.
	     * It is symmetric: for any non-null reference values x and y, x.Equals(y) should return true if and only if y.Equals(x) returns true.
	     * It is transitive: for any non-null reference values x, y, and z, if x.Equals(y) returns true and y.Equals(z) returns true, then x.Equals(z) should return true.
	     * It is consistent: for any non-null reference values x and y, multiple invocations of x.Equals(y) consistently return true or consistently return false, provided no information used in Equals comparisons on the objects is modified.
	     * For any non-null reference value x, x.Equals(null) should return false.
	     */
		public override bool Equals(System.Object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			
			BaseBlockVO other = (BaseBlockVO) obj;
			
		        
				// All three integers must match for equality; the duplicated flag is not compared.
				if (_allowedFieldTypes != other._allowedFieldTypes) 
				return false;
		        
				if (_xPixelOffset != other._xPixelOffset) 
				return false;
		        
				if (_yPixelOffset != other._yPixelOffset) 
				return false;
		        
			
			return true;
			
		}
		    
		/// <summary>
		/// Hash built from the same fields that Equals compares, so equal blocks share a hash.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + _allowedFieldTypes;
				result = 31 * result + _xPixelOffset;
				result = 31 * result + _yPixelOffset;
				return result;
			}
		}
		
		protected bool writeNullableObject(object value,  IDataOutput output)
		{
			return  SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value,  IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		
		public virtual VODynamicType duplicate()
		{
			// Always creates a BlockVO and marks it as a duplicate; every field is a value type,
			// so a field copy is a full copy.
			BlockVO duplicate = (BlockVO) InstantiationUtil.Instantiate(typeof(BlockVO));
			duplicate.duplicated = true;
		
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
		
			return duplicate;
		}
		
		protected void duplicateValues(BlockVO duplicate) {
		
			duplicate._allowedFieldTypes = _allowedFieldTypes; 
  		
			duplicate._xPixelOffset = _xPixelOffset; 
  		
			duplicate._yPixelOffset = _yPixelOffset; 
  		

		}
		
		protected void initializeDuplicate(BlockVO duplicate)
		{
			
		
		}
		
		protected virtual void duplicateSubclassValues(BlockVO duplicate)
		{
		}
		
		public virtual Type serializationType()
		{
		
			return typeof(BlockVO);
		}
		
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
