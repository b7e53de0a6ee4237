/*
 * Carries a single mystery box id for a message and externalizes it as one int. The setter returns
 * this cast to CollectMysteryBoxMessageVO, so calls can be chained. duplicate builds a new
 * CollectMysteryBoxMessageVO with the id copied. Equals and GetHashCode both depend on that id
 * alone.
 */
namespace com.alvoria.anno.communication {
	using System;
	using com.alvoria.anno.serialization;
	
	
	
	public abstract class BaseCollectMysteryBoxMessageVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType{
		
		protected bool duplicated = false;
		
		
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		
		
		private int _mysteryBoxId;
		
		/// <summary>
		/// The cast to CollectMysteryBoxMessageVO throws InvalidCastException if the runtime object
		/// is some other subclass. Whether or not the value changed, the field ends up equal to the
		/// argument.
		/// </summary>
		public CollectMysteryBoxMessageVO setMysteryBoxId(int _mysteryBoxId) {
			if (this._mysteryBoxId != _mysteryBoxId) {
				this._mysteryBoxId = _mysteryBoxId;
				
			}
			
			return (CollectMysteryBoxMessageVO) this;
		}
		
		public int mysteryBoxId {
			get {
				return _mysteryBoxId;
			}
			set {
				setMysteryBoxId(value);
			}	
		}
		
		
		
		/// <summary>
		/// One int is the whole wire format, so readExternal must read exactly one int to stay in
		/// step with whatever follows in the stream.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			
			output.writeInt(_mysteryBoxId);
			
		}
		
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
			
			_mysteryBoxId = input.readInt();
			
		}
		
		public virtual string toString() {
			return "CollectMysteryBoxMessageVO" + 
				" [mysteryBoxId=" + _mysteryBoxId + "]";
		}
		
		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}
		
		/// <summary>
		/// Two instances are equal only when they have the same runtime type and the same id; null
		/// or another type gives false.
		/// </summary>
		public override bool Equals(object obj) {
		  if (this == obj)
		    return true;
		  if (obj == null)
		    return false;
		  
		  if (this.GetType() != obj.GetType())
		    return false;
		  
		  BaseCollectMysteryBoxMessageVO other = (BaseCollectMysteryBoxMessageVO) obj;
		  
		  if (_mysteryBoxId != other._mysteryBoxId) 
			   return false;
		  
		  return true;
		}
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// The id itself is the hash; for example, id 42 hashes to 42, so equal ids always hash
			// alike.
			return _mysteryBoxId;
		}
		
		
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		/// <summary>
		/// Creates a CollectMysteryBoxMessageVO and marks it as duplicated before the id is copied.
		/// duplicateSubclassValues runs last, so an override already sees the id set.
		/// </summary>
		public virtual VODynamicType duplicate() {
			CollectMysteryBoxMessageVO duplicate = (CollectMysteryBoxMessageVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(CollectMysteryBoxMessageVO));
			

			duplicate.duplicated = true;			
			
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(CollectMysteryBoxMessageVO duplicate) {
			duplicate._mysteryBoxId = _mysteryBoxId;
			
		}
		
		protected void initializeDuplicate(CollectMysteryBoxMessageVO duplicate) {
			
			
		}
		
		protected virtual void duplicateSubclassValues(CollectMysteryBoxMessageVO duplicate) {
			
		}
		
		public virtual Type serializationType() {
			return typeof(CollectMysteryBoxMessageVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
