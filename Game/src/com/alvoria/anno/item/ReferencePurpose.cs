/*
 * Models two fixed ReferencePurpose singletons, each with a name, an ordinal and a separate
 * persistId, and maps any of those keys back to its instance, throwing ArgumentException for
 * unknown keys. values() returns one vector filled once at class initialization, and duplicate()
 * returns the instance itself so identity holds.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.item
{
	public class ReferencePurpose : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		
		
		/// <summary>
		/// persistId runs one above the ordinal (QuestStartup 0/1, Upgrade 1/2), so the two keys
		/// are not interchangeable: 1 means Upgrade to byOrdinal but QuestStartup to byPersistId,
		/// and byPersistId(0) throws.
		/// </summary>
		private readonly int __persistId;
		
		private ReferencePurpose(string name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			
			this.__persistId = persistId;
			
		}
		
		public static readonly ReferencePurpose QuestStartup = new ReferencePurpose("QuestStartup", 0, 1);
		
		public static readonly ReferencePurpose Upgrade = new ReferencePurpose("Upgrade", 1, 2);
		

		
		/// <summary>
		/// Must stay after the two constants, since static initializers run in textual order and
		/// would otherwise see null fields.
		/// </summary>
		private static readonly flash.Vector<ReferencePurpose> sEnumValues = makeEnumValues();
		
		public static ReferencePurpose byOrdinal(int ordinal)
		{
			if (ordinal == QuestStartup.ordinal) return QuestStartup;
			if (ordinal == Upgrade.ordinal) return Upgrade;
			throw new System.ArgumentException("No ReferencePurpose value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Comparison is case-sensitive, so "upgrade" throws; a null name fails at the first Equals
		/// call with NullReferenceException rather than ArgumentException.
		/// </summary>
		public static ReferencePurpose byName(string name)
		{
			if (name.Equals(QuestStartup.name)) return QuestStartup;
			if (name.Equals(Upgrade.name)) return Upgrade;
			throw new System.ArgumentException("No ReferencePurpose value found for name " + name);
		}
		
		
		public static ReferencePurpose byPersistId(int persistId)
		{
			if (persistId == QuestStartup.persistId) return QuestStartup;
			if (persistId == Upgrade.persistId) return Upgrade;
			throw new System.ArgumentException("No ReferencePurpose value found for persistId " + persistId);
		}
		
		private static flash.Vector<ReferencePurpose> makeEnumValues()
		{
			flash.Vector<ReferencePurpose> result = new flash.Vector<ReferencePurpose>(2);
			result[0] = QuestStartup;
			result[1] = Upgrade;
			return result;
		}
		
		public static flash.Vector<ReferencePurpose> values()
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
			return typeof(ReferencePurpose);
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
