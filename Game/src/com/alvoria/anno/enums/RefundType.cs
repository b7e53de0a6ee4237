/*
 * Enum-like class with two fixed refund options, NORMAL and NO, each with a name and an ordinal.
 * byOrdinal and byName return the matching constant or throw ArgumentException. values() returns
 * one shared vector, and duplicate returns the same instance.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;


namespace com.alvoria.anno.enums {
	public class RefundType :  flash.Object, IExternalizable, Duplicable, VODynamicType	{

		private readonly string _name;
		private readonly int _ordinal;
		
		private RefundType(string name, int ordinal) 
		{
			_name = name;
			_ordinal = ordinal;
		}
	
		public static readonly RefundType NORMAL = new RefundType("NORMAL", 0);
		public static readonly RefundType NO = new RefundType("NO", 1);



		/// <summary>
		/// Declared after NORMAL and NO so that both are already set when makeEnumValues runs.
		/// </summary>
		private static readonly flash.Vector<RefundType> sEnumValues = makeEnumValues();

		public static RefundType byOrdinal(int ordinal) 
		{
			if(ordinal == NORMAL.ordinal) return NORMAL;
			if(ordinal == NO.ordinal) return NO;
			throw new System.ArgumentException("No RefundType value found for ordinal " + ordinal);
	
		}

		/// <summary>
		/// A null name throws NullReferenceException, because Equals is called on the argument.
		/// </summary>
		public static RefundType byName(string name) 
		{
			if(name.Equals(NORMAL.name)) return NORMAL;
			if(name.Equals(NO.name)) return NO;
			throw new System.ArgumentException("No RefundType value found for name " + name);
	
		}

		private static flash.Vector<RefundType> makeEnumValues() 
		{
			flash.Vector<RefundType> values = new flash.Vector<RefundType>(2);
			values[0] = NORMAL;
			values[1] = NO;
			return values;
		}

		public static flash.Vector<RefundType> values() 
		{
			return sEnumValues;
		}


		public override string toString() { return name; }

	public string name { 
		get { return _name; }
	}

	public int ordinal { 
		get { return _ordinal; }
	}

	public System.Type serializationType() {
		return typeof(RefundType);
	}
	
	/// <summary>
	/// The constants are never copied, so each option exists as exactly one instance.
	/// </summary>
	public VODynamicType duplicate() {
		return this;
	}
	
	public bool isDuplicated() {
		return false;
	}
	
	/// <summary>
	/// Writes nothing. Owners store the ordinal instead.
	/// </summary>
	public void writeExternal(IDataOutput output) {
	}

	public void readExternal(IDataInput input) {
	}

	}
}
