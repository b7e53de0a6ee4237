/*
 * Holds one boolean flag for a message, writes it to AMF3 and reads it back, compares instances by
 * value and makes copies. The setter returns the object cast to the concrete
 * BuyNextGuildSlotMessageVO so calls can be chained. duplicate builds a new
 * BuyNextGuildSlotMessageVO through InstantiationUtil and marks it duplicated. It then calls
 * initializeDuplicate, duplicateValues and the duplicateSubclassValues hook, in that order.
 */
namespace com.alvoria.anno.guild {
	
	using Duplicable = com.alvoria.anno.Duplicable;
	using System;
	public abstract class BaseBuyNextGuildSlotMessageVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated = false;
		
		private bool _hardcurrency;
		
		protected BaseBuyNextGuildSlotMessageVO() {
		}
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// The field is written only when the value changes. The cast on return throws
		/// InvalidCastException unless the runtime type is BuyNextGuildSlotMessageVO.
		/// </summary>
		public BuyNextGuildSlotMessageVO setHardcurrency(bool _hardcurrency) {
			bool isDifferent = false;
			if (this._hardcurrency!=_hardcurrency) 
			{
				this._hardcurrency = _hardcurrency;
			}
			return (BuyNextGuildSlotMessageVO) this;
		}
		public bool hardcurrency {
			get {
				return _hardcurrency;
			}
			set {
				this.setHardcurrency( value );
			}
		}
		/// <summary>
		/// The wire form is a single AMF3 boolean, and readExternal must consume exactly that.
		/// </summary>
		public virtual void writeExternal( FluorineFx.AMF3.IDataOutput output ) {
			output.writeBoolean(_hardcurrency);
		}
		
		public virtual void readExternal( FluorineFx.AMF3.IDataInput input ) {
			_hardcurrency = input.readBoolean();
		}
		
		public virtual string toString() {
			return "BuyNextGuildSlotMessageVO [" + "hardcurrency=" + _hardcurrency + "]";
		}
		
		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}
		/// <summary>
		/// Instances are equal only when their runtime types match exactly and their flags match.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj) 
			{
				return true;
			}
			if (obj == null) 
			{
				return false;
			}
			if (GetType() != obj.GetType()) 
			{
				return false;
			}
			BaseBuyNextGuildSlotMessageVO other = (BaseBuyNextGuildSlotMessageVO) obj;
			if (_hardcurrency != other._hardcurrency) 
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// True hashes to 1231 and false to 1237, so only these two values ever occur.
			return _hardcurrency ? 1231 : 1237;
		}
		
		protected bool writeNullableObject( object value, FluorineFx.AMF3.IDataOutput output ) {
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value,output);
		}
		
		protected bool readNullableObject( FluorineFx.AMF3.IDataInput input ) {
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output ) {
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value,output);
		}
		protected VODynamicType readDynamicObject( FluorineFx.AMF3.IDataInput input ) {
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		public virtual VODynamicType duplicate() {
			BuyNextGuildSlotMessageVO duplicate = (BuyNextGuildSlotMessageVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(BuyNextGuildSlotMessageVO));
			// The flag is set before any copying, so isDuplicated on the copy returns true while
			// the hooks run.
			duplicate.duplicated = true;
			this.initializeDuplicate(duplicate);
			this.duplicateValues(duplicate);
			this.duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(BuyNextGuildSlotMessageVO duplicate) {
			duplicate._hardcurrency = _hardcurrency;
		}
		
		protected void initializeDuplicate(BuyNextGuildSlotMessageVO duplicate) {
		}
		/// <summary>
		/// This hook is empty here. An override runs after duplicateValues, so base fields are
		/// already copied when it starts.
		/// </summary>
		protected virtual void duplicateSubclassValues(BuyNextGuildSlotMessageVO duplicate) {
		}
		
		public virtual System.Type serializationType() {
			return typeof(BuyNextGuildSlotMessageVO);
		}
		
		public virtual bool isDuplicated() {
			return this.duplicated;
		}
	}
}
