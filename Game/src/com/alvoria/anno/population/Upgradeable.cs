/*
 * Acts as a closed enumeration of five upgrade states. Each state is a singleton with a fixed name
 * and ordinal, and can be looked up by ordinal or by name or listed in ordinal order through
 * values(). The constructor is private, so these five are the only instances and reference
 * comparison identifies a state. Duplicating returns the same instance, and the externalizable
 * methods read and write no body.
 */
using System;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.population
{
	
	
		
	/// <summary>
	/// Class Upgradeable.
	/// </summary>
	public class Upgradeable : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Ordinals run 0 to 4 in declaration order and equal each value's index in values().
		/// </summary>
		public static readonly Upgradeable UNDEFINED = new Upgradeable("UNDEFINED", 0);
		public static readonly Upgradeable CAN_BE_UPGRADED = new Upgradeable("CAN_BE_UPGRADED", 1);
		public static readonly Upgradeable MISSING_NEEDS = new Upgradeable("MISSING_NEEDS", 2);
		public static readonly Upgradeable NEEDS_NOT_FULLFILLED = new Upgradeable("NEEDS_NOT_FULLFILLED", 3);
		public static readonly Upgradeable MISSING_RIGHTS = new Upgradeable("MISSING_RIGHTS", 4);

		
		private readonly string _name;
		
		private readonly int _ordinal;
		
		
		private Upgradeable(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}
		
		
		
		/// <summary>
		/// This is declared after the five instances because static initializers run in text order,
		/// so makeEnumValues sees them already built.
		/// </summary>
		private static readonly Vector<Upgradeable> sEnumValues = makeEnumValues();
		
		/// <summary>
		/// Checks each ordinal in turn; for example, 2 returns MISSING_NEEDS and 7 throws
		/// ArgumentException.
		/// </summary>
		public static Upgradeable byOrdinal(int ordinal)
		{
			if (ordinal == UNDEFINED.ordinal) return UNDEFINED;
			if (ordinal == CAN_BE_UPGRADED.ordinal) return CAN_BE_UPGRADED;
			if (ordinal == MISSING_NEEDS.ordinal) return MISSING_NEEDS;
			if (ordinal == NEEDS_NOT_FULLFILLED.ordinal) return NEEDS_NOT_FULLFILLED;
			if (ordinal == MISSING_RIGHTS.ordinal) return MISSING_RIGHTS;
			throw new ArgumentException("No Upgradeable value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Exact, case-sensitive match on name; a null name throws NullReferenceException from the
		/// Equals call.
		/// </summary>
		public static Upgradeable byName(string name)
		{
			if (name.Equals(UNDEFINED.name)) return UNDEFINED;
			if (name.Equals(CAN_BE_UPGRADED.name)) return CAN_BE_UPGRADED;
			if (name.Equals(MISSING_NEEDS.name)) return MISSING_NEEDS;
			if (name.Equals(NEEDS_NOT_FULLFILLED.name)) return NEEDS_NOT_FULLFILLED;
			if (name.Equals(MISSING_RIGHTS.name)) return MISSING_RIGHTS;
			throw new ArgumentException("No Upgradeable value found for name " + name);
		}
		
		private static Vector<Upgradeable> makeEnumValues()
		{
			Vector<Upgradeable> enumValues = new Vector<Upgradeable>(5);
			enumValues[0] = UNDEFINED;
			enumValues[1] = CAN_BE_UPGRADED;
			enumValues[2] = MISSING_NEEDS;
			enumValues[3] = NEEDS_NOT_FULLFILLED;
			enumValues[4] = MISSING_RIGHTS;
			return enumValues;
		}
		
		/// <summary>
		/// Returns the one shared Vector, not a copy, so a change made by any caller is seen by
		/// every later caller.
		/// </summary>
		public static Vector<Upgradeable> values()
		{
			return sEnumValues;
		}
		
		public override string toString()
		{
			return this.name;
		}
		
		public string name
		{
			get { return _name; }
		}
		
		public int ordinal
		{
			get { return _ordinal; }
		}

		
		
		public Type serializationType() 
		{
			return typeof(Upgradeable);
		}
		
		
		public VODynamicType duplicate()
		{
			return this;
		}
		
		public bool isDuplicated()
		{
			return false;
		}
		
		public void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
		}
		
		public void readExternal(FluorineFx.AMF3.IDataInput input)
		{
		}
	}
}
