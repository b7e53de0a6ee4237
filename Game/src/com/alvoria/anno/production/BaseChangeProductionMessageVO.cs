using System;
using flash;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.itemproduction;

namespace com.alvoria.anno.production
{
	/// <summary>
	/// Class BaseChangeProductionMessageVO.
	/// </summary>
	public abstract class BaseChangeProductionMessageVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
	
		protected bool duplicated;
	
		/// <summary>
		/// Maps class identifiers to types for the polymorphic order field on both write and read.
		/// </summary>
		protected static SerializationFactory serializationFactory { get { return SerializationFactory.INSTANCE; } }
	
		
		private int _entityId;
		
		private ItemProductionOrderVO _order;
		
		
		
		/// <summary>Constructor for BaseChangeProductionMessageVO</summary>
		protected BaseChangeProductionMessageVO()
		{
		}
		
			
		/// <summary>Setter for the member entityId</summary>
		/// <param name="_entityId">(int) value for the member</param>
		/// <returns>changeProductionMessageVO instance</returns>
		public ChangeProductionMessageVO setEntityId(int _entityId)
		{
			bool hasChanged = false;
			
			if (this._entityId != _entityId)
			{
				this._entityId = _entityId;
			}
			
			// The cast holds only because the concrete subclass is ChangeProductionMessageVO.
			return (ChangeProductionMessageVO)this;
		}
				
		/// <summary>Getter for the member entityId</summary>
		/// <returns>(int) value for the member</returns>
		public int entityId { 
			get { return _entityId; }
			set { setEntityId(value); }
		}
				
		/// <summary>Setter for the member order</summary>
		/// <param name="_order">(ItemProductionOrderVO) value for the member</param>
		/// <returns>changeProductionMessageVO instance</returns>
		public ChangeProductionMessageVO setOrder(ItemProductionOrderVO _order)
		{
			if (_order == null)
			{
				throw new ArgumentException("order cannot be null");
			}
			
			bool hasChanged = false;
			
			// A duplicated order that is a different instance replaces the stored one even when
			// Equals reports it equal, so the caller's copy is the one held afterwards.
			hasChanged = _order.isDuplicated() && (_order != this._order);
			if (this._order == null)
			{
				if (_order != null)
				{
					this._order = _order;
				}
			}
			else if (hasChanged || !this._order.Equals(_order))
			{
				this._order = _order;
			}
			
			return (ChangeProductionMessageVO)this;
		}
				
		/// <summary>Getter for the member order</summary>
		/// <returns>(ItemProductionOrderVO) value for the member</returns>
		public ItemProductionOrderVO order { 
			get { return _order; }
			set { setOrder(value); }
		}
				
		/// <summary>Called by serialization stub</summary>
		/// <param name="output">output to write to</param>
		/// <returns>void</returns>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
			if (_order == null)
			{
				// A message with no order cannot be written, since the format has no null marker
				// for it.
				throw new ArgumentException("order cannot be null");
			}
			
			output.writeInt(_entityId);
			
			// The order is written as class id, an optional component header, then its own fields;
			// readExternal must consume them in the same order.
			short orderClassId = serializationFactory.getClassIdentifier(_order);
			output.writeShort(orderClassId);
			if (serializationFactory.isComponent(orderClassId))
			{
				((ComponentVO)(object)_order).writeComponentHeader(output);
			}
			_order.writeExternal(output);
		}
		
		/// <summary>Called by serialization stub</summary>
		/// <param name="input">input to read from</param>
		/// <returns>void</returns>
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			_entityId = input.readInt();
			
			short orderClassId = input.readShort();
			// Component classes are created by readComponent, which reads the header written on
			// the other side; other classes are built blank and then filled.
			if (serializationFactory.isComponent(orderClassId))
			{
				_order = (ItemProductionOrderVO)serializationFactory.readComponent(input, orderClassId);
			}
			else
			{
				_order = (ItemProductionOrderVO)serializationFactory.instantiate(orderClassId);
			}
			((FluorineFx.AMF3.IExternalizable)_order).readExternal(input);
		}
		
		/// <summary>toString implementation for BaseChangeProductionMessageVO</summary>
		/// <returns>string value for instance</returns>
		public virtual string toString()
		{
			return "ChangeProductionMessageVO [entityId=" + _entityId + ", order=" + _order + "]";
		}
		
		/// <summary>equals implementation for BaseChangeProductionMessageVO</summary>
		public virtual bool equals(object obj) 
		{
			return Equals(obj);
		}

		/// <summary>equals implementation for BaseChangeProductionMessageVO</summary>
		public override bool Equals(object obj) 
		{	
			if (this == obj) { return true; }
			if (obj == null) { return false; }
			if (this.GetType() != obj.GetType()) { return false; }
			BaseChangeProductionMessageVO other = (BaseChangeProductionMessageVO)obj;
			if (_entityId != other._entityId) { return false; }
			// Both orders null counts as equal.
			if (_order == null) {
			if (other._order != null) { return false; }
			} else if (!_order.Equals(other._order)) { return false; }
			return true;			
		}

		public override int GetHashCode()
		{
			// Hash built from the simple fields Equals compares (not its lists or nested
			// objects), so equal instances hash alike.
			return _entityId;
		}
		
		
		
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		
		/// <summary>Memberwise-duplicate the object</summary>
		public virtual VODynamicType duplicate()
		{
			ChangeProductionMessageVO duplicate = (ChangeProductionMessageVO)InstantiationUtil.Instantiate(typeof(ChangeProductionMessageVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(ChangeProductionMessageVO duplicate)
		{
			duplicate._entityId = _entityId;
			// The order is deep-copied, so changing the copy's order does not touch the original.
			if (_order != null)
				duplicate._order = (ItemProductionOrderVO)_order.duplicate();
		}
		
		
		protected void initializeDuplicate(ChangeProductionMessageVO duplicate)
		{
		}
		
		/// <summary>Memberwise-duplicate the subclass part of the object. Should only be called after the base class has duplicated its part.</summary>
		protected virtual void duplicateSubclassValues(ChangeProductionMessageVO duplicate)
		{
		}

		/// <summary>Returns the type used for serialization</summary>
		public virtual Type serializationType() 
		{
			return typeof(ChangeProductionMessageVO);
		}
		
		/// <summary>Returns wether the object has been duplicated before</summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
