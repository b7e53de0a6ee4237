/*
 * Defines a closed set of two format constants, each with a name and an integer ordinal, plus
 * lookups by ordinal or by name. The private constructor leaves ABSOLUTE and RELATIVE as the only
 * instances. The ordinal is the form BaseShowCaseValueVO writes to and reads back from the stream.
 * duplicate hands back the same constant, and the externalizable methods write nothing.
 */
using System;
using FluorineFx.AMF3;

using com.alvoria.anno.serialization;

using flash;
namespace com.alvoria.anno.shop {
	/// <summary>
	/// <para>Generated base class for constant class com.alvoria.anno.shop.ShowCaseValueFormat.</para>
	/// 
	/// <para>
	///       Value object for values in com.alvoria.anno.shop.ShowCaseVO.
	/// </para>
	/// </summary>
	public class ShowCaseValueFormat : flash.Object, global::FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		public static readonly ShowCaseValueFormat ABSOLUTE = new ShowCaseValueFormat("ABSOLUTE", 0);
		
		public static readonly ShowCaseValueFormat RELATIVE = new ShowCaseValueFormat("RELATIVE", 1);
		
		private readonly string _name;
		
		private readonly int _ordinal;

		private ShowCaseValueFormat (string name, int ordinal) {
			this._name = name;
			this._ordinal = ordinal;
		}
		
		/// <summary>
		/// Declared after both constants on purpose: static initializers run in textual order, so
		/// moving this line above them would fill the vector with nulls.
		/// </summary>
		private static readonly Vector<ShowCaseValueFormat> sEnumValues = makeEnumValues();
		
		public static com.alvoria.anno.shop.ShowCaseValueFormat byOrdinal (int ordinal)
		{
			// Ordinal 0 gives ABSOLUTE and 1 gives RELATIVE; any other value, such as 2, throws,
			// so an unknown ordinal in the stream fails the read.
			if (ordinal == ABSOLUTE.ordinal) {
				return ABSOLUTE;
			}
			if (ordinal == RELATIVE.ordinal) {
				return RELATIVE;
			}
			
			throw new ArgumentException("No ShowCaseValueFormat value found for ordinal " + ordinal);
		}
		
		public static com.alvoria.anno.shop.ShowCaseValueFormat byName (string name)
		{
			// The comparison is case-sensitive, so "absolute" throws, and a null name fails before
			// any comparison.
			if (name.Equals(ABSOLUTE.name)) {
				return ABSOLUTE;
			}
			if (name.Equals(RELATIVE.name)) {
				return RELATIVE;
			}
			
			throw new ArgumentException("No ShowCaseValueFormat value found for name " + name);
		}
		
		private static Vector<ShowCaseValueFormat> makeEnumValues ()
			
		{
			// The size is fixed at 2; adding a constant means growing it here and adding a branch
			// to both lookups.
			Vector<ShowCaseValueFormat> values = new Vector<ShowCaseValueFormat>(2);
			values[0] = ABSOLUTE;
			
			values[1] = RELATIVE;
			
			return values;
		}
		
		public static Vector<ShowCaseValueFormat> values ()
		{
			// Every caller gets the same vector, so changing it changes what later callers see.
			return sEnumValues;
		}
		
		/// <summary>@see flash.Object#toString()</summary>
		public override string toString ()
		{
			return this.name;
		}
		
		public string name {
			get {
				return this._name;
			}
		}
		
		public int ordinal {
			get {
				return this._ordinal;
			}
		}
		
		/// @see com.alvoria.anno.serialization.VODynamicType#serializationType()
		public System.Type serializationType ()
		{
			return typeof(com.alvoria.anno.shop.ShowCaseValueFormat);
		}
		
		/// @see com.alvoria.anno.serialization.VODynamicType#duplicate()
		public VODynamicType duplicate ()
		{
			// Handing back the same instance keeps each constant unique, so reference comparisons
			// still hold after duplication.
			return this;
		}
		
		/// @see com.alvoria.anno.serialization.VODynamicType#isDuplicated()
		public bool isDuplicated ()
		{
			return false;
		}
		
		/// <summary>@see flash.utils.IExternalizable#writeExternal()</summary>
		public void writeExternal (IDataOutput output)
		{
			// no-op
		}
		
		/// <summary>@see flash.utils.IExternalizable#readExternal()</summary>
		public void readExternal (IDataInput input)
		{
			// no-op
		}
		
	} // End of class ShowCaseValueFormat
} // End of namespace com.alvoria.anno.shop
