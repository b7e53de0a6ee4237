/*
 * Holds a use-item request made of an amount, an example item and an item id, and turns it to and
 * from an AMF3 byte stream in a fixed field order. The example item is written with a class
 * identifier from the shared SerializationFactory, so readExternal can rebuild the right concrete
 * item type before filling it. The setters return the instance so calls can be chained.
 * duplicate() builds a deep copy flagged as duplicated, and that flag changes how setExampleItemVO
 * decides whether to replace its item.
 */
namespace com.alvoria.anno.notification
{
	using FluorineFx.AMF3;
	
	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;
	using SerializationUtils = com.alvoria.anno.serialization.SerializationUtils;
	using InstantiationUtil = com.alvoria.anno.serialization.InstantiationUtil;
	using ItemVO = com.alvoria.anno.item.ItemVO;
	using ComponentVO = com.alvoria.anno.component.ComponentVO;

	public abstract class BaseUseItemWithAmountMessageVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set to true only on copies made by duplicate(), and reported by isDuplicated().
		/// </summary>
		protected bool duplicated;
		private double _amount;
		private ItemVO _exampleItemVO;
		private int _itemId;

		protected BaseUseItemWithAmountMessageVO() : base()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get
			{  
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Returns this, cast to the concrete message type, so setters can be chained; the cast
		/// needs the instance to be a UseItemWithAmountMessageVO.
		/// </summary>
		public UseItemWithAmountMessageVO setAmount(double _amount)
		{
			if (this._amount != _amount)
			{
				this._amount = _amount;
			}
			return (UseItemWithAmountMessageVO) this;
		}

		public double amount
		{
			get
			{
				return _amount;
			}
			set
			{
				setAmount(value);
			}
		}

		public UseItemWithAmountMessageVO setExampleItemVO(ItemVO _exampleItemVO)
		{
			if (_exampleItemVO == null)
			{
				throw new System.ArgumentException ("exampleItemVO cannot be null");
			}
			bool hasChanged = false;
			// A duplicated item that is a different object counts as a change even when it equals
			// the stored one, so a fresh copy always replaces the old reference.
			hasChanged = _exampleItemVO.isDuplicated () && !ReferenceEquals (_exampleItemVO, this._exampleItemVO);
			if (this._exampleItemVO == null)
			{
				if (_exampleItemVO != null)
				{
					this._exampleItemVO = _exampleItemVO;
				}
			}
			else
			{
				// An equal item that is not a duplicate leaves the existing reference in place, so
				// a caller holding the old item keeps sharing it with this message.
				if (hasChanged || !this._exampleItemVO.Equals(_exampleItemVO)) {
					this._exampleItemVO = _exampleItemVO;
				}
			}
			return (UseItemWithAmountMessageVO) this;
		}

		public ItemVO exampleItemVO
		{
			get
			{
				return _exampleItemVO;
			}
			set
			{
				setExampleItemVO(value);
			}
		}

		public UseItemWithAmountMessageVO setItemId(int _itemId)
		{
			if (this._itemId != _itemId)
			{
				this._itemId = _itemId;
			}
			return (UseItemWithAmountMessageVO) this;
		}

		public int itemId
		{
			get
			{
				return _itemId;
			}
			set
			{
				setItemId(value);
			}
		}

		/// <summary>
		/// Field order is amount (double), item class id (short), optional component header, item
		/// body, itemId (int); readExternal must read in exactly this order.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_exampleItemVO == null)
			{
				throw new System.ArgumentException ("exampleItemVO cannot be null");
			}
			output.writeDouble(_amount);
			short _exampleItemVOClassIdentifier = serializationFactory.getClassIdentifier(_exampleItemVO);
			output.writeShort(_exampleItemVOClassIdentifier);
			// The component header is written only for component class ids, and readExternal reads
			// it back through readComponent for the same ids.
			if (serializationFactory.isComponent(_exampleItemVOClassIdentifier))
			{
				_exampleItemVO.writeComponentHeader(output);
			}
			_exampleItemVO.writeExternal(output);
			output.writeInt(_itemId);
		}

		/// <summary>
		/// Creates a new item instance from the class id read from the stream, so any item object
		/// set earlier is replaced rather than reused.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			_amount = input.readDouble();
			short _exampleItemVOClassIdentifier = input.readShort();
			if (serializationFactory.isComponent(_exampleItemVOClassIdentifier))
			{
				_exampleItemVO = (ItemVO)(object) serializationFactory.readComponent(input, _exampleItemVOClassIdentifier);
			}
			else
			{
				_exampleItemVO = (ItemVO)(object) serializationFactory.instantiate(_exampleItemVOClassIdentifier);
			}
			((IExternalizable) _exampleItemVO).readExternal(input);
			_itemId = input.readInt();
		}

		public virtual string toString()
		{
			return "UseItemWithAmountMessageVO [amount=" + _amount + ", exampleItemVO=" + _exampleItemVO + ", itemId=" + _itemId + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals (this, obj)) 
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Compares exact runtime types, so a subclass instance never equals a base-typed one
			// even when every field matches.
			if (GetType() != obj.GetType()) 
			{
				return false;
			}
			BaseUseItemWithAmountMessageVO other = (BaseUseItemWithAmountMessageVO)obj;
			if (_amount != other._amount)
			{
				return false;
			}
			if (_exampleItemVO == null)
			{
				if (other._exampleItemVO != null)
				{
					return false;
				}
			}
			else if (!_exampleItemVO.Equals(other._exampleItemVO))
			{
				return false;
			}
			if (_itemId != other._itemId)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashes the amount and item id compared by Equals, so equal messages share a hash.
		/// </summary>
		public override int GetHashCode() {
			int result = 17;
			// Zero maps to 0 so that 0.0 and -0.0, which compare equal, also hash alike; for
			// example, amount 0 and itemId 5 give 17*31 = 527, then 527*31 + 5 = 16342.
			result = 31 * result + (_amount == 0 ? 0 : _amount.GetHashCode());
			result = 31 * result + _itemId;
			return result;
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
			// Always creates a UseItemWithAmountMessageVO, whatever the runtime type of this
			// instance, and then copies fields into it.
			UseItemWithAmountMessageVO duplicate = (UseItemWithAmountMessageVO)InstantiationUtil.Instantiate(typeof(UseItemWithAmountMessageVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			// Hook that runs after the base fields are copied, so overrides can rely on amount,
			// item and id already being set.
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(UseItemWithAmountMessageVO duplicate)
		{
			duplicate._amount = _amount;
			if (_exampleItemVO != null)
			{
				// The item is duplicated rather than shared, so changes to the copy's item do not
				// reach the original.
				duplicate._exampleItemVO = (ItemVO)(object) _exampleItemVO.duplicate();
			}
			duplicate._itemId = _itemId;
		}

		protected void initializeDuplicate(UseItemWithAmountMessageVO duplicate)
		{
		}
		
		protected virtual void duplicateSubclassValues(UseItemWithAmountMessageVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			return typeof(UseItemWithAmountMessageVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
