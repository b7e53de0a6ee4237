using com.alvoria.anno.components;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;

namespace com.alvoria.anno.communication {
	
	
	/// <summary>
	/// Message that marks one mystery box as opened. It carries only the box id.
	/// </summary>
	public abstract class BaseMarkMysteryBoxAsOpenedMessageVO: IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated;
		
		private int _mysteryBoxId;
		
		/// <summary> Abstract base class for com.alvoria.anno.communication.MarkMysteryBoxAsOpenedMessageVO. </summary>
		protected BaseMarkMysteryBoxAsOpenedMessageVO() {
		}
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
			
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public MarkMysteryBoxAsOpenedMessageVO setMysteryBoxId(int _mysteryBoxId) {
			// Any int is accepted, including 0 and negative values.
			if (this._mysteryBoxId != _mysteryBoxId) {
				this._mysteryBoxId = _mysteryBoxId;
			}
			// The cast requires the runtime type to be MarkMysteryBoxAsOpenedMessageVO or a
			// subclass of it.
			return (MarkMysteryBoxAsOpenedMessageVO) this;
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
		/// The payload is a single 4-byte int and needs no null check.
		/// </summary>
		public virtual void  writeExternal(IDataOutput output) {
			
			
			output.writeInt(_mysteryBoxId);
		}
		
		public virtual void  readExternal(IDataInput input) {
			
			
			_mysteryBoxId = input.readInt();
		}
		public virtual string toString() {
			
			
			return "MarkMysteryBoxAsOpenedMessageVO [" + "mysteryBoxId=" + _mysteryBoxId + "]";
		}
		
		public virtual bool equals(System.Object obj) {
			
			return Equals(obj);
		}
		
		/// <summary>
		/// Equal when the runtime types match and the box ids match.
		/// </summary>
		public override bool Equals(System.Object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseMarkMysteryBoxAsOpenedMessageVO other = (BaseMarkMysteryBoxAsOpenedMessageVO) obj;
			if (_mysteryBoxId != other._mysteryBoxId)
				return false;
			return true;
		}
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			return _mysteryBoxId;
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
			// The copy is always created as MarkMysteryBoxAsOpenedMessageVO. The id is copied in
			// duplicateValues.
			MarkMysteryBoxAsOpenedMessageVO duplicate = (MarkMysteryBoxAsOpenedMessageVO) InstantiationUtil.Instantiate(typeof(com.alvoria.anno.communication.MarkMysteryBoxAsOpenedMessageVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary> Copies every property to the duplicate instance.</summary>
		protected void  duplicateValues(MarkMysteryBoxAsOpenedMessageVO duplicate) {
			
			
			duplicate._mysteryBoxId = _mysteryBoxId;
		}
		
		/// <summary> Prepares the duplicate instance before its properties are copied. This method is used by the 
		/// duplicate() method, which always calls the default empty constructor.
		/// </summary>
		protected void  initializeDuplicate(MarkMysteryBoxAsOpenedMessageVO duplicate) {
		}
		
		/// <summary> Copies the properties added by subclasses to the duplicate instance.
		/// It is used by the duplicate() method; the implementation here is empty.
		/// </summary>
		protected virtual void  duplicateSubclassValues(MarkMysteryBoxAsOpenedMessageVO duplicate) {
		}
		
		/// <summary> Reveals the actual type used during serialization. Override this method to 
		/// allow a different class to be used instead of this VO's type.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(MarkMysteryBoxAsOpenedMessageVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
