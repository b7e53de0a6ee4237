/*
 * Abstract identifier made of two ints that can be written to AMF3, compared, hashed and
 * duplicated. Its setters store a changed value but set no dirty flag. The write and read order is
 * uniqueID1 then uniqueID2. Equals and GetHashCode both use only these two ids, so equal ids can
 * serve as dictionary keys. duplicate builds a UniqueIdVO through InstantiationUtil and copies
 * both ids.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;


namespace com.alvoria.anno.gameobjects {
	public abstract class BaseUniqueIdVO  : IExternalizable, Duplicable, VODynamicType{
		protected bool duplicated = false;


		/// <summary>
		/// Both ids start at 0, so a new instance equals any other new instance of the same runtime
		/// type.
		/// </summary>
		private int _uniqueID1 = 0;
		private int _uniqueID2 = 0;
	
		protected BaseUniqueIdVO () 
		{
		}

		protected static SerializationFactory serializationFactory {
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}
	
	
		/// <summary>
		/// Stores the id only when it differs and returns this cast to UniqueIdVO so that calls can
		/// be chained.
		/// </summary>
		public UniqueIdVO setUniqueID1 (int _uniqueID1) {
			bool needDirtyFlag = false;
	
			if(needDirtyFlag || (this._uniqueID1.Equals(_uniqueID1) == false))
			{
				this._uniqueID1 = _uniqueID1;
				
			}
	
			return (UniqueIdVO)this;
		}
		public int uniqueID1 {
			get { 
				return _uniqueID1;
			}
			set {
				this.setUniqueID1(value);
			}
			
		}
	
		public UniqueIdVO setUniqueID2 (int _uniqueID2) {
			bool needDirtyFlag = false;
	
			if(needDirtyFlag || (this._uniqueID2.Equals(_uniqueID2) == false))
			{
				this._uniqueID2 = _uniqueID2;
				
			}
	
			return (UniqueIdVO)this;
		}
		public int uniqueID2 {
			get { 
				return _uniqueID2;
			}
			set {
				this.setUniqueID2(value);
			}
			
		}
	





		//------ START Externalizable methods -------------//

	public virtual void writeExternal(IDataOutput output){
		// Start writing
		
		output.writeInt(_uniqueID1);
		
		// uniqueID2 is written second, and readExternal reads it second.
		output.writeInt(_uniqueID2);
	
	}


	public virtual void readExternal(IDataInput input){
		// Start reading
		
		_uniqueID1 = input.readInt();
		// Assigns the field directly, bypassing the setter.
		_uniqueID2 = input.readInt();
	}
		//------ END Externalizable methods -------------//

		public virtual string toString(){
		return "UniqueIdVO " + "[uniqueID1=" + _uniqueID1 + ", uniqueID2=" + _uniqueID2 + "]";
	}
	
		public virtual bool equals(object obj){ 
		return this.Equals(obj);
	}

	/// <summary>
	/// Instances are equal when their runtime types match and both ids match.
	/// </summary>
	public override bool Equals( object obj ) { 
		if (this == obj) {
			return true;
		}
		if (obj == null) {
			return false;
		}

		if (this.GetType() != obj.GetType()) {
			return false;
		}

		BaseUniqueIdVO other = (BaseUniqueIdVO) obj;

		if (_uniqueID1 != other._uniqueID1) {
			return false;
		}
		if (_uniqueID2 != other._uniqueID2) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Hash is built from the two ids, so equal ids hash the same,
	/// which allows their use as dictionary keys.
	/// </summary>
	public override int GetHashCode() { unchecked { return _uniqueID1 * 31 + _uniqueID2; } }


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
     /// Sets the duplicated flag before copying the ids, then runs the subclass hook.
     /// </summary>
     public virtual VODynamicType duplicate() 
     {
		UniqueIdVO duplicate = (UniqueIdVO)InstantiationUtil.Instantiate (typeof(UniqueIdVO));
	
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
	/// Copies only the two ints. Subclasses add their own fields through duplicateSubclassValues.
	/// </summary>
	protected void duplicateValues (UniqueIdVO duplicate) {
	
		duplicate._uniqueID1 = _uniqueID1;

		duplicate._uniqueID2 = _uniqueID2;
	}

	protected void initializeDuplicate (UniqueIdVO duplicate) {
    }

	/* Override to duplicate other fields. */
	
	virtual protected void duplicateSubclassValues (UniqueIdVO duplicate) {
	}

	/**
     * Get the type used for serialization.
     */
	public virtual System.Type serializationType() 
	{
		// Returns UniqueIdVO whatever the runtime subclass is, unless an override changes it.
		return typeof(UniqueIdVO);
	}
	
    /**
     * Indicates whether the object is a duplicate.
     */
	public virtual bool isDuplicated() 
	{
		return this.duplicated;
	}

}
}
