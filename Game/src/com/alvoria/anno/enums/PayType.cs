/*
 * Enum-like class with three fixed pay options, each holding a name and an ordinal. byOrdinal and
 * byName compare the argument with each constant in turn and throw ArgumentException when none
 * matches. values() returns a single vector built once when the type is initialised. The class has
 * the serialization interfaces, but its read and write methods move no data, and duplicate hands
 * back the same instance.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;


namespace com.alvoria.anno.enums {
	public class PayType :  flash.Object, IExternalizable, Duplicable, VODynamicType	{

		private readonly string _name;
		private readonly int _ordinal;
		
		private PayType(string name, int ordinal) 
		{
			_name = name;
			_ordinal = ordinal;
		}
	
		public static readonly PayType PAY_WITH_GOODS = new PayType("PAY_WITH_GOODS", 0);
		public static readonly PayType PAY_WITH_HARDCURRENCY = new PayType("PAY_WITH_HARDCURRENCY", 1);
		public static readonly PayType DONT_PAY = new PayType("DONT_PAY", 2);



		/// <summary>
		/// This field is declared after the three constants, so C# runs their initializers first.
		/// If it were moved above them, the vector would be filled with nulls.
		/// </summary>
		private static readonly flash.Vector<PayType> sEnumValues = makeEnumValues();

		public static PayType byOrdinal(int ordinal) 
		{
			if(ordinal == PAY_WITH_GOODS.ordinal) return PAY_WITH_GOODS;
			if(ordinal == PAY_WITH_HARDCURRENCY.ordinal) return PAY_WITH_HARDCURRENCY;
			if(ordinal == DONT_PAY.ordinal) return DONT_PAY;
			throw new System.ArgumentException("No PayType value found for ordinal " + ordinal);
	
		}

		/// <summary>
		/// The argument's own Equals is called, so a null name throws NullReferenceException rather
		/// than ArgumentException.
		/// </summary>
		public static PayType byName(string name) 
		{
			if(name.Equals(PAY_WITH_GOODS.name)) return PAY_WITH_GOODS;
			if(name.Equals(PAY_WITH_HARDCURRENCY.name)) return PAY_WITH_HARDCURRENCY;
			if(name.Equals(DONT_PAY.name)) return DONT_PAY;
			throw new System.ArgumentException("No PayType value found for name " + name);
	
		}

		private static flash.Vector<PayType> makeEnumValues() 
		{
			flash.Vector<PayType> values = new flash.Vector<PayType>(3);
			values[0] = PAY_WITH_GOODS;
			values[1] = PAY_WITH_HARDCURRENCY;
			values[2] = DONT_PAY;
			return values;
		}

		/// <summary>
		/// Every caller gets the same vector instance, not a copy.
		/// </summary>
		public static flash.Vector<PayType> values() 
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
		return typeof(PayType);
	}
	
	/// <summary>
	/// Returns the instance itself, so the set of constants stays fixed even after duplication.
	/// </summary>
	public VODynamicType duplicate() {
		return this;
	}
	
	public bool isDuplicated() {
		return false;
	}
	
	/// <summary>
	/// Writes nothing. Classes that hold a PayType store its ordinal in the stream themselves.
	/// </summary>
	public void writeExternal(IDataOutput output) {
	}

	public void readExternal(IDataInput input) {
	}

	}
}
