/*
 * Defines four shared QuestFailType instances, SKIP, REPEAT, POOL_STOP and POOL_RESTART. Each
 * holds a name, an ordinal and the text used for it in XML, and static lookups map each key back
 * to its instance. The private constructor keeps the set closed, so values are compared by
 * reference. Failed lookups throw ArgumentException.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class QuestFailType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private readonly string __xMLName;

		private QuestFailType(string name, int ordinal, string XMLName)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
		}

		/// <summary>
		/// The XML text "ignore" differs from the name "SKIP", so only byXMLName("ignore") and
		/// byName("SKIP") find this value.
		/// </summary>
		public static readonly QuestFailType SKIP = new QuestFailType("SKIP", 0, "ignore");

		public static readonly QuestFailType REPEAT = new QuestFailType("REPEAT", 1, "repeat");

		public static readonly QuestFailType POOL_STOP = new QuestFailType("POOL_STOP", 2, "pool_stop");

		public static readonly QuestFailType POOL_RESTART = new QuestFailType("POOL_RESTART", 3, "pool_restart");

		/// <summary>
		/// Declared after the four instance fields so they are already assigned when makeEnumValues
		/// reads them during static initialization.
		/// </summary>
		private static readonly flash.Vector<QuestFailType> sEnumValues = QuestFailType.makeEnumValues();

		public static QuestFailType byOrdinal(int ordinal)
		{
			if (ordinal == QuestFailType.SKIP.ordinal) 
			{
				return QuestFailType.SKIP;
			}
			if (ordinal == QuestFailType.REPEAT.ordinal) 
			{
				return QuestFailType.REPEAT;
			}
			if (ordinal == QuestFailType.POOL_STOP.ordinal) 
			{
				return QuestFailType.POOL_STOP;
			}
			if (ordinal == QuestFailType.POOL_RESTART.ordinal) 
			{
				return QuestFailType.POOL_RESTART;
			}
			throw new ArgumentException("No QuestFailType value found for ordinal " + ordinal);
		}

		/// <summary>
		/// This is a case-sensitive match on the upper-case names. A null argument throws
		/// NullReferenceException before any comparison.
		/// </summary>
		public static QuestFailType byName(string name)
		{
			if (name.Equals(QuestFailType.SKIP.name)) 
			{
				return QuestFailType.SKIP;
			}
			if (name.Equals(QuestFailType.REPEAT.name)) 
			{
				return QuestFailType.REPEAT;
			}
			if (name.Equals(QuestFailType.POOL_STOP.name)) 
			{
				return QuestFailType.POOL_STOP;
			}
			if (name.Equals(QuestFailType.POOL_RESTART.name)) 
			{
				return QuestFailType.POOL_RESTART;
			}
			throw new ArgumentException("No QuestFailType value found for name " + name);
		}

		/// <summary>
		/// Example: "ignore" returns SKIP and "repeat" returns REPEAT, while "skip" throws because
		/// no value has that XML text.
		/// </summary>
		public static QuestFailType byXMLName(string XMLName)
		{
			if (XMLName.Equals(QuestFailType.SKIP.XMLName)) 
			{
				return QuestFailType.SKIP;
			}
			if (XMLName.Equals(QuestFailType.REPEAT.XMLName)) 
			{
				return QuestFailType.REPEAT;
			}
			if (XMLName.Equals(QuestFailType.POOL_STOP.XMLName)) 
			{
				return QuestFailType.POOL_STOP;
			}
			if (XMLName.Equals(QuestFailType.POOL_RESTART.XMLName)) 
			{
				return QuestFailType.POOL_RESTART;
			}
			throw new ArgumentException("No QuestFailType value found for XMLName " + XMLName);
		}

		private static flash.Vector<QuestFailType> makeEnumValues()
		{
			flash.Vector<QuestFailType> a;
			// The vector is sized for exactly four entries, written in ordinal order from 0 to 3.
			a = new flash.Vector<QuestFailType>(4);
			a[0] = QuestFailType.SKIP;
			a[1] = QuestFailType.REPEAT;
			a[2] = QuestFailType.POOL_STOP;
			a[3] = QuestFailType.POOL_RESTART;
			return a;
		}

		/// <summary>
		/// Returns the shared vector, not a copy.
		/// </summary>
		public static flash.Vector<QuestFailType> values()
		{
			return QuestFailType.sEnumValues;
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

		public string XMLName
		{
			get
			{
				return this.__xMLName;
			}
		}

		public Type serializationType()
		{
			return typeof(QuestFailType);
		}

		/// <summary>
		/// Each value is a single shared instance, so duplicate hands back this and isDuplicated is
		/// false.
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
