/*
 * Adds no fields to ComponentVO: serialization, hashing and value copying all hand off to the base
 * class, so the stream layout is the base class's alone. Equals adds an exact runtime type check
 * after the base comparison. duplicate builds a PathStreetConnectionCacheVO, marks it as a copy
 * and lets the base class copy its values before the subclass hook runs.
 */
using System;

namespace com.alvoria.anno.pathfinding
{
	using FluorineFx.AMF3;
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;

	public abstract class BasePathStreetConnectionCacheVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		protected BasePathStreetConnectionCacheVO()
		{
		}

		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
		}

		public override string toString()
		{
			return "PathStreetConnectionCacheVO [super=" + base.toString() + ", ]";
		}

		public override bool equals(object obj)
		{
			return this.Equals(obj);
		}

		/// <summary>
		/// base.Equals runs first, and then the runtime types must match exactly. With no fields
		/// declared here, passing both checks means the objects are equal.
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

			if (!base.Equals(obj))
			{
				return false;
			}

			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			BasePathStreetConnectionCacheVO other = (BasePathStreetConnectionCacheVO)obj;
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
		/// This always creates a PathStreetConnectionCacheVO. base.duplicateValues copies the
		/// ComponentVO state first, and then duplicateSubclassValues lets subclasses add their own
		/// state.
		/// </summary>
		public override VODynamicType duplicate()
		{
			PathStreetConnectionCacheVO duplicate = (PathStreetConnectionCacheVO)InstantiationUtil.Instantiate(typeof(PathStreetConnectionCacheVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(PathStreetConnectionCacheVO duplicate)
		{
			base.duplicateValues(duplicate);
		}

		protected void initializeDuplicate(PathStreetConnectionCacheVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(PathStreetConnectionCacheVO duplicate)
		{
		}

		public override System.Type serializationType()
		{
			return typeof(PathStreetConnectionCacheVO);
		}

		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}
