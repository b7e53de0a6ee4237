/*
 * Defines five fixed production states as singleton instances in the manner of an enum. Each one
 * carries a name, an ordinal equal to its index in values(), and a separate persist id (1, 2, 3,
 * 100, 101). Lookups by ordinal, name or persist id compare against the five in declaration order
 * and throw ArgumentException when nothing matches. The constructor is private, so the five static
 * fields are the only instances: identity is enough for equality, and duplicate() returns the
 * instance itself.
 */
using System;
using flash;
using String = System.String;
using FluorineFx.AMF3;


namespace com.alvoria.anno.production
{
	public class ProductionState : flash.Object, IExternalizable, Duplicable, VODynamicType, System.IEquatable<ProductionState>
	{
		private readonly String _name;
		private readonly int _ordinal;
		private readonly int __persistId;
		private ProductionState(String name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}
		/// <summary>
		/// Uses the class's reference ==, which has no operator overload here; this works because
		/// each state exists once, and a null argument simply yields false.
		/// </summary>
		public bool Equals(ProductionState other)
		{
			return other == this;
		}
		public static readonly ProductionState UNUSED = new ProductionState("UNUSED", 0, 1);
		
		public static readonly ProductionState ACTIVE = new ProductionState("ACTIVE", 1, 2);
		
		public static readonly ProductionState WAITING = new ProductionState("WAITING", 2, 3);
		
		public static readonly ProductionState STOPPED_ACTIVE = new ProductionState("STOPPED_ACTIVE", 3, 100);
		
		public static readonly ProductionState STOPPED_WAITING = new ProductionState("STOPPED_WAITING", 4, 101);
		
		public static ProductionState byOrdinal(int ordinal)
		{
			if(ordinal == UNUSED.ordinal) return UNUSED;
			if(ordinal == ACTIVE.ordinal) return ACTIVE;
			if(ordinal == WAITING.ordinal) return WAITING;
			if(ordinal == STOPPED_ACTIVE.ordinal) return STOPPED_ACTIVE;
			if(ordinal == STOPPED_WAITING.ordinal) return STOPPED_WAITING;
			throw new System.ArgumentException("No ProductionState value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Matching is exact and case-sensitive via String.Equals; a null name throws
		/// NullReferenceException before any comparison, not ArgumentException.
		/// </summary>
		public static ProductionState byName(String name)
		{
			if(name.Equals(UNUSED.name)) return UNUSED;
			if(name.Equals(ACTIVE.name)) return ACTIVE;
			if(name.Equals(WAITING.name)) return WAITING;
			if(name.Equals(STOPPED_ACTIVE.name)) return STOPPED_ACTIVE;
			if(name.Equals(STOPPED_WAITING.name)) return STOPPED_WAITING;
			throw new System.ArgumentException("No ProductionState value found for name " + name);
		}
		
		
		/// <summary>
		/// Persist ids are not contiguous, since STOPPED_ACTIVE is 100, so byPersistId(4) throws
		/// even though ordinal 4 exists.
		/// </summary>
		public static ProductionState byPersistId(int persistId)
		{
			if(persistId == UNUSED.persistId) return UNUSED;
			if(persistId == ACTIVE.persistId) return ACTIVE;
			if(persistId == WAITING.persistId) return WAITING;
			if(persistId == STOPPED_ACTIVE.persistId) return STOPPED_ACTIVE;
			if(persistId == STOPPED_WAITING.persistId) return STOPPED_WAITING;
			throw new System.ArgumentException("No ProductionState value found for persistId " + persistId);
		}
		
		private static Vector<ProductionState> makeEnumValues()
		{
			Vector<ProductionState> result = new Vector<ProductionState>(5);
			result[0] = UNUSED;
			result[1] = ACTIVE;
			result[2] = WAITING;
			result[3] = STOPPED_ACTIVE;
			result[4] = STOPPED_WAITING;
			return result;
		}
		/// <summary>
		/// Static initializers run in textual order, so this must stay below the five state fields;
		/// placed above them, makeEnumValues would store five nulls.
		/// </summary>
		private static readonly Vector<ProductionState> sEnumValues = makeEnumValues();
		
		public static Vector<ProductionState> values()
		{
			return sEnumValues;
		}
		
		public override String toString()
		{
			return name;
		}
		
		
		public String name
		{
			get
			{
				return _name;
			}
		}
		
		
		
		public int ordinal
		{
			get
			{
				return _ordinal;
			}
		}
		
		
		
		public int persistId
		{
			get
			{
				return __persistId;
			}
		}
		
		
		
		public System.Type serializationType()
		{
			return typeof(ProductionState);
		}
		
		public VODynamicType duplicate()
		{
			return this;
		}

		public bool isDuplicated()
		{
			return false;
		}

		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
	} // end of class

}

 // end of namespace
