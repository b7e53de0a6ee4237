using System;

using FluorineFx.AMF3;

namespace com.alvoria.anno.task
{
	/// <summary>
	/// An enumeration written as a class. It has exactly three instances, each with a name, an
	/// ordinal and a persistent id, and the instances are compared by reference.
	/// </summary>
	public class ExploreState : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private readonly int __persistId;

		/**
		 * Constructor. Enumeration Values must not be created outside this class body.
		 */
		private ExploreState(string name, int ordinal, int persistId)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__persistId = persistId;
		}

		/// <summary>
		/// Ordinal and persistId currently coincide (0, 1, 2), but the lookups treat them as
		/// separate keys. A new value needs a unique value for each.
		/// </summary>
		public static readonly ExploreState INIT = new ExploreState("INIT", 0, 0);

		public static readonly ExploreState EXPLORING = new ExploreState("EXPLORING", 1, 1);

		public static readonly ExploreState DONE = new ExploreState("DONE", 2, 2);

		/**
		 * Cache of all ExploreState values for faster use at runtime.
		 */
		private static readonly flash.Vector<ExploreState> sEnumValues = makeEnumValues();

		/// <summary>
		/// An unknown ordinal throws instead of returning null.
		/// </summary>
		public static ExploreState byOrdinal(int ordinal)
		{
			if (INIT.ordinal == ordinal)
			{
				return INIT;
			}
			if (EXPLORING.ordinal == ordinal)
			{
				return EXPLORING;
			}
			if (DONE.ordinal == ordinal)
			{
				return DONE;
			}
			throw new ArgumentException("No ExploreState value found for ordinal " + ordinal);
		}

		/// <summary>
		/// A null name throws NullReferenceException at the first comparison. An unknown name
		/// throws ArgumentException.
		/// </summary>
		public static ExploreState byName(string name)
		{
			if (name.Equals(INIT.name))
			{
				return INIT;
			}
			if (name.Equals(EXPLORING.name))
			{
				return EXPLORING;
			}
			if (name.Equals(DONE.name))
			{
				return DONE;
			}
			throw new ArgumentException("No ExploreState value found for name " + name);
		}

		public static ExploreState byPersistId(int persistId)
		{
			if (persistId == INIT.persistId)
			{
				return INIT;
			}
			if (persistId == EXPLORING.persistId)
			{
				return EXPLORING;
			}
			if (persistId == DONE.persistId)
			{
				return DONE;
			}
			throw new ArgumentException("No ExploreState value found for persistId " + persistId);
		}

		private static flash.Vector<ExploreState> makeEnumValues()
		{
			// The capacity of 3 and the indices must be kept in step with the set of values.
			flash.Vector<ExploreState> values = new flash.Vector<ExploreState>(3);
			values[0] = INIT;
			values[1] = EXPLORING;
			values[2] = DONE;
			return values;
		}

		/**
		 * Returns a Vector with all ExploreState values.
		 */
		public static flash.Vector<ExploreState> values()
		{
			// Returns the shared cached vector, so a caller that modifies it changes the result
			// for everyone.
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		/**
		 * Returns the name of this enumeration value.
		 */
		public string name
		{
			get
			{
				return _name;
			}
		}

		/**
		 * Returns the ordinal value of this enumeration value.
		 */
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

		/**
		 * The serialization handle to use when serializing values as dynamic objects.
		 */
		public Type serializationType()
		{
			return typeof(ExploreState);
		}

		/**
		 * Enumeration values are not copied; returns this.
		 */
		public VODynamicType duplicate()
		{
			return this;
		}

		/**
		 * Always false for enumeration values.
		 */
		public bool isDuplicated()
		{
			return false;
		}

		/// <summary>
		/// Serialization writes and reads nothing for this type, so the value itself is not carried
		/// by these methods.
		/// </summary>
		public void writeExternal(IDataOutput output) {}

		public void readExternal(IDataInput input) {}
	}
}
