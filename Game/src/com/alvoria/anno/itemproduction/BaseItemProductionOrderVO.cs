/*
 * Holds a production order's amount, facility name and item ID, with chainable setters that return
 * the concrete ItemProductionOrderVO and AMF3 externalization that writes and reads those three
 * fields in one fixed order. Equality and hashing use the same three fields and require an exact
 * runtime type match. duplicate() creates a fresh ItemProductionOrderVO, flags it as a copy, then
 * runs an empty initialization hook, the base field copy and a virtual hook for subclass fields,
 * in that order.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.itemproduction
{
	public abstract class BaseItemProductionOrderVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set to true on the object that duplicate() returns, and reported by isDuplicated.
		/// </summary>
		protected bool duplicated;
		private int _amount;
		
		private string _productionFacilityName;
		private int _productionItemID;
		
		protected BaseItemProductionOrderVO()
		{
		}
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}
		
		
		/// <summary>
		/// Returns this cast to ItemProductionOrderVO so calls can chain; on an instance of any
		/// other subclass the cast throws InvalidCastException after the value has been stored.
		/// </summary>
		public ItemProductionOrderVO setAmount(int _amount)
		{
			if (this._amount != _amount)
			{
				this._amount = _amount;
				
			}
			return (ItemProductionOrderVO) this;
		}
		
		public int amount
		{
			set { setAmount(value); }
			get { return _amount; }
		}
		
		/// <summary>
		/// A null argument throws ArgumentException before any field changes; otherwise the field
		/// is replaced only when empty or holding a different string, so equal text keeps the
		/// existing reference.
		/// </summary>
		public ItemProductionOrderVO setProductionFacilityName(string _productionFacilityName)
		{
			if (_productionFacilityName == null)
			{
				throw new System.ArgumentException("productionFacilityName cannot be null");
			}
			bool changed = false;
			
			if (this._productionFacilityName == null)
			{if (_productionFacilityName != null)
			{
				this._productionFacilityName = _productionFacilityName;
				
				
			}}
			else if (changed || ! this._productionFacilityName.Equals(_productionFacilityName))
			{
				this._productionFacilityName = _productionFacilityName;
				
				
			}
			return (ItemProductionOrderVO) this;
		}
		
		public string productionFacilityName
		{
			set { setProductionFacilityName(value); }
			get { return _productionFacilityName; }
		}
		
		public ItemProductionOrderVO setProductionItemID(int _productionItemID)
		{
			if (this._productionItemID != _productionItemID)
			{
				this._productionItemID = _productionItemID;
				
			}
			return (ItemProductionOrderVO) this;
		}
		
		public int productionItemID
		{
			set { setProductionItemID(value); }
			get { return _productionItemID; }
		}
		
		/// <summary>
		/// Rejects a missing facility name before writing anything, so no partial record reaches
		/// the output; the field order here is amount, name, item ID.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{if (_productionFacilityName == null)
			{
				throw new System.ArgumentException("productionFacilityName cannot be null");
			}
			
			output.writeInt(_amount);
			output.writeUTF(_productionFacilityName);
			output.writeInt(_productionItemID);
			
		}
		
		/// <summary>
		/// Must read in exactly the order writeExternal writes; the values go straight into the
		/// fields, skipping the setter checks.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			_amount = input.readInt();
			_productionFacilityName = input.readUTF();
			_productionItemID = input.readInt();
			
		}
		
		public virtual string toString()
		{
			return "ItemProductionOrderVO [amount=" + _amount + ", productionFacilityName=" + _productionFacilityName + ", productionItemID=" + _productionItemID + "]";
		}
		
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			// Exact type comparison: two objects of different subclasses are unequal even with
			// identical fields.
			if (this.GetType() != obj.GetType())
				return false;
			BaseItemProductionOrderVO other = (BaseItemProductionOrderVO) obj;
			if (_amount != other._amount)
				return false;
			if (_productionFacilityName == null)
			{
				if (other._productionFacilityName != null)
					return false;
			}
			else if (!_productionFacilityName.Equals(other._productionFacilityName))
				return false;
			if (_productionItemID != other._productionItemID)
				return false;
			return true;
		}
		
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked lets the multiply-and-add wrap on overflow instead of throwing in a
			// checked build.
			unchecked
			{
				// With amount 2, a null name and item ID 5: 31*17+2 = 529, 31*529+0 = 16399,
				// 31*16399+5 = 508374.
				int result = 17;
				result = 31 * result + _amount;
				result = 31 * result + (_productionFacilityName == null ? 0 : _productionFacilityName.GetHashCode());
				result = 31 * result + _productionItemID;
				return result;
			}
		}
		
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		public virtual VODynamicType duplicate()
		{
			ItemProductionOrderVO duplicate = (ItemProductionOrderVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ItemProductionOrderVO));
			duplicate.duplicated = true;
			
			// The base field copy runs before the virtual subclass hook, so an override of
			// duplicateSubclassValues sees the three base values already set.
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		protected void duplicateValues(ItemProductionOrderVO duplicate)
		{
			duplicate._amount = _amount;
			// The string reference is shared with the source, which is enough because .NET strings
			// are immutable.
			duplicate._productionFacilityName = _productionFacilityName;
			duplicate._productionItemID = _productionItemID;
			
		}
		
		protected void initializeDuplicate(ItemProductionOrderVO duplicate)
		{
		}
		
		protected virtual void duplicateSubclassValues(ItemProductionOrderVO duplicate)
		{
		}
		
		public virtual Type serializationType()
		{
			return typeof(ItemProductionOrderVO);
		}
		
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
