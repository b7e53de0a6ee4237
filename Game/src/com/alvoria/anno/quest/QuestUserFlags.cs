/*
 * Defines two shared QuestUserFlags instances, read and active, each with a name, an ordinal and a
 * one-bit mask. Static lookups map an ordinal, a name or an exact mask back to the instance and
 * throw ArgumentException otherwise. The private constructor makes these two fields the complete
 * set.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class QuestUserFlags : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		/// <summary>
		/// Each value owns a separate bit (read 1, active 2), so both can be combined into one int
		/// with bitwise OR.
		/// </summary>
		private readonly int __bitmask;

		private QuestUserFlags(string name, int ordinal, int bitmask)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__bitmask = bitmask;
		}

		public static readonly QuestUserFlags read = new QuestUserFlags("read", 0, 1);

		public static readonly QuestUserFlags active = new QuestUserFlags("active", 1, 2);

		/// <summary>
		/// Initialized after read and active so the vector does not capture nulls.
		/// </summary>
		private static readonly flash.Vector<QuestUserFlags> sEnumValues = QuestUserFlags.makeEnumValues();

		public static QuestUserFlags byOrdinal(int ordinal)
		{
			if (ordinal == QuestUserFlags.read.ordinal) 
			{
				return QuestUserFlags.read;
			}
			if (ordinal == QuestUserFlags.active.ordinal) 
			{
				return QuestUserFlags.active;
			}
			throw new ArgumentException("No QuestUserFlags value found for ordinal " + ordinal);
		}

		public static QuestUserFlags byName(string name)
		{
			if (name.Equals(QuestUserFlags.read.name)) 
			{
				return QuestUserFlags.read;
			}
			if (name.Equals(QuestUserFlags.active.name)) 
			{
				return QuestUserFlags.active;
			}
			throw new ArgumentException("No QuestUserFlags value found for name " + name);
		}

		/// <summary>
		/// Matches one exact mask only: 1 returns read and 2 returns active. A combined 3 or an
		/// empty 0 throws, so a stored set of flags cannot be resolved here in a single call.
		/// </summary>
		public static QuestUserFlags byBitmask(int bitmask)
		{
			if (bitmask == QuestUserFlags.read.bitmask) 
			{
				return QuestUserFlags.read;
			}
			if (bitmask == QuestUserFlags.active.bitmask) 
			{
				return QuestUserFlags.active;
			}
			throw new ArgumentException("No QuestUserFlags value found for bitmask " + bitmask);
		}

		private static flash.Vector<QuestUserFlags> makeEnumValues()
		{
			flash.Vector<QuestUserFlags> a;
			a = new flash.Vector<QuestUserFlags>(2);
			a[0] = QuestUserFlags.read;
			a[1] = QuestUserFlags.active;
			return a;
		}

		/// <summary>
		/// Returns the shared vector, not a copy.
		/// </summary>
		public static flash.Vector<QuestUserFlags> values()
		{
			return QuestUserFlags.sEnumValues;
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

		public int bitmask
		{
			get
			{
				return this.__bitmask;
			}
		}

		public Type serializationType()
		{
			return typeof(QuestUserFlags);
		}

		/// <summary>
		/// Returns the shared instance itself, and isDuplicated reports false.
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
