/*
 * Holds the selection of a quest object as an entity id and an island id, and sends them over AMF3
 * as two 32-bit ints, entity id first. The fluent setters return the instance cast to
 * QuestObjectSelectionVO, and the properties delegate to them. duplicate creates a
 * QuestObjectSelectionVO, flags it as duplicated, copies both ids and then calls the subclass
 * hook. Equality and the hash use the same two ids, so equal instances always hash alike.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest {
  public abstract class BaseQuestObjectSelectionVO: IExternalizable, Duplicable, VODynamicType {

    protected bool duplicated;

    protected BaseQuestObjectSelectionVO() {
    }

    protected static SerializationFactory serializationFactory {
      get {
        return SerializationFactory.INSTANCE;
      }
    }

    private int _entityId;

    /// <summary>
    /// Assigns only when the value differs and returns this for chaining; the cast fails if the
    /// instance is not a QuestObjectSelectionVO.
    /// </summary>
    public QuestObjectSelectionVO setEntityId(int _entityId) {
      if(this._entityId != _entityId) {
        this._entityId = _entityId;
      }
      return (QuestObjectSelectionVO)this;
    }

    public int entityId {
      get {
        return _entityId;
      }
      set {
        setEntityId(value);
      }
    }

    private int _islandId;

    public QuestObjectSelectionVO setIslandId(int _islandId) {
      if(this._islandId != _islandId) {
        this._islandId = _islandId;
      }
      return (QuestObjectSelectionVO)this;
    }

    public int islandId {
      get {
        return _islandId;
      }
      set {
        setIslandId(value);
      }
    }

    /// <summary>
    /// The write order is the wire format, and readExternal must read entity id then island id to
    /// match.
    /// </summary>
    public virtual void  writeExternal(IDataOutput output) {
      output.writeInt(_entityId);
      output.writeInt(_islandId);
    }

    public virtual void  readExternal(IDataInput input) {
      _entityId = input.readInt();
      _islandId = input.readInt();
    }

    public virtual string toString() {
      return "QuestObjectSelectionVO [entityId=" + _entityId + ", islandId=" + _islandId + "]";
    }

    public virtual bool equals(object obj) {
      return this.Equals(obj);
    }

    /// <summary>
    /// Equal only when the runtime type, entity id and island id all match; the hash code follows
    /// these fields.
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
      BaseQuestObjectSelectionVO other = (BaseQuestObjectSelectionVO)obj;
      if(_entityId != other._entityId) {
        return false;
      }
      if(_islandId != other._islandId) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      // Wrapping arithmetic keeps a large id from throwing. Example: entityId 3 and islandId 4
      // give 31*17+3 = 530, then 31*530+4 = 16434.
      unchecked {
        int result = 17;
        result = 31 * result + _entityId;
        result = 31 * result + _islandId;
        return result;
      }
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
      // The cast needs InstantiationUtil to return a QuestObjectSelectionVO, and the fixed order
      // is: flag, initialize, base copy, subclass copy.
      QuestObjectSelectionVO obj = (QuestObjectSelectionVO)InstantiationUtil.Instantiate(typeof(QuestObjectSelectionVO));
      obj.duplicated = true;
      initializeDuplicate(obj);
      duplicateValues(obj);
      duplicateSubclassValues(obj);
      return obj;
    }

    /// <summary>
    /// Copies both ids as values, so later changes to either object leave the other unaffected.
    /// </summary>
    protected void duplicateValues(QuestObjectSelectionVO duplicate) {
      duplicate._entityId = _entityId;
      duplicate._islandId = _islandId;
    }
    
    protected void initializeDuplicate(QuestObjectSelectionVO duplicate) {
    }
    
    protected virtual void duplicateSubclassValues(QuestObjectSelectionVO duplicate) {
    }

    public virtual System.Type serializationType() {
      return typeof(QuestObjectSelectionVO);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

  }
}
