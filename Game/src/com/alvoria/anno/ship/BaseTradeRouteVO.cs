/*
 * Holds a trade route as a component value object: its name, a stopping flag, an ordered list of
 * island ids and a route type. Each setter rejects null where the field is a reference, and raises
 * the modified flag only when the value differs. Serialization refuses to write while any required
 * field is null, then writes the base data followed by the fields in declaration order.
 * Duplication deep-copies the id list but shares the name and type references.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.ship
{
	/** Generated Base VO */
	public abstract class BaseTradeRouteVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated = false;

		private string _name=null;

		private bool _stopping=false;

		/// <summary>
		/// Starts as an empty vector rather than null. The setter rejects null, so the list is
		/// never null through the public API.
		/// </summary>
		private Vector<int> _tradeRouteIslandIds=new Vector<int>();

		private TradeRouteType _type=null;

		/// <summary>
		/// A null name throws before any state changes. Otherwise the name is compared with string
		/// Equals, so assigning an equal string leaves the flag untouched.
		/// </summary>
		public TradeRouteVO setName(string _name)
		{
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}
			bool setter = false;
			if (this._name == null)
			{
				if (_name != null)
				{
					this._name = _name;

					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (setter || !this._name.Equals(_name))
			{
				this._name = _name;

				setDirtyFlagFor_MODIFIED();
			}
			return (TradeRouteVO)this;
		}

		public string name
		{
			get { return _name; }
			set { setName(value); }
		}

		public TradeRouteVO setStopping(bool _stopping)
		{
			bool setter = false;
			if (this._stopping != _stopping)
			{
				this._stopping = _stopping;

				setDirtyFlagFor_MODIFIED();
			}
			return (TradeRouteVO)this;
		}

		public bool stopping
		{
			get { return _stopping; }
			set { setStopping(value); }
		}

		/// <summary>
		/// The lists are compared element by element through ListElementEquals. For example,
		/// replacing [4, 7] with a different vector holding [4, 7] keeps the old reference and
		/// raises no flag. When the contents differ, the caller's vector itself is stored, not a
		/// copy.
		/// </summary>
		public TradeRouteVO setTradeRouteIslandIds(Vector<int> _tradeRouteIslandIds)
		{
			if (_tradeRouteIslandIds == null)
			{
				throw new System.ArgumentException("tradeRouteIslandIds cannot be null");
			}
			bool setter = false;
			if (this._tradeRouteIslandIds == null)
			{
				if (_tradeRouteIslandIds != null)
				{
					this._tradeRouteIslandIds = _tradeRouteIslandIds;

					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (setter || !SerializationUtils.ListElementEquals<int>(this._tradeRouteIslandIds, _tradeRouteIslandIds))
			{
				this._tradeRouteIslandIds = _tradeRouteIslandIds;

				setDirtyFlagFor_MODIFIED();
			}
			return (TradeRouteVO)this;
		}

		public Vector<int> tradeRouteIslandIds
		{
			get { return _tradeRouteIslandIds; }
			set { setTradeRouteIslandIds(value); }
		}

		/// <summary>
		/// A null type throws before any state changes. The type is compared with Equals and stored
		/// by reference.
		/// </summary>
		public TradeRouteVO setType(TradeRouteType _type)
		{
			if (_type == null)
			{
				throw new System.ArgumentException("type cannot be null");
			}
			bool setter = false;
			if (this._type == null)
			{
				if (_type != null)
				{
					this._type = _type;

					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (setter || !this._type.Equals(_type))
			{
				this._type = _type;

				setDirtyFlagFor_MODIFIED();
			}
			return (TradeRouteVO)this;
		}

		public TradeRouteType type
		{
			get { return _type; }
			set { setType(value); }
		}

		/// <summary>
		/// All three null checks run before base.writeExternal, so a failing object writes nothing
		/// to the output.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}

			if (_tradeRouteIslandIds == null)
			{
				throw new System.ArgumentException("tradeRouteIslandIds cannot be null");
			}

			if (_type == null)
			{
				throw new System.ArgumentException("type cannot be null");
			}

			base.writeExternal(output);
			output.writeUTF(_name);
			output.writeBoolean(_stopping);
			// The list is length-prefixed. For example, ids [4, 7] are written as the ints 2, 4
			// and 7.
			int _tradeRouteIslandIdsLength = _tradeRouteIslandIds != null ? _tradeRouteIslandIds.length : 0;
			output.writeInt(_tradeRouteIslandIdsLength);

			for (int i = 0; i < _tradeRouteIslandIdsLength; i++)
			{
				int _tradeRouteIslandIdsItem = _tradeRouteIslandIds[i];
				{
					output.writeInt(_tradeRouteIslandIdsItem);
				}
			}
			// The type travels as its ordinal int. readExternal turns that int back into a value
			// through TradeRouteType.byOrdinal.
			output.writeInt(_type.ordinal);
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_name = input.readUTF();
			_stopping = input.readBoolean();
			// A negative length is rejected before any element is read. A length of zero yields an
			// empty vector.
			int _tradeRouteIslandIdsLength = input.readInt();
			if (_tradeRouteIslandIdsLength < 0)
			{
				throw new System.ArgumentException("tradeRouteIslandIds length cannot be negative: " + _tradeRouteIslandIdsLength);
			}
			// Ids are first gathered into a growable List, then copied into a Vector sized to the
			// exact count read.
			System.Collections.Generic.List<int> _tradeRouteIslandIdsRead = new System.Collections.Generic.List<int>();

			for (int _tradeRouteIslandIdslistIdx = 0; _tradeRouteIslandIdslistIdx < _tradeRouteIslandIdsLength; _tradeRouteIslandIdslistIdx++)
			{
				int _tradeRouteIslandIdsListDelegate_listItem = 0;
				_tradeRouteIslandIdsListDelegate_listItem = input.readInt();
				_tradeRouteIslandIdsRead.Add(_tradeRouteIslandIdsListDelegate_listItem);
			}
			_tradeRouteIslandIds = new Vector<int>(_tradeRouteIslandIdsRead.Count);
			for (int i = 0; i < _tradeRouteIslandIdsRead.Count; i++)
			{
				_tradeRouteIslandIds[i] = _tradeRouteIslandIdsRead[i];
			}
			_type = TradeRouteType.byOrdinal(input.readInt());
		}

		public override string toString()
		{
			return "TradeRouteVO [super=" + base.toString() + ", " + "name=" + _name + ", " + "stopping=" + _stopping + ", " + "tradeRouteIslandIds=" + _tradeRouteIslandIds + ", " + "type=" + _type + "]";
		}

		public override bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Strings and types are compared by Equals, and the id lists element by element. Null on
		/// one side matches only null on the other side.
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

			BaseTradeRouteVO other = (BaseTradeRouteVO)obj;
			if (_name == null)
			{
				if (other._name != null)
				{
					return false;
				}
			}
			else if (!_name.Equals(other._name))
			{
				return false;
			}
			if (_stopping != other._stopping)
			{
				return false;
			}
			if (_tradeRouteIslandIds == null)
			{
				if (other._tradeRouteIslandIds != null)
				{
					return false;
				}
			}
			else if (!SerializationUtils.ListElementEquals<int>(_tradeRouteIslandIds, other._tradeRouteIslandIds))
			{
				return false;
			}
			if (_type == null)
			{
				if (other._type != null)
				{
					return false;
				}
			}
			else if (!_type.Equals(other._type))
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

		public override VODynamicType duplicate()
		{
			TradeRouteVO duplicate = (TradeRouteVO)InstantiationUtil.Instantiate(typeof(TradeRouteVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// The id vector gets a fresh element-by-element copy, so editing the duplicate's ids
		/// leaves the original untouched. The name and type references are shared.
		/// </summary>
		protected void duplicateValues(TradeRouteVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._name = _name;
			duplicate._stopping = _stopping;
			if (_tradeRouteIslandIds != null)
			{
				int length = _tradeRouteIslandIds.length;
				Vector<int> copy = new Vector<int>(length);
				for (int i = 0; i < length; i++)
				{
					copy[i] = _tradeRouteIslandIds[i];
				}
				duplicate._tradeRouteIslandIds = copy;
			}
			duplicate._type = _type;
		}

		protected void initializeDuplicate(TradeRouteVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(TradeRouteVO duplicate)
		{
		}

		/** @inheritDoc */
		public override System.Type serializationType()
		{
			return typeof(TradeRouteVO);
		}

		/** @inheritDoc */
		public override bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
