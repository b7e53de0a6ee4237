/*
 * Defines a closed set of four accept modes as fixed instances, each carrying a name, an ordinal
 * and an XML name, with lookups from any of the three back to the instance. Instances act as
 * singletons: duplicate returns the same object, so reference comparison still works on duplicated
 * data.
 */
using System;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using flash;
using UnityEngine;

namespace com.alvoria.anno.quest
{
	public class AcceptMode: flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{

		public static readonly AcceptMode OFFLINE = new AcceptMode("OFFLINE", 0, "offline");
		public static readonly AcceptMode ONLINE = new AcceptMode("ONLINE", 1, "online");
		public static readonly AcceptMode QUESTBOOK = new AcceptMode("QUESTBOOK", 2, "questbook");
		public static readonly AcceptMode POPUP = new AcceptMode("POPUP", 3, "popup");
		private readonly string _name;
		private readonly int _ordinal;
		private readonly string __xMLName;
		/// <summary>
		/// The constructor is private, so the four static instances above are the only AcceptMode
		/// values.
		/// </summary>
		private AcceptMode(string name, int ordinal, string XMLName) 
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__xMLName = XMLName;
		}
		/// <summary>
		/// Checks each instance in turn, so byOrdinal(2) returns QUESTBOOK and any ordinal outside
		/// 0 to 3 throws ArgumentException.
		/// </summary>
		public static AcceptMode byOrdinal(int ordinal)
		{
			if (ordinal == OFFLINE.ordinal)
			{
				return OFFLINE;
			}
			if (ordinal == ONLINE.ordinal)
			{
				return ONLINE;
			}
			if (ordinal == QUESTBOOK.ordinal)
			{
				return QUESTBOOK;
			}
			if (ordinal == POPUP.ordinal)
			{
				return POPUP;
			}
			throw new System.ArgumentException("No AcceptMode value found for ordinal " + ordinal);
		}
		/// <summary>
		/// Matching is exact and case-sensitive, so "online" is found only by byXMLName and throws
		/// ArgumentException here; a null name throws NullReferenceException from the Equals call.
		/// </summary>
		public static AcceptMode byName(string name)
		{
			if (name.Equals(OFFLINE.name))
			{
				return OFFLINE;
			}
			if (name.Equals(ONLINE.name))
			{
				return ONLINE;
			}
			if (name.Equals(QUESTBOOK.name))
			{
				return QUESTBOOK;
			}
			if (name.Equals(POPUP.name))
			{
				return POPUP;
			}
			throw new System.ArgumentException("No AcceptMode value found for name " + name);
		}
		public static AcceptMode byXMLName(string XMLName)
		{
			if (XMLName.Equals(OFFLINE.XMLName))
			{
				return OFFLINE;
			}
			if (XMLName.Equals(ONLINE.XMLName))
			{
				return ONLINE;
			}
			if (XMLName.Equals(QUESTBOOK.XMLName))
			{
				return QUESTBOOK;
			}
			if (XMLName.Equals(POPUP.XMLName))
			{
				return POPUP;
			}
			throw new System.ArgumentException("No AcceptMode value found for XMLName " + XMLName);
		}
		/// <summary>
		/// Static initializers run in textual order, so the four instances already exist when
		/// makeEnumValues fills this vector.
		/// </summary>
		private static readonly Vector<AcceptMode> sEnumValues = makeEnumValues();
		private static Vector<AcceptMode> makeEnumValues() 
		{
			Vector<AcceptMode> values = new Vector<AcceptMode>(4);
			values[0] = OFFLINE;
			values[1] = ONLINE;
			values[2] = QUESTBOOK;
			values[3] = POPUP;
			return values;
		}
		/// <summary>
		/// Returns the one shared vector, not a copy, so any change a caller makes to it is seen by
		/// every later caller.
		/// </summary>
		public static Vector<AcceptMode> values() 
		{
			return sEnumValues;
		}
		public override string toString() 
		{
			return name;
		}
		public string name 
		{
			get 
			{
				return _name;
			}
		}
		public int ordinal 
		{
			get 
			{
				return _ordinal;
			}
		}
		public string XMLName 
		{
			get 
			{
				return __xMLName;
			}
		}
		public System.Type serializationType()
		{
			return (typeof(AcceptMode));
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
