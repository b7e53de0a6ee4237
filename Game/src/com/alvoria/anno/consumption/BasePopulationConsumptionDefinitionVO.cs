/*
 * Holds one population consumption definition record and carries it through AMF3 externalization,
 * value equality and copying. The record has an amount as a double, a good id, an id and a
 * required intermediate-level string. Each setX method assigns only when the value differs and
 * returns this cast to the concrete PopulationConsumptionDefinitionVO, so calls can be chained;
 * each property setter routes through its setX method. writeExternal and readExternal share one
 * fixed field order, so a new field must sit at the same position in both. duplicate builds a
 * fresh concrete instance, marks it duplicated, then runs initializeDuplicate, duplicateValues and
 * the virtual duplicateSubclassValues hook in that order.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.consumption
{
	public abstract class BasePopulationConsumptionDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		#region instance variables
		/// <summary>
		/// Set to true on copies made by duplicate and reported back through isDuplicated.
		/// </summary>
		protected bool duplicated;

		private double _amount;
		private int _goodId;
		private int _id;
		private string _intermediateLevel;
		#endregion

		/// <inheritdoc />
		protected BasePopulationConsumptionDefinitionVO() { }

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}
		
		/// <summary>
		/// Assigns only when the new amount differs by !=, then returns this cast to
		/// PopulationConsumptionDefinitionVO. That cast succeeds only when the runtime object is
		/// that subclass or derives from it.
		/// </summary>
		public PopulationConsumptionDefinitionVO setAmount(double _amount)
		{
			bool forceRepeat=false;
			if (this._amount != _amount)
			{
				this._amount = _amount; 
			
				
			}
			return (PopulationConsumptionDefinitionVO) this;
		}

		/// <see cref="amount"/>
		public double amount
		{
			get { return _amount; }
			set {setAmount(value); }
		}

		public PopulationConsumptionDefinitionVO setGoodId(int _goodId)
		{
			bool forceRepeat=false;
			if (this._goodId != _goodId)
			{
				this._goodId = _goodId; 
			
				
			}
			return (PopulationConsumptionDefinitionVO) this;
		}

		/// <see cref="goodId"/>
		public int goodId
		{
			get { return _goodId; }
			set {setGoodId(value); }
		}

		public PopulationConsumptionDefinitionVO setId(int _id)
		{
			bool forceRepeat=false;
			if (this._id != _id)
			{
				this._id = _id; 
			
				
			}
			return (PopulationConsumptionDefinitionVO) this;
		}

		/// <see cref="id"/>
		public int id
		{
			get { return _id; }
			set {setId(value); }
		}

		/// <summary>
		/// Null is rejected with ArgumentException before anything changes. A string equal by value
		/// to the current one leaves the existing reference in place.
		/// </summary>
		public PopulationConsumptionDefinitionVO setIntermediateLevel(string _intermediateLevel)
		{
			if(_intermediateLevel == null)
				throw new System.ArgumentException("intermediateLevel cannot be null");
			
			bool forceRepeat=false;
			if (this._intermediateLevel == null)
			{
				if (_intermediateLevel != null)
				{
					this._intermediateLevel = _intermediateLevel; 
			
				
				}
			}
			else if (forceRepeat || !this._intermediateLevel.Equals( _intermediateLevel) )
			{
				this._intermediateLevel = _intermediateLevel; 
			
				
			}
			return (PopulationConsumptionDefinitionVO) this;
		}

		/// <see cref="intermediateLevel"/>
		public string intermediateLevel
		{
			get { return _intermediateLevel; }
			set {setIntermediateLevel(value); }
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.writeExternal(FluorineFx.AMF3.IDataOutput)" />
		public virtual void writeExternal(IDataOutput output)
		{
			// The null check runs before any byte is written, so a failing call leaves the output
			// untouched.
			if(_intermediateLevel == null)
				throw new System.ArgumentException("intermediateLevel cannot be null");
			
			// Wire layout is an 8-byte double, two 4-byte ints, then a UTF string; readExternal
			// must consume exactly this order.
			output.writeDouble(_amount); // Primitive
			output.writeInt(_goodId); // Primitive
			output.writeInt(_id); // Primitive
			output.writeUTF(_intermediateLevel); // Primitive
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.readExternal(FluorineFx.AMF3.IDataInput)" />
		public virtual void readExternal(IDataInput input)
		{
			// Reads in the same order writeExternal wrote. Fields are assigned directly, bypassing
			// the setters and their null check.
			_amount = input.readDouble(); // Primitive
			_goodId = input.readInt(); // Primitive
			_id = input.readInt(); // Primitive
			_intermediateLevel = input.readUTF(); // Primitive
		}

		public virtual string toString()
		{
			return "PopulationConsumptionDefinitionVO [amount=" + _amount + ", goodId=" + _goodId + ", id=" + _id + ", intermediateLevel=" + _intermediateLevel + "]";
		}

		public virtual bool equals(Object obj)
		{
			return Equals(obj);
		}


		/// <summary>
		/// The exact runtime type is required, so an instance never equals one of a different
		/// subclass even when the fields are identical. Amount is compared with !=, so two distinct
		/// instances whose amounts are both NaN are unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			if (GetType() != obj.GetType())
				return false;

			BasePopulationConsumptionDefinitionVO other = (BasePopulationConsumptionDefinitionVO) obj;
			
			if (_amount != other._amount)
				return false;
			
			if (_goodId != other._goodId)
				return false;
			
			if (_id != other._id)
				return false;
			
			if (_intermediateLevel == null)
			{
				if (other._intermediateLevel != null)
					return false;
			}
			else if (!_intermediateLevel.Equals( other._intermediateLevel))
				return false;

			return true;
		}

		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// Each step multiplies by 31 and adds the next field's hash, wrapping on overflow
				// inside unchecked; a null intermediateLevel contributes 0.
				int result = 17;
				result = 31 * result + _amount.GetHashCode();
				result = 31 * result + _goodId;
				result = 31 * result + _id;
				result = 31 * result + (_intermediateLevel == null ? 0 : _intermediateLevel.GetHashCode());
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
			// Always instantiates PopulationConsumptionDefinitionVO rather than the runtime type,
			// so a further subclass's own fields reach the copy only through
			// duplicateSubclassValues.
			PopulationConsumptionDefinitionVO result = (PopulationConsumptionDefinitionVO) serialization.InstantiationUtil.Instantiate(typeof(PopulationConsumptionDefinitionVO));
			result.duplicated = true;
			initializeDuplicate(result);
			duplicateValues(result);
			duplicateSubclassValues(result);
			return result;
		}

		/// <summary>
		/// Copies every field directly. The string reference is shared, and since .NET strings are
		/// immutable, neither object can change it for the other.
		/// </summary>
		protected void duplicateValues(PopulationConsumptionDefinitionVO duplicate)
		{
			duplicate._amount = this._amount;
			duplicate._goodId = this._goodId;
			duplicate._id = this._id;
			duplicate._intermediateLevel = this._intermediateLevel;
		}

		protected void initializeDuplicate(PopulationConsumptionDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Empty virtual hook, run last in duplicate, so an override sees the base values already
		/// in place.
		/// </summary>
		protected virtual void duplicateSubclassValues(PopulationConsumptionDefinitionVO duplicate)
		{
		}

		/// <returns> the runtime type of this instance </returns>
		/// <seealso cref="VODynamicType.serializationType()" />
		public virtual System.Type serializationType()
		{
			// Reports the concrete subclass type, not the abstract base.
			return typeof(PopulationConsumptionDefinitionVO);
		}

		/// <seealso cref="VODynamicType.isDuplicated()" />
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
