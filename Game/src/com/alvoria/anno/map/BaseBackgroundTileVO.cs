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
	/// Base for BackgroundTileVO, holding only a required name written as one UTF string.
	/// </summary>
	public abstract class BaseBackgroundTileVO : IExternalizable, Duplicable, VODynamicType {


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

		private  String _name;
		
		/**
		 * Constructs a default value object.
		 */
		protected BaseBackgroundTileVO() : base() {

		}
		
		public BackgroundTileVO setName(String _name)
		 {
		
			// A null name is rejected here and again in writeExternal, because the name is written
			// without a null marker.
			if ((_name == null)) {
				throw new System.ArgumentException("name cannot be null");
			}
		
			bool isDuplicate = false;
			
			if ((this._name == null)) {
				if ((_name != null)) {
					this._name = _name;
				}
			} else {
				if (isDuplicate || (!this._name.Equals(_name))) {
					this._name = _name;
				}
			}
			return (BackgroundTileVO) this;
		}
		
		public String name { 
			get{ return _name; }
			set{ setName(value); }
		}
		
		
		public virtual void writeExternal(IDataOutput output) {
			
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}

				
			output.writeUTF(_name);

		}
		
		public virtual void readExternal(IDataInput input) {
			
			// The name is read unconditionally, matching the unmarked write.
			_name = input.readUTF();
	
			
		}
		
		
		public virtual String toString() {
			return "BackgroundTileVO [name=" + _name + "]";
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
			
			BaseBackgroundTileVO other = (BaseBackgroundTileVO) obj;
			
		        
				if (_name == null) {
					if (other._name != null) 
					return false;
				} else if (!_name.Equals(other._name))
				return false;
		        
			
			return true;
			
		}
		    
		public override int GetHashCode() {
			return (_name == null) ? 0 : _name.GetHashCode();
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
			BackgroundTileVO duplicate = (BackgroundTileVO) InstantiationUtil.Instantiate(typeof(BackgroundTileVO));
			duplicate.duplicated = true;
		
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
		
			return duplicate;
		}
		
		protected void duplicateValues(BackgroundTileVO duplicate) {
		
			// The name string is shared with the copy, since strings cannot be changed in place.
			duplicate._name = _name; 
  		

		}
		
		protected void initializeDuplicate(BackgroundTileVO duplicate)
		{
			
		
		}
		
		protected virtual void duplicateSubclassValues(BackgroundTileVO duplicate)
		{
		}
		
		public virtual Type serializationType()
		{
		
			return typeof(BackgroundTileVO);
		}
		
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
