/*
 * Enum-style type with one value, Timeout at ordinal 0, which can be looked up by ordinal or by
 * name and listed through values(). Instances are never copied: duplicate returns the same object
 * and isDuplicated is false. The externalize methods write and read no bytes.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using flash;
using com.alvoria.anno.communication;

namespace com.alvoria.anno.communication
{
	public class RetryReason : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;

		private readonly int _ordinal;

		private RetryReason (string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		public static readonly RetryReason Timeout = new RetryReason ("Timeout",		0);

		/// <summary>
		/// This field must stay below Timeout. Static fields initialize in text order, so moving it
		/// above Timeout would put null in the array.
		/// </summary>
		private static readonly Vector<RetryReason> sEnumValues = makeEnumValues ();

		/// <summary>
		/// Any ordinal other than 0 throws ArgumentException, and the message names the ordinal.
		/// </summary>
		public static RetryReason byOrdinal (int ordinal)
		{
			if (ordinal == Timeout.ordinal) {
				return Timeout;
			}
			throw new System.ArgumentException ("No RetryReason value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Matching is exact and case-sensitive. A null name throws NullReferenceException from the
		/// Equals call.
		/// </summary>
		public static RetryReason byName (string name)
		{
			if (name.Equals (Timeout.name)) {
				return Timeout;
			}
			throw new System.ArgumentException ("No RetryReason value found for name " + name);
		}

		private static Vector<RetryReason> makeEnumValues ()
		{
			Vector<RetryReason> enums = new Vector<RetryReason> (1); 
			enums [0] = Timeout;
			return enums;
		}

		public static Vector<RetryReason> values ()
		{
			return sEnumValues;
		}

		public override string toString ()
		{
			return name;
		}

		public string name {
			get { return _name; }
		}

		public int ordinal {
			get { return _ordinal; }
		}

		public System.Type serializationType ()
		{
			return typeof(RetryReason);
		}

		public VODynamicType duplicate ()
		{
			return this;
		}

		public bool isDuplicated ()
		{
			return false;
		}

		public void writeExternal (IDataOutput output)
		{
		}

		public void readExternal (IDataInput input)
		{
		}
	}
}
