/*
 * Defines a closed set of seven ship flag constants and can resolve any of them from its name, its
 * ordinal or its single-bit mask. The constants are static instances made by a private
 * constructor, so all callers share the same objects and can compare them by reference. A static
 * vector built from the constants in ordinal order backs values(). Each lookup tests the constants
 * one by one and throws ArgumentException when none matches.
 */
using System;
using flash;
using String = System.String;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;

namespace com.alvoria.anno.ship
{
	public class ShipFlags : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{		
		private readonly String _name;
		
		private readonly int _ordinal;

		/// <summary>
		/// Each mask is 1 shifted left by the ordinal, so no two flags share a bit. For example,
		/// ON_TRADE has ordinal 3 and mask 8.
		/// </summary>
		private readonly int __bitMask;

		//
		// construtor
		//

		private ShipFlags(String name, int ordinal, int bitMask) : base()
		{
			_name = name;
			_ordinal = ordinal;

			this.__bitMask = bitMask;
		}

	    
	    //
		// static code
		//

		public static readonly ShipFlags TEMP_COPY = new ShipFlags("TEMP_COPY", 0, 1);
		public static readonly ShipFlags FLEET = new ShipFlags("FLEET", 1, 2);
		public static readonly ShipFlags FLEET_LEADER = new ShipFlags("FLEET_LEADER", 2, 4);
		public static readonly ShipFlags ON_TRADE = new ShipFlags("ON_TRADE", 3, 8);
		public static readonly ShipFlags QUEST_SHIP = new ShipFlags("QUEST_SHIP", 4, 16);
		public static readonly ShipFlags IGNORE_POINTS = new ShipFlags("IGNORE_POINTS", 5, 32);
		public static readonly ShipFlags QUEST_STARTER = new ShipFlags("QUEST_STARTER", 6, 64);
		
		/// <summary>
		/// Must stay below the seven constants, because static initializers run in text order. If
		/// it were moved above them, the vector would be filled with nulls.
		/// </summary>
		private static readonly flash.Vector<ShipFlags> sEnumValues = makeEnumValues();

		public static ShipFlags byOrdinal(int ordinal)
		{
			if (ordinal == ShipFlags.TEMP_COPY.ordinal) {
				return ShipFlags.TEMP_COPY;
			}
						
			if (ordinal == ShipFlags.FLEET.ordinal) {
				return ShipFlags.FLEET;
			}
						
			if (ordinal == ShipFlags.FLEET_LEADER.ordinal) {
				return ShipFlags.FLEET_LEADER;
			}
						
			if (ordinal == ShipFlags.ON_TRADE.ordinal) {
				return ShipFlags.ON_TRADE;
			}
						
			if (ordinal == ShipFlags.QUEST_SHIP.ordinal) {
				return ShipFlags.QUEST_SHIP;
			}
						
			if (ordinal == ShipFlags.IGNORE_POINTS.ordinal) {
				return ShipFlags.IGNORE_POINTS;
			}
						
			if (ordinal == ShipFlags.QUEST_STARTER.ordinal) {
				return ShipFlags.QUEST_STARTER;
			}
						

			// Ordinals outside 0 to 6, such as 7 or -1, reach this throw.
			throw new System.ArgumentException("No ShipFlags value found for ordinal " + ordinal);
		}

		public static ShipFlags byName(String name)
		{
			// string.Equals is case-sensitive, so "FLEET" matches but "fleet" falls through to the
			// throw. A null name fails on this first call with NullReferenceException rather than
			// ArgumentException.
			if (name.Equals(ShipFlags.TEMP_COPY.name))
			{
				return ShipFlags.TEMP_COPY;
			}
							
			if (name.Equals(ShipFlags.FLEET.name))
			{
				return ShipFlags.FLEET;
			}
							
			if (name.Equals(ShipFlags.FLEET_LEADER.name))
			{
				return ShipFlags.FLEET_LEADER;
			}
							
			if (name.Equals(ShipFlags.ON_TRADE.name))
			{
				return ShipFlags.ON_TRADE;
			}
							
			if (name.Equals(ShipFlags.QUEST_SHIP.name))
			{
				return ShipFlags.QUEST_SHIP;
			}
							
			if (name.Equals(ShipFlags.IGNORE_POINTS.name))
			{
				return ShipFlags.IGNORE_POINTS;
			}
							
			if (name.Equals(ShipFlags.QUEST_STARTER.name))
			{
				return ShipFlags.QUEST_STARTER;
			}
							

			throw new System.ArgumentException("No ShipFlags value found for name " + name);
		}
		
		
		/// <summary>
		/// Matches only the mask of a single flag. A combined value such as 6 (FLEET plus
		/// FLEET_LEADER) matches no constant and throws.
		/// </summary>
		public static ShipFlags byBitMask(int bitMask)
		{
			if (bitMask == TEMP_COPY.bitMask) {
				return TEMP_COPY;
			}
							
			if (bitMask == FLEET.bitMask) {
				return FLEET;
			}
							
			if (bitMask == FLEET_LEADER.bitMask) {
				return FLEET_LEADER;
			}
							
			if (bitMask == ON_TRADE.bitMask) {
				return ON_TRADE;
			}
							
			if (bitMask == QUEST_SHIP.bitMask) {
				return QUEST_SHIP;
			}
							
			if (bitMask == IGNORE_POINTS.bitMask) {
				return IGNORE_POINTS;
			}
							
			if (bitMask == QUEST_STARTER.bitMask) {
				return QUEST_STARTER;
			}
							
			
			throw new System.ArgumentException("No ShipFlags value found for bitMask " + bitMask);
		}
		
		private static flash.Vector<ShipFlags> makeEnumValues()
		{
			flash.Vector<ShipFlags> enumValues = new flash.Vector<ShipFlags>(7);

			enumValues[0] = TEMP_COPY;
			enumValues[1] = FLEET;
			enumValues[2] = FLEET_LEADER;
			enumValues[3] = ON_TRADE;
			enumValues[4] = QUEST_SHIP;
			enumValues[5] = IGNORE_POINTS;
			enumValues[6] = QUEST_STARTER;
			
			return enumValues;
		}

		/// <summary>
		/// Returns the shared vector itself, so callers must not change its contents.
		/// </summary>
		public static flash.Vector<ShipFlags> values()
		{
			return sEnumValues;
		}

		//
		// object code
		//
		public override String toString()
		{
			return this.name;
		}

		//
		// property access
		//

		public String name { get { return _name; } }
		
		public int ordinal { get { return _ordinal; } }
		
		public int bitMask { get { return this.__bitMask; } }
		

		public Type serializationType()
		{
			return typeof(ShipFlags);
		}

		/// <summary>
		/// Returns the same instance because each constant is a shared singleton, and a copy would
		/// no longer compare equal by reference.
		/// </summary>
		public VODynamicType duplicate()
	    {
		    return this;
	    }

		public bool isDuplicated() { return false; }

		public void writeExternal(FluorineFx.AMF3.IDataOutput output) 
		{
		
			
		}

		public void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			
		}		
	}
}
