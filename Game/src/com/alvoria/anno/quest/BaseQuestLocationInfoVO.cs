/*
 * Describes where a quest location sits: an entity id, an island id and a ComponentTypes value,
 * sent over AMF3 as three ints, with the type sent as its ordinal. The type must be non-null both
 * when it is set and when it is written, and a null type makes the setter or writeExternal throw
 * ArgumentException. readExternal restores the type through ComponentTypes.byOrdinal. duplicate
 * creates a QuestLocationInfoVO, marks it duplicated and copies all three fields. Equals and
 * GetHashCode use the same three fields and treat a null type as a value of its own.
 */
using com.alvoria.anno.components;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest {
  public abstract class BaseQuestLocationInfoVO: IExternalizable, Duplicable, VODynamicType {

    protected bool duplicated;

    protected BaseQuestLocationInfoVO() {
    }

    protected static SerializationFactory serializationFactory {
      get {
        return SerializationFactory.INSTANCE;
      }
    }

    private int _locationEntityId;

    /// <summary>
    /// Stores the id only when it differs and returns this cast to QuestLocationInfoVO for
    /// chaining, so the instance must be of that concrete type.
    /// </summary>
    public QuestLocationInfoVO setLocationEntityId(int _locationEntityId) {
      if(this._locationEntityId != _locationEntityId) {
        this._locationEntityId = _locationEntityId;
      }
      return (QuestLocationInfoVO)this;
    }

    public int locationEntityId {
      get {
        return _locationEntityId;
      }
      set {
        setLocationEntityId(value);
      }
    }

    private int _locationIslandId;

    public QuestLocationInfoVO setLocationIslandId(int _locationIslandId) {
      if(this._locationIslandId != _locationIslandId) {
        this._locationIslandId = _locationIslandId;
      }
      return (QuestLocationInfoVO)this;
    }

    public int locationIslandId {
      get {
        return _locationIslandId;
      }
      set {
        setLocationIslandId(value);
      }
    }

    private ComponentTypes _locationType;

    /// <summary>
    /// Rejects null before any change. Because notEquals is fixed at false, the first non-null
    /// value is always stored, and after that a new value replaces the old one only when it is not
    /// Equals to it.
    /// </summary>
    public QuestLocationInfoVO setLocationType(ComponentTypes _locationType) {
      if(_locationType == null) {
        throw new ArgumentException("locationType cannot be null");
      }
      bool notEquals = false;
      if(this._locationType == null) {
        if(_locationType != null) {
          this._locationType = _locationType;
        }
      } else if(notEquals || !this._locationType.Equals(_locationType)) {
        this._locationType = _locationType;
      }
      return (QuestLocationInfoVO)this;
    }

    public com.alvoria.anno.components.ComponentTypes locationType {
      get {
        return _locationType;
      }
      set {
        setLocationType(value);
      }
    }

    /// <summary>
    /// The null check comes first, so nothing is written for an object without a type. After it
    /// come the entity id, the island id and the type's ordinal, in the order readExternal expects.
    /// </summary>
    public virtual void  writeExternal(IDataOutput output) {
      if(_locationType == null) {
        throw new ArgumentException("locationType cannot be null");
      }
      output.writeInt(_locationEntityId);
      output.writeInt(_locationIslandId);
      output.writeInt(_locationType.ordinal);
    }

    /// <summary>
    /// Reads the three ints in write order and turns the ordinal back into a ComponentTypes value
    /// through byOrdinal. No null check is made on the result here, unlike in the setter.
    /// </summary>
    public virtual void  readExternal(IDataInput input) {
      _locationEntityId = input.readInt();
      _locationIslandId = input.readInt();
      _locationType = ComponentTypes.byOrdinal(input.readInt());
    }

    public virtual string toString() {
      return "QuestLocationInfoVO [locationEntityId=" + _locationEntityId + ", locationIslandId=" + _locationIslandId + ", locationType=" + _locationType + "]";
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
      BaseQuestLocationInfoVO other = (BaseQuestLocationInfoVO)obj;
      if(_locationEntityId != other._locationEntityId) {
        return false;
      }
      if(_locationIslandId != other._locationIslandId) {
        return false;
      }
      // Null-safe comparison of the type: both null counts as a match, but one null and one set
      // does not.
      if(_locationType == null) {
        if(other._locationType != null) {
          return false;
        }
      } else if(!_locationType.Equals(other._locationType)) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      unchecked {
        // Example: entity 1, island 2 and a null type give 31*17+1 = 528, then 31*528+2 = 16370,
        // then 31*16370+0 = 507470. A null type adds 0, which matches how Equals treats null.
        int result = 17;
        result = 31 * result + _locationEntityId;
        result = 31 * result + _locationIslandId;
        result = 31 * result + (_locationType == null ? 0 : _locationType.GetHashCode());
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
      QuestLocationInfoVO obj = (QuestLocationInfoVO)InstantiationUtil.Instantiate(typeof(QuestLocationInfoVO));
      obj.duplicated = true;
      initializeDuplicate(obj);
      duplicateValues(obj);
      duplicateSubclassValues(obj);
      return obj;
    }

    /// <summary>
    /// The ints are copied as values. The ComponentTypes reference is copied as it is, so the
    /// source and the duplicate point to the same type object.
    /// </summary>
    protected void duplicateValues(QuestLocationInfoVO duplicate) {
      duplicate._locationEntityId = _locationEntityId;
      duplicate._locationIslandId = _locationIslandId;
      duplicate._locationType = _locationType;
    }
    
    protected void initializeDuplicate(QuestLocationInfoVO duplicate) {
    }
    
    protected virtual void duplicateSubclassValues(QuestLocationInfoVO duplicate) {
    }

    public virtual System.Type serializationType() {
      return typeof(QuestLocationInfoVO);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

  }
}
