/*
 * Enum-like type with two fixed instances, SEQUENTIAL and PARALLEL, each holding a name and an
 * ordinal. Lookups by ordinal or name compare against each constant in turn and throw
 * ArgumentException when nothing matches. Because the instances are singletons, duplicate returns
 * the same object and the externalizable methods read and write nothing.
 */
using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.gui.highlight.vo
{
	public class ChainType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly ChainType SEQUENTIAL = new ChainType("SEQUENTIAL", 0);
		
		public static readonly ChainType PARALLEL = new ChainType("PARALLEL", 1);

		private readonly string _name;
		private readonly int _ordinal;

		private ChainType(string name, int ordinal) : base()
		{
			_name = name;
			_ordinal = ordinal;
		}
		
		
		/// <summary>
		/// Declared after the constants because static initializers run in text order. Placed above
		/// them, makeEnumValues would store nulls.
		/// </summary>
		private static readonly flash.Vector<ChainType> sEnumValues = makeEnumValues();

		public static ChainType byOrdinal(int ordinal)
		{
			if (ordinal == SEQUENTIAL.ordinal) {
				return SEQUENTIAL;
			}
			if (ordinal == PARALLEL.ordinal) {
				return PARALLEL;
			}
			throw new System.ArgumentException("No ChainType value found for ordinal " + ordinal);
		}

		/// <summary>
		/// A null name throws NullReferenceException from name.Equals rather than the
		/// ArgumentException below.
		/// </summary>
		public static ChainType byName(string name)
		{
			if (name.Equals(SEQUENTIAL.name)) {
				return SEQUENTIAL;
			}
			if (name.Equals(PARALLEL.name)) {
				return PARALLEL;
			}
			throw new System.ArgumentException("No ChainType value found for name " + name);
		}

		private static flash.Vector<ChainType> makeEnumValues()
		{
			flash.Vector<ChainType> enumValues = new flash.Vector<ChainType>(2);
			enumValues[0] = SEQUENTIAL;
			enumValues[1] = PARALLEL;
			return enumValues; 
		}
		
		/// <summary>
		/// Returns the shared vector itself, so a change made by one caller is seen by every later
		/// caller.
		/// </summary>
		public static flash.Vector<ChainType> values()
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
			return typeof(ChainType);
		}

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
