/*
 * Defines three island types, normal, adventure and npc, each pairing a name with a zero-based
 * ordinal and a persist id equal to the ordinal plus one. The instances are created once in static
 * fields and collected in order into the vector that values returns. byOrdinal, byName and
 * byPersistId find them again and throw ArgumentException for unknown input. Duplicating yields
 * the same object, and nothing is written or read during externalization.
 */
using System;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.island {
/// <summary>
/// Generated from <code>com.alvoria.anno.island.IslandType</code>.
/// </summary>
public class IslandType : flash.Object, IExternalizable, Duplicable, VODynamicType {
   private readonly string _name;
   private readonly int _ordinal;
   /// <summary>
   /// Persist ids 1 to 3 are offset from ordinals 0 to 2, so byPersistId(1) gives normal while
   /// byOrdinal(1) gives adventure.
   /// </summary>
   private readonly int __persistId;
   private IslandType(string name, int ordinal, int persistId) {
      _name = name;
      _ordinal = ordinal;
      __persistId = persistId;
   }

   public static readonly IslandType normal = new IslandType("normal", 0, 1);

   public static readonly IslandType adventure = new IslandType("adventure", 1, 2);

   public static readonly IslandType npc = new IslandType("npc", 2, 3);

   private static readonly Vector<IslandType> sEnumValues = makeEnumValues();

   public static IslandType byOrdinal(int ordinal) {
      if (ordinal == normal.ordinal) return normal;
      if (ordinal == adventure.ordinal) return adventure;
      if (ordinal == npc.ordinal) return npc;
      throw new ArgumentException("No IslandType value found for ordinal " + ordinal);
   }

   /// <summary>
   /// Names are lowercase and matching is case-sensitive, so "Normal" throws, and a null name fails
   /// before any comparison.
   /// </summary>
   public static IslandType byName(string name) {
      if (name.Equals(normal.name)) return normal;
      if (name.Equals(adventure.name)) return adventure;
      if (name.Equals(npc.name)) return npc;
      throw new ArgumentException("No IslandType value found for name " + name);
   }

   public static IslandType byPersistId(int persistId) {
      if (persistId == normal.persistId) return normal;
      if (persistId == adventure.persistId) return adventure;
      if (persistId == npc.persistId) return npc;
      throw new ArgumentException("No IslandType value found for persistId " + persistId);
   }

   private static Vector<IslandType> makeEnumValues() {
      var enumValues = new Vector<IslandType>(3);
      enumValues[0] = normal;
      enumValues[1] = adventure;
      enumValues[2] = npc;
      return enumValues;
   }

   public static Vector<IslandType> values() {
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

   public int persistId {
      get { return __persistId; }
   }

   public Type serializationType() {
      return typeof(IslandType);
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
