using System;

using flash;

using FluorineFx.AMF3;

namespace com.alvoria.anno.consumption
{
	/// <summary>
	/// Enum-like class with a fixed set of four instances, so compare by reference or ordinal.
	/// Ordinals 0–3 match the positions in values().
	/// </summary>
	public class ConsumptionState : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int    _ordinal;

		private ConsumptionState(string name, 
		                         int ordinal) 
		{
			_name    = name;
			_ordinal = ordinal;
		}

		
		/// <summary>
		/// Name and ordinal are matched by byName and byOrdinal; changing either breaks lookups of
		/// stored values.
		/// </summary>
		public static readonly ConsumptionState Undefinied = new ConsumptionState("Undefinied", 0);
		public static readonly ConsumptionState GoodsMissing = new ConsumptionState("GoodsMissing", 1);
		public static readonly ConsumptionState HasInactiveNeeds = new ConsumptionState("HasInactiveNeeds", 2);
		public static readonly ConsumptionState CompleteFulfilled = new ConsumptionState("CompleteFulfilled", 3);

		/// <summary>
		/// Must be declared after the constants, because static initializers run in text order and
		/// earlier entries would be null.
		/// </summary>
		private static readonly flash.Vector<ConsumptionState> sEnumValues = makeEnumValues();

		/// <summary>
		/// Any ordinal outside 0–3 throws ArgumentException, not null.
		/// </summary>
		public static ConsumptionState byOrdinal(int ordinal) { // e.g. ConsumptionState.byOrdinal(0);
			if (ordinal == Undefinied.ordinal) {
				return Undefinied;
			}if (ordinal == GoodsMissing.ordinal) {
				return GoodsMissing;
			}if (ordinal == HasInactiveNeeds.ordinal) {
				return HasInactiveNeeds;
			}if (ordinal == CompleteFulfilled.ordinal) {
				return CompleteFulfilled;
			}

			throw new System.ArgumentException("No ConsumptionState value found for ordinal " + ordinal);
		}

		/// <summary>
		/// A null name throws NullReferenceException. Matching is exact and case-sensitive.
		/// </summary>
		public static ConsumptionState byName(string name) { // e.g. ConsumptionState.byName("Undefinied");
			if (name.Equals(Undefinied.name)) {
				return Undefinied;
			}if (name.Equals(GoodsMissing.name)) {
				return GoodsMissing;
			}if (name.Equals(HasInactiveNeeds.name)) {
				return HasInactiveNeeds;
			}if (name.Equals(CompleteFulfilled.name)) {
				return CompleteFulfilled;
			}

			throw new System.ArgumentException("No ConsumptionState value found for name " + name);
		}

		private static flash.Vector<ConsumptionState> makeEnumValues()
		{
			flash.Vector<ConsumptionState> values = new flash.Vector<ConsumptionState>(4);

			values[0] = Undefinied;
			values[1] = GoodsMissing;
			values[2] = HasInactiveNeeds;
			values[3] = CompleteFulfilled;

			return values;
		}

		/// <returns> all enum constants of this enum class; <b>does not return new instance each call</b> </returns>
		public static flash.Vector<ConsumptionState> values()
		{
			return sEnumValues;
		}

		///<summary>
		/// Returns a string representation of this enum value.
		///</summary>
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
		
		public Type serializationType()
		{
			return typeof(ConsumptionState);
		}
		
		/// <summary>
		/// Returns a copy of this instance.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}
		
		
		
		
		/// <summary>
		/// Checks whether this object instance represents a transient duplicate.
		/// </summary>
		
		/// <returns> <code>true</code> if this is a transient duplicate, <code>false</code> otherwise </returns>
		public bool isDuplicated()
		{
			return false;
		}
		
		
		/// <summary>
		/// Nothing is written; fields that hold this type are sent by ordinal.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}
		
		public void readExternal(IDataInput input)
		{
		}
	}
}
