/*
 * Defines a closed set of ItemUsage values as static singletons, each carrying a name, an ordinal
 * and a single-bit mask, and offers lookups from each of those three keys back to the instance.
 * The lookups compare against the constants one by one and throw ArgumentException when nothing
 * matches, while values() hands out one vector built once during static initialization. Because
 * duplicate() returns the same instance, every reference to a given usage stays the same object,
 * so identity comparison works.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.item
{
	public class ItemUsage : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		private readonly string _name;
		private readonly int _ordinal;
		
		
		/// <summary>
		/// Holds one power-of-two flag per value (NONE is 0), so several usages can be combined
		/// with bitwise OR in an int; a single instance only ever carries its own bit.
		/// </summary>
		private readonly int __bitmask;
		
		private ItemUsage(string name, int ordinal, int bitmask)
		{
			_name = name;
			_ordinal = ordinal;
			
			this.__bitmask = bitmask;
			
		}
		
		public static readonly ItemUsage NONE = new ItemUsage("NONE", 0, 0x0);
		
		public static readonly ItemUsage SHOP = new ItemUsage("SHOP", 1, 0x1);
		
		public static readonly ItemUsage COSTS = new ItemUsage("COSTS", 2, 0x2);
		
		public static readonly ItemUsage LOOTTABLE = new ItemUsage("LOOTTABLE", 3, 0x4);
		
		public static readonly ItemUsage REWARD = new ItemUsage("REWARD", 4, 0x8);
		
		public static readonly ItemUsage PRODUCTION_INPUT = new ItemUsage("PRODUCTION_INPUT", 5, 0x10);
		
		public static readonly ItemUsage PRODUCTION_OUTPUT = new ItemUsage("PRODUCTION_OUTPUT", 6, 0x20);
		
		public static readonly ItemUsage QUEST_PENALTY = new ItemUsage("QUEST_PENALTY", 7, 0x40);
		
		public static readonly ItemUsage MONUMENT = new ItemUsage("MONUMENT", 8, 0x80);
		
		public static readonly ItemUsage TECHTREE = new ItemUsage("TECHTREE", 9, 0x100);
		

		
		/// <summary>
		/// Static initializers run in textual order, so this must stay below the constants; placed
		/// above them, makeEnumValues would read still-null fields and fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<ItemUsage> sEnumValues = makeEnumValues();
		
		public static ItemUsage byOrdinal(int ordinal)
		{
			if (ordinal == NONE.ordinal) return NONE;
			if (ordinal == SHOP.ordinal) return SHOP;
			if (ordinal == COSTS.ordinal) return COSTS;
			if (ordinal == LOOTTABLE.ordinal) return LOOTTABLE;
			if (ordinal == REWARD.ordinal) return REWARD;
			if (ordinal == PRODUCTION_INPUT.ordinal) return PRODUCTION_INPUT;
			if (ordinal == PRODUCTION_OUTPUT.ordinal) return PRODUCTION_OUTPUT;
			if (ordinal == QUEST_PENALTY.ordinal) return QUEST_PENALTY;
			if (ordinal == MONUMENT.ordinal) return MONUMENT;
			if (ordinal == TECHTREE.ordinal) return TECHTREE;
			throw new System.ArgumentException("No ItemUsage value found for ordinal " + ordinal);
		}
		
		public static ItemUsage byName(string name)
		{
			if (name.Equals(NONE.name)) return NONE;
			if (name.Equals(SHOP.name)) return SHOP;
			if (name.Equals(COSTS.name)) return COSTS;
			if (name.Equals(LOOTTABLE.name)) return LOOTTABLE;
			if (name.Equals(REWARD.name)) return REWARD;
			if (name.Equals(PRODUCTION_INPUT.name)) return PRODUCTION_INPUT;
			if (name.Equals(PRODUCTION_OUTPUT.name)) return PRODUCTION_OUTPUT;
			if (name.Equals(QUEST_PENALTY.name)) return QUEST_PENALTY;
			if (name.Equals(MONUMENT.name)) return MONUMENT;
			if (name.Equals(TECHTREE.name)) return TECHTREE;
			throw new System.ArgumentException("No ItemUsage value found for name " + name);
		}
		
		/// <summary>
		/// Matches only exact single masks: 0x10 returns PRODUCTION_INPUT and 0 returns NONE, but a
		/// combined mask such as 0x3 (SHOP | COSTS) matches none and throws.
		/// </summary>
		public static ItemUsage byBitmask(int bitmask)
		{
			if (bitmask == NONE.bitmask) return NONE;
			if (bitmask == SHOP.bitmask) return SHOP;
			if (bitmask == COSTS.bitmask) return COSTS;
			if (bitmask == LOOTTABLE.bitmask) return LOOTTABLE;
			if (bitmask == REWARD.bitmask) return REWARD;
			if (bitmask == PRODUCTION_INPUT.bitmask) return PRODUCTION_INPUT;
			if (bitmask == PRODUCTION_OUTPUT.bitmask) return PRODUCTION_OUTPUT;
			if (bitmask == QUEST_PENALTY.bitmask) return QUEST_PENALTY;
			if (bitmask == MONUMENT.bitmask) return MONUMENT;
			if (bitmask == TECHTREE.bitmask) return TECHTREE;
			throw new System.ArgumentException("No ItemUsage value found for bitmask " + bitmask);
		}
		
		private static flash.Vector<ItemUsage> makeEnumValues()
		{
			// Slot indices equal each value's ordinal, so values()[n] and byOrdinal(n) give the
			// same instance for n from 0 to 9; a new constant needs a bigger size here too.
			flash.Vector<ItemUsage> result = new flash.Vector<ItemUsage>(10);
			result[0] = NONE;
			result[1] = SHOP;
			result[2] = COSTS;
			result[3] = LOOTTABLE;
			result[4] = REWARD;
			result[5] = PRODUCTION_INPUT;
			result[6] = PRODUCTION_OUTPUT;
			result[7] = QUEST_PENALTY;
			result[8] = MONUMENT;
			result[9] = TECHTREE;
			return result;
		}
		
		public static flash.Vector<ItemUsage> values()
		{
			return sEnumValues;
		}
		
		public override string toString()
		{
			return name;
		}
		
		public string name
		{
			get { return _name; }
		}
		
		public int ordinal
		{
			get { return _ordinal; }
		}
		
		
		public int bitmask
		{
			get { return __bitmask; }
		}
		
		
		public Type serializationType()
		{
			return typeof(ItemUsage);
		}
		
		/// <summary>
		/// Returns the shared singleton instead of a copy, keeping reference equality valid after
		/// duplication; isDuplicated accordingly reports false.
		/// </summary>
		public VODynamicType duplicate()
		{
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
