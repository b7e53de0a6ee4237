/*
 * Models building categories as a closed set of fifteen singleton BuildingType instances. Each has
 * a name, an ordinal equal to its index in values(), and a persistId that is the ordinal plus one.
 * The byOrdinal, byName and byPersistId lookups scan the instances in declaration order and throw
 * ArgumentException when nothing matches, so callers get either a shared instance or an exception,
 * never null. Because the instances are singletons, duplicate returns the same object and equality
 * rests on the ordinal alone.
 */
using System;
using FluorineFx.AMF3;

using flash;
using String = System.String;

namespace com.alvoria.anno.building {
	public class BuildingType : flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<BuildingType> {
		public readonly static BuildingType None = new BuildingType("None", 0, 1);
		public readonly static BuildingType Workyard = new BuildingType("Workyard", 1, 2);
		public readonly static BuildingType DistributionHouse = new BuildingType("DistributionHouse", 2, 3);
		public readonly static BuildingType Field = new BuildingType("Field", 3, 4);
		public readonly static BuildingType Residence = new BuildingType("Residence", 4, 5);
		public readonly static BuildingType Public = new BuildingType("Public", 5, 6);
		public readonly static BuildingType ItemProducer = new BuildingType("ItemProducer", 6, 7);
		public readonly static BuildingType Bank = new BuildingType("Bank", 7, 8);
		public readonly static BuildingType StorageIncreaser = new BuildingType("StorageIncreaser", 8, 9);
		public readonly static BuildingType GuildHouse = new BuildingType("GuildHouse", 9, 10);
		public readonly static BuildingType ExplorationSpot = new BuildingType("ExplorationSpot", 10, 11);
		public readonly static BuildingType Monument = new BuildingType("Monument", 11, 12);
		public readonly static BuildingType ResidenceRuin = new BuildingType("ResidenceRuin", 12, 13);
		public readonly static BuildingType Decoration = new BuildingType("Decoration", 13, 14);
		public readonly static BuildingType AttractionDecoration = new BuildingType("AttractionDecoration", 14, 15);
		
		private readonly String _name;
		private readonly int _ordinal;
				
		private readonly int __persistId;
		
		/// <summary>
		/// The constructor is private, so the fifteen static fields are the only instances.
		/// Ordinals, names and persistIds must each stay unique, because every lookup returns the
		/// first match it finds.
		/// </summary>
		private BuildingType(String name, int ordinal, int persistId) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}
		
		/// <summary>
		/// Compares ordinals only. other must not be null, since other.ordinal is read directly.
		/// </summary>
		public bool Equals(BuildingType other) {
			return ordinal == other.ordinal;
		}
		
