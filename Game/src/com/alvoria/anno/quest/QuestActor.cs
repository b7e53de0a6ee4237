/*
 * Defines three shared QuestActor instances, NONE, BUILDING and SHIP, each carrying four keys:
 * name, ordinal, persistId and XML text. A static lookup exists for every key except
 * ordinal-to-XML conversions, and each returns the one shared instance or throws
 * ArgumentException. The private constructor limits the set to these fields, so identity
 * comparison is enough. The vector from values() is built once during static initialization and
 * lists the actors in ordinal order.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class QuestActor : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		/// <summary>
		/// A separate number used by byPersistId. For all three actors it equals the ordinal, but
		/// the two lookups read different fields.
		/// </summary>
		private readonly int __persistId;

		/// <summary>
		/// Lower-case counterpart of the name, matched by byXMLName.
		/// </summary>
		private readonly string __xMLName;

		private QuestActor(string name, int ordinal, int persistId, string XMLName)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__persistId = persistId;
			this.__xMLName = XMLName;
		}

		public static readonly QuestActor NONE = new QuestActor("NONE", 0, 0, "none");

		public static readonly QuestActor BUILDING = new QuestActor("BUILDING", 1, 1, "building");

		public static readonly QuestActor SHIP = new QuestActor("SHIP", 2, 2, "ship");

		/// <summary>
		/// Must follow the three instance fields; an earlier position would run makeEnumValues
		/// before they exist and store nulls.
		/// </summary>
		private static readonly flash.Vector<QuestActor> sEnumValues = QuestActor.makeEnumValues();

		public static QuestActor byOrdinal(int ordinal)
		{
			if (ordinal == QuestActor.NONE.ordinal) 
			{
				return QuestActor.NONE;
			}
			if (ordinal == QuestActor.BUILDING.ordinal) 
			{
				return QuestActor.BUILDING;
			}
			if (ordinal == QuestActor.SHIP.ordinal) 
			{
				return QuestActor.SHIP;
			}
			throw new ArgumentException("No QuestActor value found for ordinal " + ordinal);
		}

		public static QuestActor byName(string name)
		{
			if (name.Equals(QuestActor.NONE.name)) 
			{
				return QuestActor.NONE;
			}
			if (name.Equals(QuestActor.BUILDING.name)) 
			{
				return QuestActor.BUILDING;
			}
			if (name.Equals(QuestActor.SHIP.name)) 
			{
				return QuestActor.SHIP;
			}
			throw new ArgumentException("No QuestActor value found for name " + name);
		}

		/// <summary>
		/// Example: 2 returns SHIP and 0 returns NONE, while any other number throws
		/// ArgumentException.
		/// </summary>
		public static QuestActor byPersistId(int persistId)
		{
			if (persistId == QuestActor.NONE.persistId) 
			{
				return QuestActor.NONE;
			}
			if (persistId == QuestActor.BUILDING.persistId) 
			{
				return QuestActor.BUILDING;
			}
			if (persistId == QuestActor.SHIP.persistId) 
			{
				return QuestActor.SHIP;
			}
			throw new ArgumentException("No QuestActor value found for persistId " + persistId);
		}

		/// <summary>
		/// The comparison is case-sensitive, so "building" matches but "BUILDING" throws here. A
		/// null argument throws NullReferenceException.
		/// </summary>
		public static QuestActor byXMLName(string XMLName)
		{
			if (XMLName.Equals(QuestActor.NONE.XMLName)) 
			{
				return QuestActor.NONE;
			}
			if (XMLName.Equals(QuestActor.BUILDING.XMLName)) 
			{
				return QuestActor.BUILDING;
			}
			if (XMLName.Equals(QuestActor.SHIP.XMLName)) 
			{
				return QuestActor.SHIP;
			}
			throw new ArgumentException("No QuestActor value found for XMLName " + XMLName);
		}

		private static flash.Vector<QuestActor> makeEnumValues()
		{
			flash.Vector<QuestActor> a;
			a = new flash.Vector<QuestActor>(3);
			a[0] = QuestActor.NONE;
			a[1] = QuestActor.BUILDING;
			a[2] = QuestActor.SHIP;
			return a;
		}

		/// <summary>
		/// The vector is shared between all callers and is not copied.
		/// </summary>
		public static flash.Vector<QuestActor> values()
		{
			return QuestActor.sEnumValues;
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

		public int persistId
		{
			get
			{
				return this.__persistId;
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
			return typeof(QuestActor);
		}

		/// <summary>
		/// Returns this, since each value is a single shared instance; isDuplicated therefore
		/// reports false.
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
