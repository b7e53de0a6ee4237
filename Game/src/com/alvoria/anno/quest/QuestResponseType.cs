/*
 * Defines seven shared QuestResponseType instances, from INVALID through PAY_DELIVER_TRIGGER, each
 * holding only a name and an ordinal. Static lookups map an ordinal or a name back to the single
 * instance and throw ArgumentException when nothing matches. Because the constructor is private,
 * the static fields are the complete set and identity comparison distinguishes them. values()
 * returns all seven in ordinal order from a vector built once during static initialization.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class QuestResponseType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private QuestResponseType(string name, int ordinal)
		{
			this._name = name;
			this._ordinal = ordinal;
		}

		/// <summary>
		/// INVALID takes ordinal 0, so a zero ordinal resolves to INVALID rather than throwing.
		/// </summary>
		public static readonly QuestResponseType INVALID = new QuestResponseType("INVALID", 0);

		public static readonly QuestResponseType ACCEPT = new QuestResponseType("ACCEPT", 1);

		public static readonly QuestResponseType DECLINE = new QuestResponseType("DECLINE", 2);

		public static readonly QuestResponseType BUY = new QuestResponseType("BUY", 3);

		public static readonly QuestResponseType RETRY = new QuestResponseType("RETRY", 4);

		public static readonly QuestResponseType ACCEPT_REWARD = new QuestResponseType("ACCEPT_REWARD", 5);

		public static readonly QuestResponseType PAY_DELIVER_TRIGGER = new QuestResponseType("PAY_DELIVER_TRIGGER", 6);

		/// <summary>
		/// Must follow all seven instance fields; if it came earlier, makeEnumValues would run
		/// first and copy null references.
		/// </summary>
		private static readonly flash.Vector<QuestResponseType> sEnumValues = QuestResponseType.makeEnumValues();

		/// <summary>
		/// The values are checked in declaration order. For example, 5 returns ACCEPT_REWARD and 6
		/// returns PAY_DELIVER_TRIGGER, while 7 throws ArgumentException.
		/// </summary>
		public static QuestResponseType byOrdinal(int ordinal)
		{
			if (ordinal == QuestResponseType.INVALID.ordinal) 
			{
				return QuestResponseType.INVALID;
			}
			if (ordinal == QuestResponseType.ACCEPT.ordinal) 
			{
				return QuestResponseType.ACCEPT;
			}
			if (ordinal == QuestResponseType.DECLINE.ordinal) 
			{
				return QuestResponseType.DECLINE;
			}
			if (ordinal == QuestResponseType.BUY.ordinal) 
			{
				return QuestResponseType.BUY;
			}
			if (ordinal == QuestResponseType.RETRY.ordinal) 
			{
				return QuestResponseType.RETRY;
			}
			if (ordinal == QuestResponseType.ACCEPT_REWARD.ordinal) 
			{
				return QuestResponseType.ACCEPT_REWARD;
			}
			if (ordinal == QuestResponseType.PAY_DELIVER_TRIGGER.ordinal) 
			{
				return QuestResponseType.PAY_DELIVER_TRIGGER;
			}
			throw new ArgumentException("No QuestResponseType value found for ordinal " + ordinal);
		}

		/// <summary>
		/// The match is exact and case-sensitive: "BUY" returns BUY, "buy" throws, and null throws
		/// NullReferenceException.
		/// </summary>
		public static QuestResponseType byName(string name)
		{
			if (name.Equals(QuestResponseType.INVALID.name)) 
			{
				return QuestResponseType.INVALID;
			}
			if (name.Equals(QuestResponseType.ACCEPT.name)) 
			{
				return QuestResponseType.ACCEPT;
			}
			if (name.Equals(QuestResponseType.DECLINE.name)) 
			{
				return QuestResponseType.DECLINE;
			}
			if (name.Equals(QuestResponseType.BUY.name)) 
			{
				return QuestResponseType.BUY;
			}
			if (name.Equals(QuestResponseType.RETRY.name)) 
			{
				return QuestResponseType.RETRY;
			}
			if (name.Equals(QuestResponseType.ACCEPT_REWARD.name)) 
			{
				return QuestResponseType.ACCEPT_REWARD;
			}
			if (name.Equals(QuestResponseType.PAY_DELIVER_TRIGGER.name)) 
			{
				return QuestResponseType.PAY_DELIVER_TRIGGER;
			}
			throw new ArgumentException("No QuestResponseType value found for name " + name);
		}

		/// <summary>
		/// The vector is sized for seven entries and filled so that each index equals the value's
		/// ordinal, keeping values()[n] and byOrdinal(n) in agreement for 0 to 6.
		/// </summary>
		private static flash.Vector<QuestResponseType> makeEnumValues()
		{
			flash.Vector<QuestResponseType> a;
			a = new flash.Vector<QuestResponseType>(7);
			a[0] = QuestResponseType.INVALID;
			a[1] = QuestResponseType.ACCEPT;
			a[2] = QuestResponseType.DECLINE;
			a[3] = QuestResponseType.BUY;
			a[4] = QuestResponseType.RETRY;
			a[5] = QuestResponseType.ACCEPT_REWARD;
			a[6] = QuestResponseType.PAY_DELIVER_TRIGGER;
			return a;
		}

		/// <summary>
		/// Callers receive the shared vector and must not modify it.
		/// </summary>
		public static flash.Vector<QuestResponseType> values()
		{
			return QuestResponseType.sEnumValues;
		}

		/// <summary>
		/// Returns the name, which byName accepts back.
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

		public Type serializationType()
		{
			return typeof(QuestResponseType);
		}

		/// <summary>
		/// Returns this, because the values are immutable singletons; isDuplicated is false.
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
