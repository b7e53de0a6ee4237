/*
 * Emulates a two-value enumeration of notification styles as fixed singleton instances, each
 * carrying a name and an ordinal. byOrdinal and byName map a stored number or a string back to
 * those same instances, and values returns them in ordinal order. Duplication hands back the
 * instance itself and the externalization methods move no bytes, so each value is represented by
 * its identity rather than by field data.
 */
using System;

namespace com.alvoria.anno.notification
{
	using FluorineFx.AMF3;
	using flash;

	public class OnscreenNotificationStyle : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private OnscreenNotificationStyle(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		public static readonly OnscreenNotificationStyle OnMap = new OnscreenNotificationStyle("OnMap", 0);

		public static readonly OnscreenNotificationStyle Popup = new OnscreenNotificationStyle("Popup", 1);

		/// <summary>
		/// This must stay below OnMap and Popup because static initializers run in text order; if
		/// it were declared above them, makeEnumValues would fill the vector with nulls.
		/// </summary>
		private static readonly Vector<OnscreenNotificationStyle> sEnumValues = makeEnumValues();

		public static OnscreenNotificationStyle byOrdinal(int ordinal)
		{
			if (ordinal == OnMap.ordinal)
			{
				return OnMap;
			}
			else if (ordinal == Popup.ordinal)
			{
				return Popup;
			}
			throw new System.ArgumentException("No OnscreenNotificationStyle value found for ordinal " + ordinal);
		}

		/// <summary>
		/// The match is an exact, case-sensitive string comparison. A null name throws
		/// NullReferenceException at the first Equals call, before any match is tried.
		/// </summary>
		public static OnscreenNotificationStyle byName(string name)
		{
			if (name.Equals(OnMap.name))
			{
				return OnMap;
			}
			else if (name.Equals(Popup.name))
			{
				return Popup;
			}
			throw new System.ArgumentException("No OnscreenNotificationStyle value found for name " + name);
		}

		private static Vector<OnscreenNotificationStyle> makeEnumValues()
		{
			@Vector<OnscreenNotificationStyle> enumValues = new Vector<OnscreenNotificationStyle>(2);
			enumValues[0] = OnMap;
			enumValues[1] = Popup;
			return enumValues;
		}

		/// <summary>
		/// This returns the same vector on every call, so a change one caller makes to it is seen
		/// by every other caller.
		/// </summary>
		public static Vector<OnscreenNotificationStyle> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return this.name;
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

		public System.Type serializationType()
		{
			return typeof(OnscreenNotificationStyle);
		}

		/// <summary>
		/// Returning this keeps each value a single shared instance, so reference comparisons still
		/// hold on a "copy".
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
