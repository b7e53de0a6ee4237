/*
 * Defines the four island sizes Small, Medium, Large and Huge. Each has a name, a zero-based
 * ordinal, a persist id one higher than the ordinal, and an XML name equal to the name. The static
 * instances are built once and gathered by makeEnumValues into a shared vector. The four lookup
 * methods test the input against each instance in declaration order and throw ArgumentException
 * when none matches. Duplicating returns the same instance and externalization writes and reads
 * nothing, so identity is kept across copies.
 */
using System;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.island {
/// <summary>
/// Generated from <code>com.alvoria.anno.island.IslandSize</code>.
/// </summary>
public class IslandSize : flash.Object, IExternalizable, Duplicable, VODynamicType {
   private readonly string _name;
   private readonly int _ordinal;
   /// <summary>
   /// Persist ids run 1 to 4 while ordinals run 0 to 3. Medium is ordinal 1 but persist id 2, so
   /// passing the same number to byOrdinal and byPersistId yields different sizes, and
   /// byPersistId(0) throws.
   /// </summary>
   private readonly int __persistId;
   private readonly string __xMLName;
   private IslandSize(string name, int ordinal, int persistId, string XMLName) {
      _name = name;
      _ordinal = ordinal;
      __persistId = persistId;
      __xMLName = XMLName;
   }

   /// <summary>
   /// Corresponds to server <code>Small=1</code>.
   /// </summary>
   public static readonly IslandSize Small = new IslandSize("Small", 0, 1, "Small");

   /// <summary>
   /// Corresponds to server <code>Medium=2</code>.
   /// </summary>
   public static readonly IslandSize Medium = new IslandSize("Medium", 1, 2, "Medium");

   /// <summary>
   /// Corresponds to server <code>Large=3</code>.
   /// </summary>
   public static readonly IslandSize Large = new IslandSize("Large", 2, 3, "Large");

   /// <summary>
   /// Corresponds to server <code>Huge=4</code>.
   /// </summary>
   public static readonly IslandSize Huge = new IslandSize("Huge", 3, 4, "Huge");

   /// <summary>
   /// Declared after the four instances so that makeEnumValues, run in textual initializer order,
   /// finds them already built.
   /// </summary>
   private static readonly Vector<IslandSize> sEnumValues = makeEnumValues();

   public static IslandSize byOrdinal(int ordinal) {
      if (ordinal == Small.ordinal) return Small;
      if (ordinal == Medium.ordinal) return Medium;
      if (ordinal == Large.ordinal) return Large;
      if (ordinal == Huge.ordinal) return Huge;
      throw new ArgumentException("No IslandSize value found for ordinal " + ordinal);
   }

   public static IslandSize byName(string name) {
      if (name.Equals(Small.name)) return Small;
      if (name.Equals(Medium.name)) return Medium;
      if (name.Equals(Large.name)) return Large;
      if (name.Equals(Huge.name)) return Huge;
      throw new ArgumentException("No IslandSize value found for name " + name);
   }

   public static IslandSize byPersistId(int persistId) {
      if (persistId == Small.persistId) return Small;
      if (persistId == Medium.persistId) return Medium;
      if (persistId == Large.persistId) return Large;
      if (persistId == Huge.persistId) return Huge;
      throw new ArgumentException("No IslandSize value found for persistId " + persistId);
   }

   /// <summary>
   /// XML names are compared exactly, so a lowercase "small" throws, and a null argument fails on
   /// the Equals call.
   /// </summary>
   public static IslandSize byXMLName(string XMLName) {
      if (XMLName.Equals(Small.XMLName)) return Small;
      if (XMLName.Equals(Medium.XMLName)) return Medium;
      if (XMLName.Equals(Large.XMLName)) return Large;
      if (XMLName.Equals(Huge.XMLName)) return Huge;
      throw new ArgumentException("No IslandSize value found for XMLName " + XMLName);
   }

   private static Vector<IslandSize> makeEnumValues() {
      var enumValues = new Vector<IslandSize>(4);
      enumValues[0] = Small;
      enumValues[1] = Medium;
      enumValues[2] = Large;
      enumValues[3] = Huge;
      return enumValues;
   }

   /// <summary>
   /// Returns the shared vector itself, so a caller that writes into it changes what every later
   /// values() call sees.
   /// </summary>
   public static Vector<IslandSize> values() {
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

   public string XMLName {
      get { return __xMLName; }
   }

   public Type serializationType() {
      return typeof(IslandSize);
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
