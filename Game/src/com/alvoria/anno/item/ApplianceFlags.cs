/*
 * Defines two appliance flag values, Normal and Force, each holding only a name and a zero-based
 * ordinal that equals its server number. Both are static singletons, gathered into a shared vector
 * by makeEnumValues. byOrdinal and byName look them up and throw ArgumentException when nothing
 * matches. Duplicating returns the same instance, and externalization writes and reads nothing.
 */
using System;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.item {
/// <summary>
/// Generated from <code>com.alvoria.anno.item.ApplianceFlags</code>.
/// </summary>
public class ApplianceFlags : flash.Object, IExternalizable, Duplicable, VODynamicType {
   private readonly string _name;
   /// <summary>
   /// With no separate persist id, the ordinal 0 or 1 is the only numeric key, and any other number
   /// passed to byOrdinal throws.
   /// </summary>
   private readonly int _ordinal;
   private ApplianceFlags(string name, int ordinal) {
      _name = name;
      _ordinal = ordinal;
   }

   /// <summary>
   /// Corresponds to server <code>Normal=0</code>.
   /// </summary>
   public static readonly ApplianceFlags Normal = new ApplianceFlags("Normal", 0);

   /// <summary>
   /// Corresponds to server <code>Force=1</code>.
   /// </summary>
   public static readonly ApplianceFlags Force = new ApplianceFlags("Force", 1);

   /// <summary>
   /// Placed after Normal and Force so both exist before this initializer runs, since static fields
   /// initialize in textual order.
   /// </summary>
   private static readonly Vector<ApplianceFlags> sEnumValues = makeEnumValues();

   public static ApplianceFlags byOrdinal(int ordinal) {
      if (ordinal == Normal.ordinal) return Normal;
      if (ordinal == Force.ordinal) return Force;
      throw new ArgumentException("No ApplianceFlags value found for ordinal " + ordinal);
   }

   public static ApplianceFlags byName(string name) {
      if (name.Equals(Normal.name)) return Normal;
      if (name.Equals(Force.name)) return Force;
      throw new ArgumentException("No ApplianceFlags value found for name " + name);
   }

   private static Vector<ApplianceFlags> makeEnumValues() {
      var enumValues = new Vector<ApplianceFlags>(2);
      enumValues[0] = Normal;
      enumValues[1] = Force;
      return enumValues;
   }

   public static Vector<ApplianceFlags> values() {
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

   public Type serializationType() {
      return typeof(ApplianceFlags);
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
