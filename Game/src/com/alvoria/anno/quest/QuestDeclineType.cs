/*
 * Defines four shared QuestDeclineType instances, NEXT, DELAY, POOL_STOP and POOL_RESTART. Each
 * combines an upper-case name, an ordinal and a lower-case XML text. Static lookups by ordinal,
 * name or XML text return the matching instance and throw ArgumentException otherwise. Only the
 * private constructor creates instances, so reference comparison distinguishes them. values()
 * returns one vector built during static initialization.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class QuestDeclineType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private readonly string __xMLName;

		private QuestDeclineType(string name, int ordinal, string XMLName)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
		}

		public static readonly QuestDeclineType NEXT = new QuestDeclineType("NEXT", 0, "next");

		public static readonly QuestDeclineType DELAY = new QuestDeclineType("DELAY", 1, "delay");

		public static readonly QuestDeclineType POOL_STOP = new QuestDeclineType("POOL_STOP", 2, "pool_stop");

		public static readonly QuestDeclineType POOL_RESTART = new QuestDeclineType("POOL_RESTART", 3, "pool_restart");

		/// <summary>
		/// Static initializers run top to bottom, so this has to stay after the four instance
		/// fields or the vector would hold nulls.
		/// </summary>
		private static readonly flash.Vector<QuestDeclineType> sEnumValues = QuestDeclineType.makeEnumValues();

		/// <summary>
		/// Accepts only 0 to 3; for example, 2 returns POOL_STOP and 4 throws.
		/// </summary>
		public static QuestDeclineType byOrdinal(int ordinal)
		{
			if (ordinal == QuestDeclineType.NEXT.ordinal) 
			{
				return QuestDeclineType.NEXT;
			}
			if (ordinal == QuestDeclineType.DELAY.ordinal) 
			{
				return QuestDeclineType.DELAY;
			}
			if (ordinal == QuestDeclineType.POOL_STOP.ordinal) 
			{
				return QuestDeclineType.POOL_STOP;
			}
			if (ordinal == QuestDeclineType.POOL_RESTART.ordinal) 
			{
				return QuestDeclineType.POOL_RESTART;
			}
			throw new ArgumentException("No QuestDeclineType value found for ordinal " + ordinal);
		}

		public static QuestDeclineType byName(string name)
		{
			if (name.Equals(QuestDeclineType.NEXT.name)) 
			{
				return QuestDeclineType.NEXT;
			}
			if (name.Equals(QuestDeclineType.DELAY.name)) 
			{
				return QuestDeclineType.DELAY;
			}
			if (name.Equals(QuestDeclineType.POOL_STOP.name)) 
			{
				return QuestDeclineType.POOL_STOP;
			}
			if (name.Equals(QuestDeclineType.POOL_RESTART.name)) 
			{
				return QuestDeclineType.POOL_RESTART;
			}
			throw new ArgumentException("No QuestDeclineType value found for name " + name);
		}

		/// <summary>
		/// Example: "pool_restart" returns POOL_RESTART and "delay" returns DELAY, but
		/// "POOL_RESTART" throws because only the lower-case XML text is compared.
		/// </summary>
		public static QuestDeclineType byXMLName(string XMLName)
		{
			if (XMLName.Equals(QuestDeclineType.NEXT.XMLName)) 
			{
				return QuestDeclineType.NEXT;
			}
			if (XMLName.Equals(QuestDeclineType.DELAY.XMLName)) 
			{
				return QuestDeclineType.DELAY;
			}
			if (XMLName.Equals(QuestDeclineType.POOL_STOP.XMLName)) 
			{
				return QuestDeclineType.POOL_STOP;
			}
			if (XMLName.Equals(QuestDeclineType.POOL_RESTART.XMLName)) 
			{
				return QuestDeclineType.POOL_RESTART;
			}
			throw new ArgumentException("No QuestDeclineType value found for XMLName " + XMLName);
		}

		private static flash.Vector<QuestDeclineType> makeEnumValues()
		{
			flash.Vector<QuestDeclineType> a;
			// Each value is written at the index equal to its ordinal, so values()[n] and
			// byOrdinal(n) return the same instance.
			a = new flash.Vector<QuestDeclineType>(4);
			a[0] = QuestDeclineType.NEXT;
			a[1] = QuestDeclineType.DELAY;
			a[2] = QuestDeclineType.POOL_STOP;
			a[3] = QuestDeclineType.POOL_RESTART;
			return a;
		}

		/// <summary>
		/// Hands out the shared vector itself; writing into it would change the result for every
		/// caller.
		/// </summary>
		public static flash.Vector<QuestDeclineType> values()
		{
			return QuestDeclineType.sEnumValues;
		}

		/// <summary>
		/// Yields the upper-case name, which byName accepts but byXMLName rejects.
		/// </summary>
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
			return typeof(QuestDeclineType);
		}

		/// <summary>
		/// Returns the same immutable instance instead of a copy, consistent with isDuplicated
		/// returning false.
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
