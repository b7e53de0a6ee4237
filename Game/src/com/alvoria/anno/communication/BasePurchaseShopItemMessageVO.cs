/*
 * Carries a shop item id and a purchase quantity and moves them to and from an AMF3 stream as two
 * ints, quantity first. Setters store a value and return the instance cast to
 * PurchaseShopItemMessageVO so calls can chain on that subclass, and the properties route through
 * them. duplicate creates a PurchaseShopItemMessageVO, flags it as a copy, copies both fields and
 * then calls an overridable hook. Equals and GetHashCode use both fields and require the same
 * runtime type.
 */
using System;

namespace com.alvoria.anno.communication
{
	public abstract class BasePurchaseShopItemMessageVO : global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType
	{
		
		protected BasePurchaseShopItemMessageVO()
		{
		}
		
		protected static global::com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get
			{
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		protected bool duplicated;
		
		private int _quantity;
		
		/// <summary>
		/// There is no range check, so zero or negative quantities are stored as given. The return
		/// cast throws InvalidCastException unless this instance is a PurchaseShopItemMessageVO.
		/// </summary>
		public PurchaseShopItemMessageVO setQuantity(int _quantity)
		{
			if (this._quantity != _quantity)
			{
				this._quantity = _quantity;
			}
			return (PurchaseShopItemMessageVO)this;
		}
		
		public int quantity
		{
			get
			{
				return _quantity;
			}
			set
			{
				setQuantity(value);
			}
		}
		
		
		
		private int _shopItemId;
		
		public PurchaseShopItemMessageVO setShopItemId(int _shopItemId)
		{
			if (this._shopItemId != _shopItemId)
			{
				this._shopItemId = _shopItemId;
			}
			return (PurchaseShopItemMessageVO)this;
		}
		
		public int shopItemId
		{
			get
			{
				return _shopItemId;
			}
			set
			{
				setShopItemId(value);
			}
		}
		
		
		/// <summary>
		/// quantity goes before shopItemId, and readExternal reads them in that order. Swapping the
		/// order on only one side exchanges the two values when the message is received.
		/// </summary>
		public virtual void writeExternal(global::FluorineFx.AMF3.IDataOutput output)
		{
			output.writeInt(_quantity);
			output.writeInt(_shopItemId);
		}
		
		public virtual void readExternal(global::FluorineFx.AMF3.IDataInput input)
		{
			_quantity = input.readInt();
			_shopItemId = input.readInt();
		}
		
		public virtual string toString()
		{
			return "PurchaseShopItemMessageVO [quantity=" + _quantity + ", shopItemId=" + _shopItemId + "]";
		}
		
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Exact runtime type match, so instances of two different subclasses with equal fields
			// still compare unequal.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			var other = (BasePurchaseShopItemMessageVO)obj;
			if (_quantity != other._quantity)
			{
				return false;
			}
			if (_shopItemId != other._shopItemId)
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// Example with quantity 2 and shopItemId 5: 17*31+2 = 529, then 529*31+5 = 16404.
			// unchecked lets large values wrap instead of throwing.
			unchecked
			{
				int result = 17;
				result = 31 * result + _quantity;
				result = 31 * result + _shopItemId;
				return result;
			}
		}
		
		protected bool writeNullableObject(object value, global::FluorineFx.AMF3.IDataOutput output)
		{
			return global::com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(global::FluorineFx.AMF3.IDataInput input)
		{
			return global::com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(global::com.alvoria.anno.VODynamicType value, global::FluorineFx.AMF3.IDataOutput output)
		{
			global::com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected global::com.alvoria.anno.VODynamicType readDynamicObject(global::FluorineFx.AMF3.IDataInput input)
		{
			return global::com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		public virtual global::com.alvoria.anno.VODynamicType duplicate()
		{
			// The copy is requested as PurchaseShopItemMessageVO, whatever the runtime type of
			// this instance.
			var duplicate = (PurchaseShopItemMessageVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(PurchaseShopItemMessageVO));
			duplicate.duplicated = true;
			// Called before duplicateValues, so anything it sets on the two fields is overwritten
			// by the copy that follows.
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(PurchaseShopItemMessageVO duplicate)
		{
			duplicate._quantity = _quantity;
			duplicate._shopItemId = _shopItemId;
		}
		
		protected void initializeDuplicate(PurchaseShopItemMessageVO duplicate)
		{
		}
		
		/// <summary>
		/// Empty hook, run last. Subclasses override it to copy their own state after the base
		/// fields are in place.
		/// </summary>
		protected virtual void duplicateSubclassValues(PurchaseShopItemMessageVO duplicate)
		{
		}
		
		public virtual Type serializationType()
		{
			return typeof(PurchaseShopItemMessageVO);
		}
		
		/// <summary>
		/// True only for copies made by duplicate. readExternal leaves the flag untouched.
		/// </summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
