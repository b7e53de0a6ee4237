/*
 * Enum-like type with two fixed instances, SINGLE and ALL, each holding a name and an ordinal of 0
 * or 1. byOrdinal and byName test each constant in turn and throw ArgumentException for anything
 * else. values returns the list built once at type initialization. Because each constant is a
 * singleton, duplicate hands back the same object, isDuplicated is always false, and the
 * externalizable methods read and write nothing.
 */
using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.gui.highlight.vo
{
	/// <summary>
	/// Condition evaluation type for conditions within a sequence..
	/// </summary>
	public class ConditionEvalType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly ConditionEvalType SINGLE = new ConditionEvalType("SINGLE", 0);
		
		public static readonly ConditionEvalType ALL = new ConditionEvalType("ALL", 1);

		private readonly string _name;
		private readonly int _ordinal;

		private ConditionEvalType(string name, int ordinal) : base()
		{
			_name = name;
			_ordinal = ordinal;
		}
		
		
		/// <summary>
		/// Must follow the two constants, since static initializers run in text order and an
		/// earlier position would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<ConditionEvalType> sEnumValues = makeEnumValues();

		/// <summary>
		/// Example: byOrdinal(1) returns ALL, while byOrdinal(2) throws.
		/// </summary>
		public static ConditionEvalType byOrdinal(int ordinal)
		{
			if (ordinal == SINGLE.ordinal) {
				return SINGLE;
			}
			if (ordinal == ALL.ordinal) {
				return ALL;
			}
			throw new System.ArgumentException("No ConditionEvalType value found for ordinal " + ordinal);
		}

		public static ConditionEvalType byName(string name)
		{
			if (name.Equals(SINGLE.name)) {
				return SINGLE;
			}
			if (name.Equals(ALL.name)) {
				return ALL;
			}
			throw new System.ArgumentException("No ConditionEvalType value found for name " + name);
		}

		private static flash.Vector<ConditionEvalType> makeEnumValues()
		{
			flash.Vector<ConditionEvalType> enumValues = new flash.Vector<ConditionEvalType>(2);
			enumValues[0] = SINGLE;
			enumValues[1] = ALL;
			return enumValues; 
		}
		
		public static flash.Vector<ConditionEvalType> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		public string name {
			get {
				return _name; 
			}
		}

		public int ordinal {
			get {
				return _ordinal; 
			}
		}

		#region Duplicate Members
		
		public System.Type serializationType()
		{
			return typeof(ConditionEvalType);
		}

		/// <summary>
		/// Returning this keeps each constant unique, so reference comparison against SINGLE or ALL
		/// stays valid for copies.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}
		
		public bool isDuplicated() 
		{
			return false;
		}
		#endregion
		
		
		#region IExternalizable Members
		
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
		
		#endregion
	}
}
