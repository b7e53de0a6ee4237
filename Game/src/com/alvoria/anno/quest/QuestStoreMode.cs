/*
 * Defines two shared QuestStoreMode instances, NO and YES. Each has an upper-case name, an ordinal
 * and a lower-case XML text. Static lookups by ordinal, name or XML text return one of the two
 * instances or throw ArgumentException. The private constructor keeps these two as the only
 * instances.
 */
namespace com.alvoria.anno.quest
{
	using FluorineFx.AMF3;

	using System;

	using flash = flash;

	public class QuestStoreMode : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private readonly string __xMLName;

		private QuestStoreMode(string name, int ordinal, string XMLName)
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
		}

		public static readonly QuestStoreMode NO = new QuestStoreMode("NO", 0, "no");

		public static readonly QuestStoreMode YES = new QuestStoreMode("YES", 1, "yes");

		/// <summary>
		/// Placed after NO and YES so both are already created when the vector is filled.
		/// </summary>
		private static readonly flash.Vector<QuestStoreMode> sEnumValues = QuestStoreMode.makeEnumValues();

		/// <summary>
		/// Only 0 (NO) and 1 (YES) are accepted; any other ordinal throws.
		/// </summary>
		public static QuestStoreMode byOrdinal(int ordinal)
		{
			if (ordinal == QuestStoreMode.NO.ordinal) 
			{
				return QuestStoreMode.NO;
			}
			if (ordinal == QuestStoreMode.YES.ordinal) 
			{
				return QuestStoreMode.YES;
			}
			throw new ArgumentException("No QuestStoreMode value found for ordinal " + ordinal);
		}

		public static QuestStoreMode byName(string name)
		{
			if (name.Equals(QuestStoreMode.NO.name)) 
			{
				return QuestStoreMode.NO;
			}
			if (name.Equals(QuestStoreMode.YES.name)) 
			{
				return QuestStoreMode.YES;
			}
			throw new ArgumentException("No QuestStoreMode value found for name " + name);
		}

		/// <summary>
		/// Example: "yes" returns YES, while "YES" or "true" throws, since only the exact
		/// lower-case XML text is compared.
		/// </summary>
		public static QuestStoreMode byXMLName(string XMLName)
		{
			if (XMLName.Equals(QuestStoreMode.NO.XMLName)) 
			{
				return QuestStoreMode.NO;
			}
			if (XMLName.Equals(QuestStoreMode.YES.XMLName)) 
			{
				return QuestStoreMode.YES;
			}
			throw new ArgumentException("No QuestStoreMode value found for XMLName " + XMLName);
		}

		private static flash.Vector<QuestStoreMode> makeEnumValues()
		{
			flash.Vector<QuestStoreMode> a;
			a = new flash.Vector<QuestStoreMode>(2);
			a[0] = QuestStoreMode.NO;
			a[1] = QuestStoreMode.YES;
			return a;
		}

		/// <summary>
		/// Returns the single shared vector rather than a copy.
		/// </summary>
		public static flash.Vector<QuestStoreMode> values()
		{
			return QuestStoreMode.sEnumValues;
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
			return typeof(QuestStoreMode);
		}

		/// <summary>
		/// The instance is returned as its own duplicate, and isDuplicated stays false.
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
