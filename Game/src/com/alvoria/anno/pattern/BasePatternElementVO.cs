/*
 * Holds one pattern element as two ints, a building id and a distance, and writes them to and
 * reads them from a stream in that order. Equality requires the same runtime type and both ints
 * equal, and the hash is built from the same two values. duplicate creates a PatternElementVO,
 * flags it as a copy, copies both ints and then calls the subclass hook.
 */
using System;
namespace com.alvoria.anno.pattern
{
	using FluorineFx.AMF3;


	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;
	using com.alvoria.anno.serialization;

	public abstract class BasePatternElementVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		private int _buildingId;

		private int _distance;

		protected BasePatternElementVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// This stores the argument and returns this cast to PatternElementVO for chaining, so the
		/// runtime type must be that class or a class derived from it.
		/// </summary>
		public PatternElementVO setBuildingId(int _buildingId)
		{
			bool modified = false;
			if (this._buildingId != _buildingId)
			{
				this._buildingId = _buildingId;
			}
			return (PatternElementVO)this;
		}

		/// <seealso cref="buildingId" />
		public int buildingId
		{
			get
			{
				return _buildingId;
			}
			set
			{
				this.setBuildingId(value);
			}
		}

		public PatternElementVO setDistance(int _distance)
		{
			bool modified = false;
			if (this._distance != _distance)
			{
				this._distance = _distance;
			}
			return (PatternElementVO)this;
		}

		/// <seealso cref="distance" />
		public int distance
		{
			get
			{
				return _distance;
			}
			set
			{
				this.setDistance(value);
			}
		}

		/// <summary>
		/// This writes buildingId and then distance. readExternal reads them back in the same
		/// order, so the two methods must change together.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			output.writeInt(_buildingId);
			output.writeInt(_distance);
		}

		public virtual void readExternal(IDataInput input)
		{
			_buildingId = input.readInt();
			_distance = input.readInt();
		}

		public virtual string toString()
		{
			return "PatternElementVO [buildingId=" + _buildingId + ", distance=" + _distance + "]";
		}

		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

		/// <summary>
		/// The runtime types must match exactly, so objects of different subclasses never compare
		/// equal even when both ints match.
		/// </summary>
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

			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			BasePatternElementVO other = (BasePatternElementVO)obj;
			if (_buildingId != other._buildingId)
			{
				return false;
			}
			if (_distance != other._distance)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash is built from the building id and distance, so equal elements hash
		/// the same.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// For example, buildingId 2 and distance 5 give 31*1+2 = 33, and then 31*33+5 =
				// 1028.
				int result = 1;
				result = 31 * result + _buildingId;
				result = 31 * result + _distance;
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
		/// This always builds a PatternElementVO, and the duplicated flag marks it as a copy for
		/// isDuplicated. Subclass fields are copied through duplicateSubclassValues, which runs
		/// last.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			PatternElementVO duplicate = (PatternElementVO)InstantiationUtil.Instantiate(typeof(PatternElementVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(PatternElementVO duplicate)
		{
			duplicate._buildingId = this._buildingId;
			duplicate._distance = this._distance;
		}

		protected void initializeDuplicate(PatternElementVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(PatternElementVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			return typeof(PatternElementVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
