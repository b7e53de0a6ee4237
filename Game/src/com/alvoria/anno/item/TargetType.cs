/*
 * Enum-like class with thirteen fixed target types, each a shared instance carrying a name, an
 * ordinal and a separate persist id. Values are found by ordinal, by name or by persist id, and
 * values() lists them in ordinal order. The private constructor keeps the set closed, and
 * duplicate returns the same instance because the values never change.
 */
using System;
using FluorineFx.AMF3;
using flash.utils;

namespace com.alvoria.anno.item {

public class TargetType : flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<TargetType>  {

private readonly string _name; 

private readonly int _ordinal;

/// <summary>
/// Kept apart from the ordinal so that stored ids and ordinal positions can differ; here both
/// numbers are equal for every value.
/// </summary>
private readonly int __persistId;

/// <summary>
/// Only reachable from the static fields below, so no values outside this list can exist.
/// </summary>
private TargetType(string name, int ordinal, int persistId) {
    _name = name;
    _ordinal = ordinal;
    __persistId = persistId;
}

public static readonly TargetType Invalid = new TargetType("Invalid", 0, 0);

public static readonly TargetType NotUsable = new TargetType("NotUsable", 1, 1);

public static readonly TargetType Special = new TargetType("Special", 2, 2);

public static readonly TargetType Building = new TargetType("Building", 3, 3);

public static readonly TargetType BuildingType = new TargetType("BuildingType", 4, 4);

public static readonly TargetType Ship = new TargetType("Ship", 5, 5);

public static readonly TargetType PlaceBuilding = new TargetType("PlaceBuilding", 6, 6);

public static readonly TargetType Deposit = new TargetType("Deposit", 7, 7);

public static readonly TargetType Zone = new TargetType("Zone", 8, 8);

public static readonly TargetType Player = new TargetType("Player", 9, 9);

public static readonly TargetType IslandData = new TargetType("IslandData", 10, 10);

public static readonly TargetType MonumentModifierSlot = new TargetType("MonumentModifierSlot", 11, 11);

public static readonly TargetType MonumentConstructorSlot = new TargetType("MonumentConstructorSlot", 12, 12);

/// <summary>
/// Static fields initialize in textual order, so this line must follow all thirteen values; placed
/// earlier, the vector would hold nulls.
/// </summary>
private static readonly flash.Vector<TargetType> sEnumValues = makeEnumValues();

/// <summary>
/// Compares ordinals only, so two values are equal exactly when they are the same entry; a null
/// argument throws on other.ordinal.
/// </summary>
public bool Equals(TargetType other) {
    return ordinal == other.ordinal;
}

/// <summary>
/// Walks the values in declaration order; an ordinal such as 13 or -1 matches none and throws
/// ArgumentException.
/// </summary>
public static TargetType byOrdinal(int ordinal) {
    if (ordinal == Invalid.ordinal) return Invalid;
    if (ordinal == NotUsable.ordinal) return NotUsable;
    if (ordinal == Special.ordinal) return Special;
    if (ordinal == Building.ordinal) return Building;
    if (ordinal == BuildingType.ordinal) return BuildingType;
    if (ordinal == Ship.ordinal) return Ship;
    if (ordinal == PlaceBuilding.ordinal) return PlaceBuilding;
    if (ordinal == Deposit.ordinal) return Deposit;
    if (ordinal == Zone.ordinal) return Zone;
    if (ordinal == Player.ordinal) return Player;
    if (ordinal == IslandData.ordinal) return IslandData;
    if (ordinal == MonumentModifierSlot.ordinal) return MonumentModifierSlot;
    if (ordinal == MonumentConstructorSlot.ordinal) return MonumentConstructorSlot;
throw new System.ArgumentException("No TargetType value found for ordinal " + ordinal);
}

/// <summary>
/// Uses exact, case-sensitive string equality: "Ship" returns Ship but "ship" throws, and a null
/// name throws before any comparison.
/// </summary>
public static TargetType byName(string name) {
    if (name.Equals(Invalid.name)) return Invalid;
    if (name.Equals(NotUsable.name)) return NotUsable;
    if (name.Equals(Special.name)) return Special;
    if (name.Equals(Building.name)) return Building;
    if (name.Equals(BuildingType.name)) return BuildingType;
    if (name.Equals(Ship.name)) return Ship;
    if (name.Equals(PlaceBuilding.name)) return PlaceBuilding;
    if (name.Equals(Deposit.name)) return Deposit;
    if (name.Equals(Zone.name)) return Zone;
    if (name.Equals(Player.name)) return Player;
    if (name.Equals(IslandData.name)) return IslandData;
    if (name.Equals(MonumentModifierSlot.name)) return MonumentModifierSlot;
    if (name.Equals(MonumentConstructorSlot.name)) return MonumentConstructorSlot;
throw new System.ArgumentException("No TargetType value found for name " + name);
}

/// <summary>
/// Maps a stored id back to its value; for example, persistId 8 returns Zone, and an id matching no
/// value throws ArgumentException.
/// </summary>
public static TargetType byPersistId(int persistId) {
    if (persistId == Invalid.persistId) return Invalid;
    if (persistId == NotUsable.persistId) return NotUsable;
    if (persistId == Special.persistId) return Special;
    if (persistId == Building.persistId) return Building;
    if (persistId == BuildingType.persistId) return BuildingType;
    if (persistId == Ship.persistId) return Ship;
    if (persistId == PlaceBuilding.persistId) return PlaceBuilding;
    if (persistId == Deposit.persistId) return Deposit;
    if (persistId == Zone.persistId) return Zone;
    if (persistId == Player.persistId) return Player;
    if (persistId == IslandData.persistId) return IslandData;
    if (persistId == MonumentModifierSlot.persistId) return MonumentModifierSlot;
    if (persistId == MonumentConstructorSlot.persistId) return MonumentConstructorSlot;
throw new System.ArgumentException("No TargetType value found for persistId " + persistId);
}

private static flash.Vector<TargetType> makeEnumValues() {
     // Each value is stored at the slot equal to its ordinal, so values()[n] has ordinal n.
     flash.Vector<TargetType> enumValues = new flash.Vector<TargetType>(13);
    enumValues[0] = Invalid;
    enumValues[1] = NotUsable;
    enumValues[2] = Special;
    enumValues[3] = Building;
    enumValues[4] = BuildingType;
    enumValues[5] = Ship;
    enumValues[6] = PlaceBuilding;
    enumValues[7] = Deposit;
    enumValues[8] = Zone;
    enumValues[9] = Player;
    enumValues[10] = IslandData;
    enumValues[11] = MonumentModifierSlot;
    enumValues[12] = MonumentConstructorSlot;

    return enumValues;
}

/// <summary>
/// Returns the shared vector itself rather than a copy, so changes to it are seen by every caller.
/// </summary>
public static flash.Vector<TargetType> values() {
    return sEnumValues;
}

public override string toString() {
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

public int persistId {
    get {
        return __persistId;
    }
}

public System.Type serializationType() {
    return typeof(TargetType);
}

/// <summary>
/// Values are single immutable instances, so duplicate gives back this object and isDuplicated
/// reports false.
/// </summary>
public VODynamicType duplicate() {
    return this;
}

public bool isDuplicated() {
    return false;
}

public void writeExternal(IDataOutput output) {
}

public void readExternal(IDataInput input) {
}

}

}
