/*
 * Defines a fixed set of two storage-format constants in the style of an enum, each carrying a
 * name, an ordinal and a persist id. Lookups by ordinal, name or persist id compare against each
 * constant in turn and throw ArgumentException when nothing matches. The constants are singletons,
 * so duplicate hands back the same instance.
 */
using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.mail
{
	public class EmailDBFormat : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name; 	private readonly int _ordinal; 	private readonly int __persistId;
		/// <summary>
		/// Private, so EMAIL_AS_XML and CURRENT are the only instances that can exist.
		/// </summary>
		private EmailDBFormat(string name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}
		public static readonly EmailDBFormat EMAIL_AS_XML = new EmailDBFormat ("EMAIL_AS_XML",0, 0);
		public static readonly EmailDBFormat CURRENT = new EmailDBFormat ("CURRENT",1, 1);
		/// <summary>
		/// Static initializers run in textual order, so this must stay below both constants.
		/// Declared above them, makeEnumValues would store nulls.
		/// </summary>
		private static readonly Vector<EmailDBFormat> sEnumValues =  makeEnumValues();
		public static EmailDBFormat byOrdinal(int ordinal)
		{
		    if (ordinal == EMAIL_AS_XML.ordinal) { return EMAIL_AS_XML; }
		    if (ordinal == CURRENT.ordinal) { return CURRENT; }
			throw new System.ArgumentException("No EmailDBFormat value found for ordinal " + ordinal);
		}
		public static EmailDBFormat byName(string name)
		{
		    // A null name throws NullReferenceException from name.Equals instead of the
		    // ArgumentException below.
		    if (name.Equals(EMAIL_AS_XML.name)) { return EMAIL_AS_XML; }
		    if (name.Equals(CURRENT.name)) { return CURRENT; }
			throw new System.ArgumentException("No EmailDBFormat value found for name " + name);
		}
		public static EmailDBFormat byPersistId(int persistId)
		{
		    if (persistId == EMAIL_AS_XML.persistId) { return EMAIL_AS_XML; }
		    if (persistId == CURRENT.persistId) { return CURRENT; }
			throw new System.ArgumentException("No EmailDBFormat value found for persistId " + persistId);
		}
		private static Vector<EmailDBFormat> makeEnumValues()
		{
            Vector<EmailDBFormat> values = new Vector<EmailDBFormat>(2);
            values[0] = EMAIL_AS_XML;
            values[1] = CURRENT;
            return values;
		}
		public static Vector<EmailDBFormat> values()
		{
			return sEnumValues;
		}
		public override System.String toString()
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
		public int persistId
		{
			get
			{
				return __persistId;
			}
		}
		public System.Type serializationType()
		{
			return typeof(EmailDBFormat);
		}
		public VODynamicType duplicate()
		{
			// Returns the same singleton, so reference comparisons against the constants still
			// hold after duplication.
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
