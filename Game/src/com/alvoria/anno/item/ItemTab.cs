/*
 * Enum-like class with six fixed tab values, each a shared instance carrying a name and an
 * ordinal. Values are found by ordinal or by name, and values() returns them in ordinal order. The
 * private constructor keeps the set closed, and duplicate hands back the same instance.
 */
using System;
using FluorineFx.AMF3;
using flash.utils;

namespace com.alvoria.anno.item {

public class ItemTab : flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<ItemTab>  {

private readonly string _name; 

private readonly int _ordinal;

private ItemTab(string name, int ordinal) {
    _name = name;
    _ordinal = ordinal;
}

public static readonly ItemTab NONE = new ItemTab("NONE", 0);

public static readonly ItemTab RESOURCE = new ItemTab("RESOURCE", 1);

public static readonly ItemTab BUFF = new ItemTab("BUFF", 2);

public static readonly ItemTab SHIP = new ItemTab("SHIP", 3);

public static readonly ItemTab BUILDING = new ItemTab("BUILDING", 4);

public static readonly ItemTab ISLAND = new ItemTab("ISLAND", 5);

/// <summary>
/// Static fields initialize in textual order, so this line must follow the six values; placed
/// earlier, makeEnumValues would store nulls.
/// </summary>
private static readonly flash.Vector<ItemTab> sEnumValues = makeEnumValues();

/// <summary>
/// Equality is decided by ordinal alone, and a null argument throws because other.ordinal is
/// dereferenced.
/// </summary>
public bool Equals(ItemTab other) {
    return ordinal == other.ordinal;
}

/// <summary>
/// Checks each value in turn; an ordinal outside 0 to 5, such as 7, throws ArgumentException.
/// </summary>
public static ItemTab byOrdinal(int ordinal) {
    if (ordinal == NONE.ordinal) return NONE;
    if (ordinal == RESOURCE.ordinal) return RESOURCE;
    if (ordinal == BUFF.ordinal) return BUFF;
    if (ordinal == SHIP.ordinal) return SHIP;
    if (ordinal == BUILDING.ordinal) return BUILDING;
    if (ordinal == ISLAND.ordinal) return ISLAND;
throw new System.ArgumentException("No ItemTab value found for ordinal " + ordinal);
}

/// <summary>
/// Matching is exact and case-sensitive, so "buff" throws ArgumentException, while "BUFF" returns
/// BUFF.
/// </summary>
public static ItemTab byName(string name) {
    if (name.Equals(NONE.name)) return NONE;
    if (name.Equals(RESOURCE.name)) return RESOURCE;
    if (name.Equals(BUFF.name)) return BUFF;
    if (name.Equals(SHIP.name)) return SHIP;
    if (name.Equals(BUILDING.name)) return BUILDING;
    if (name.Equals(ISLAND.name)) return ISLAND;
throw new System.ArgumentException("No ItemTab value found for name " + name);
}

private static flash.Vector<ItemTab> makeEnumValues() {
     flash.Vector<ItemTab> enumValues = new flash.Vector<ItemTab>(6);
    enumValues[0] = NONE;
    enumValues[1] = RESOURCE;
    enumValues[2] = BUFF;
    enumValues[3] = SHIP;
    enumValues[4] = BUILDING;
    enumValues[5] = ISLAND;

    return enumValues;
}

/// <summary>
/// Returns the shared vector itself rather than a copy, so a change made by one caller is seen by
/// all.
/// </summary>
public static flash.Vector<ItemTab> values() {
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

public System.Type serializationType() {
    return typeof(ItemTab);
}

/// <summary>
/// Every value is a single immutable instance, so duplication returns the same object.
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
