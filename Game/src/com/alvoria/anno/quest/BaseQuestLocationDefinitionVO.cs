/*
 * Defines an abstract, field-less value object that plugs into AMF3 externalization, duplication
 * and dynamic typing. Its serialized form is empty, and equality and hashing rest on runtime type
 * alone. duplicate creates a QuestLocationDefinitionVO through InstantiationUtil, flags it as
 * duplicated, then runs initializeDuplicate, duplicateValues and the virtual
 * duplicateSubclassValues in that order. serializationType reports QuestLocationDefinitionVO
 * whatever the subclass.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest {
  /// <summary>
  /// Base for a location definition with no fields; it serializes to nothing and equals any
  /// instance of the same runtime type.
  /// </summary>
  public abstract class BaseQuestLocationDefinitionVO: IExternalizable, Duplicable, VODynamicType {

    /// <summary>
    /// Set to true only on copies made by duplicate, and read back through isDuplicated.
    /// </summary>
    protected bool duplicated;

    protected BaseQuestLocationDefinitionVO() {
    }

    protected static SerializationFactory serializationFactory {
      get {
        return SerializationFactory.INSTANCE;
      }
    }

    /// <summary>
    /// With no fields, nothing is written, so this type adds no bytes after whatever marker or
    /// class id a container writes for it.
    /// </summary>
    public virtual void  writeExternal(IDataOutput output) {
    }

    public virtual void  readExternal(IDataInput input) {
    }

    public virtual string toString() {
      return "QuestLocationDefinitionVO []";
    }

    public virtual bool equals(object obj) {
      return this.Equals(obj);
    }

    public override bool Equals(object obj) {
      if (this == obj) {
        return true;
      }
      if (obj == null) {
        return false;
      }
      if (this.GetType() != obj.GetType()) {
        return false;
      }
      // No fields exist, so a matching runtime type decides equality.
      return true;
    }

    /// <summary>
    /// Hashing by runtime type keeps equal instances, which always share a type, in the same
    /// bucket.
    /// </summary>
    public override int GetHashCode() {
      return GetType().GetHashCode();
    }

    protected bool writeNullableObject(object value, IDataOutput output) {
      return SerializationUtils.writeNullableObject(value, output);
    }

    protected bool readNullableObject(IDataInput input) {
      return SerializationUtils.readNullableObject(input);
    }

    protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
      SerializationUtils.writeDynamicObject(value, output);
    }

    protected VODynamicType readDynamicObject(IDataInput input) {
      return SerializationUtils.readDynamicObject(input);
    }

    public virtual VODynamicType duplicate() {
      // The copy is always a QuestLocationDefinitionVO; subclasses add their own fields only
      // through duplicateSubclassValues.
      QuestLocationDefinitionVO obj = (QuestLocationDefinitionVO)InstantiationUtil.Instantiate(typeof(QuestLocationDefinitionVO));
      obj.duplicated = true;
      initializeDuplicate(obj);
      duplicateValues(obj);
      // This hook runs last, so a subclass override sees the copy after every base step has
      // already been applied.
      duplicateSubclassValues(obj);
      return obj;
    }

    protected void duplicateValues(QuestLocationDefinitionVO duplicate) {
    }
    
    protected void initializeDuplicate(QuestLocationDefinitionVO duplicate) {
    }
    
    protected virtual void duplicateSubclassValues(QuestLocationDefinitionVO duplicate) {
    }

    /// <summary>
    /// This returns the same type that duplicate creates.
    /// </summary>
    public virtual System.Type serializationType() {
      return typeof(QuestLocationDefinitionVO);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

  }
}
