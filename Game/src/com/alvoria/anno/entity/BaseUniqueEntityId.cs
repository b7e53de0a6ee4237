using FluorineFx.AMF3;
using com.alvoria.anno.serialization;


namespace com.alvoria.anno.entity {
	/// <summary>
	/// Abstract base for entity ids; the concrete type is UniqueEntityId, which the setters and
	/// duplicate() cast to.
	/// </summary>
	public abstract class BaseUniqueEntityId  : IExternalizable, Duplicable, VODynamicType{
		protected bool duplicated = false;


		/**
		 * ID that indicates a not set id.
	     */
		public const int ID_NOT_SET = -1;

		/// <summary>
		/// A fresh id reads as unset in all three parts.
		/// </summary>
		private int _entityNr = ID_NOT_SET;
		private int _islandId = ID_NOT_SET;
		private int _zoneId = ID_NOT_SET;
	
		protected BaseUniqueEntityId () 
		{
		}

		protected static SerializationFactory serializationFactory {
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}
	
	
		public UniqueEntityId setEntityNr (int _entityNr) {
			bool needDirtyFlag = false;
	
			// Unlike the component records, these setters raise no dirty flag; an id only stores
			// the new value.
			if(needDirtyFlag || (this._entityNr.Equals(_entityNr) == false))
			{
				this._entityNr = _entityNr;
				
			}
	
			return (UniqueEntityId)this;
		}
		public int entityNr {
			get { 
				return _entityNr;
			}
			set {
				this.setEntityNr(value);
			}
			
		}
	
		public UniqueEntityId setIslandId (int _islandId) {
			bool needDirtyFlag = false;
	
			if(needDirtyFlag || (this._islandId.Equals(_islandId) == false))
			{
				this._islandId = _islandId;
				
			}
	
			return (UniqueEntityId)this;
		}
		public int islandId {
			get { 
				return _islandId;
			}
			set {
				this.setIslandId(value);
			}
			
		}
	
		public UniqueEntityId setZoneId (int _zoneId) {
			bool needDirtyFlag = false;
	
			if(needDirtyFlag || (this._zoneId.Equals(_zoneId) == false))
			{
				this._zoneId = _zoneId;
				
			}
	
			return (UniqueEntityId)this;
		}
		public int zoneId {
			get { 
				return _zoneId;
			}
			set {
				this.setZoneId(value);
			}
			
		}
	





		//------ START Externalizable methods -------------//

	public virtual void writeExternal(IDataOutput output){
		// Start writing
		
		output.writeInt(_entityNr);
		
		// Wire layout is three ints in a fixed order: entityNr, islandId, zoneId, 12 bytes in all;
		// readExternal mirrors it.
		output.writeInt(_islandId);
		
		output.writeInt(_zoneId);
	
	}


	public virtual void readExternal(IDataInput input){
		// Start reading
		
		_entityNr = input.readInt();
		_islandId = input.readInt();
		_zoneId = input.readInt();
	}
		//------ END Externalizable methods -------------//

		public virtual string toString(){
		return "UniqueEntityId " + "[entityNr=" + _entityNr + ", islandId=" + _islandId + ", zoneId=" + _zoneId + "]";
	}
	
		public virtual bool equals(object obj){ 
		return this.Equals(obj);
	}

	public override bool Equals( object obj ) { 
		if (this == obj) {
			return true;
		}
		if (obj == null) {
			return false;
		}

		// Exact runtime type must match, so a subclass instance never equals a base instance with
		// the same numbers.
		if (this.GetType() != obj.GetType()) {
			return false;
		}

		BaseUniqueEntityId other = (BaseUniqueEntityId) obj;

		if (_entityNr != other._entityNr) {
			return false;
		}
		if (_islandId != other._islandId) {
			return false;
		}
		if (_zoneId != other._zoneId) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Hash is built from the same fields that Equals compares, so two equal ids land in
	/// the same hash bucket.
	/// </summary>
	public override int GetHashCode() {
		unchecked {
			int hash = 17;
			hash = hash * 31 + _entityNr;
			hash = hash * 31 + _islandId;
			hash = hash * 31 + _zoneId;
			return hash;
		}
	}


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

     public virtual VODynamicType duplicate() 
     {
		// Always builds a UniqueEntityId, even when called on another subclass.
		UniqueEntityId duplicate = (UniqueEntityId)InstantiationUtil.Instantiate (typeof(UniqueEntityId));
	
		// Make sure that the duplicate knows that it is a
		// duplicate until its deserialization is complete.
		duplicate.duplicated = true;
	
		initializeDuplicate (duplicate);
	
		// Now copy internal values.
		duplicateValues (duplicate);
	
		duplicateSubclassValues (duplicate);
	
		return duplicate;
	}

		
	protected void duplicateValues (UniqueEntityId duplicate) {
	
		duplicate._entityNr = _entityNr;

		duplicate._islandId = _islandId;

		duplicate._zoneId = _zoneId;
	}

	protected void initializeDuplicate (UniqueEntityId duplicate) {
    }

	/* Override to duplicate other fields. */
	
	virtual protected void duplicateSubclassValues (UniqueEntityId duplicate) {
	}

	/**
     * Get the type used for serialization.
     */
	public virtual System.Type serializationType() 
	{
		return typeof(UniqueEntityId);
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
