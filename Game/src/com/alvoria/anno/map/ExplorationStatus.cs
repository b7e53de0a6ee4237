/*
 * Models four exploration states as shared singleton objects, each with a name, an ordinal and a
 * persist id, used like an enum. The three lookup methods turn a stored name, ordinal or persist
 * id back into the same shared instance and throw ArgumentException for any unknown key.
 * duplicate() returns the instance itself, so comparing statuses by reference still works after
 * copying.
 */
#region

using System;

using com.alvoria.anno.serialization;

using flash;

using FluorineFx.AMF3;

#endregion

namespace com.alvoria.anno.map
{
	public class ExplorationStatus : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly ExplorationStatus NOT_DISCOVERED =
		                                new ExplorationStatus("NOT_DISCOVERED", 0, 0);

		public static readonly ExplorationStatus DISCOVERY_IN_PROGRESS =
		                                new ExplorationStatus("DISCOVERY_IN_PROGRESS", 1, 1);

		public static readonly ExplorationStatus COLLECT_REWARD =
		                                new ExplorationStatus("COLLECT_REWARD", 2, 2);

		public static readonly ExplorationStatus DISCOVERED =
		                                new ExplorationStatus("DISCOVERED", 3, 3);

		private readonly string _name;
		private readonly int _ordinal;

		/// <summary>
		/// Kept apart from the ordinal; byPersistId matches only this value, so a stored id
		/// resolves regardless of ordinal order.
		/// </summary>
		private readonly int __persistId;

		private ExplorationStatus(string name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}

		/// <summary>
		/// Must follow the four constants: static initializers run in text order, so makeEnumValues
		/// finds them already built. Placed above them, the vector would hold nulls.
		/// </summary>
		private static readonly flash.Vector<ExplorationStatus> sEnumValues = makeEnumValues();

		public static ExplorationStatus byOrdinal(int ordinal)
		{
			if (ordinal == NOT_DISCOVERED.ordinal)
				return NOT_DISCOVERED;
			else if (ordinal == DISCOVERY_IN_PROGRESS.ordinal)
				return DISCOVERY_IN_PROGRESS;
			else if (ordinal == COLLECT_REWARD.ordinal)
				return COLLECT_REWARD;
			else if (ordinal == DISCOVERED.ordinal)
				return DISCOVERED;
			else
				throw new ArgumentException("No ExplorationStatus value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Uses string.Equals, so matching is exact and case-sensitive; for example, "discovered"
		/// throws. A null name throws NullReferenceException before any comparison is made.
		/// </summary>
		public static ExplorationStatus byName(string name)
		{
			if (name.Equals(NOT_DISCOVERED.name))
				return NOT_DISCOVERED;
			else if (name.Equals(DISCOVERY_IN_PROGRESS.name))
				return DISCOVERY_IN_PROGRESS;
			else if (name.Equals(COLLECT_REWARD.name))
				return COLLECT_REWARD;
			else if (name.Equals(DISCOVERED.name))
				return DISCOVERED;
			else
				throw new ArgumentException("No ExplorationStatus value found for name " + name);
		}

		public static ExplorationStatus byPersistId(int persistId)
		{
			if (persistId == NOT_DISCOVERED.persistId)
				return NOT_DISCOVERED;
			else if (persistId == DISCOVERY_IN_PROGRESS.persistId)
				return DISCOVERY_IN_PROGRESS;
			else if (persistId == COLLECT_REWARD.persistId)
				return COLLECT_REWARD;
			else if (persistId == DISCOVERED.persistId)
				return DISCOVERED;
			else
				throw new ArgumentException("No ExplorationStatus value found for persistId " + persistId);
		}

		private static flash.Vector<ExplorationStatus> makeEnumValues()
		{
			var values = new flash.Vector<ExplorationStatus>(4);
			values[0] = NOT_DISCOVERED;
			values[1] = DISCOVERY_IN_PROGRESS;
			values[2] = COLLECT_REWARD;
			values[3] = DISCOVERED;
			return values;
		}

		/// <summary>
		/// Returns the same vector on every call, in ordinal order. It is not copied, so writing
		/// into it changes what every caller sees.
		/// </summary>
		public static flash.Vector<ExplorationStatus> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		public string name
		{
			get { return _name; }
		}

		public int ordinal
		{
			get { return _ordinal; }
		}

		public int persistId
		{
			get { return __persistId; }
		}

		#region IExternalizable Members

		public Type serializationType()
		{
			return typeof (ExplorationStatus);
		}

		#endregion

		#region Duplicable Members

		/// <summary>
		/// Returns this rather than a copy, so each status stays one shared instance; isDuplicated
		/// reports false to match.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}

		public bool isDuplicated()
		{
			return false;
		}

		#endregion

		#region VODynamicType Members

		/// <summary>
		/// Writes and reads nothing, since all state is readonly and set at construction.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}

		#endregion
	}
}
