#region

using System;
using com.alvoria.anno.component;
using com.alvoria.anno.cost;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

#endregion

namespace com.alvoria.anno.monument
{
	/*
	* Warning: This code is generated. Do not edit by hand.
	*/

	public abstract class BaseConstructionBuildupDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		private CostContainerVO _costs;
		private int _instantConsumeCost = 0;
		private int _time = 0;

		protected BaseConstructionBuildupDefinitionVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		#region attribute getter/setter

		/// <summary>
		/// <p>
		/// Sets the value of costs
		/// </p>
		/// </summary>
		/// <param name="_costs">
		/// </param>
		public ConstructionBuildupDefinitionVO setCosts(CostContainerVO _costs)
		{
			if (null == _costs)
				throw new ArgumentException("costs cannot be null");

			var duplicated = false;

			duplicated = _costs.isDuplicated() && _costs != this._costs;

			if (null == this._costs) {
				if (null != _costs) {
					this._costs = _costs;
					return (ConstructionBuildupDefinitionVO) this;
				}
			} else if (duplicated || !this._costs.Equals(_costs)) {
				this._costs = _costs;
				return (ConstructionBuildupDefinitionVO) this;
			}

			return (ConstructionBuildupDefinitionVO) this;
		}

		/// <summary>
		/// <p>
		/// Returns the value of costs
		/// </p>
		/// </summary>
		public CostContainerVO costs
		{
			get { return _costs; }
			set { setCosts(value); }
		}

		/// <summary>
		/// <p>
		/// Sets the value of instantConsumeCost
		/// </p>
		/// </summary>
		/// <param name="_instantConsumeCost">
		/// </param>
		public ConstructionBuildupDefinitionVO setInstantConsumeCost(int _instantConsumeCost)
		{
			if (this._instantConsumeCost != _instantConsumeCost) {
				this._instantConsumeCost = _instantConsumeCost;
				return (ConstructionBuildupDefinitionVO) this;
			} else
				return (ConstructionBuildupDefinitionVO) this;
		}

		/// <summary>
		/// <p>
		/// Returns the value of instantConsumeCost
		/// </p>
		/// </summary>
		public int instantConsumeCost
		{
			get { return _instantConsumeCost; }
			set { setInstantConsumeCost(value); }
		}

		/// <summary>
		/// <p>
		/// Sets the value of time
		/// </p>
		/// </summary>
		/// <param name="_time">
		/// </param>
		public ConstructionBuildupDefinitionVO setTime(int _time)
		{
			if (this._time != _time) {
				this._time = _time;
				return (ConstructionBuildupDefinitionVO) this;
			} else
				return (ConstructionBuildupDefinitionVO) this;
		}

		/// <summary>
		/// <p>
		/// Returns the value of time
		/// </p>
		/// </summary>
		public int time
		{
			get { return _time; }
			set { setTime(value); }
		}

		#endregion

		#region serialization

		#region EXTERNAL

		public virtual void writeExternal(IDataOutput output)
		{
			if (null == _costs)
				throw new ArgumentException("costs cannot be null");

			// property costs = OBJECT
			var costsClassId = serializationFactory.getClassIdentifier(_costs);
			output.writeShort(costsClassId);

			if (serializationFactory.isComponent(costsClassId))
				((ComponentVO) (object) _costs).writeComponentHeader(output);

			_costs.writeExternal(output);

			// property instantConsumeCost = TYPE_INT
			output.writeInt(this._instantConsumeCost);

			// property time = TYPE_INT
			output.writeInt(this._time);
		}

		public virtual void readExternal(IDataInput input)
		{
			// property costs = OBJECT
			var costsClassId = input.readShort();

			if (serializationFactory.isComponent(costsClassId))
				this._costs = (CostContainerVO) serializationFactory.readComponent(input, costsClassId);
			else
				this._costs = (CostContainerVO) serializationFactory.instantiate(costsClassId);

			((IExternalizable) _costs).readExternal(input);

			// property instantConsumeCost = TYPE_INT
			this._instantConsumeCost = input.readInt();

			// property time = TYPE_INT
			this._time = input.readInt();
		}

		#endregion

		#endregion

		#region toString

		#region STRING

		public virtual string toString()
		{
			return "ConstructionBuildupDefinitionVO [" + "costs=" + _costs + ", " + "instantConsumeCost=" +
			       _instantConsumeCost + ", " + "time=" + _time + "]";
		}

		#endregion

		#endregion

		#region equals

		#region DYNAMIC

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		#endregion

		#region STATIC

		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			if (GetType() != obj.GetType())
				return false;

			var other = (BaseConstructionBuildupDefinitionVO) obj;

			if (_costs == null) {
				if (other._costs != null)
					return false;
			} else if (!_costs.Equals(other._costs))
				return false;

			if (_instantConsumeCost != other._instantConsumeCost)
				return false;

			if (_time != other._time)
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int result = 17;
				result = 31 * result + _instantConsumeCost;
				result = 31 * result + _time;
				return result;
			}
		}

		#endregion

		#endregion

		#region generated members

		#region write/read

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

		#endregion

		#region Duplicable support

		public virtual VODynamicType duplicate()
		{
			var duplicate = (ConstructionBuildupDefinitionVO) InstantiationUtil.Instantiate(
			                                                  	typeof (ConstructionBuildupDefinitionVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);

			duplicateValues(duplicate);

			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		protected void duplicateValues(ConstructionBuildupDefinitionVO duplicate)
		{
			if (_costs != null)
				duplicate._costs = (CostContainerVO) _costs.duplicate();

			duplicate._instantConsumeCost = _instantConsumeCost;
			duplicate._time = _time;
		}

		protected void initializeDuplicate(ConstructionBuildupDefinitionVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(ConstructionBuildupDefinitionVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof (ConstructionBuildupDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}

		#endregion

		#endregion
	}
}
