/*
 * Abstract component value object for a deposit that holds a grid index and a DepositType and
 * reads and writes itself as AMF3 data after its base class's fields. Each setter stores a value
 * and calls setDirtyFlagFor_MODIFIED only when the value differs from the stored one.
 * writeExternal and readExternal must use the same field order: base data, then gridIdx, then the
 * type ordinal. duplicate builds a new DepositVO, marks it as a duplicate, and copies the fields
 * into it.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.entity;
using com.alvoria.anno.serialization;


namespace com.alvoria.anno.deposit {
	public abstract class BaseDepositVO : ComponentVO, IExternalizable, Duplicable, VODynamicType{
		protected bool duplicated = false;


	
		private int _gridIdx = 0;
		private DepositType _type = null;
	
		protected BaseDepositVO () 
		{
		}
	
	
		/// <summary>
		/// Returns this cast to DepositVO so that setter calls can be chained. Setting 5 when
		/// gridIdx is already 5 leaves the dirty flags untouched.
		/// </summary>
		public DepositVO setGridIdx (int _gridIdx) {
			bool needDirtyFlag = false;
	
			if(needDirtyFlag || (this._gridIdx.Equals(_gridIdx) == false))
			{
				this._gridIdx = _gridIdx;
				this.setDirtyFlagFor_MODIFIED();
				
			}
	
			return (DepositVO)this;
		}
		public int gridIdx {
			get { 
				return _gridIdx;
			}
			set {
				this.setGridIdx(value);
			}
			
		}
	
		/// <summary>
		/// A null argument throws before any state changes, so a stored type never becomes null
		/// through this setter. The first assignment always marks the object modified. Later
		/// assignments mark it only when Equals reports a different type.
		/// </summary>
		public DepositVO setType (DepositType _type) {
			if (_type == null) 
			{
				throw new System.ArgumentException("type cannot be null");
			}
			bool needDirtyFlag = false;
	
			if(this._type == null)
			{
				if(_type != null)
				{
					this._type = _type;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}else
			{
				if (needDirtyFlag || this._type.Equals(_type) == false)
				{
	
					this._type = _type;
					this.setDirtyFlagFor_MODIFIED();
					
				}
			}
	
	
			return (DepositVO)this;
		}
		public DepositType type {
			get { 
				return _type;
			}
			set {
				this.setType(value);
			}
			
		}
	


		//------ START Externalizable methods -------------//

	public override void writeExternal(IDataOutput output){
		// The type is checked before the base writes anything, so a missing type fails without
		// leaving a partly written stream.
		if(_type == null)	
		{
			throw new System.ArgumentException("type cannot be null");
		}
		// Start writing
		// base/super class write method
		base.writeExternal(output);
		
		
		// Both values are written as plain ints, and readExternal reads them back in this same
		// order.
		output.writeInt(_gridIdx);
		
		output.writeInt(_type.ordinal);
	
	}


	public override void readExternal(IDataInput input){
		// base/super class read method
		base.readExternal(input);
		
		// Reads assign the fields directly and skip the setters, so no dirty flag is set and no
		// null check runs.
		_gridIdx = input.readInt();
		// The stored ordinal is turned back into a DepositType instance, so the type's object
		// itself never goes into the stream.
		_type = DepositType.byOrdinal(input.readInt());
	}
		//------ END Externalizable methods -------------//

		public override string toString(){
		return "DepositVO " + "[super=" + base.toString() + ", gridIdx=" + _gridIdx + ", type=" + _type + "]";
	}
	
		public override bool equals(object obj){ 
		return this.Equals(obj);
	}

	/// <summary>
	/// Two deposits are equal only when base.Equals agrees, their runtime types match, and gridIdx
	/// and type are both equal.
	/// </summary>
	public override bool Equals( object obj ) { 
		if (this == obj) {
			return true;
		}
		if (obj == null) {
			return false;
		}
		if (!base.Equals(obj)) {
			return false;
		}

		if (this.GetType() != obj.GetType()) {
			return false;
		}

		BaseDepositVO other = (BaseDepositVO) obj;

		if (_gridIdx != other._gridIdx) {
			return false;
		}
		if (_type == null) {
			if (other._type != null) {
				return false;
			}
		} else if (!_type.Equals(other._type)) {
			return false;
		}
		return true;
	}

	public override int GetHashCode() { return base.GetHashCode();}


	protected bool writeNullableObject (object value, IDataOutput output) {
		return SerializationUtils.writeNullableObject(value, output);
	}

	protected bool readNullableObject (IDataInput input) {
		return SerializationUtils.readNullableObject(input);
	}

	protected void writeDynamicObject (VODynamicType value, IDataOutput output) 
	{
		SerializationUtils.writeDynamicObject(value, output);
	
	}


	protected VODynamicType readDynamicObject (IDataInput input) 
	{
		return SerializationUtils.readDynamicObject(input);
	}

	/// <summary>
	/// Order matters: the duplicated flag is set first, then base and own values are copied, then
	/// subclass values through the virtual hook.
	/// </summary>
	public override VODynamicType duplicate() 
	{
		DepositVO duplicate = (DepositVO)InstantiationUtil.Instantiate (typeof(DepositVO));
	
		// Make sure that the duplicate knows that it is a
		// duplicate until its deserialization is complete.
		duplicate.duplicated = true;
	
		initializeDuplicate (duplicate);
	
		// Now copy internal values.
		duplicateValues (duplicate);
	
		duplicateSubclassValues (duplicate);
	
		return duplicate;
	}


	/// <summary>
	/// Copies base values first. The type is then shared by reference, since type instances are
	/// fixed values.
	/// </summary>
	protected void duplicateValues (DepositVO duplicate) {
	
		base.duplicateValues (duplicate);

		duplicate._gridIdx = _gridIdx;

		duplicate._type = _type;
	}

	protected void initializeDuplicate (DepositVO duplicate) {
    }

	/* Override to duplicate other fields. */
	
	virtual protected void duplicateSubclassValues (DepositVO duplicate) {
	}

	/// <summary>
	/// Reports DepositVO as the serialization type whatever the runtime subclass is.
	/// </summary>
	public override System.Type serializationType() 
	{
		return typeof(DepositVO);
	}


	public override bool isDuplicated() 
	{
		return this.duplicated;
	}
}
}
