/*
 * Holds the fields of one quest-definition trigger as an AMF3 externalizable value object, with a
 * property and a chaining setter for each field. writeExternal first rejects null in every
 * reference field except _alternativeLocaString, then writes all fields in a fixed order, and
 * readExternal must read that same sequence back. Enum-like fields travel as ordinal ints and are
 * rebuilt through byOrdinal. Equals and GetHashCode both cover all fifteen fields, so equal
 * objects hash alike. duplicate() builds a fresh QuestDefinitionTriggerVO, marks it as a
 * duplicate, copies every field, then calls a virtual hook for subclass state.
 */
using System;

using com.alvoria.anno.notification;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
	/// <summary>
	/// Abstract base class. The setters cast this to QuestDefinitionTriggerVO, so those casts
	/// succeed only when the runtime type is QuestDefinitionTriggerVO or derives from it.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "renaming", Exclude = true)]
	public abstract class BaseQuestDefinitionTriggerVO : IExternalizable, Duplicable, VODynamicType
	{
	//------------------------ Inner Fields -------------------
		protected bool duplicated = false;

		private System.String _additional;
		private System.Int32 _additionalID;
		private System.String _adivsorID;
		private System.String _alternativeLocaString;
		private System.Double _amount;
		private System.Int32 _buyout;
		private com.alvoria.anno.quest.CompareType _compare;
		private Condition _condition;
		private System.Boolean _loseTrigger;
		private com.alvoria.anno.notification.Notification _note;
		private com.alvoria.anno.quest.OnPretriggerFail _onPretriggerFail;
		private com.alvoria.anno.quest.TriggerRegion _region;
		private com.alvoria.anno.quest.TriggerType _type;
		private System.String _value;
		private System.Int32 _valueID;

		////------------------------ Getters and mutators -------------------
		
		public System.String additional
		{
			get { return _additional; }
	        // Assigning the property goes through setAdditional, so assigning null throws here as
	        // well.
	        set { this.setAdditional(value); }
		}
		
		/// <summary>
		/// Throws ArgumentException on null, then stores the argument. The null branch and the
		/// Equals branch both end in the same assignment, so the result is the same as a plain
		/// store. Returns this as QuestDefinitionTriggerVO so calls can be chained.
		/// </summary>
		protected QuestDefinitionTriggerVO setAdditional(System.String _additional)
		{
			if (_additional == null) throw new System.ArgumentException("additional cannot be null");
					
			bool changed = false;
			if (this._additional == null)
			{
				if (_additional != null)
				{
					this._additional = _additional;
				}
			}
			else if (changed || !this._additional.Equals(_additional)) this._additional = _additional;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public System.Int32 additionalID
		{
			get { return _additionalID; }
	        set { this.setAdditionalID(value); }
		}
		
		/// <summary>
		/// Storing only when the value differs leaves the same end state as always storing. The
		/// returned reference allows chaining.
		/// </summary>
		protected QuestDefinitionTriggerVO setAdditionalID(System.Int32 _additionalID)
		{
					
					
			bool changed = false;
			if (this._additionalID != _additionalID)	this._additionalID = _additionalID;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public System.String adivsorID
		{
			get { return _adivsorID; }
	        set { this.setAdivsorID(value); }
		}
		
		protected QuestDefinitionTriggerVO setAdivsorID(System.String _adivsorID)
		{
			if (_adivsorID == null) throw new System.ArgumentException("adivsorID cannot be null");
					
			bool changed = false;
			if (this._adivsorID == null)
			{
				if (_adivsorID != null)
				{
					this._adivsorID = _adivsorID;
				}
			}
			else if (changed || !this._adivsorID.Equals(_adivsorID)) this._adivsorID = _adivsorID;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public System.String alternativeLocaString
		{
			get { return _alternativeLocaString; }
	        set { this.setAlternativeLocaString(value); }
		}
		
		/// <summary>
		/// This is the only string setter with no null check. Passing null while a value is held
		/// clears the field, because "x".Equals(null) is false and the negated test therefore
		/// assigns null.
		/// </summary>
		protected QuestDefinitionTriggerVO setAlternativeLocaString(System.String _alternativeLocaString)
		{
					
			bool changed = false;
			if (this._alternativeLocaString == null)
			{
				if (_alternativeLocaString != null)
				{
					this._alternativeLocaString = _alternativeLocaString;
				}
			}
			else if (changed || !this._alternativeLocaString.Equals(_alternativeLocaString)) this._alternativeLocaString = _alternativeLocaString;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public System.Double amount
		{
			get { return _amount; }
	        set { this.setAmount(value); }
		}
		
		/// <summary>
		/// If the amount is NaN, the != test is true even against NaN, so the value is simply
		/// assigned again. The end state matches a plain store.
		/// </summary>
		protected QuestDefinitionTriggerVO setAmount(System.Double _amount)
		{
					
					
			bool changed = false;
			if (this._amount != _amount)	this._amount = _amount;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public System.Int32 buyout
		{
			get { return _buyout; }
	        set { this.setBuyout(value); }
		}
		
		protected QuestDefinitionTriggerVO setBuyout(System.Int32 _buyout)
		{
					
					
			bool changed = false;
			if (this._buyout != _buyout)	this._buyout = _buyout;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public com.alvoria.anno.quest.CompareType compare
		{
			get { return _compare; }
	        set { this.setCompare(value); }
		}
		
		/// <summary>
		/// Like the other reference setters except setAlternativeLocaString, a null argument
		/// throws. The held value is compared with the enum-like object's own Equals before it is
		/// replaced.
		/// </summary>
		protected QuestDefinitionTriggerVO setCompare(com.alvoria.anno.quest.CompareType _compare)
		{
			if (_compare == null) throw new System.ArgumentException("compare cannot be null");
					
			bool changed = false;
			if (this._compare == null)
			{
				if (_compare != null)
				{
					this._compare = _compare;
				}
			}
			else if (changed || !this._compare.Equals(_compare)) this._compare = _compare;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public Condition condition
		{
			get { return _condition; }
	        set { this.setCondition(value); }
		}
		
		protected QuestDefinitionTriggerVO setCondition(Condition _condition)
		{
			if (_condition == null) throw new System.ArgumentException("condition cannot be null");
					
			bool changed = false;
			if (this._condition == null)
			{
				if (_condition != null)
				{
					this._condition = _condition;
				}
			}
			else if (changed || !this._condition.Equals(_condition)) this._condition = _condition;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public System.Boolean loseTrigger
		{
			get { return _loseTrigger; }
	        set { this.setLoseTrigger(value); }
		}
		
		protected QuestDefinitionTriggerVO setLoseTrigger(System.Boolean _loseTrigger)
		{
					
					
			bool changed = false;
			if (this._loseTrigger != _loseTrigger)	this._loseTrigger = _loseTrigger;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public com.alvoria.anno.notification.Notification note
		{
			get { return _note; }
	        set { this.setNote(value); }
		}
		
		protected QuestDefinitionTriggerVO setNote(com.alvoria.anno.notification.Notification _note)
		{
			if (_note == null) throw new System.ArgumentException("note cannot be null");
					
			bool changed = false;
			if (this._note == null)
			{
				if (_note != null)
				{
					this._note = _note;
				}
			}
			else if (changed || !this._note.Equals(_note)) this._note = _note;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public com.alvoria.anno.quest.OnPretriggerFail onPretriggerFail
		{
			get { return _onPretriggerFail; }
	        set { this.setOnPretriggerFail(value); }
		}
		
		protected QuestDefinitionTriggerVO setOnPretriggerFail(com.alvoria.anno.quest.OnPretriggerFail _onPretriggerFail)
		{
			if (_onPretriggerFail == null) throw new System.ArgumentException("onPretriggerFail cannot be null");
					
			bool changed = false;
			if (this._onPretriggerFail == null)
			{
				if (_onPretriggerFail != null)
				{
					this._onPretriggerFail = _onPretriggerFail;
				}
			}
			else if (changed || !this._onPretriggerFail.Equals(_onPretriggerFail)) this._onPretriggerFail = _onPretriggerFail;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public com.alvoria.anno.quest.TriggerRegion region
		{
			get { return _region; }
	        set { this.setRegion(value); }
		}
		
		protected QuestDefinitionTriggerVO setRegion(com.alvoria.anno.quest.TriggerRegion _region)
		{
			if (_region == null) throw new System.ArgumentException("region cannot be null");
					
			bool changed = false;
			if (this._region == null)
			{
				if (_region != null)
				{
					this._region = _region;
				}
			}
			else if (changed || !this._region.Equals(_region)) this._region = _region;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public com.alvoria.anno.quest.TriggerType type
		{
			get { return _type; }
	        set { this.setType(value); }
		}
		
		protected QuestDefinitionTriggerVO setType(com.alvoria.anno.quest.TriggerType _type)
		{
			if (_type == null) throw new System.ArgumentException("type cannot be null");
					
			bool changed = false;
			if (this._type == null)
			{
				if (_type != null)
				{
					this._type = _type;
				}
			}
			else if (changed || !this._type.Equals(_type)) this._type = _type;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public System.String value
		{
			get { return _value; }
	        set { this.setValue(value); }
		}
		
		protected QuestDefinitionTriggerVO setValue(System.String _value)
		{
			if (_value == null) throw new System.ArgumentException("value cannot be null");
					
			bool changed = false;
			if (this._value == null)
			{
				if (_value != null)
				{
					this._value = _value;
				}
			}
			else if (changed || !this._value.Equals(_value)) this._value = _value;
			
			return (QuestDefinitionTriggerVO) this;
		}
		
		
		public System.Int32 valueID
		{
			get { return _valueID; }
	        set { this.setValueID(value); }
		}
		
		protected QuestDefinitionTriggerVO setValueID(System.Int32 _valueID)
		{
					
					
			bool changed = false;
			if (this._valueID != _valueID)	this._valueID = _valueID;
			
			return (QuestDefinitionTriggerVO) this;
		}
		

		/// <summary> Writes out this object to the external buffer.</summary>
		/// <param name="output">The external buffer to write the object to.</param>
		public virtual void writeExternal(IDataOutput output)
		{
			// Every required reference is checked before the first write, so an ArgumentException
			// here leaves nothing partly written to output. readExternal makes no matching checks.
			if (_additional == null) throw new System.ArgumentException("additional cannot be null");
					
			
			if (_adivsorID == null) throw new System.ArgumentException("adivsorID cannot be null");
					
			
			if (_compare == null) throw new System.ArgumentException("compare cannot be null");
					
			
			if (_condition == null) throw new System.ArgumentException("condition cannot be null");
					
					
			if (_note == null) throw new System.ArgumentException("note cannot be null");
					
			
			if (_onPretriggerFail == null) throw new System.ArgumentException("onPretriggerFail cannot be null");
					
			
			if (_region == null) throw new System.ArgumentException("region cannot be null");
					
			
			if (_type == null) throw new System.ArgumentException("type cannot be null");
					
			
			if (_value == null) throw new System.ArgumentException("value cannot be null");
					
				
			// The write order is the wire format: UTF, int, UTF, optional UTF, double, int, int,
			// int, boolean, four ints, UTF, int. readExternal must consume exactly this sequence,
			// or every later field shifts.
			output.writeUTF(_additional);
			
			
			output.writeInt(_additionalID);
			
			
			output.writeUTF(_adivsorID);
			// The boolean returned by the helper decides whether the string body follows.
			// readExternal reads the matching result through readNullableObject before deciding
			// whether to call readUTF.
			if (writeNullableObject(_alternativeLocaString, output))
			{
			    output.writeUTF(_alternativeLocaString);
			}
			output.writeDouble(_amount);
			
			
			output.writeInt(_buyout);
			
			
			// Enum-like fields are written as their ordinal int and rebuilt by byOrdinal on read.
			// Renumbering ordinals therefore changes the meaning of data that was already written.
			output.writeInt(_compare.ordinal);
			
			
			output.writeInt(_condition.ordinal);
			
			
			output.writeBoolean(_loseTrigger);
			
			
			output.writeInt(_note.ordinal);
			
			
			output.writeInt(_onPretriggerFail.ordinal);
			
			
			output.writeInt(_region.ordinal);
			
			
			output.writeInt(_type.ordinal);
			
			
			output.writeUTF(_value);
			
			
			output.writeInt(_valueID);
		}
		
		
		/// <summary> Reads in the external buffer and sets up the current object.</summary>
		/// <param name="input">The external buffer to read the object state from.</param>
		public virtual void readExternal(IDataInput input)
		{
			// Assigns the fields directly, so the setters' null checks are skipped. The reads
			// mirror writeExternal's order one for one.
			_additional = input.readUTF();
			_additionalID = input.readInt();
			_adivsorID = input.readUTF();
			// When the result reports no value, _alternativeLocaString is left untouched and keeps
			// whatever it held before this call.
			if (readNullableObject(input))
			{
			    _alternativeLocaString = input.readUTF();
			}
			_amount = input.readDouble();
			_buyout = input.readInt();
			// byOrdinal turns the int that writeExternal produced from .ordinal back into the
			// matching instance.
			_compare = CompareType.byOrdinal(input.readInt());
			_condition = Condition.byOrdinal(input.readInt());
			_loseTrigger = input.readBoolean();
			_note = com.alvoria.anno.notification.Notification.byOrdinal(input.readInt());
			_onPretriggerFail = OnPretriggerFail.byOrdinal(input.readInt());
			_region = TriggerRegion.byOrdinal(input.readInt());
			_type = TriggerType.byOrdinal(input.readInt());
			_value = input.readUTF();
			_valueID = input.readInt();
		}

		/// <summary> Returns the string representation of this object.</summary>
		/// <returns>A string representation of this object.</returns>
		public virtual System.String toString()
		{
			// The label is always QuestDefinitionTriggerVO, whatever the runtime type. C#
			// concatenation renders null fields as empty text.
			return "QuestDefinitionTriggerVO [additional=" + _additional + ", " + "additionalID=" + _additionalID + ", " + "adivsorID=" + _adivsorID + ", " + "alternativeLocaString=" + _alternativeLocaString + ", " + "amount=" + _amount + ", " + "buyout=" + _buyout + ", " + "compare=" + _compare + ", " + "condition=" + _condition + ", " + "loseTrigger=" + _loseTrigger + ", " + "note=" + _note + ", " + "onPretriggerFail=" + _onPretriggerFail + ", " + "region=" + _region + ", " + "type=" + _type + ", " + "value=" + _value + ", " + "valueID=" + _valueID + "]";
		}

		/// <summary> Determines whether this object is equal to another.</summary>
		/// <param name="obj">The other object to compare this one to.</param>
		/// <returns>True if the objects are considered equal, false otherwise.</returns>
		virtual public bool equals(System.Object obj)
		{
			// Lowercase alias that forwards to the Equals override, so both spellings give the
			// same answer.
			return Equals(obj);
		}

		/// <summary> Determines whether this object is equal to another.</summary>
		/// <param name="obj">The other object to compare this one to.</param>
		/// <returns>True if the objects are considered equal, false otherwise.</returns>
		public override bool Equals(System.Object obj)
		{
			// This class declares no == operator, so this is a reference check that short-circuits
			// comparing an object with itself.
			if (this == obj) return true;
	        if (obj == null) return false;
	        // Requires the exact same runtime type, so instances of two different subclasses never
	        // compare equal even when every field matches. This check also guarantees that the
	        // cast below succeeds.
	        if (GetType() != obj.GetType()) return false;
	        
	        BaseQuestDefinitionTriggerVO other = (BaseQuestDefinitionTriggerVO) obj;
			if (_additional == null)
			{
			    if (other._additional != null) return false;
			}
			else if (!_additional.Equals(other._additional)) return false;
			if (_additionalID != other._additionalID) return false;
			if (_adivsorID == null)
			{
			    if (other._adivsorID != null) return false;
			}
			else if (!_adivsorID.Equals(other._adivsorID)) return false;
			if (_alternativeLocaString == null)
			{
			    if (other._alternativeLocaString != null) return false;
			}
			else if (!_alternativeLocaString.Equals(other._alternativeLocaString)) return false;
			// Compared with !=, so 0.0 and -0.0 count as equal, while a NaN amount never matches
			// another instance's NaN.
			if (_amount != other._amount) return false;
			if (_buyout != other._buyout) return false;
			if (_compare == null)
			{
			    if (other._compare != null) return false;
			}
			else if (!_compare.Equals(other._compare)) return false;
			if (_condition == null)
			{
			    if (other._condition != null) return false;
			}
			else if (!_condition.Equals(other._condition)) return false;
			if (_loseTrigger != other._loseTrigger) return false;
			if (_note == null)
			{
			    if (other._note != null) return false;
			}
			else if (!_note.Equals(other._note)) return false;
			if (_onPretriggerFail == null)
			{
			    if (other._onPretriggerFail != null) return false;
			}
			else if (!_onPretriggerFail.Equals(other._onPretriggerFail)) return false;
			if (_region == null)
			{
			    if (other._region != null) return false;
			}
			else if (!_region.Equals(other._region)) return false;
			if (_type == null)
			{
			    if (other._type != null) return false;
			}
			else if (!_type.Equals(other._type)) return false;
			if (_value == null)
			{
			    if (other._value != null) return false;
			}
			else if (!_value.Equals(other._value)) return false;
			if (_valueID != other._valueID) return false;
			return true;
		}

		/// <summary> Returns a hash code for this object.</summary>
		/// <returns>Returns a hash code for this object.</returns>
		public override System.Int32 GetHashCode()
		{
			// Combines the same fields that Equals compares, so equal objects share a hash code.
			unchecked
			{
				// Starts from 17 and multiplies by 31 before adding each field. The unchecked
				// block makes overflow wrap instead of throwing.
				int hash = 17;
				hash = hash * 31 + (_additional == null ? 0 : _additional.GetHashCode());
				hash = hash * 31 + _additionalID;
				hash = hash * 31 + (_adivsorID == null ? 0 : _adivsorID.GetHashCode());
				hash = hash * 31 + (_alternativeLocaString == null ? 0 : _alternativeLocaString.GetHashCode());
				// Equals treats -0.0 as equal to 0.0, so the value is normalised first: -0.0 ==
				// 0.0 is true, so 0.0 is hashed and both zeros contribute the same amount.
				hash = hash * 31 + (_amount == 0.0 ? 0.0 : _amount).GetHashCode();
				hash = hash * 31 + _buyout;
				hash = hash * 31 + (_compare == null ? 0 : _compare.GetHashCode());
				hash = hash * 31 + (_condition == null ? 0 : _condition.GetHashCode());
				// The boolean contributes 1 or 0, matching the exact comparison in Equals.
				hash = hash * 31 + (_loseTrigger ? 1 : 0);
				hash = hash * 31 + (_note == null ? 0 : _note.GetHashCode());
				hash = hash * 31 + (_onPretriggerFail == null ? 0 : _onPretriggerFail.GetHashCode());
				hash = hash * 31 + (_region == null ? 0 : _region.GetHashCode());
				hash = hash * 31 + (_type == null ? 0 : _type.GetHashCode());
				hash = hash * 31 + (_value == null ? 0 : _value.GetHashCode());
				hash = hash * 31 + _valueID;
				return hash;
			}
		}

		/// <summary>
		/// Exposes the shared SerializationFactory.INSTANCE to subclasses.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// Thin wrappers over SerializationUtils for optional values. The write side's result tells
		/// the caller whether to write the value body, and the read side's result tells whether to
		/// read it.
		/// </summary>
		protected bool writeNullableObject(System.Object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}
	
		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		/// <summary>
		/// Thin wrappers over SerializationUtils for nested VODynamicType values, available to
		/// subclasses.
		/// </summary>
		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}

		public virtual VODynamicType duplicate()
		{
			// Always creates a QuestDefinitionTriggerVO, whatever the runtime type of this.
			// InstantiationUtil builds the instance instead of a constructor call here.
			QuestDefinitionTriggerVO instance = (QuestDefinitionTriggerVO) InstantiationUtil.Instantiate(typeof(QuestDefinitionTriggerVO));
			// The flag is set on the new copy only. The source object's own flag stays as it was.
			instance.duplicated = true;
			// initializeDuplicate runs before the base fields are copied and
			// duplicateSubclassValues runs after. A subclass override therefore sees the base
			// values already in place.
			initializeDuplicate(instance);
			duplicateValues(instance);
			duplicateSubclassValues(instance);
			return instance;
		}

		protected void duplicateValues(QuestDefinitionTriggerVO duplicate)
		{
			// These are plain assignments, so the copy shares the same string and reference
			// objects as the source rather than holding new copies of them.
			duplicate._additional = _additional;
			duplicate._additionalID = _additionalID;
			duplicate._adivsorID = _adivsorID;
			duplicate._alternativeLocaString = _alternativeLocaString;
			duplicate._amount = _amount;
			duplicate._buyout = _buyout;
			duplicate._compare = _compare;
			duplicate._condition = _condition;
			duplicate._loseTrigger = _loseTrigger;
			duplicate._note = _note;
			duplicate._onPretriggerFail = _onPretriggerFail;
			duplicate._region = _region;
			duplicate._type = _type;
			duplicate._value = _value;
			duplicate._valueID = _valueID;
		}

		/// <summary>
		/// Empty step that runs before the field copy. It is declared non-virtual.
		/// </summary>
		protected void initializeDuplicate(QuestDefinitionTriggerVO duplicate)
		{
			 
		}

		/// <summary>
		/// Virtual no-op that subclasses override to copy their own fields onto the duplicate after
		/// the base values.
		/// </summary>
		protected virtual void duplicateSubclassValues(QuestDefinitionTriggerVO duplicate)
		{
		}

		/// <summary>
		/// Reports QuestDefinitionTriggerVO regardless of the runtime subclass. This is the same
		/// type that duplicate() creates.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return typeof(QuestDefinitionTriggerVO);
		}
	
		/// <summary>
		/// Returns the protected flag, which duplicate() sets to true on its copies.
		/// </summary>
		public virtual System.Boolean isDuplicated()
		{
			return duplicated;
		}
	}
}
