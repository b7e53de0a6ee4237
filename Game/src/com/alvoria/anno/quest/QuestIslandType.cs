/*
 * Defines five shared QuestIslandType instances, PLAYER, NPC, FRIEND, ALL and ADVENTURE, each
 * identified only by a name and an ordinal. Unlike the types with XML text or persistId, these can
 * be looked up by ordinal or name only. The private constructor makes the static fields the entire
 * set, so reference equality suffices. Lookups scan in declaration order and throw
 * ArgumentException when nothing matches.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class QuestIslandType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private QuestIslandType(string name, int ordinal)
		{
			this._name = name;
			this._ordinal = ordinal;
		}

		public static readonly QuestIslandType PLAYER = new QuestIslandType("PLAYER", 0);

		public static readonly QuestIslandType NPC = new QuestIslandType("NPC", 1);

		public static readonly QuestIslandType FRIEND = new QuestIslandType("FRIEND", 2);

		public static readonly QuestIslandType ALL = new QuestIslandType("ALL", 3);

		public static readonly QuestIslandType ADVENTURE = new QuestIslandType("ADVENTURE", 4);

		/// <summary>
		/// This must remain below the five instance fields, because static initializers run in
		/// textual order.
		/// </summary>
		private static readonly flash.Vector<QuestIslandType> sEnumValues = QuestIslandType.makeEnumValues();

		/// <summary>
		/// Example: 4 returns ADVENTURE and 3 returns ALL, while 5 or any negative number throws.
		/// </summary>
		public static QuestIslandType byOrdinal(int ordinal)
		{
			if (ordinal == QuestIslandType.PLAYER.ordinal) 
			{
				return QuestIslandType.PLAYER;
			}
			if (ordinal == QuestIslandType.NPC.ordinal) 
			{
				return QuestIslandType.NPC;
			}
			if (ordinal == QuestIslandType.FRIEND.ordinal) 
			{
				return QuestIslandType.FRIEND;
			}
			if (ordinal == QuestIslandType.ALL.ordinal) 
			{
				return QuestIslandType.ALL;
			}
			if (ordinal == QuestIslandType.ADVENTURE.ordinal) 
			{
				return QuestIslandType.ADVENTURE;
			}
			throw new ArgumentException("No QuestIslandType value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Compares case-sensitively against the upper-case names. A null argument throws
		/// NullReferenceException.
		/// </summary>
		public static QuestIslandType byName(string name)
		{
			if (name.Equals(QuestIslandType.PLAYER.name)) 
			{
				return QuestIslandType.PLAYER;
			}
			if (name.Equals(QuestIslandType.NPC.name)) 
			{
				return QuestIslandType.NPC;
			}
			if (name.Equals(QuestIslandType.FRIEND.name)) 
			{
				return QuestIslandType.FRIEND;
			}
			if (name.Equals(QuestIslandType.ALL.name)) 
			{
				return QuestIslandType.ALL;
			}
			if (name.Equals(QuestIslandType.ADVENTURE.name)) 
			{
				return QuestIslandType.ADVENTURE;
			}
			throw new ArgumentException("No QuestIslandType value found for name " + name);
		}

		private static flash.Vector<QuestIslandType> makeEnumValues()
		{
			flash.Vector<QuestIslandType> a;
			// The five slots are filled at indexes matching each value's ordinal, so values()[n]
			// equals byOrdinal(n).
			a = new flash.Vector<QuestIslandType>(5);
			a[0] = QuestIslandType.PLAYER;
			a[1] = QuestIslandType.NPC;
			a[2] = QuestIslandType.FRIEND;
			a[3] = QuestIslandType.ALL;
			a[4] = QuestIslandType.ADVENTURE;
			return a;
		}

		/// <summary>
		/// The same vector instance is returned on every call.
		/// </summary>
		public static flash.Vector<QuestIslandType> values()
		{
			return QuestIslandType.sEnumValues;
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

		public Type serializationType()
		{
			return typeof(QuestIslandType);
		}

		/// <summary>
		/// Returns the shared instance itself; no copy is ever made, so isDuplicated reports false.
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
