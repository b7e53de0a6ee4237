/*
 * Defines the five lifecycle states of a quest as shared instances, each with a name, an ordinal
 * and a separate persistence id. The ordinals run 0 to 4 while the persistence ids are 0, 1, 2, 3
 * and 255, so the two lookups are not interchangeable for ERROR. Each lookup throws
 * ArgumentException when no state matches, and duplicate returns the instance itself.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;
using com.alvoria.anno.quest;
namespace com.alvoria.anno.quest
{
	public class QuestState : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly QuestState OPEN = new QuestState("OPEN", 0, 0);
		public static readonly QuestState RUNNING = new QuestState("RUNNING", 1, 1);
		public static readonly QuestState FINISHED = new QuestState("FINISHED", 2, 2);
		public static readonly QuestState FAILED = new QuestState("FAILED", 3, 3);
		public static readonly QuestState ERROR = new QuestState("ERROR", 4, 255);
		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;
		private QuestState(string name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}
		/// <summary>
		/// Example: byOrdinal(4) returns ERROR, but byOrdinal(255) throws.
		/// </summary>
		public static QuestState byOrdinal(int ordinal)
		{
			if (ordinal == OPEN.ordinal)
			{
				return OPEN;
			}
			if (ordinal == RUNNING.ordinal)
			{
				return RUNNING;
			}
			if (ordinal == FINISHED.ordinal)
			{
				return FINISHED;
			}
			if (ordinal == FAILED.ordinal)
			{
				return FAILED;
			}
			if (ordinal == ERROR.ordinal)
			{
				return ERROR;
			}
			throw new System.ArgumentException("No QuestState value found for ordinal " + ordinal);
		}
		public static QuestState byName(string name)
		{
			if (name.Equals(OPEN.name))
			{
				return OPEN;
			}
			if (name.Equals(RUNNING.name))
			{
				return RUNNING;
			}
			if (name.Equals(FINISHED.name))
			{
				return FINISHED;
			}
			if (name.Equals(FAILED.name))
			{
				return FAILED;
			}
			if (name.Equals(ERROR.name))
			{
				return ERROR;
			}
			throw new System.ArgumentException("No QuestState value found for name " + name);
		}
		/// <summary>
		/// Example: byPersistId(255) returns ERROR, while byPersistId(4) throws because no state
		/// has that id.
		/// </summary>
		public static QuestState byPersistId(int persistId)
		{
			if (persistId == OPEN.persistId)
			{
				return OPEN;
			}
			if (persistId == RUNNING.persistId)
			{
				return RUNNING;
			}
			if (persistId == FINISHED.persistId)
			{
				return FINISHED;
			}
			if (persistId == FAILED.persistId)
			{
				return FAILED;
			}
			if (persistId == ERROR.persistId)
			{
				return ERROR;
			}
			throw new System.ArgumentException("No QuestState value found for persistId " + persistId);
		}
		/// <summary>
		/// Must follow the constants because static initializers run in textual order; indices
		/// match ordinals, not persistence ids.
		/// </summary>
		private static flash.Vector<QuestState> sEnumValues = makeEnumValues();
		private static flash.Vector<QuestState> makeEnumValues()
		{
			flash.Vector<QuestState> v = new flash.Vector<QuestState>(5);
			v[0] = OPEN;
			v[1] = RUNNING;
			v[2] = FINISHED;
			v[3] = FAILED;
			v[4] = ERROR;
			return v;
		}
		public static flash.Vector<QuestState> values()
		{
			return sEnumValues;
		}
		public override string toString()
		{
			return name;
		}
		public string name
		{
			get {return _name; }
		}
		public int ordinal
		{
			get {return _ordinal; }
		}
		public int persistId
		{
			get {return __persistId; }
		}
		public System.Type serializationType()
		{
			return typeof (QuestState);
		}
		/// <summary>
		/// States are singletons, so duplicate and isDuplicated treat every instance as the
		/// original.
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
