/*
 * Holds an island id and a zone id for a message and sends them through AMF3 externalization as
 * two ints. The setters return this cast to AbandonIslandMessageVO, so calls can be chained.
 * duplicate builds a new AbandonIslandMessageVO with both ids copied. Equals and GetHashCode both
 * rest on the same two fields.
 */
namespace com.alvoria.anno.communication {
	using System;
	using com.alvoria.anno.serialization;
	
	
	
	public abstract class BaseAbandonIslandMessageVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType{
		
		protected bool duplicated = false;
		
		
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		
		
		private int _islandId;
		
		/// <summary>
		/// The cast to AbandonIslandMessageVO throws InvalidCastException if the runtime object is
		/// some other subclass. Either way the field ends up equal to the argument and the same
		/// object is returned.
		/// </summary>
		public AbandonIslandMessageVO setIslandId(int _islandId) {
			if (this._islandId != _islandId) {
				this._islandId = _islandId;
				
			}
			
			return (AbandonIslandMessageVO) this;
		}
		
		public int islandId {
			get {
				return _islandId;
			}
			set {
				setIslandId(value);
			}	
		}
		
		private int _zoneId;
		
		public AbandonIslandMessageVO setZoneId(int _zoneId) {
			if (this._zoneId != _zoneId) {
				this._zoneId = _zoneId;
				
			}
			
			return (AbandonIslandMessageVO) this;
		}
		
		public int zoneId {
			get {
				return _zoneId;
			}
			set {
				setZoneId(value);
			}	
		}
		
		
		
		/// <summary>
		/// Writes islandId and then zoneId; readExternal must read them in this same order, or the
		/// two ids trade places on the receiving side.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			
			output.writeInt(_islandId);
			output.writeInt(_zoneId);
			
		}
		
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
			
			_islandId = input.readInt();
			_zoneId = input.readInt();
			
		}
		
		public virtual string toString() {
			return "AbandonIslandMessageVO" + 
				" [islandId=" + _islandId + 
				", zoneId=" + _zoneId + "]";
		}
		
		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}
		
		/// <summary>
		/// Requires the exact same runtime type, so an instance of a further subclass never equals
		/// an AbandonIslandMessageVO, even when the ids match.
		/// </summary>
		public override bool Equals(object obj) {
		  if (this == obj)
		    return true;
		  if (obj == null)
		    return false;
		  
		  if (this.GetType() != obj.GetType())
		    return false;
		  
		  BaseAbandonIslandMessageVO other = (BaseAbandonIslandMessageVO) obj;
		  
		  if (_islandId != other._islandId) 
			   return false;
		  if (_zoneId != other._zoneId) 
			   return false;
		  
		  return true;
		}
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// Starts at 17 and folds in each field with a factor of 31. For islandId 2 and zoneId
			// 3: 17*31+2 = 529, then 529*31+3 = 16402. unchecked lets large ids wrap around
			// instead of throwing.
			unchecked {
				int result = 17;
				result = 31 * result + _islandId;
				result = 31 * result + _zoneId;
				return result;
			}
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
		/// The copy is always created as AbandonIslandMessageVO and marked as duplicated before any
		/// values are copied. duplicateSubclassValues runs last, so an override already sees both
		/// ids set.
		/// </summary>
		public virtual VODynamicType duplicate() {
			AbandonIslandMessageVO duplicate = (AbandonIslandMessageVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(AbandonIslandMessageVO));
			

			duplicate.duplicated = true;			
			
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(AbandonIslandMessageVO duplicate) {
			duplicate._islandId = _islandId;
			duplicate._zoneId = _zoneId;
			
		}
		
		protected void initializeDuplicate(AbandonIslandMessageVO duplicate) {
			
			
		}
		
		protected virtual void duplicateSubclassValues(AbandonIslandMessageVO duplicate) {
			
		}
		
		public virtual Type serializationType() {
			return typeof(AbandonIslandMessageVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
