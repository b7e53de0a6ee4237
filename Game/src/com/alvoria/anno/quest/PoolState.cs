/*
 * Defines four shared PoolState instances, each carrying a constant name, an ordinal and a
 * persistId. Static lookups map any of these three keys back to the instance. Only the private
 * constructor creates instances, so the four static fields are the whole set and can be compared
 * by reference. Every lookup checks the values in declaration order and throws ArgumentException
 * when nothing matches. values() returns a vector of all four in ordinal order, built once during
 * static initialization.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class PoolState : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		/// <summary>
		/// Read only by byPersistId. Each persistId currently equals its ordinal, but the two
		/// lookups read different fields, so changing one number does not change the other lookup.
		/// </summary>
		private readonly int __persistId;

		private PoolState(string name, int ordinal, int persistId)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__persistId = persistId;
		}

		public static readonly PoolState PRETRIGGER = new PoolState("PRETRIGGER", 0, 0);

		public static readonly PoolState RUNNING = new PoolState("RUNNING", 1, 1);

		public static readonly PoolState FINISHED = new PoolState("FINISHED", 2, 2);

		public static readonly PoolState DELETE_POOL = new PoolState("DELETE_POOL", 3, 3);

		/// <summary>
		/// Placed after the four instance fields so that static initialization has already created
		/// them when makeEnumValues runs; moving it up would store nulls.
		/// </summary>
		private static readonly flash.Vector<PoolState> sEnumValues = PoolState.makeEnumValues();

		public static PoolState byOrdinal(int ordinal)
		{
			if (ordinal == PoolState.PRETRIGGER.ordinal) 
			{
				return PoolState.PRETRIGGER;
			}
			if (ordinal == PoolState.RUNNING.ordinal) 
			{
				return PoolState.RUNNING;
			}
			if (ordinal == PoolState.FINISHED.ordinal) 
			{
				return PoolState.FINISHED;
			}
			if (ordinal == PoolState.DELETE_POOL.ordinal) 
			{
				return PoolState.DELETE_POOL;
			}
			throw new ArgumentException("No PoolState value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Matches the upper-case name case-sensitively: "RUNNING" returns RUNNING and "running"
		/// throws. A null argument throws NullReferenceException.
		/// </summary>
		public static PoolState byName(string name)
		{
			if (name.Equals(PoolState.PRETRIGGER.name)) 
			{
				return PoolState.PRETRIGGER;
			}
			if (name.Equals(PoolState.RUNNING.name)) 
			{
				return PoolState.RUNNING;
			}
			if (name.Equals(PoolState.FINISHED.name)) 
			{
				return PoolState.FINISHED;
			}
			if (name.Equals(PoolState.DELETE_POOL.name)) 
			{
				return PoolState.DELETE_POOL;
			}
			throw new ArgumentException("No PoolState value found for name " + name);
		}

		/// <summary>
		/// Example: 3 returns DELETE_POOL, while 4 or -1 falls through every test and throws.
		/// </summary>
		public static PoolState byPersistId(int persistId)
		{
			if (persistId == PoolState.PRETRIGGER.persistId) 
			{
				return PoolState.PRETRIGGER;
			}
			if (persistId == PoolState.RUNNING.persistId) 
			{
				return PoolState.RUNNING;
			}
			if (persistId == PoolState.FINISHED.persistId) 
			{
				return PoolState.FINISHED;
			}
			if (persistId == PoolState.DELETE_POOL.persistId) 
			{
				return PoolState.DELETE_POOL;
			}
			throw new ArgumentException("No PoolState value found for persistId " + persistId);
		}

		private static flash.Vector<PoolState> makeEnumValues()
		{
			flash.Vector<PoolState> a;
			// The index written for each entry equals that value's ordinal, so values()[n] and
			// byOrdinal(n) agree for 0 to 3.
			a = new flash.Vector<PoolState>(4);
			a[0] = PoolState.PRETRIGGER;
			a[1] = PoolState.RUNNING;
			a[2] = PoolState.FINISHED;
			a[3] = PoolState.DELETE_POOL;
			return a;
		}

		/// <summary>
		/// Returns the shared vector itself, not a copy, so callers must not write into it.
		/// </summary>
		public static flash.Vector<PoolState> values()
		{
			return PoolState.sEnumValues;
		}

		public override string toString()
		{
			return this.name;
		}

		public string name
		{
			get
			{
				return this._name;
			}
		}

		public int ordinal
		{
			get
			{
				return this._ordinal;
			}
		}

		public int persistId
		{
			get
			{
				return this.__persistId;
			}
		}

		public Type serializationType()
		{
			return typeof(PoolState);
		}

		/// <summary>
		/// Returns this instead of a copy, since instances hold only readonly fields and are meant
		/// to be shared.
		/// </summary>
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
	}
}
