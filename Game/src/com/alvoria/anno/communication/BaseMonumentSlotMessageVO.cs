/*
 * Holds six numeric values of a monument slot message and moves them between objects and an AMF3
 * stream. readExternal and writeExternal handle the fields in one fixed order, so a value written
 * by one side lands in the same field on the other. Each chained setter stores its value and
 * returns the instance cast to the MonumentSlotMessageVO subclass, and each property setter routes
 * through it. duplicate builds a fresh MonumentSlotMessageVO, marks it as a copy, copies the
 * fields and then calls an overridable hook for subclass data. Equals and GetHashCode compare and
 * hash the same six fields.
 */
using System;

namespace com.alvoria.anno.communication
{
	public abstract class BaseMonumentSlotMessageVO : global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType
	{
		
		protected BaseMonumentSlotMessageVO()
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
		
		private int _itemEntityId;
		
		/// <summary>
		/// Skipping the write when the value is unchanged gives the same end state as always
		/// assigning. The return cast succeeds only when this instance is a MonumentSlotMessageVO
		/// and throws InvalidCastException otherwise, which is what lets calls chain on the
		/// subclass.
		/// </summary>
		public MonumentSlotMessageVO setItemEntityId(int _itemEntityId)
		{
			if (this._itemEntityId != _itemEntityId)
			{
				this._itemEntityId = _itemEntityId;
			}
			return (MonumentSlotMessageVO)this;
		}
		
		public int itemEntityId
		{
			get
			{
				return _itemEntityId;
			}
			set
			{
				setItemEntityId(value);
			}
		}
		
		
		
		private int _monumentDefinitionId;
		
		public MonumentSlotMessageVO setMonumentDefinitionId(int _monumentDefinitionId)
		{
			if (this._monumentDefinitionId != _monumentDefinitionId)
			{
				this._monumentDefinitionId = _monumentDefinitionId;
			}
			return (MonumentSlotMessageVO)this;
		}
		
		public int monumentDefinitionId
		{
			get
			{
				return _monumentDefinitionId;
			}
			set
			{
				setMonumentDefinitionId(value);
			}
		}
		
		
		
		private int _playerId;
		
		public MonumentSlotMessageVO setPlayerId(int _playerId)
		{
			if (this._playerId != _playerId)
			{
				this._playerId = _playerId;
			}
			return (MonumentSlotMessageVO)this;
		}
		
		public int playerId
		{
			get
			{
				return _playerId;
			}
			set
			{
				setPlayerId(value);
			}
		}
		
		
		
		/// <summary>
		/// The only double field; it is sent with writeDouble and read back with readDouble, while
		/// every other field travels as an int.
		/// </summary>
		private double _quantity;
		
		/// <summary>
		/// The comparison uses double !=, so a NaN argument is always assigned, because NaN never
		/// equals itself.
		/// </summary>
		public MonumentSlotMessageVO setQuantity(double _quantity)
		{
			if (this._quantity != _quantity)
			{
				this._quantity = _quantity;
			}
			return (MonumentSlotMessageVO)this;
		}
		
		public double quantity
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
		
		
		
		private int _rubiesQuantity;
		
		public MonumentSlotMessageVO setRubiesQuantity(int _rubiesQuantity)
		{
			if (this._rubiesQuantity != _rubiesQuantity)
			{
				this._rubiesQuantity = _rubiesQuantity;
			}
			return (MonumentSlotMessageVO)this;
		}
		
		public int rubiesQuantity
		{
			get
			{
				return _rubiesQuantity;
			}
			set
			{
				setRubiesQuantity(value);
			}
		}
		
		
		
		private int _slotEntityId;
		
		public MonumentSlotMessageVO setSlotEntityId(int _slotEntityId)
		{
			if (this._slotEntityId != _slotEntityId)
			{
				this._slotEntityId = _slotEntityId;
			}
			return (MonumentSlotMessageVO)this;
		}
		
