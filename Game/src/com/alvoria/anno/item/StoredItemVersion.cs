/*
 * Enumerates four stored-item format versions as singletons ordered from OLD_ITEM_FORMAT to
 * CURRENT, each with a name, ordinal and persistId, plus lookups by each key that throw
 * ArgumentException when nothing matches. The vector from values() is built once during static
 * initialization in ordinal order, and duplicate() returns the instance itself so references
 * remain comparable by identity.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.item
{
	public class StoredItemVersion : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		
		
		/// <summary>
		/// persistIds run 1 to 4, one above the ordinals 0 to 3; a stored value of 4 resolves
		/// through byPersistId to CURRENT, while byOrdinal(4) throws.
		/// </summary>
		private readonly int __persistId;
		
		private StoredItemVersion(string name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			
			this.__persistId = persistId;
			
		}
		
		public static readonly StoredItemVersion OLD_ITEM_FORMAT = new StoredItemVersion("OLD_ITEM_FORMAT", 0, 1);
		
		public static readonly StoredItemVersion OLD_ITEM_DESCRIPTION_FORMAT = new StoredItemVersion("OLD_ITEM_DESCRIPTION_FORMAT", 1, 2);
		
		public static readonly StoredItemVersion BEFORE_ITEM_DEFINITION_ID_CONVERT = new StoredItemVersion("BEFORE_ITEM_DEFINITION_ID_CONVERT", 2, 3);
		
		/// <summary>
		/// CURRENT holds the highest ordinal and persistId of the four, so it sits in the last slot
		/// of values().
		/// </summary>
		public static readonly StoredItemVersion CURRENT = new StoredItemVersion("CURRENT", 3, 4);
		

		
		/// <summary>
		/// Declared after the constants so that, with initializers running in textual order,
		/// makeEnumValues sees all four built instances.
		/// </summary>
		private static readonly flash.Vector<StoredItemVersion> sEnumValues = makeEnumValues();
		
		public static StoredItemVersion byOrdinal(int ordinal)
		{
			if (ordinal == OLD_ITEM_FORMAT.ordinal) return OLD_ITEM_FORMAT;
			if (ordinal == OLD_ITEM_DESCRIPTION_FORMAT.ordinal) return OLD_ITEM_DESCRIPTION_FORMAT;
			if (ordinal == BEFORE_ITEM_DEFINITION_ID_CONVERT.ordinal) return BEFORE_ITEM_DEFINITION_ID_CONVERT;
			if (ordinal == CURRENT.ordinal) return CURRENT;
			throw new System.ArgumentException("No StoredItemVersion value found for ordinal " + ordinal);
		}
		
		public static StoredItemVersion byName(string name)
		{
			if (name.Equals(OLD_ITEM_FORMAT.name)) return OLD_ITEM_FORMAT;
			if (name.Equals(OLD_ITEM_DESCRIPTION_FORMAT.name)) return OLD_ITEM_DESCRIPTION_FORMAT;
			if (name.Equals(BEFORE_ITEM_DEFINITION_ID_CONVERT.name)) return BEFORE_ITEM_DEFINITION_ID_CONVERT;
			if (name.Equals(CURRENT.name)) return CURRENT;
			throw new System.ArgumentException("No StoredItemVersion value found for name " + name);
		}
		
		
		/// <summary>
		/// Scans the four constants in order; 0 or any value above 4 throws ArgumentException
		/// naming the rejected id.
		/// </summary>
		public static StoredItemVersion byPersistId(int persistId)
		{
			if (persistId == OLD_ITEM_FORMAT.persistId) return OLD_ITEM_FORMAT;
			if (persistId == OLD_ITEM_DESCRIPTION_FORMAT.persistId) return OLD_ITEM_DESCRIPTION_FORMAT;
			if (persistId == BEFORE_ITEM_DEFINITION_ID_CONVERT.persistId) return BEFORE_ITEM_DEFINITION_ID_CONVERT;
			if (persistId == CURRENT.persistId) return CURRENT;
			throw new System.ArgumentException("No StoredItemVersion value found for persistId " + persistId);
		}
		
		private static flash.Vector<StoredItemVersion> makeEnumValues()
		{
			// The size 4 matches the constant count and each index equals the ordinal, so
			// values()[ordinal] gives the same instance as byOrdinal.
			flash.Vector<StoredItemVersion> result = new flash.Vector<StoredItemVersion>(4);
			result[0] = OLD_ITEM_FORMAT;
			result[1] = OLD_ITEM_DESCRIPTION_FORMAT;
			result[2] = BEFORE_ITEM_DEFINITION_ID_CONVERT;
			result[3] = CURRENT;
			return result;
		}
		
		public static flash.Vector<StoredItemVersion> values()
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
		
		
		public Type serializationType()
		{
			return typeof(StoredItemVersion);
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
	}
}
