/*
 * Carries a single reward id for a message and externalizes it as one int. The setter returns this
 * cast to CollectMysteryBoxRewardMessageVO, so calls can be chained. duplicate builds a new
 * CollectMysteryBoxRewardMessageVO with the id copied. Equals and GetHashCode both depend on that
 * id alone.
 */
namespace com.alvoria.anno.communication {
	using System;
	using com.alvoria.anno.serialization;
	
	
	
	public abstract class BaseCollectMysteryBoxRewardMessageVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType{
		
		protected bool duplicated = false;
		
		
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		
		
		private int _rewardId;
		
		/// <summary>
		/// The cast to CollectMysteryBoxRewardMessageVO throws InvalidCastException if the runtime
		/// object is some other subclass. Whether or not the value changed, the field ends up equal
		/// to the argument.
		/// </summary>
		public CollectMysteryBoxRewardMessageVO setRewardId(int _rewardId) {
			if (this._rewardId != _rewardId) {
				this._rewardId = _rewardId;
				
			}
			
			return (CollectMysteryBoxRewardMessageVO) this;
		}
		
		public int rewardId {
			get {
				return _rewardId;
			}
			set {
				setRewardId(value);
			}	
		}
		
		
		
		/// <summary>
		/// The reward id is the only value written, so readExternal must read exactly one int to
		/// keep the stream aligned.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			
			output.writeInt(_rewardId);
			
		}
		
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
			
			_rewardId = input.readInt();
			
		}
		
		public virtual string toString() {
			return "CollectMysteryBoxRewardMessageVO" + 
				" [rewardId=" + _rewardId + "]";
		}
		
		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}
		
		/// <summary>
		/// Two instances are equal only when they have the same runtime type and the same reward
		/// id; null or a different type gives false.
		/// </summary>
		public override bool Equals(object obj) {
		  if (this == obj)
		    return true;
		  if (obj == null)
		    return false;
		  
		  if (this.GetType() != obj.GetType())
		    return false;
		  
		  BaseCollectMysteryBoxRewardMessageVO other = (BaseCollectMysteryBoxRewardMessageVO) obj;
		  
		  if (_rewardId != other._rewardId) 
			   return false;
		  
		  return true;
		}
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// The reward id serves directly as the hash; for example, reward 7 hashes to 7, so
			// equal instances hash alike.
			return _rewardId;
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
		/// Creates a CollectMysteryBoxRewardMessageVO and marks it as duplicated before the id is
		/// copied. duplicateSubclassValues runs last, so an override already sees the id.
		/// </summary>
		public virtual VODynamicType duplicate() {
			CollectMysteryBoxRewardMessageVO duplicate = (CollectMysteryBoxRewardMessageVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(CollectMysteryBoxRewardMessageVO));
			

			duplicate.duplicated = true;			
			
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(CollectMysteryBoxRewardMessageVO duplicate) {
			duplicate._rewardId = _rewardId;
			
		}
		
		protected void initializeDuplicate(CollectMysteryBoxRewardMessageVO duplicate) {
			
			
		}
		
		protected virtual void duplicateSubclassValues(CollectMysteryBoxRewardMessageVO duplicate) {
			
		}
		
		public virtual Type serializationType() {
			return typeof(CollectMysteryBoxRewardMessageVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
