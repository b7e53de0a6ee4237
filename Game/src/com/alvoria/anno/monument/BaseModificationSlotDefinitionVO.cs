/*
 * Holds one slot definition: an int unlock cost, a monument name, a grid position posX/posY, a
 * type string and an optional CostContainerVO. It moves these to and from an AMF3 stream through
 * IExternalizable. writeExternal and readExternal walk the fields in one shared order and end with
 * the nested cost. That cost is written only after a presence marker and a short class id, which
 * the shared SerializationFactory maps back to a concrete class. The chaining setters return this
 * as ModificationSlotDefinitionVO. duplicate() copies the scalars and duplicates the cost, then
 * leaves a hook for subclass fields.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;
using com.alvoria.anno.cost;
using com.alvoria.anno.monument;


namespace com.alvoria.anno.monument
{
	/// <summary>
	/// Base for a monument modification slot at grid position posX/posY. Setters and duplicate()
	/// cast this to ModificationSlotDefinitionVO.
	/// </summary>
	public abstract class BaseModificationSlotDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{	
		/// <summary>
		/// Only duplicate() sets this, on the copy it returns. isDuplicated() reports it.
		/// </summary>
		protected bool duplicated = false;	
		private int _buyUnlockCost;	
		private string _monumentName;	
		private int _posX;	
		private int _posY;	
		private string _type;	
		/// <summary>
		/// Optional. A null value writes just the absence marker, and reading that marker leaves
		/// the field untouched.
		/// </summary>
		private CostContainerVO _unlockCost;
		
		protected BaseModificationSlotDefinitionVO(){}
		
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}
		
		/// <summary>
		/// Int setters assign whenever the value differs and never throw. The returned cast lets
		/// calls chain, as in setPosX(4).setPosY(7). The cast throws InvalidCastException if this
		/// is not a ModificationSlotDefinitionVO.
		/// </summary>
		public ModificationSlotDefinitionVO setBuyUnlockCost(int _buyUnlockCost){bool hasChanged = false;
			if(this._buyUnlockCost != _buyUnlockCost) { this._buyUnlockCost = _buyUnlockCost; }
			return (ModificationSlotDefinitionVO) this;
		}
		public int buyUnlockCost
		{
			get{ return _buyUnlockCost;}
			set{ setBuyUnlockCost(value);}
		}

		/// <summary>
		/// Null throws before any change, so once a name is stored it can only be replaced, never
		/// cleared. An equal string leaves the current reference in place.
		/// </summary>
		public ModificationSlotDefinitionVO setMonumentName(string _monumentName){if(_monumentName == null) { throw new System.ArgumentException("monumentName" + " cannot be null"); }bool hasChanged = false;
			if(this._monumentName == null) { if(_monumentName !=  null){ this._monumentName = _monumentName;; } }
			else if(hasChanged || ! this._monumentName.Equals(_monumentName) ){ this._monumentName = _monumentName;;}
			return (ModificationSlotDefinitionVO) this;
		}
		public string monumentName
		{
			get{ return _monumentName;}
			set{ setMonumentName(value);}
		}

		/// <summary>
		/// posX and posY take any int, negatives and zero included. Nothing checks them against
		/// bounds.
		/// </summary>
		public ModificationSlotDefinitionVO setPosX(int _posX){bool hasChanged = false;
			if(this._posX != _posX) { this._posX = _posX; }
			return (ModificationSlotDefinitionVO) this;
		}
		public int posX
		{
			get{ return _posX;}
			set{ setPosX(value);}
		}

		public ModificationSlotDefinitionVO setPosY(int _posY){bool hasChanged = false;
			if(this._posY != _posY) { this._posY = _posY; }
			return (ModificationSlotDefinitionVO) this;
		}
		public int posY
		{
			get{ return _posY;}
			set{ setPosY(value);}
		}

		/// <summary>
		/// type is required: null throws here and again in writeExternal.
		/// </summary>
		public ModificationSlotDefinitionVO setType(string _type){if(_type == null) { throw new System.ArgumentException("type" + " cannot be null"); }bool hasChanged = false;
			// On first assignment the field is empty, so the argument is stored directly. Later
			// assignments replace it only if the strings differ by Equals.
			if(this._type == null) { if(_type !=  null){ this._type = _type;; } }
			else if(hasChanged || ! this._type.Equals(_type) ){ this._type = _type;;}
			return (ModificationSlotDefinitionVO) this;
		}
		public string type
		{
			get{ return _type;}
			set{ setType(value);}
		}

		/// <summary>
		/// unlockCost is optional: null clears an existing value, and a duplicated equal instance
		/// replaces the reference.
		/// </summary>
		public ModificationSlotDefinitionVO setUnlockCost(CostContainerVO _unlockCost){bool hasChanged = false;
			hasChanged = _unlockCost == null || (_unlockCost.isDuplicated() && _unlockCost != this._unlockCost);
			if(this._unlockCost == null) { if(_unlockCost !=  null){ this._unlockCost = _unlockCost;; } }
			else if(hasChanged || ! this._unlockCost.Equals(_unlockCost) ){ this._unlockCost = _unlockCost;;}
			return (ModificationSlotDefinitionVO) this;
		}
		public CostContainerVO unlockCost
		{
			get{ return _unlockCost;}
			set{ setUnlockCost(value);}
		}

		/// <summary>
		/// Field order must mirror readExternal: buyUnlockCost, monumentName, posX, posY, type,
		/// then optional unlockCost.
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		{
		
			// Both required strings are checked before writing so that no partial record reaches
			// the stream.
			if(_monumentName == null) { throw new System.ArgumentException("monumentName" + " cannot be null"); }
			if(_type == null) { throw new System.ArgumentException("type" + " cannot be null"); }
			output.writeInt(_buyUnlockCost);
			output.writeUTF(_monumentName);
			output.writeInt(_posX);
			output.writeInt(_posY);
			output.writeUTF(_type);
			// When the marker reports a value, the class id goes first, so the reader can build
			// the right CostContainerVO subclass before its body arrives. Component classes add a
			// header written by writeComponentHeader.
			if(writeNullableObject(_unlockCost, output)) {short unlockCostId = serializationFactory.getClassIdentifier(_unlockCost);
			output.writeShort(unlockCostId);
			if(serializationFactory.isComponent(unlockCostId))
			{	
				((ComponentVO)(object)_unlockCost).writeComponentHeader(output);
			}
			
			_unlockCost.writeExternal(output);
			}
		
			}
		
		public virtual void readExternal (IDataInput input)
		{
		
			_buyUnlockCost = input.readInt();
			// The reads must follow the write order exactly. If two fields swap, the two ints and
			// two strings would land in the wrong members, or the UTF read would misparse.
			_monumentName = input.readUTF();
			_posX = input.readInt();
			_posY = input.readInt();
			_type = input.readUTF();
			// When the marker reports absence, _unlockCost keeps its prior value.
			if(readNullableObject(input))
			{
				short unlockCostId = input.readShort();
				// For a component id, readComponent consumes the header and returns the object.
				// Otherwise instantiate makes one from the id alone. Either way, the object's own
				// readExternal fills it from the bytes that follow.
				if(serializationFactory.isComponent(unlockCostId))
				{
					_unlockCost =  (CostContainerVO) serializationFactory.readComponent(input, unlockCostId);
				}
				else
				{
					_unlockCost =  (CostContainerVO) serializationFactory.instantiate(unlockCostId);
				}
				((IExternalizable)_unlockCost).readExternal(input);
			}
		
			}
		
		public virtual string toString ()
		{
		
			// The label stays ModificationSlotDefinitionVO for any runtime type. Null strings or a
			// null unlockCost add nothing after their "=", because concatenation treats null as
			// empty.
			return "ModificationSlotDefinitionVO [" + "buyUnlockCost=" + _buyUnlockCost +", " + "monumentName=" + _monumentName +", " + "posX=" + _posX +", " + "posY=" + _posY +", " + "type=" + _type +", " + "unlockCost=" + _unlockCost + "]";
		}
		
		public virtual bool equals (object obj)
		{
		
			// Delegates to Equals, so both spellings give the same answer.
			return Equals(obj);
		}

		public override bool Equals (object obj)
		{
		
			if(this == obj)	return true;
			if(obj == null)	return false;
			// Runtime types must match exactly, so two different subclasses never compare equal,
			// even when their fields are the same.
			if(this.GetType() != obj.GetType())	return false;
			
			BaseModificationSlotDefinitionVO other = (BaseModificationSlotDefinitionVO) obj;
			
			if(_buyUnlockCost != other._buyUnlockCost)	return false;
			
			if(_monumentName == null)
			{
				if(other._monumentName != null)	return false;
			}
			else
			if(! _monumentName.Equals(other._monumentName))	return false;
			
			if(_posX != other._posX)	return false;
			
			if(_posY != other._posY)	return false;
			
			if(_type == null)
			{
				if(other._type != null)	return false;
			}
			else
			if(! _type.Equals(other._type))	return false;
			
			// Two null costs count as equal. A non-null cost is compared by its own Equals.
			if(_unlockCost == null)
			{
				if(other._unlockCost != null)	return false;
			}
			else
			if(! _unlockCost.Equals(other._unlockCost))	return false;
			
			return true;
			
		}
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode ()
		{
		
			unchecked
			{
				int result = 17;
				// Example with buyUnlockCost 0, a null name, posX 3, posY 4 and a null type: 527,
				// then 16337, then 506450, then 15699954, then 486698574. unchecked lets larger
				// values wrap instead of throwing.
				result = 31 * result + _buyUnlockCost;
				result = 31 * result + (_monumentName == null ? 0 : _monumentName.GetHashCode());
				result = 31 * result + _posX;
				result = 31 * result + _posY;
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				return result;
			}
		}
		
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
		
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
			// Always builds a ModificationSlotDefinitionVO, whatever this instance's runtime type.
			// The flag is set before the hooks run, and subclass values are copied last, after the
			// base fields.
			ModificationSlotDefinitionVO duplicate = (ModificationSlotDefinitionVO) InstantiationUtil.Instantiate(typeof(ModificationSlotDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);

			return duplicate;
		}
		
		/// <summary>
		/// Only unlockCost is deep-copied; strings and ints are copied directly.
		/// </summary>
		protected void duplicateValues(ModificationSlotDefinitionVO duplicate)
		{
			duplicate._buyUnlockCost = _buyUnlockCost;
			duplicate._monumentName = _monumentName;
			duplicate._posX = _posX;
			duplicate._posY = _posY;
			duplicate._type = _type;
			if(_unlockCost != null)
			{
				// The copy gets the cost's own duplicate() rather than the same reference. A null
				// cost leaves the copy's field at its default null.
				duplicate._unlockCost = (CostContainerVO) _unlockCost.duplicate();
			}
			
		}
		
		protected void initializeDuplicate(ModificationSlotDefinitionVO duplicate)
		{
		}
		
		/// <summary>
		/// It is virtual and runs after duplicateValues, so an override may read or overwrite any
		/// base field already copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(ModificationSlotDefinitionVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			// Names the same type that duplicate() instantiates and the setters cast to.
			return typeof(ModificationSlotDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
		    return duplicated;
		}

	}
}
