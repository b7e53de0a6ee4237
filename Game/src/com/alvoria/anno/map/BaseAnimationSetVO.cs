/*
 * Holds one animation set: a required nested complex object, a small integer priority and five
 * optional trigger strings, with fluent setters, AMF3 externalization, value equality and deep
 * duplication. writeExternal and readExternal share one byte layout field for field, so a change
 * to one needs the same change to the other. The nested object is written with a short class
 * identifier from the shared SerializationFactory, so readExternal can rebuild the right concrete
 * type. duplicate builds a new AnimationSetVO marked as duplicated, deep-copies the nested object
 * and shares the strings. setComplexObject checks the incoming object's isDuplicated flag to
 * decide whether an equal object still replaces the stored one.
 */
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
	/// Abstract base for AnimationSetVO: every fluent setter casts this to AnimationSetVO and
	/// duplicate always creates an AnimationSetVO, so a runtime type other than AnimationSetVO or
	/// its subclasses makes the setters throw InvalidCastException.
	/// </summary>
	public abstract class BaseAnimationSetVO : IExternalizable, Duplicable, VODynamicType {


		/** Marks the instance as a duplicate of another instance.
		 * <p>
		 * Duplicates can be changed internally. This fact is not supported by
		 * change lists. Hence, change lists will not return any changes on a
		 * duplicate if the original instance has been changed after the
		 * duplication.
		 */
		protected bool duplicated = false;

		

		/// <summary>
		/// Shared factory singleton that maps value-object classes to short identifiers and back,
		/// used on both the write and the read side.
		/// </summary>
		protected static SerializationFactory serializationFactory {

			get {

				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Required nested object; setComplexObject and writeExternal both reject null, but a
		/// freshly constructed instance holds null until it is set or read.
		/// </summary>
		private  ComplexVO _complexObject;
		
		/// <summary>
		/// Stored as an int but serialized as a single byte, so only values from -128 to 127
		/// survive a round trip.
		/// </summary>
		private  int _priority;
		
		/// <summary>
		/// First of five optional trigger strings; null is allowed and is serialized as a null
		/// marker with no text.
		/// </summary>
		private  String _triggerValue1;
		
		private  String _triggerValue2;
		
		private  String _triggerValue3;
		
		private  String _triggerValue4;
		
		private  String _triggerValue5;
		
		/**
		 * Constructs a default value object.
		 */
		protected BaseAnimationSetVO() : base() {

		}
		
		/// <summary>
		/// Rejects null, then keeps the current reference when the new object Equals it, unless the
		/// new one is a different instance marked as duplicated. Example: current A, new B with
		/// A.Equals(B) true: B is stored only if B.isDuplicated() returns true, otherwise A stays.
		/// Returns this for chaining.
		/// </summary>
		public AnimationSetVO setComplexObject(ComplexVO _complexObject)
		 {
		
			if ((_complexObject == null)) {
				throw new System.ArgumentException("complexObject cannot be null");
			}
		
			bool isDuplicate = false;
			// Reference comparison: passing the instance already stored never counts as a
			// duplicate, even if it is marked duplicated.
			isDuplicate = _complexObject.isDuplicated() && (_complexObject != this._complexObject);
			
			if ((this._complexObject == null)) {
				if ((_complexObject != null)) {
					this._complexObject = _complexObject;
				}
			} else {
				if (isDuplicate || (!this._complexObject.Equals(_complexObject))) {
					this._complexObject = _complexObject;
				}
			}
			return (AnimationSetVO) this;
		}
		
		public ComplexVO complexObject { 
			get{ return _complexObject; }
			// Routes through setComplexObject, so assigning null throws ArgumentException.
			set{ setComplexObject(value); }
		}
		
		
		/// <summary>
		/// Plain value comparison; skipping the assignment when equal gives the same result as
		/// always assigning. Returns this for chaining.
		/// </summary>
		public AnimationSetVO setPriority(int _priority)
		 {
		
			if ((this._priority != _priority)) {
				this._priority = _priority;
			}
			return (AnimationSetVO) this;
		}
		
		public int priority { 
			get{ return _priority; }
			set{ setPriority(value); }
		}
		
		
		/// <summary>
		/// isDuplicate is always false here, so the field changes only when the new string differs
		/// by String.Equals: null to text assigns, text to null assigns null, and null to null or
		/// equal text leave the field as it is.
		/// </summary>
		public AnimationSetVO setTriggerValue1(String _triggerValue1)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerValue1 == null)) {
				if ((_triggerValue1 != null)) {
					this._triggerValue1 = _triggerValue1;
				}
			} else {
				if (isDuplicate || (!this._triggerValue1.Equals(_triggerValue1))) {
					this._triggerValue1 = _triggerValue1;
				}
			}
			return (AnimationSetVO) this;
		}
		
		public String triggerValue1 { 
			get{ return _triggerValue1; }
			set{ setTriggerValue1(value); }
		}
		
		
		public AnimationSetVO setTriggerValue2(String _triggerValue2)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerValue2 == null)) {
				if ((_triggerValue2 != null)) {
					this._triggerValue2 = _triggerValue2;
				}
			} else {
				if (isDuplicate || (!this._triggerValue2.Equals(_triggerValue2))) {
					this._triggerValue2 = _triggerValue2;
				}
			}
			return (AnimationSetVO) this;
		}
		
		public String triggerValue2 { 
			get{ return _triggerValue2; }
			set{ setTriggerValue2(value); }
		}
		
		
		public AnimationSetVO setTriggerValue3(String _triggerValue3)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerValue3 == null)) {
				if ((_triggerValue3 != null)) {
					this._triggerValue3 = _triggerValue3;
				}
			} else {
				if (isDuplicate || (!this._triggerValue3.Equals(_triggerValue3))) {
					this._triggerValue3 = _triggerValue3;
				}
			}
			return (AnimationSetVO) this;
		}
		
		public String triggerValue3 { 
			get{ return _triggerValue3; }
			set{ setTriggerValue3(value); }
		}
		
		
		public AnimationSetVO setTriggerValue4(String _triggerValue4)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerValue4 == null)) {
				if ((_triggerValue4 != null)) {
					this._triggerValue4 = _triggerValue4;
				}
			} else {
				if (isDuplicate || (!this._triggerValue4.Equals(_triggerValue4))) {
					this._triggerValue4 = _triggerValue4;
				}
			}
			return (AnimationSetVO) this;
		}
		
		public String triggerValue4 { 
			get{ return _triggerValue4; }
			set{ setTriggerValue4(value); }
		}
		
		
		public AnimationSetVO setTriggerValue5(String _triggerValue5)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerValue5 == null)) {
				if ((_triggerValue5 != null)) {
					this._triggerValue5 = _triggerValue5;
				}
			} else {
				if (isDuplicate || (!this._triggerValue5.Equals(_triggerValue5))) {
					this._triggerValue5 = _triggerValue5;
				}
			}
			return (AnimationSetVO) this;
		}
		
		public String triggerValue5 { 
			get{ return _triggerValue5; }
			set{ setTriggerValue5(value); }
		}
		
		
		/// <summary>
		/// Layout: short class id of the nested object, its component header when the id is a
		/// component, its own body, one priority byte, then for each trigger string a null marker
		/// followed by UTF text only when present. readExternal must consume exactly this order.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			
			// Checked before anything is written, so a missing nested object leaves the output
			// untouched.
			if (_complexObject == null) {
				throw new System.ArgumentException("complexObject cannot be null");
			}
			
			short complexObjectId = serializationFactory.getClassIdentifier(_complexObject);
			
			output.writeShort(complexObjectId);
			
			// Component ids get an extra header here; the read side pairs this with readComponent.
			if(serializationFactory.isComponent(complexObjectId)) {
				((ComponentVO)(object)_complexObject).writeComponentHeader(output);
			}
			

			_complexObject.writeExternal(output);
	
			
			// Keeps only the low 8 bits: 300 is written as 44, and 200 is written as byte 200,
			// which readExternal turns back into -56.
			output.writeByte((byte)_priority);
	
			// writeNullableObject writes the presence marker; the UTF text follows only when it
			// returns true.
			if(writeNullableObject(_triggerValue1, output)) {
				
				output.writeUTF(_triggerValue1);
				
			}

			if(writeNullableObject(_triggerValue2, output)) {
				
				output.writeUTF(_triggerValue2);
				
			}

			if(writeNullableObject(_triggerValue3, output)) {
				
				output.writeUTF(_triggerValue3);
				
			}

			if(writeNullableObject(_triggerValue4, output)) {
				
				output.writeUTF(_triggerValue4);
				
			}

			if(writeNullableObject(_triggerValue5, output)) {
				
				output.writeUTF(_triggerValue5);
				
			}

		}
		
		/// <summary>
		/// Mirrors writeExternal step for step; reading the fields in another order would misalign
		/// every later value.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			
			short complexObject_type = input.readShort();
			
			// Component ids are built through readComponent with the stream, plain ids through
			// instantiate; either way the object's own readExternal then reads its body.
			if(serializationFactory.isComponent(complexObject_type)) {
				_complexObject = (ComplexVO)serializationFactory.readComponent(input, complexObject_type);
			} else {
				_complexObject = (ComplexVO)serializationFactory.instantiate(complexObject_type);
			}
			
			((IExternalizable)_complexObject).readExternal(input);
			
	
			
			// Sign-extends the stored byte, so priorities read back in the range -128 to 127.
			_priority = (sbyte)input.readByte();
	


			// When the marker says null the field is left as it was, not reset, so reading into a
			// reused instance can keep an old trigger string.
			if (readNullableObject(input)) {
				
				_triggerValue1 = input.readUTF();
				
			}
			

			if (readNullableObject(input)) {
				
				_triggerValue2 = input.readUTF();
				
			}
			

			if (readNullableObject(input)) {
				
				_triggerValue3 = input.readUTF();
				
			}
			

			if (readNullableObject(input)) {
				
				_triggerValue4 = input.readUTF();
				
			}
			

			if (readNullableObject(input)) {
				
				_triggerValue5 = input.readUTF();
				
			}
			
		}
		
		
		public virtual String toString() {
			return "AnimationSetVO [complexObject=" + _complexObject + ", priority=" + _priority + ", triggerValue1=" + _triggerValue1 + ", triggerValue2=" + _triggerValue2 + ", triggerValue3=" + _triggerValue3 + ", triggerValue4=" + _triggerValue4 + ", triggerValue5=" + _triggerValue5 + "]";
		}

		/// <summary>
		/// Lowercase alias that forwards to Equals.
		/// </summary>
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
			// Exact runtime type match: an instance of a subclass never equals a plain
			// AnimationSetVO, even with equal fields.
			if (GetType() != obj.GetType())
				return false;
			
			BaseAnimationSetVO other = (BaseAnimationSetVO) obj;
			
		        
				// Two null nested objects count as equal; otherwise the nested object's own Equals
				// decides.
				if (_complexObject == null) {
					if (other._complexObject != null) 
					return false;
				} else if (!_complexObject.Equals(other._complexObject))
				return false;
		        
				if (_priority != other._priority) 
					return false;
		        
				if (_triggerValue1 == null) {
					if (other._triggerValue1 != null) 
					return false;
				} else if (!_triggerValue1.Equals(other._triggerValue1))
				return false;
		        
				if (_triggerValue2 == null) {
					if (other._triggerValue2 != null) 
					return false;
				} else if (!_triggerValue2.Equals(other._triggerValue2))
				return false;
		        
				if (_triggerValue3 == null) {
					if (other._triggerValue3 != null) 
					return false;
				} else if (!_triggerValue3.Equals(other._triggerValue3))
				return false;
		        
				if (_triggerValue4 == null) {
					if (other._triggerValue4 != null) 
					return false;
				} else if (!_triggerValue4.Equals(other._triggerValue4))
				return false;
		        
				if (_triggerValue5 == null) {
					if (other._triggerValue5 != null) 
					return false;
				} else if (!_triggerValue5.Equals(other._triggerValue5))
				return false;
		        
			
			return true;
			
		}
		    
		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// unchecked lets the multiply-by-31 chain wrap around on overflow instead of throwing
			// in a checked build.
			unchecked {
				int result = 17;
				result = 31 * result + _priority;
				result = 31 * result + (_triggerValue1 == null ? 0 : _triggerValue1.GetHashCode());
				result = 31 * result + (_triggerValue2 == null ? 0 : _triggerValue2.GetHashCode());
				result = 31 * result + (_triggerValue3 == null ? 0 : _triggerValue3.GetHashCode());
				result = 31 * result + (_triggerValue4 == null ? 0 : _triggerValue4.GetHashCode());
				result = 31 * result + (_triggerValue5 == null ? 0 : _triggerValue5.GetHashCode());
				return result;
			}
		}
		
		/// <summary>
		/// Delegates to SerializationUtils; the returned flag tells the caller whether a value body
		/// must follow the marker.
		/// </summary>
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
		
		/// <summary>
		/// Creates an AnimationSetVO whatever the runtime type, marks it duplicated, then runs
		/// initializeDuplicate, duplicateValues and duplicateSubclassValues in that order, so an
		/// override of the subclass hook sees the base fields already copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			AnimationSetVO duplicate = (AnimationSetVO) InstantiationUtil.Instantiate(typeof(AnimationSetVO));
			duplicate.duplicated = true;
		
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
		
			return duplicate;
		}
		
		protected void duplicateValues(AnimationSetVO duplicate) {
		
			if(_complexObject != null)
			{
				// Deep copy of the nested object; the cast requires its duplicate() to return a
				// ComplexVO.
				duplicate._complexObject = (ComplexVO) _complexObject.duplicate();
			}
			
			duplicate._priority = _priority; 
  		
			// Strings are immutable, so sharing the references is enough.
			duplicate._triggerValue1 = _triggerValue1; 
  		
			duplicate._triggerValue2 = _triggerValue2; 
  		
			duplicate._triggerValue3 = _triggerValue3; 
  		
			duplicate._triggerValue4 = _triggerValue4; 
  		
			duplicate._triggerValue5 = _triggerValue5; 
  		

		}
		
		protected void initializeDuplicate(AnimationSetVO duplicate)
		{
			
		
		}
		
		protected virtual void duplicateSubclassValues(AnimationSetVO duplicate)
		{
		}
		
		public virtual Type serializationType()
		{
		
			// Reports AnimationSetVO even when called on a subclass, unless overridden.
			return typeof(AnimationSetVO);
		}
		
		public virtual bool isDuplicated()
		{
			// Set to true by duplicate() on the copy it returns.
			return duplicated;
		}
	}
}