		/// <summary>
		/// Example: byOrdinal(4) fails the first four checks and returns Residence, while
		/// byOrdinal(15) matches nothing and throws.
		/// </summary>
		public static BuildingType byOrdinal(int ordinal) {
			if (ordinal == None.ordinal) return None;
			if (ordinal == Workyard.ordinal) return Workyard;
			if (ordinal == DistributionHouse.ordinal) return DistributionHouse;
			if (ordinal == Field.ordinal) return Field;
			if (ordinal == Residence.ordinal) return Residence;
			if (ordinal == Public.ordinal) return Public;
			if (ordinal == ItemProducer.ordinal) return ItemProducer;
			if (ordinal == Bank.ordinal) return Bank;
			if (ordinal == StorageIncreaser.ordinal) return StorageIncreaser;
			if (ordinal == GuildHouse.ordinal) return GuildHouse;
			if (ordinal == ExplorationSpot.ordinal) return ExplorationSpot;
			if (ordinal == Monument.ordinal) return Monument;
			if (ordinal == ResidenceRuin.ordinal) return ResidenceRuin;
			if (ordinal == Decoration.ordinal) return Decoration;
			if (ordinal == AttractionDecoration.ordinal) return AttractionDecoration;
			throw new ArgumentException("No BuildingType value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Uses string.Equals, so matching is case-sensitive: "Bank" finds Bank, but "bank" throws.
		/// name must not be null.
		/// </summary>
		public static BuildingType byName(String name) {
			if (name.Equals(None.name)) return None;
			if (name.Equals(Workyard.name)) return Workyard;
			if (name.Equals(DistributionHouse.name)) return DistributionHouse;
			if (name.Equals(Field.name)) return Field;
			if (name.Equals(Residence.name)) return Residence;
			if (name.Equals(Public.name)) return Public;
			if (name.Equals(ItemProducer.name)) return ItemProducer;
			if (name.Equals(Bank.name)) return Bank;
			if (name.Equals(StorageIncreaser.name)) return StorageIncreaser;
			if (name.Equals(GuildHouse.name)) return GuildHouse;
			if (name.Equals(ExplorationSpot.name)) return ExplorationSpot;
			if (name.Equals(Monument.name)) return Monument;
			if (name.Equals(ResidenceRuin.name)) return ResidenceRuin;
			if (name.Equals(Decoration.name)) return Decoration;
			if (name.Equals(AttractionDecoration.name)) return AttractionDecoration;
			throw new ArgumentException("No BuildingType value found for name " + name);
		}
		
		/// <summary>
		/// Because persistId is ordinal plus one, byPersistId(5) returns Residence and
		/// byPersistId(0) throws. For every value here, byPersistId(n) gives the same result as
		/// byOrdinal(n - 1).
		/// </summary>
		public static BuildingType byPersistId(int persistId) {
			if (persistId == None.persistId) return None;
			if (persistId == Workyard.persistId) return Workyard;
			if (persistId == DistributionHouse.persistId) return DistributionHouse;
			if (persistId == Field.persistId) return Field;
			if (persistId == Residence.persistId) return Residence;
			if (persistId == Public.persistId) return Public;
			if (persistId == ItemProducer.persistId) return ItemProducer;
			if (persistId == Bank.persistId) return Bank;
			if (persistId == StorageIncreaser.persistId) return StorageIncreaser;
			if (persistId == GuildHouse.persistId) return GuildHouse;
			if (persistId == ExplorationSpot.persistId) return ExplorationSpot;
			if (persistId == Monument.persistId) return Monument;
			if (persistId == ResidenceRuin.persistId) return ResidenceRuin;
			if (persistId == Decoration.persistId) return Decoration;
			if (persistId == AttractionDecoration.persistId) return AttractionDecoration;
			throw new ArgumentException("No BuildingType value found for persistId " + persistId);
		}
		
		/// <summary>
		/// Declared after all the value fields because static field initializers run in textual
		/// order. If it were placed earlier, makeEnumValues would read fields that are still null.
		/// </summary>
		private static readonly Vector<BuildingType> sEnumValues = makeEnumValues();
		
		private static Vector<BuildingType> makeEnumValues() {
			// Created with length 15 and filled by index, so each entry's index equals that
			// value's ordinal. Adding a value needs a new slot and a larger length.
			Vector<BuildingType> enumValues = new Vector<BuildingType>(15);
			enumValues[0] = None;
			enumValues[1] = Workyard;
			enumValues[2] = DistributionHouse;
			enumValues[3] = Field;
			enumValues[4] = Residence;
			enumValues[5] = Public;
			enumValues[6] = ItemProducer;
			enumValues[7] = Bank;
			enumValues[8] = StorageIncreaser;
			enumValues[9] = GuildHouse;
			enumValues[10] = ExplorationSpot;
			enumValues[11] = Monument;
			enumValues[12] = ResidenceRuin;
			enumValues[13] = Decoration;
			enumValues[14] = AttractionDecoration;
			return enumValues;
		}
		
		/// <summary>
		/// Returns the shared vector itself, not a copy, so a caller that changes it changes what
		/// every later call sees.
		/// </summary>
		public static Vector<BuildingType> values() {
			return sEnumValues;
		}
		
		public override String toString() {
			return name;
		}
		
		public String name {
			get { return _name; }
		}
		
		public int ordinal {
			get { return _ordinal; }
		}
		
		public int persistId {
			get { return __persistId; }
		}
	
		public Type serializationType() {
			return typeof(BuildingType);
		}
		
		/// <summary>
		/// Returns this rather than a copy, so duplicated object graphs keep pointing at the same
		/// singleton and ordinal comparisons still match.
		/// </summary>
		public VODynamicType duplicate() {
			return this;
		}
		
		/// <summary>
		/// Returns false, matching duplicate, which hands back the original instance.
		/// </summary>
		public bool isDuplicated() {
			return false;
		}
		
		public void writeExternal(IDataOutput output) {
		}
		
		public void readExternal(IDataInput input) {
		}
	}
}
