/*
 * Provides an abstract base for a quest island group definition that carries no data of its own
 * but still takes part in the AMF3 externalization and duplication scheme. writeExternal and
 * readExternal move no bytes, and equality reduces to a runtime-type check. duplicate builds a new
 * QuestIslandGroupDefinitionVO through InstantiationUtil, flags it as duplicated, then runs the
 * initialize, copy and subclass hooks in that order.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest {
  public abstract class BaseQuestIslandGroupDefinitionVO: IExternalizable, Duplicable, VODynamicType {

    protected bool duplicated;

    protected BaseQuestIslandGroupDefinitionVO() {
    }

    protected static SerializationFactory serializationFactory {
      get {
        return SerializationFactory.INSTANCE;
      }
    }

    /// <summary>
    /// Writes nothing, so a serialized instance adds no payload of its own; readExternal must stay
    /// in step and read nothing as well.
    /// </summary>
    public virtual void  writeExternal(IDataOutput output) {
    }

    public virtual void  readExternal(IDataInput input) {
    }

    public virtual string toString() {
      return "QuestIslandGroupDefinitionVO []";
    }

    public virtual bool equals(object obj) {
      return this.Equals(obj);
    }

    /// <summary>
    /// With no fields to compare, the type check is the whole test: two distinct instances of the
    /// same runtime type are equal.
    /// </summary>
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
      return true;
    }

    public override int GetHashCode() {
      // Hashing is by runtime type, so two equal instances land in the same hash bucket.
      return this.GetType().GetHashCode();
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
      // The cast needs InstantiationUtil to return a QuestIslandGroupDefinitionVO. The duplicated
      // flag is set before any hook runs.
      QuestIslandGroupDefinitionVO obj = (QuestIslandGroupDefinitionVO)InstantiationUtil.Instantiate(typeof(QuestIslandGroupDefinitionVO));
      obj.duplicated = true;
      initializeDuplicate(obj);
      duplicateValues(obj);
      duplicateSubclassValues(obj);
      return obj;
    }

    protected void duplicateValues(QuestIslandGroupDefinitionVO duplicate) {
    }
    
    protected void initializeDuplicate(QuestIslandGroupDefinitionVO duplicate) {
    }
    
    /// <summary>
    /// Virtual hook that duplicate runs last, after the base copy, so a subclass can copy its own
    /// state onto the new instance.
    /// </summary>
    protected virtual void duplicateSubclassValues(QuestIslandGroupDefinitionVO duplicate) {
    }

    public virtual System.Type serializationType() {
      return typeof(QuestIslandGroupDefinitionVO);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

  }
}
