/*
 * Holds one slot definition: an unlock cost in ints, an id, a monument name and an optional
 * CostContainerVO. It moves these to and from an AMF3 stream through IExternalizable.
 * writeExternal and readExternal share one fixed field order, and the nested cost is marked by a
 * presence flag and a class id that the shared SerializationFactory resolves. Each setter returns
 * this as the concrete ConstructorSlotDefinitionVO, so calls can chain. duplicate() builds a copy
 * flagged as duplicated, with a freshly duplicated cost, through a fixed sequence of hooks.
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
	/// Base for a monument constructor slot. Setters and duplicate() cast this to
	/// ConstructorSlotDefinitionVO.
	/// </summary>
	public abstract class BaseConstructorSlotDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{	
		/// <summary>
		/// Set to true only by duplicate(), on the copy it returns, and read back through
		/// isDuplicated().
		/// </summary>
		protected bool duplicated = false;	
		private int _buyUnlockCost;	
		private int _id;	
		private string _monumentName;	
		/// <summary>
		/// The only field that may be null when written, and the only one that duplicate() copies
		/// through its own duplicate().
		/// </summary>
		private CostContainerVO _unlockCost;
		
		protected BaseConstructorSlotDefinitionVO(){}
		
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}
		
		/// <summary>
		/// The cast lets calls chain, as in setId(3).setBuyUnlockCost(10). If the runtime type is
		/// not ConstructorSlotDefinitionVO, the cast throws InvalidCastException.
		/// </summary>
		public ConstructorSlotDefinitionVO setBuyUnlockCost(int _buyUnlockCost){bool hasChanged = false;
			if(this._buyUnlockCost != _buyUnlockCost) { this._buyUnlockCost = _buyUnlockCost; }
			return (ConstructorSlotDefinitionVO) this;
		}
		public int buyUnlockCost
		{
			get{ return _buyUnlockCost;}
			set{ setBuyUnlockCost(value);}
		}

		public ConstructorSlotDefinitionVO setId(int _id){bool hasChanged = false;
			if(this._id != _id) { this._id = _id; }
			return (ConstructorSlotDefinitionVO) this;
		}
		public int id
		{
			get{ return _id;}
			set{ setId(value);}
		}

		/// <summary>
		/// Null throws before any change. A stored name is replaced only when the new one differs
		/// by string Equals, so the field always ends equal to the argument.
		/// </summary>
		public ConstructorSlotDefinitionVO setMonumentName(string _monumentName){if(_monumentName == null) { throw new System.ArgumentException("monumentName" + " cannot be null"); }bool hasChanged = false;
			if(this._monumentName == null) { if(_monumentName !=  null){ this._monumentName = _monumentName;; } }
			else if(hasChanged || ! this._monumentName.Equals(_monumentName) ){ this._monumentName = _monumentName;;}
			return (ConstructorSlotDefinitionVO) this;
		}
		public string monumentName
		{
			get{ return _monumentName;}
			set{ setMonumentName(value);}
		}

		/// <summary>
		/// unlockCost is optional: null clears an existing value, and a duplicated equal instance
		/// replaces the reference.
		/// </summary>
		public ConstructorSlotDefinitionVO setUnlockCost(CostContainerVO _unlockCost){bool hasChanged = false;
			hasChanged = _unlockCost == null || (_unlockCost.isDuplicated() && _unlockCost != this._unlockCost);
			if(this._unlockCost == null) { if(_unlockCost !=  null){ this._unlockCost = _unlockCost;; } }
			else if(hasChanged || ! this._unlockCost.Equals(_unlockCost) ){ this._unlockCost = _unlockCost;;}
			return (ConstructorSlotDefinitionVO) this;
		}
		public CostContainerVO unlockCost
		{
			get{ return _unlockCost;}
			set{ setUnlockCost(value);}
		}

		/// <summary>
		/// The write order buyUnlockCost, id, monumentName, then unlockCost must match
		/// readExternal.
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		{
		
			// The name is checked before the first int is written, so a missing name throws with
			// nothing written to the stream.
			if(_monumentName == null) { throw new System.ArgumentException("monumentName" + " cannot be null"); }
			output.writeInt(_buyUnlockCost);
			output.writeInt(_id);
			output.writeUTF(_monumentName);
			// A presence marker precedes unlockCost; when it is absent, nothing more is written
			// for it.
			if(writeNullableObject(_unlockCost, output)) {short unlockCostId = serializationFactory.getClassIdentifier(_unlockCost);
			// The short class id tells readExternal which CostContainerVO class to build.
			// Component classes follow it with a header that readComponent consumes on the way
			// back.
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
		
			// Reads in exactly the order writeExternal wrote: two ints, then the UTF name.
			_buyUnlockCost = input.readInt();
			_id = input.readInt();
			_monumentName = input.readUTF();
			// When the marker reports absence, _unlockCost keeps whatever value it had before the
			// read.
			if(readNullableObject(input))
			{
				short unlockCostId = input.readShort();
				// For a component id, the factory reads the component header and returns the
				// object. Otherwise instantiate builds one from the id alone. Either way, the
				// object's own readExternal fills it next.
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
		
			// The label is fixed whatever the runtime type. A null unlockCost adds nothing after
			// "unlockCost=", because string concatenation treats null as empty.
			return "ConstructorSlotDefinitionVO [" + "buyUnlockCost=" + _buyUnlockCost +", " + "id=" + _id +", " + "monumentName=" + _monumentName +", " + "unlockCost=" + _unlockCost + "]";
		}
		
		public virtual bool equals (object obj)
		{
		
			return Equals(obj);
		}

		/// <summary>
		/// Compares all four fields, and a null unlockCost only matches another null.
		/// </summary>
		public override bool Equals (object obj)
		{
		
			if(this == obj)	return true;
			if(obj == null)	return false;
			// Runtime types must match exactly, so instances of two different subclasses never
			// compare equal, even when their fields are identical.
			if(this.GetType() != obj.GetType())	return false;
			
			BaseConstructorSlotDefinitionVO other = (BaseConstructorSlotDefinitionVO) obj;
			
			if(_buyUnlockCost != other._buyUnlockCost)	return false;
			
			if(_id != other._id)	return false;
			
			if(_monumentName == null)
			{
				if(other._monumentName != null)	return false;
			}
			else
			if(! _monumentName.Equals(other._monumentName))	return false;
			
			if(_unlockCost == null)
			{
				if(other._unlockCost != null)	return false;
			}
			else
			if(! _unlockCost.Equals(other._unlockCost))	return false;
			
			return true;
			
		}
		
		public override int GetHashCode ()
		{
		
			unchecked
			{
				int result = 17;
				// unlockCost is left out of the hash, but every hashed field is also compared by
				// Equals, so equal instances still hash alike. Example with buyUnlockCost 5, id 2
				// and a null name: 17*31+5=532, then 532*31+2=16494, then 16494*31+0=511314.
				result = 31 * result + _buyUnlockCost;
				result = 31 * result + _id;
				result = 31 * result + (_monumentName == null ? 0 : _monumentName.GetHashCode());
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
		/// <summary>
		/// The copy is flagged duplicated, so setters on other objects accept it as a change even
		/// when it is equal.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			// The copy is always a ConstructorSlotDefinitionVO, whatever the runtime type of this.
			// The flag is set first, then the empty initializeDuplicate hook runs, then the base
			// fields are copied, and the subclass hook runs last.
			ConstructorSlotDefinitionVO duplicate = (ConstructorSlotDefinitionVO) InstantiationUtil.Instantiate(typeof(ConstructorSlotDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);

			return duplicate;
		}
		
		protected void duplicateValues(ConstructorSlotDefinitionVO duplicate)
		{
			duplicate._buyUnlockCost = _buyUnlockCost;
			duplicate._id = _id;
			duplicate._monumentName = _monumentName;
			if(_unlockCost != null)
			{
				// When unlockCost is null, the copy keeps its default null. Otherwise the copy
				// receives the object returned by the cost's own duplicate(), not the same
				// reference.
				duplicate._unlockCost = (CostContainerVO) _unlockCost.duplicate();
			}
			
		}
		
		protected void initializeDuplicate(ConstructorSlotDefinitionVO duplicate)
		{
		}
		
		/// <summary>
		/// It is virtual and runs last in duplicate(), so an override sees every base field already
		/// copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(ConstructorSlotDefinitionVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			// Names the same type that duplicate() instantiates and the setters cast to.
			return typeof(ConstructorSlotDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
		    return duplicated;
		}

	}
}
