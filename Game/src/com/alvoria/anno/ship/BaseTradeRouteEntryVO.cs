/*
 * Describes one trade route entry as a ComponentVO with an amount, a good id and a loading type.
 * Setters store only changed values and then raise the modified flag, and tradeType refuses null.
 * The serialized body follows the ComponentVO data as a double, an int and the loading type's
 * ordinal, and readExternal consumes them in the same order. Equality builds on ComponentVO's
 * comparison, and the hash comes from ComponentVO alone.
 */
using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using Duplicable = com.alvoria.anno.Duplicable;
using FluorineFx.AMF3;


namespace com.alvoria.anno.ship{
	public abstract class BaseTradeRouteEntryVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{

		protected BaseTradeRouteEntryVO()
		{
		}


		/// <summary>
		/// Set to true only on instances built by duplicate().
		/// </summary>
		protected bool duplicated = false;

		private double _amount;
		private int _goodId;
		private TradeRouteLoadingType _tradeType;


		/// <summary>
		/// Uses == on doubles, so every setAmount(NaN) counts as a change because NaN never equals
		/// itself. Setting 0.0 over -0.0 does not count, since the two compare equal.
		/// </summary>
		public TradeRouteEntryVO setAmount(double _amount)
		{
			bool dirty = false;

			if(!(this._amount == _amount))
			{
				this._amount = _amount;
					setDirtyFlagFor_MODIFIED();
			}

			return (TradeRouteEntryVO) this;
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

		/// <summary>
		/// Any int is accepted; only a different value raises the modified flag.
		/// </summary>
		public TradeRouteEntryVO setGoodId(int _goodId)
		{
			bool dirty = false;

			if(!(this._goodId == _goodId))
			{
				this._goodId = _goodId;
					setDirtyFlagFor_MODIFIED();
			}

			return (TradeRouteEntryVO) this;
		}
		public int goodId
		{
			get
			{
				return _goodId;
			}
			set
			{
				 setGoodId(value);
			}
		}

		/// <summary>
		/// Null throws before any change. The first non-null value and any later unequal value both
		/// mark the entry modified.
		/// </summary>
		public TradeRouteEntryVO setTradeType(TradeRouteLoadingType _tradeType)
		{
			if(_tradeType == null)
			{
				throw new System.ArgumentException("tradeType cannot be null");
			}

			bool dirty = false;

			if(this._tradeType == null)
			{
				if(_tradeType != null)
				{
					this._tradeType = _tradeType;
						setDirtyFlagFor_MODIFIED();
				}
			}
			else if(dirty || !(this._tradeType.Equals(_tradeType)))
			{
				this._tradeType = _tradeType;
					setDirtyFlagFor_MODIFIED();
			}

			return (TradeRouteEntryVO) this;
		}
		public TradeRouteLoadingType tradeType
		{
			get
			{
				return _tradeType;
			}
			set
			{
				 setTradeType(value);
			}
		}

        /// <summary>
        /// Checks tradeType before writing the base data, so a missing value leaves the stream
        /// untouched. The amount is written as an 8-byte double.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
				if(_tradeType == null)
				{
					throw new System.ArgumentException("tradeType cannot be null");
				}

				base.writeExternal(output);
				output.writeDouble(_amount);
				output.writeInt(_goodId);
				output.writeInt(_tradeType.ordinal);
        }

        /// <summary>
        /// Reads in the order writeExternal used. Fields are assigned directly, so this method
        /// raises no modified flag for them.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
				base.readExternal(input);
				double tmp = input.readDouble();
				_amount = tmp;
				_goodId = input.readInt();
				_tradeType = TradeRouteLoadingType.byOrdinal(input.readInt());
        }


		public override string toString()
		{
			return "TradeRouteEntryVO [" +  "super=" + base.toString() + ", " +  "amount=" + _amount + ", " +  "goodId=" + _goodId + ", " +  "tradeType=" + _tradeType + "]";
		}

		public override bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Amounts compare with ==, so an entry holding NaN is never equal to a copy with the same
		/// values.
		/// </summary>
		public  override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (!base.Equals(obj))
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			BaseTradeRouteEntryVO other = (BaseTradeRouteEntryVO) obj;
			if (_amount != other._amount)
				return false;
			if (_goodId != other._goodId)
				return false;
			if (_tradeType == null)
			{
				if (other._tradeType != null)
					return false;
			}
			else if (!_tradeType.Equals(other._tradeType))
				return false;
			return true;
		}

		/// <summary>
		/// Returns ComponentVO's hash alone; amount, goodId and tradeType do not contribute.
		/// </summary>
		public  override int GetHashCode()
		{
			return base.GetHashCode();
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
		/// Builds a TradeRouteEntryVO, flags it duplicated, copies the fields and then calls the
		/// subclass hook, in that order.
		/// </summary>
		public override VODynamicType duplicate()
		{
			TradeRouteEntryVO vo = (TradeRouteEntryVO) InstantiationUtil.Instantiate(typeof(TradeRouteEntryVO));
			vo.duplicated = true;
			initializeDuplicate(vo);
			duplicateValues(vo);
			duplicateSubclassValues(vo);
			return vo;
		}

		/// <summary>
		/// The ComponentVO copy runs first. The loading type reference is shared with the original.
		/// </summary>
		protected void duplicateValues(TradeRouteEntryVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._amount = _amount;
			duplicate._goodId = _goodId;
			duplicate._tradeType = _tradeType;
		}

		protected void initializeDuplicate(TradeRouteEntryVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(TradeRouteEntryVO duplicate)
		{
		}

		public override Type serializationType()
		{
			return typeof(TradeRouteEntryVO);
		}

		public override bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
