/*
 * Describes one cost entry: an amount, an optional icon string and display name, an id, an
 * optional item quality and a required cost type. Setters assign only on a real change and return
 * this as CostEntryVO for chaining; only setType rejects null, and writeExternal also insists on a
 * type. On the wire each optional field carries a null marker from SerializationUtils. The two
 * enum-like fields go out as ordinal ints and come back through byOrdinal. Equality and hashing
 * use all six fields, and duplicate copies them by reference into a new CostEntryVO.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.cost
{
	public abstract class BaseCostEntryVO : IExternalizable, Duplicable, VODynamicType
	{
		#region instance variables
		protected bool duplicated;

		private double _amount;
		private string _diplayIcon;
		private string _displayName;
		private int _id;
		/// <summary>
		/// Optional; serialized as its ordinal behind a null marker.
		/// </summary>
		private com.alvoria.anno.item.ItemQuality _itemQuality;
		/// <summary>
		/// Required; serialized as a bare ordinal with no null marker.
		/// </summary>
		private CostType _type;
		#endregion

		/// <inheritdoc />
		protected BaseCostEntryVO() { }

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}
		
		public CostEntryVO setAmount(double _amount)
		{
			bool forceRepeat=false;
			if (this._amount != _amount)
			{
				this._amount = _amount; 
			
				
			}
			return (CostEntryVO) this;
		}

		/// <see cref="amount"/>
		public double amount
		{
			get { return _amount; }
			set {setAmount(value); }
		}

		/// <summary>
		/// Accepts null. When the current value is null, a null argument changes nothing; a
		/// non-null current value is replaced by null because Equals(null) is false.
		/// </summary>
		public CostEntryVO setDiplayIcon(string _diplayIcon)
		{
			bool forceRepeat=false;
			if (this._diplayIcon == null)
			{
				if (_diplayIcon != null)
				{
					this._diplayIcon = _diplayIcon; 
			
				
				}
			}
			else if (forceRepeat || !this._diplayIcon.Equals( _diplayIcon) )
			{
				this._diplayIcon = _diplayIcon; 
			
				
			}
			return (CostEntryVO) this;
		}

		/// <see cref="diplayIcon"/>
		public string diplayIcon
		{
			get { return _diplayIcon; }
			set {setDiplayIcon(value); }
		}

		public CostEntryVO setDisplayName(string _displayName)
		{
			bool forceRepeat=false;
			if (this._displayName == null)
			{
				if (_displayName != null)
				{
					this._displayName = _displayName; 
			
				
				}
			}
			else if (forceRepeat || !this._displayName.Equals( _displayName) )
			{
				this._displayName = _displayName; 
			
				
			}
			return (CostEntryVO) this;
		}

		/// <see cref="displayName"/>
		public string displayName
		{
			get { return _displayName; }
			set {setDisplayName(value); }
		}

		public CostEntryVO setId(int _id)
		{
			bool forceRepeat=false;
			if (this._id != _id)
			{
				this._id = _id; 
			
				
			}
			return (CostEntryVO) this;
		}

		/// <see cref="id"/>
		public int id
		{
			get { return _id; }
			set {setId(value); }
		}

		/// <summary>
		/// Same pattern for item quality: null is accepted and clears a set value, and an equal
		/// value keeps the current reference.
		/// </summary>
		public CostEntryVO setItemQuality(com.alvoria.anno.item.ItemQuality _itemQuality)
		{
			bool forceRepeat=false;
			if (this._itemQuality == null)
			{
				if (_itemQuality != null)
				{
					this._itemQuality = _itemQuality; 
			
				
				}
			}
			else if (forceRepeat || !this._itemQuality.Equals( _itemQuality) )
			{
				this._itemQuality = _itemQuality; 
			
				
			}
			return (CostEntryVO) this;
		}

		/// <see cref="itemQuality"/>
		public com.alvoria.anno.item.ItemQuality itemQuality
		{
			get { return _itemQuality; }
			set {setItemQuality(value); }
		}

		/// <summary>
		/// Unlike the other reference setters, null throws here, matching the check in
		/// writeExternal.
		/// </summary>
		public CostEntryVO setType(CostType _type)
		{
			if(_type == null)
				throw new System.ArgumentException("type cannot be null");
			
			bool forceRepeat=false;
			if (this._type == null)
			{
				if (_type != null)
				{
					this._type = _type; 
			
				
				}
			}
			else if (forceRepeat || !this._type.Equals( _type) )
			{
				this._type = _type; 
			
				
			}
			return (CostEntryVO) this;
		}

		/// <see cref="type"/>
		public CostType type
		{
			get { return _type; }
			set {setType(value); }
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.writeExternal(FluorineFx.AMF3.IDataOutput)" />
		public virtual void writeExternal(IDataOutput output)
		{
			if(_type == null)
				throw new System.ArgumentException("type cannot be null");
			
			// Layout: double amount; marker and UTF icon; marker and UTF name; int id; marker and
			// int quality ordinal; int type ordinal. readExternal must follow this order.
			output.writeDouble(_amount); // Primitive
			if (writeNullableObject(_diplayIcon, output))
				output.writeUTF(_diplayIcon); // Primitive
			if (writeNullableObject(_displayName, output))
				output.writeUTF(_displayName); // Primitive
			output.writeInt(_id); // Primitive
			if (writeNullableObject(_itemQuality, output))
				output.writeInt(_itemQuality.ordinal); // Primitive
			output.writeInt(_type.ordinal); // Primitive
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.readExternal(FluorineFx.AMF3.IDataInput)" />
		public virtual void readExternal(IDataInput input)
		{
			double tmp_amount = input.readDouble(); // Primitive
			_amount = (tmp_amount); // Primitive
			// When a marker reports null, the field is not assigned and keeps whatever value it
			// already held.
			if (readNullableObject(input))
				_diplayIcon = (input.readUTF()); // Primitive
			if (readNullableObject(input))
				_displayName = (input.readUTF()); // Primitive
			_id = (input.readInt()); // Primitive
			if (readNullableObject(input))
				_itemQuality = com.alvoria.anno.item.ItemQuality.byOrdinal(input.readInt()); // Primitive
			// Ordinals are looked up rather than cast, so the constants' ordinal values must agree
			// on both ends.
			_type = CostType.byOrdinal(input.readInt()); // Primitive
		}

		public virtual string toString()
		{
			return "CostEntryVO [amount=" + _amount + ", diplayIcon=" + _diplayIcon + ", displayName=" + _displayName + ", id=" + _id + ", itemQuality=" + _itemQuality + ", type=" + _type + "]";
		}

		public virtual bool equals(Object obj)
		{
			return Equals(obj);
		}


		/// <summary>
		/// The exact runtime type is required. Strings and the two enum-like fields compare with
		/// Equals, with two nulls counting as equal. Amount compares with !=, so NaN amounts never
		/// match.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			if (GetType() != obj.GetType())
				return false;

			BaseCostEntryVO other = (BaseCostEntryVO) obj;
			
			if (_amount != other._amount)
				return false;
			
			if (_diplayIcon == null)
			{
				if (other._diplayIcon != null)
					return false;
			}
			else if (!_diplayIcon.Equals( other._diplayIcon))
				return false;
			
			if (_displayName == null)
			{
				if (other._displayName != null)
					return false;
			}
			else if (!_displayName.Equals( other._displayName))
				return false;
			
			if (_id != other._id)
				return false;
			
			if (_itemQuality == null)
			{
				if (other._itemQuality != null)
					return false;
			}
			else if (!_itemQuality.Equals( other._itemQuality))
				return false;
			
			if (_type == null)
			{
				if (other._type != null)
					return false;
			}
			else if (!_type.Equals( other._type))
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Mixes all six fields with the 17/31 scheme, with nulls counting as 0. These are
				// the same fields Equals checks, so equal entries hash alike.
				int result = 17;
				result = 31 * result + _amount.GetHashCode();
				result = 31 * result + (_diplayIcon == null ? 0 : _diplayIcon.GetHashCode());
				result = 31 * result + (_displayName == null ? 0 : _displayName.GetHashCode());
				result = 31 * result + _id;
				result = 31 * result + (_itemQuality == null ? 0 : _itemQuality.GetHashCode());
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				return result;
			}
		}

		/// <summary>
		/// This and the next three helpers forward unchanged to SerializationUtils.
		/// </summary>
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return serialization.SerializationUtils.readDynamicObject(input);
		}

		/// <returns> a copy of this instance </returns>
		/// <seealso cref="VODynamicType.duplicate()" />
		public virtual VODynamicType duplicate()
		{
			// Always creates CostEntryVO, so a subclass's extra fields reach the copy only through
			// duplicateSubclassValues.
			CostEntryVO result = (CostEntryVO) serialization.InstantiationUtil.Instantiate(typeof(CostEntryVO));
			result.duplicated = true;
			initializeDuplicate(result);
			duplicateValues(result);
			duplicateSubclassValues(result);
			return result;
		}

		/// <summary>
		/// Field-by-field copy; the strings and the quality and type objects are shared with the
		/// original rather than duplicated.
		/// </summary>
		protected void duplicateValues(CostEntryVO duplicate)
		{
			duplicate._amount = this._amount;
			duplicate._diplayIcon = this._diplayIcon;
			duplicate._displayName = this._displayName;
			duplicate._id = this._id;
			duplicate._itemQuality = this._itemQuality;
			duplicate._type = this._type;
		}

		protected void initializeDuplicate(CostEntryVO duplicate)
		{
		}

		/// <summary>
		/// Empty virtual hook, run last in duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues(CostEntryVO duplicate)
		{
		}

		/// <returns> the runtime type of this instance </returns>
		/// <seealso cref="VODynamicType.serializationType()" />
		public virtual System.Type serializationType()
		{
			// Reports the concrete subclass type, not the abstract base.
			return typeof(CostEntryVO);
		}

		/// <seealso cref="VODynamicType.isDuplicated()" />
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
