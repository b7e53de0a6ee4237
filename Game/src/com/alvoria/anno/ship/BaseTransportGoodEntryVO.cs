/*
 * Pairs a good id with a fractional amount in a plain externalizable value object that has no
 * component base. Its setters just assign the value and raise no modified flag. It serializes as a
 * double followed by an int, and compares and hashes on both fields. Duplication goes through the
 * same initialize, copy and subclass-hook sequence as the other value objects.
 */
using System;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.ship
{
	/** Generated Base VO */
	public abstract class BaseTransportGoodEntryVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated = false;

		private double _amount=0;

		private int _goodId=0;

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// The new amount is assigned only when it differs from the current one. There is no dirty
		/// tracking, so the return value exists only to allow chaining.
		/// </summary>
		public TransportGoodEntryVO setAmount(double _amount)
		{
			bool setter = false;
			if (this._amount != _amount)
			{
				this._amount = _amount;
			}
			return (TransportGoodEntryVO)this;
		}

		public double amount
		{
			get { return _amount; }
			set { setAmount(value); }
		}

		public TransportGoodEntryVO setGoodId(int _goodId)
		{
			bool setter = false;
			if (this._goodId != _goodId)
			{
				this._goodId = _goodId;
			}
			return (TransportGoodEntryVO)this;
		}

		public int goodId
		{
			get { return _goodId; }
			set { setGoodId(value); }
		}

		/// <summary>
		/// This class has no base serializer. The wire form is just the amount as an 8-byte double
		/// followed by the good id as a 32-bit int.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			output.writeDouble(_amount);
			output.writeInt(_goodId);
		}

		public virtual void readExternal(IDataInput input)
		{
			this._amount = input.readDouble();
			_goodId = input.readInt();
		}

		public virtual string toString()
		{
			return "TransportGoodEntryVO [" + "amount=" + _amount + ", " + "goodId=" + _goodId + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Both fields must match exactly, and the runtime types must also match. Amounts use
		/// direct double comparison, so 1.0 and 1.0000001 count as different entries.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			else if (obj == null)
			{
				return false;
			}

			if (GetType() != obj.GetType())
			{
				return false;
			}

			BaseTransportGoodEntryVO other = (BaseTransportGoodEntryVO)obj;
			if (_amount != other._amount)
			{
				return false;
			}
			if (_goodId != other._goodId)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Hash built from the same fields Equals compares, so equal instances hash alike.
			unchecked
			{
				int result = 17;
				// Example: with amount 0.0 and good id 3, the double hash is 0, so result is 31*17
				// = 527. The next step gives 31*527 + 3 = 16340. The unchecked block lets larger
				// values wrap instead of throwing.
				result = 31 * result + _amount.GetHashCode();
				result = 31 * result + _goodId;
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
		/// The copy is always a TransportGoodEntryVO. The amount and good id are copied before
		/// duplicateSubclassValues runs.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			TransportGoodEntryVO duplicate = (TransportGoodEntryVO)InstantiationUtil.Instantiate(typeof(TransportGoodEntryVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(TransportGoodEntryVO duplicate)
		{
			duplicate._amount = _amount;
			duplicate._goodId = _goodId;
		}

		protected void initializeDuplicate(TransportGoodEntryVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(TransportGoodEntryVO duplicate)
		{
		}

		/** @inheritDoc */
		public virtual Type serializationType()
		{
			return typeof(TransportGoodEntryVO);
		}

		/** @inheritDoc */
		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