		public int slotEntityId
		{
			get
			{
				return _slotEntityId;
			}
			set
			{
				setSlotEntityId(value);
			}
		}
		
		
		/// <summary>
		/// Writes five ints and one double in this order. readExternal must read the same types in
		/// exactly the same order, or every later field is taken from the wrong bytes.
		/// </summary>
		public virtual void writeExternal(global::FluorineFx.AMF3.IDataOutput output)
		{
			output.writeInt(_itemEntityId);
			output.writeInt(_monumentDefinitionId);
			output.writeInt(_playerId);
			output.writeDouble(_quantity);
			output.writeInt(_rubiesQuantity);
			output.writeInt(_slotEntityId);
		}
		
		/// <summary>
		/// Overwrites all six fields from the stream, in the order writeExternal emits them.
		/// </summary>
		public virtual void readExternal(global::FluorineFx.AMF3.IDataInput input)
		{
			_itemEntityId = input.readInt();
			_monumentDefinitionId = input.readInt();
			_playerId = input.readInt();
			_quantity = input.readDouble();
			_rubiesQuantity = input.readInt();
			_slotEntityId = input.readInt();
		}
		
		/// <summary>
		/// Lists every field by name and value. This is a separate method, and ToString is not
		/// overridden in this class.
		/// </summary>
		public virtual string toString()
		{
			return "MonumentSlotMessageVO [itemEntityId=" + _itemEntityId + ", monumentDefinitionId=" + _monumentDefinitionId + ", playerId=" + _playerId + ", quantity=" + _quantity + ", rubiesQuantity=" + _rubiesQuantity + ", slotEntityId=" + _slotEntityId + "]";
		}
		
		/// <summary>
		/// Lower-case alias that forwards to Equals.
		/// </summary>
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			// obj is typed as object, so this is a reference comparison, not a recursive call to
			// Equals.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Requires the exact same runtime type, so instances of two different subclasses are
			// never equal, even when every field matches.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			var other = (BaseMonumentSlotMessageVO)obj;
			if (_itemEntityId != other._itemEntityId)
			{
				return false;
			}
			if (_monumentDefinitionId != other._monumentDefinitionId)
			{
				return false;
			}
			if (_playerId != other._playerId)
			{
				return false;
			}
			// Plain double comparison. A NaN quantity makes two separate instances unequal, while
			// 0.0 and -0.0 compare equal.
			if (_quantity != other._quantity)
			{
				return false;
			}
			if (_rubiesQuantity != other._rubiesQuantity)
			{
				return false;
			}
			if (_slotEntityId != other._slotEntityId)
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
			unchecked
			{
				// Starts at 17 and folds in each field with a multiplier of 31, and unchecked lets
				// overflow wrap instead of throwing. The double contributes through its own
				// GetHashCode.
				int result = 17;
				result = 31 * result + _itemEntityId;
				result = 31 * result + _monumentDefinitionId;
				result = 31 * result + _playerId;
				result = 31 * result + _quantity.GetHashCode();
				result = 31 * result + _rubiesQuantity;
				result = 31 * result + _slotEntityId;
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
			// Creates the type named here rather than GetType(), so a further-derived instance is
			// duplicated as a plain MonumentSlotMessageVO.
			var duplicate = (MonumentSlotMessageVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(MonumentSlotMessageVO));
			duplicate.duplicated = true;
			// initializeDuplicate runs before the fields are copied and duplicateSubclassValues
			// runs after, so a subclass override already sees the copied base fields.
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(MonumentSlotMessageVO duplicate)
		{
			duplicate._itemEntityId = _itemEntityId;
			duplicate._monumentDefinitionId = _monumentDefinitionId;
			duplicate._playerId = _playerId;
			duplicate._quantity = _quantity;
			duplicate._rubiesQuantity = _rubiesQuantity;
			duplicate._slotEntityId = _slotEntityId;
		}
		
		protected void initializeDuplicate(MonumentSlotMessageVO duplicate)
		{
		}
		
		/// <summary>
		/// Empty hook. Subclasses override it to copy their own fields onto the duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues(MonumentSlotMessageVO duplicate)
		{
		}
		
		/// <summary>
		/// Reports the fixed message type for serialization, whatever the runtime type of this
		/// instance.
		/// </summary>
		public virtual Type serializationType()
		{
			return typeof(MonumentSlotMessageVO);
		}
		
		/// <summary>
		/// True only on instances made by duplicate, which sets the flag. readExternal leaves it
		/// untouched, so other instances keep false.
		/// </summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
