using com.alvoria.anno.components;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;

namespace com.alvoria.anno.communication {
	
	
	/// <summary>
	/// Message with no fields. Its serialized form is empty, so only its type is carried.
	/// </summary>
	public abstract class BaseEnterWorldVO: IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated;
		
		/// <summary> Abstract base class for com.alvoria.anno.communication.EnterWorldVO. </summary>
		protected BaseEnterWorldVO() {
		}
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
			
		}
		
		/// <summary>
		/// Writes nothing. A subclass that adds fields must write them here and read them back in
		/// readExternal in the same order.
		/// </summary>
		public virtual void  writeExternal(IDataOutput output) {
			
			
		}
		
		public virtual void  readExternal(IDataInput input) {
			
			
		}
		public virtual string toString() {
			
			
			return "EnterWorldVO []";
		}
		
		public virtual bool equals(System.Object obj) {
			
			return Equals(obj);
		}
		
		/// <summary>
		/// With no fields, any two instances of the same runtime type are equal.
		/// </summary>
		public override bool Equals(System.Object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			return true;
		}
		/// <summary>
		/// Hash follows the runtime type, the only thing Equals compares, so equal instances
		/// hash alike.
		/// </summary>
		public override int GetHashCode() {
			return GetType().GetHashCode();
		}
		
		protected bool writeNullableObject(System.Object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void  writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		/// <summary> Duplicates this instance for the serialization protocol.</summary>
		public virtual VODynamicType duplicate() {
			// The copy is always created as EnterWorldVO and marked as duplicated. There are no
			// values to transfer.
			EnterWorldVO duplicate = (EnterWorldVO) InstantiationUtil.Instantiate(typeof(com.alvoria.anno.communication.EnterWorldVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary> Copies every property to the duplicate instance.</summary>
		protected void  duplicateValues(EnterWorldVO duplicate) {
			
			
		}
		
		/// <summary> Prepares the duplicate instance before its properties are copied. This method is used by the 
		/// duplicate() method, which always calls the default empty constructor.
		/// </summary>
		protected void  initializeDuplicate(EnterWorldVO duplicate) {
		}
		
		/// <summary> Copies the properties added by subclasses to the duplicate instance.
		/// It is used by the duplicate() method; the implementation here is empty.
		/// </summary>
		protected virtual void  duplicateSubclassValues(EnterWorldVO duplicate) {
		}
		
		/// <summary> Reveals the actual type used during serialization. Override this method to 
		/// allow a different class to be used instead of this VO's type.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(EnterWorldVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
