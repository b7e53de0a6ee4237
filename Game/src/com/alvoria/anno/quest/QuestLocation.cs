/*
 * Defines a one-value enum-like type whose only instance is BUILDING, with ordinal 0 and XML name
 * "building". Lookups by ordinal, name or XML name return that instance on an exact match and
 * throw ArgumentException otherwise. duplicate returns the instance itself, and the stream methods
 * read and write nothing.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;
using com.alvoria.anno.quest;
namespace com.alvoria.anno.quest
{
	public class QuestLocation : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly QuestLocation BUILDING = new QuestLocation("BUILDING", 0, "building");
		private readonly string _name;
		private readonly int _ordinal;
		private readonly string __xMLName;
		private QuestLocation(string name, int ordinal, string XMLName)
		{
			_name = name;
			_ordinal = ordinal;
			__xMLName = XMLName;
		}
		/// <summary>
		/// Example: byOrdinal(0) returns BUILDING; byOrdinal(1) throws.
		/// </summary>
		public static QuestLocation byOrdinal(int ordinal)
		{
			if (ordinal == BUILDING.ordinal)
			{
				return BUILDING;
			}
			throw new System.ArgumentException("No QuestLocation value found for ordinal " + ordinal);
		}
		public static QuestLocation byName(string name)
		{
			if (name.Equals(BUILDING.name))
			{
				return BUILDING;
			}
			throw new System.ArgumentException("No QuestLocation value found for name " + name);
		}
		public static QuestLocation byXMLName(string XMLName)
		{
			if (XMLName.Equals(BUILDING.XMLName))
			{
				return BUILDING;
			}
			throw new System.ArgumentException("No QuestLocation value found for XMLName " + XMLName);
		}
		/// <summary>
		/// Filled after BUILDING because static initializers run in textual order; it holds exactly
		/// one element.
		/// </summary>
		private static flash.Vector<QuestLocation> sEnumValues = makeEnumValues();
		private static flash.Vector<QuestLocation> makeEnumValues()
		{
			flash.Vector<QuestLocation> v = new flash.Vector<QuestLocation>(1);
			v[0] = BUILDING;
			return v;
		}
		public static flash.Vector<QuestLocation> values()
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
		public string XMLName
		{
			get {return __xMLName; }
		}
		public System.Type serializationType()
		{
			return typeof (QuestLocation);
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
