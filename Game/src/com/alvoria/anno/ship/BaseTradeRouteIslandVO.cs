/*
 * Holds one island id as a component value object and raises the modified flag only when the id
 * actually changes. It serializes the id after the base component data. It copies itself through a
 * fixed three-step duplicate sequence that always builds the concrete TradeRouteIslandVO subclass.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.ship
{
	/** Generated Base VO */
	public abstract class BaseTradeRouteIslandVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated = false;

		private int _islandId=0;

		/// <summary>
		/// Returns this instance cast to TradeRouteIslandVO so setters can be chained. Setting the
		/// id to 5 twice raises the modified flag once, on the first call only.
		/// </summary>
		public TradeRouteIslandVO setIslandId(int _islandId)
		{
			bool setter = false;
			if (this._islandId != _islandId)
			{
				this._islandId = _islandId;

				setDirtyFlagFor_MODIFIED();
			}
			return (TradeRouteIslandVO)this;
		}

		public int islandId
		{
			get { return _islandId; }
			set { setIslandId(value); }
		}

		/// <summary>
		/// On the wire, the base component data comes first and the id follows as a 32-bit int.
		/// readExternal consumes them in the same order, so the two methods must change together.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
			output.writeInt(_islandId);
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_islandId = input.readInt();
		}

		public override string toString()
		{
			return "TradeRouteIslandVO [super=" + base.toString() + ", " + "islandId=" + _islandId + "]";
		}

		public override bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Equality needs three things: the base comparison passes, the runtime types match
		/// exactly, and the ids match. An instance of a further subclass therefore never equals a
		/// plain TradeRouteIslandVO with the same id.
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
			else if (!base.Equals(obj))
			{
				return false;
			}

			if (GetType() != obj.GetType())
			{
				return false;
			}

			BaseTradeRouteIslandVO other = (BaseTradeRouteIslandVO)obj;
			if (_islandId != other._islandId)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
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
		/// The copy is flagged as duplicated before any hook runs. The id is copied before
		/// duplicateSubclassValues, so a subclass override already sees the copied id.
		/// </summary>
		public override VODynamicType duplicate()
		{
			TradeRouteIslandVO duplicate = (TradeRouteIslandVO)InstantiationUtil.Instantiate(typeof(TradeRouteIslandVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(TradeRouteIslandVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._islandId = _islandId;
		}

		protected void initializeDuplicate(TradeRouteIslandVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(TradeRouteIslandVO duplicate)
		{
		}

		/** @inheritDoc */
		public override System.Type serializationType()
		{
			return typeof(TradeRouteIslandVO);
		}

		/** @inheritDoc */
		public override bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
