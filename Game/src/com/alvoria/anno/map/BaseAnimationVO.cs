/*
 * Holds an animation definition: a required vector of animation sets, a required replacing name
 * and five optional trigger-type strings, with fluent setters, AMF3 externalization, value
 * equality and deep duplication. The vector is serialized as an int count followed by one entry
 * per slot, each entry a null marker and, for non-null sets, a short class identifier plus the
 * set's own writeExternal layout, so the animation-set format is nested inside this one.
 * readExternal reverses this into a temporary list and then copies it into a flash.Vector of the
 * same length. duplicate copies the vector slot by slot, duplicating each set, and shares the
 * strings.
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
	/// Abstract base for AnimationVO: the setters cast this to AnimationVO and duplicate always
	/// creates an AnimationVO.
	/// </summary>
	public abstract class BaseAnimationVO : IExternalizable, Duplicable, VODynamicType {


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

		/// <summary>
		/// Required; may contain null slots, which survive serialization and duplication as nulls.
		/// </summary>
		private  flash.Vector<AnimationSetVO> _animations;
		
		/// <summary>
		/// Required; written without a null marker, so writeExternal rejects null before writing
		/// anything.
		/// </summary>
		private  String _replacingName;
		
		/// <summary>
		/// First of five optional trigger-type strings, each serialized as a null marker plus UTF
		/// text when present.
		/// </summary>
		private  String _triggerType1;
		
		private  String _triggerType2;
		
		private  String _triggerType3;
		
		private  String _triggerType4;
		
		private  String _triggerType5;
		
		/**
		 * Constructs a default value object.
		 */
		protected BaseAnimationVO() : base() {

		}
		
		/// <summary>
		/// Rejects null, then keeps the current vector when SerializationUtils.ListElementEquals
		/// reports it equal to the new one, so passing an equal but separate vector leaves the old
		/// instance stored and later changes to the passed vector are not seen here. isDuplicate is
		/// always false, so only that comparison decides. Returns this for chaining.
		/// </summary>
		public AnimationVO setAnimations(flash.Vector<AnimationSetVO> _animations)
		 {
		
			if ((_animations == null)) {
				throw new System.ArgumentException("animations cannot be null");
			}
		
			bool isDuplicate = false;
			
			if ((this._animations == null)) {
				if ((_animations != null)) {
					this._animations = _animations;
				}
			} else {
				if (isDuplicate || (!SerializationUtils.ListElementEquals(this._animations, _animations))) {
					this._animations = _animations;
				}
			}
			return (AnimationVO) this;
		}
		
		public flash.Vector<AnimationSetVO> animations { 
			get{ return _animations; }
			set{ setAnimations(value); }
		}
		
		
		/// <summary>
		/// Same replacement rule as the trigger setters, except that null throws, since the name is
		/// written without a null marker.
		/// </summary>
		public AnimationVO setReplacingName(String _replacingName)
		 {
		
			if ((_replacingName == null)) {
				throw new System.ArgumentException("replacingName cannot be null");
			}
		
			bool isDuplicate = false;
			
			if ((this._replacingName == null)) {
				if ((_replacingName != null)) {
					this._replacingName = _replacingName;
				}
			} else {
				if (isDuplicate || (!this._replacingName.Equals(_replacingName))) {
					this._replacingName = _replacingName;
				}
			}
			return (AnimationVO) this;
		}
		
		public String replacingName { 
			get{ return _replacingName; }
			set{ setReplacingName(value); }
		}
		
		
		/// <summary>
		/// isDuplicate is always false: a null argument clears a set value, new text replaces
		/// different text, and an equal string keeps the existing reference.
		/// </summary>
		public AnimationVO setTriggerType1(String _triggerType1)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerType1 == null)) {
				if ((_triggerType1 != null)) {
					this._triggerType1 = _triggerType1;
				}
			} else {
				if (isDuplicate || (!this._triggerType1.Equals(_triggerType1))) {
					this._triggerType1 = _triggerType1;
				}
			}
			return (AnimationVO) this;
		}
		
		public String triggerType1 { 
			get{ return _triggerType1; }
			set{ setTriggerType1(value); }
		}
		
		
		public AnimationVO setTriggerType2(String _triggerType2)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerType2 == null)) {
				if ((_triggerType2 != null)) {
					this._triggerType2 = _triggerType2;
				}
			} else {
				if (isDuplicate || (!this._triggerType2.Equals(_triggerType2))) {
					this._triggerType2 = _triggerType2;
				}
			}
			return (AnimationVO) this;
		}
		
		public String triggerType2 { 
			get{ return _triggerType2; }
			set{ setTriggerType2(value); }
		}
		
		
		public AnimationVO setTriggerType3(String _triggerType3)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerType3 == null)) {
				if ((_triggerType3 != null)) {
					this._triggerType3 = _triggerType3;
				}
			} else {
				if (isDuplicate || (!this._triggerType3.Equals(_triggerType3))) {
					this._triggerType3 = _triggerType3;
				}
			}
			return (AnimationVO) this;
		}
		
		public String triggerType3 { 
			get{ return _triggerType3; }
			set{ setTriggerType3(value); }
		}
		
		
		public AnimationVO setTriggerType4(String _triggerType4)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerType4 == null)) {
				if ((_triggerType4 != null)) {
					this._triggerType4 = _triggerType4;
				}
			} else {
				if (isDuplicate || (!this._triggerType4.Equals(_triggerType4))) {
					this._triggerType4 = _triggerType4;
				}
			}
			return (AnimationVO) this;
		}
		
		public String triggerType4 { 
			get{ return _triggerType4; }
			set{ setTriggerType4(value); }
		}
		
		
		public AnimationVO setTriggerType5(String _triggerType5)
		 {
		
				bool isDuplicate = false;
			if ((this._triggerType5 == null)) {
				if ((_triggerType5 != null)) {
					this._triggerType5 = _triggerType5;
				}
			} else {
				if (isDuplicate || (!this._triggerType5.Equals(_triggerType5))) {
					this._triggerType5 = _triggerType5;
				}
			}
			return (AnimationVO) this;
		}
		
		public String triggerType5 { 
			get{ return _triggerType5; }
			set{ setTriggerType5(value); }
		}
		
		
		/// <summary>
		/// Both required fields are checked before any byte is written, so a failure leaves the
		/// output untouched.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			
			if (_animations == null) {
				throw new System.ArgumentException("animations cannot be null");
			}

			if (_replacingName == null) {
				throw new System.ArgumentException("replacingName cannot be null");
			}

				
			// The count includes null slots: for [a, null, b] it writes 3, then a marker, id and
			// body for a, a lone null marker, then a marker, id and body for b.
			output.writeInt((_animations == null) ? 0 : _animations.length);
			
			if (_animations != null) {
				foreach (AnimationSetVO _animations_item in _animations) {
					
					// Per-slot marker; readExternal adds a null entry for a slot whose marker says
					// absent.
					if(writeNullableObject(_animations_item, output)) {
						
						// The concrete class id lets readExternal rebuild the exact type of each
						// set.
						short animations_itemId = serializationFactory.getClassIdentifier(_animations_item);
						
						output.writeShort(animations_itemId);
						
						if(serializationFactory.isComponent(animations_itemId)) {
							((ComponentVO)(object)_animations_item).writeComponentHeader(output);
						}
						
						// Writes the full animation-set layout inline, including its own nested
						// object and trigger values.
						_animations_item.writeExternal(output);
					}
				}
			}
	
			
			// No null marker: readExternal reads this text unconditionally right after the vector.
			output.writeUTF(_replacingName);

			if(writeNullableObject(_triggerType1, output)) {
				
				output.writeUTF(_triggerType1);
				
			}

			if(writeNullableObject(_triggerType2, output)) {
				
				output.writeUTF(_triggerType2);
				
			}

			if(writeNullableObject(_triggerType3, output)) {
				
				output.writeUTF(_triggerType3);
				
			}

			if(writeNullableObject(_triggerType4, output)) {
				
				output.writeUTF(_triggerType4);
				
			}

			if(writeNullableObject(_triggerType5, output)) {
				
				output.writeUTF(_triggerType5);
				
			}

		}
		
		public virtual void readExternal(IDataInput input) {
			
			// A negative count throws ArgumentException; zero yields an empty vector.
			int animations_size = input.readInt();
			if (animations_size < 0) {
				throw new System.ArgumentException("animations size cannot be negative");
			}
			// Elements are collected into a growable list first and copied into the vector once
			// the count of read entries is known.
			System.Collections.Generic.List<AnimationSetVO> animations_read = new System.Collections.Generic.List<AnimationSetVO>();
			
			for (int i = 0 ; i < animations_size; i++) {
				AnimationSetVO value_animations = null;
				if (readNullableObject(input)) {
					
						short value_animations_type = input.readShort();
						
						if(serializationFactory.isComponent(value_animations_type)) {
							value_animations = (AnimationSetVO)serializationFactory.readComponent(input, value_animations_type);
						} else {
							value_animations = (AnimationSetVO)serializationFactory.instantiate(value_animations_type);
						}
						
                    // Runs for both construction paths, so the body written by the element's
                    // writeExternal is always consumed.
                    value_animations.readExternal(input);
				}
				// Added even when null, keeping each index aligned with the writer's slot.
				animations_read.Add(value_animations);
			}
			// Sized to the number of entries read and filled by index, so the vector ends with
			// exactly animations_size entries.
			_animations = new flash.Vector<AnimationSetVO>(animations_read.Count);
			for (int i = 0 ; i < animations_read.Count; i++) {
				_animations[i] = animations_read[i];
			}
			
	
			
			_replacingName = input.readUTF();
	


			// An absent trigger type leaves the previous value in place rather than clearing it.
			if (readNullableObject(input)) {
				
				_triggerType1 = input.readUTF();
				
			}
			

			if (readNullableObject(input)) {
				
				_triggerType2 = input.readUTF();
				
			}
			

			if (readNullableObject(input)) {
				
				_triggerType3 = input.readUTF();
				
			}
			

			if (readNullableObject(input)) {
				
				_triggerType4 = input.readUTF();
				
			}
			

			if (readNullableObject(input)) {
				
				_triggerType5 = input.readUTF();
				
			}
			
		}
		
		
		public virtual String toString() {
			return "AnimationVO [animations=" + _animations + ", replacingName=" + _replacingName + ", triggerType1=" + _triggerType1 + ", triggerType2=" + _triggerType2 + ", triggerType3=" + _triggerType3 + ", triggerType4=" + _triggerType4 + ", triggerType5=" + _triggerType5 + "]";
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
			// Exact runtime type match: a subclass instance never equals a plain AnimationVO, even
			// with equal fields.
			if (GetType() != obj.GetType())
				return false;
			
			BaseAnimationVO other = (BaseAnimationVO) obj;
			
		        
				// Vector contents are compared through SerializationUtils.ListElementEquals, not
				// by reference; two null vectors count as equal.
				if (_animations == null) {
					if (other._animations != null) 
					return false;
				} else if (!SerializationUtils.ListElementEquals(_animations, other._animations))
				return false;
		        
				if (_replacingName == null) {
					if (other._replacingName != null) 
					return false;
				} else if (!_replacingName.Equals(other._replacingName))
				return false;
		        
				if (_triggerType1 == null) {
					if (other._triggerType1 != null) 
					return false;
				} else if (!_triggerType1.Equals(other._triggerType1))
				return false;
		        
				if (_triggerType2 == null) {
					if (other._triggerType2 != null) 
					return false;
				} else if (!_triggerType2.Equals(other._triggerType2))
				return false;
		        
				if (_triggerType3 == null) {
					if (other._triggerType3 != null) 
					return false;
				} else if (!_triggerType3.Equals(other._triggerType3))
				return false;
		        
				if (_triggerType4 == null) {
					if (other._triggerType4 != null) 
					return false;
				} else if (!_triggerType4.Equals(other._triggerType4))
				return false;
		        
				if (_triggerType5 == null) {
					if (other._triggerType5 != null) 
					return false;
				} else if (!_triggerType5.Equals(other._triggerType5))
				return false;
		        
			
			return true;
			
		}
		    
		/// <summary>
		/// Only the vector's length feeds the hash, not its sets, so two vectors of the same length
		/// contribute the same value whatever they hold; the strings follow the usual 31-multiplier
		/// chain, with 0 for null.
		/// </summary>
		public override int GetHashCode() {
			int result = 17;
			result = 31 * result + ((_animations == null) ? 0 : _animations.length);
			result = 31 * result + ((_replacingName == null) ? 0 : _replacingName.GetHashCode());
			result = 31 * result + ((_triggerType1 == null) ? 0 : _triggerType1.GetHashCode());
			result = 31 * result + ((_triggerType2 == null) ? 0 : _triggerType2.GetHashCode());
			result = 31 * result + ((_triggerType3 == null) ? 0 : _triggerType3.GetHashCode());
			result = 31 * result + ((_triggerType4 == null) ? 0 : _triggerType4.GetHashCode());
			result = 31 * result + ((_triggerType5 == null) ? 0 : _triggerType5.GetHashCode());
			return result;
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
		/// Creates an AnimationVO whatever the runtime type, marks it duplicated, then runs
		/// initializeDuplicate, duplicateValues and the subclass hook in that order.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			AnimationVO duplicate = (AnimationVO) InstantiationUtil.Instantiate(typeof(AnimationVO));
			duplicate.duplicated = true;
		
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
		
			return duplicate;
		}
		
		protected void duplicateValues(AnimationVO duplicate) {
		
			// A null vector stays null on the copy.
			if(_animations != null)
			{
				int length_animations = _animations.length; 
				flash.Vector<AnimationSetVO> _animations_duplicate = 
						new flash.Vector<AnimationSetVO>(length_animations);
				for(int i_animations = 0; i_animations < length_animations; i_animations++)
				{
					AnimationSetVO _animations_item = _animations[i_animations]; 
  							// Null slots are copied as null; every other slot gets the set's own
  							// duplicate, so the copy's vector holds separate set instances at the
  							// same indexes.
  							if (_animations_item != null)
							{
								_animations_item = (AnimationSetVO) _animations_item.duplicate();
							}
					_animations_duplicate[i_animations] = _animations_item;
				}
				duplicate._animations = _animations_duplicate;
			}
			
			// Strings are immutable, so sharing the references is enough.
			duplicate._replacingName = _replacingName; 
  		
			duplicate._triggerType1 = _triggerType1; 
  		
			duplicate._triggerType2 = _triggerType2; 
  		
			duplicate._triggerType3 = _triggerType3; 
  		
			duplicate._triggerType4 = _triggerType4; 
  		
			duplicate._triggerType5 = _triggerType5; 
  		

		}
		
		protected void initializeDuplicate(AnimationVO duplicate)
		{
			
		
		}
		
		/// <summary>
		/// Runs last in duplicate, after the base fields have been copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(AnimationVO duplicate)
		{
		}
		
		public virtual Type serializationType()
		{
		
			// Fixed to AnimationVO unless a subclass overrides it.
			return typeof(AnimationVO);
		}
		
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
