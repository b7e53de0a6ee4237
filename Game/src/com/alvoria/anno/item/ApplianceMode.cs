/*
 * Defines the three appliance modes Self, Friend and FriendWithoutBonus, each with a name, a
 * zero-based ordinal and a persist id equal to the ordinal plus one. The static instances are
 * built first, and makeEnumValues then collects them in declaration order into the vector that
 * values returns. Lookups by ordinal, name or persist id check each instance in turn and throw
 * ArgumentException when none matches. Duplicating returns the same object, and externalization
 * transfers no data.
 */
using System;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.item {
/// <summary>
/// Generated from <code>com.alvoria.anno.item.ApplianceMode</code>.
/// </summary>
public class ApplianceMode : flash.Object, IExternalizable, Duplicable, VODynamicType {
   private readonly string _name;
   private readonly int _ordinal;
   /// <summary>
   /// The persist id is the server number (Self=1, Friend=2, FriendWithoutBonus=3) and differs from
   /// the ordinal, so byPersistId(3) gives FriendWithoutBonus while byOrdinal(3) throws.
   /// </summary>
   private readonly int __persistId;
   private ApplianceMode(string name, int ordinal, int persistId) {
      _name = name;
      _ordinal = ordinal;
      __persistId = persistId;
   }

   /// <summary>
   /// Corresponds to server <code>Self=1</code>.
   /// </summary>
   public static readonly ApplianceMode Self = new ApplianceMode("Self", 0, 1);

   /// <summary>
   /// Corresponds to server <code>Friend=2</code>.
   /// </summary>
   public static readonly ApplianceMode Friend = new ApplianceMode("Friend", 1, 2);

   /// <summary>
   /// Corresponds to server <code>FriendWithoutBonus=3</code>.
   /// </summary>
   public static readonly ApplianceMode FriendWithoutBonus = new ApplianceMode("FriendWithoutBonus", 2, 3);

   private static readonly Vector<ApplianceMode> sEnumValues = makeEnumValues();

   public static ApplianceMode byOrdinal(int ordinal) {
      if (ordinal == Self.ordinal) return Self;
      if (ordinal == Friend.ordinal) return Friend;
      if (ordinal == FriendWithoutBonus.ordinal) return FriendWithoutBonus;
      throw new ArgumentException("No ApplianceMode value found for ordinal " + ordinal);
   }

   /// <summary>
   /// Matches the full name exactly and case-sensitively, and a null name fails on the Equals call.
   /// </summary>
   public static ApplianceMode byName(string name) {
      if (name.Equals(Self.name)) return Self;
      if (name.Equals(Friend.name)) return Friend;
      if (name.Equals(FriendWithoutBonus.name)) return FriendWithoutBonus;
      throw new ArgumentException("No ApplianceMode value found for name " + name);
   }

   public static ApplianceMode byPersistId(int persistId) {
      if (persistId == Self.persistId) return Self;
      if (persistId == Friend.persistId) return Friend;
      if (persistId == FriendWithoutBonus.persistId) return FriendWithoutBonus;
      throw new ArgumentException("No ApplianceMode value found for persistId " + persistId);
   }

   private static Vector<ApplianceMode> makeEnumValues() {
      var enumValues = new Vector<ApplianceMode>(3);
      enumValues[0] = Self;
      enumValues[1] = Friend;
      enumValues[2] = FriendWithoutBonus;
      return enumValues;
   }

   public static Vector<ApplianceMode> values() {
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
      return typeof(ApplianceMode);
   }

   /// <summary>
   /// Returns this instance rather than a copy, so each mode stays one shared object, and
   /// isDuplicated accordingly stays false.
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
