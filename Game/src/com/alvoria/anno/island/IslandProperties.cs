/*
 * Defines a closed set of three island property values, each holding a name, a zero-based ordinal
 * and a single-bit mask (1, 2, 4). The values are built once as static instances, and
 * makeEnumValues then collects them into a shared vector in declaration order. The byOrdinal,
 * byName and byBitmask lookups compare the input against each instance in turn and throw
 * ArgumentException when nothing matches. Instances carry no serialized state: duplicate hands
 * back the same object, and both externalization methods leave the stream untouched.
 */
using System;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.island {
/// <summary>
/// Generated from <code>com.alvoria.anno.island.IslandProperties</code>.
/// </summary>
public class IslandProperties : flash.Object, IExternalizable, Duplicable, VODynamicType {
   private readonly string _name;
   private readonly int _ordinal;
   /// <summary>
   /// Each mask holds one distinct bit, so a combined mask such as 3 (transfer plus trade) matches
   /// no instance in byBitmask and throws.
   /// </summary>
   private readonly int __bitmask;
   private IslandProperties(string name, int ordinal, int bitmask) {
      _name = name;
      _ordinal = ordinal;
      __bitmask = bitmask;
   }

   /// <summary>
   /// Corresponds to server <code>DISABLE_TRANSFER=1</code>.
   /// </summary>
   public static readonly IslandProperties DISABLE_TRANSFER = new IslandProperties("DISABLE_TRANSFER", 0, 1);

   /// <summary>
   /// Corresponds to server <code>DISABLE_TRADE=2</code>.
   /// </summary>
   public static readonly IslandProperties DISABLE_TRADE = new IslandProperties("DISABLE_TRADE", 1, 2);

   /// <summary>
   /// Corresponds to server <code>NPC_ISLAND=4</code>.
   /// </summary>
   public static readonly IslandProperties NPC_ISLAND = new IslandProperties("NPC_ISLAND", 2, 4);

   /// <summary>
   /// Must stay below the three instances, because static field initializers run in textual order;
   /// declared earlier, the vector would be filled with nulls.
   /// </summary>
   private static readonly Vector<IslandProperties> sEnumValues = makeEnumValues();

   public static IslandProperties byOrdinal(int ordinal) {
      if (ordinal == DISABLE_TRANSFER.ordinal) return DISABLE_TRANSFER;
      if (ordinal == DISABLE_TRADE.ordinal) return DISABLE_TRADE;
      if (ordinal == NPC_ISLAND.ordinal) return NPC_ISLAND;
      throw new ArgumentException("No IslandProperties value found for ordinal " + ordinal);
   }

   public static IslandProperties byName(string name) {
      // name.Equals fails on a null name before any match is tried, and the comparison is exact
      // and case-sensitive.
      if (name.Equals(DISABLE_TRANSFER.name)) return DISABLE_TRANSFER;
      if (name.Equals(DISABLE_TRADE.name)) return DISABLE_TRADE;
      if (name.Equals(NPC_ISLAND.name)) return NPC_ISLAND;
      throw new ArgumentException("No IslandProperties value found for name " + name);
   }

   public static IslandProperties byBitmask(int bitmask) {
      if (bitmask == DISABLE_TRANSFER.bitmask) return DISABLE_TRANSFER;
      if (bitmask == DISABLE_TRADE.bitmask) return DISABLE_TRADE;
      if (bitmask == NPC_ISLAND.bitmask) return NPC_ISLAND;
      throw new ArgumentException("No IslandProperties value found for bitmask " + bitmask);
   }

   private static Vector<IslandProperties> makeEnumValues() {
      var enumValues = new Vector<IslandProperties>(3);
      enumValues[0] = DISABLE_TRANSFER;
      enumValues[1] = DISABLE_TRADE;
      enumValues[2] = NPC_ISLAND;
      return enumValues;
   }

   public static Vector<IslandProperties> values() {
      return sEnumValues;
   }

   public override string toString() {
      return name;
   }

   public string name {
      get { return _name; }
   }

   public int ordinal {
      get { return _ordinal; }
   }

   public int bitmask {
      get { return __bitmask; }
   }

   public Type serializationType() {
      return typeof(IslandProperties);
   }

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
