/*
 * Models the three states a sector moves through as shared singleton objects with a name, ordinal
 * and persist id, used like an enum. byName, byOrdinal and byPersistId map a stored key back to
 * the same instance and throw ArgumentException for anything else; for example, byOrdinal(3)
 * throws. duplicate() hands back the instance itself, so reference comparison against the
 * constants keeps working.
 */
#region

using System;
using com.alvoria.anno.serialization;
using flash;
using FluorineFx.AMF3;

#endregion

namespace com.alvoria.anno.map
{
	public class SectorStatus : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly SectorStatus NOT_DISCOVERED =
		                                new SectorStatus("NOT_DISCOVERED", 0, 0);

		public static readonly SectorStatus DISCOVERY_IN_PROGRESS =
		                                new SectorStatus("DISCOVERY_IN_PROGRESS", 1, 1);

		public static readonly SectorStatus DISCOVERED =
		                                new SectorStatus("DISCOVERED", 2, 2);

		private readonly string _name;
		private readonly int _ordinal;

		private readonly int __persistId;

		private SectorStatus(string name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}

		/// <summary>
		/// Must follow the three constants: static fields initialize in text order, and
		/// makeEnumValues reads them.
		/// </summary>
		private static readonly flash.Vector<SectorStatus> sEnumValues = makeEnumValues();

		public static SectorStatus byOrdinal(int ordinal)
		{
			if (ordinal == NOT_DISCOVERED.ordinal)
				return NOT_DISCOVERED;
			else if (ordinal == DISCOVERY_IN_PROGRESS.ordinal)
				return DISCOVERY_IN_PROGRESS;
			else if (ordinal == DISCOVERED.ordinal)
				return DISCOVERED;
			else
				throw new ArgumentException("No SectorStatus value found for ordinal " + ordinal);
		}

		public static SectorStatus byName(string name)
		{
			if (name.Equals(NOT_DISCOVERED.name))
				return NOT_DISCOVERED;
			else if (name.Equals(DISCOVERY_IN_PROGRESS.name))
				return DISCOVERY_IN_PROGRESS;
			else if (name.Equals(DISCOVERED.name))
				return DISCOVERED;
			else
				throw new ArgumentException("No SectorStatus value found for name " + name);
		}

		/// <summary>
		/// Matches on persistId alone. Here it equals the ordinal for every value, but the two
		/// lookups do not depend on each other.
		/// </summary>
		public static SectorStatus byPersistId(int persistId)
		{
			if (persistId == NOT_DISCOVERED.persistId)
				return NOT_DISCOVERED;
			else if (persistId == DISCOVERY_IN_PROGRESS.persistId)
				return DISCOVERY_IN_PROGRESS;
			else if (persistId == DISCOVERED.persistId)
				return DISCOVERED;
			else
				throw new ArgumentException("No SectorStatus value found for persistId " + persistId);
		}

		private static flash.Vector<SectorStatus> makeEnumValues()
		{
			var values = new flash.Vector<SectorStatus>(3);
			values[0] = NOT_DISCOVERED;
			values[1] = DISCOVERY_IN_PROGRESS;
			values[2] = DISCOVERED;
			return values;
		}

		/// <summary>
		/// A shared, uncopied vector indexed by ordinal: values()[2] is DISCOVERED.
		/// </summary>
		public static flash.Vector<SectorStatus> values()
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
			return typeof (SectorStatus);
		}

		#endregion

		#region Duplicable Members

		public VODynamicType duplicate()
		{
			return this;
		}

		/// <summary>
		/// Always false, since duplicate() never creates a new object.
		/// </summary>
		public bool isDuplicated()
		{
			return false;
		}

		#endregion

		#region VODynamicType Members

		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}

		#endregion
	}
}
