/*
 * Records a quest id together with the QuestResponseType given for it, and sends them over AMF3 as
 * two ints, with the response type sent as its ordinal. The response must be non-null when it is
 * set and when it is written, and a null one makes the setter or writeExternal throw
 * ArgumentException. readExternal turns the ordinal back into a type through
 * QuestResponseType.byOrdinal. duplicate creates a QuestResponseVO, marks it duplicated and copies
 * both fields. Equality and the hash use the quest id and the response, and a null response counts
 * as a value of its own.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest {
  public abstract class BaseQuestResponseVO: IExternalizable, Duplicable, VODynamicType {

    protected bool duplicated;

    protected BaseQuestResponseVO() {
    }

    protected static SerializationFactory serializationFactory {
      get {
        return SerializationFactory.INSTANCE;
      }
    }

    private int _questId;

    /// <summary>
    /// Assigns only when the value changes and returns this cast to QuestResponseVO for chaining,
    /// so the instance must be of that type.
    /// </summary>
    public QuestResponseVO setQuestId(int _questId) {
      if(this._questId != _questId) {
        this._questId = _questId;
      }
      return (QuestResponseVO)this;
    }

    public int questId {
      get {
        return _questId;
      }
      set {
        setQuestId(value);
      }
    }

    private QuestResponseType _response;

    /// <summary>
    /// Rejects null first. Since notEquals is fixed at false, the first value is always stored, and
    /// later values replace it only when they are not Equals to it.
    /// </summary>
    public QuestResponseVO setResponse(QuestResponseType _response) {
      if(_response == null) {
        throw new ArgumentException("response cannot be null");
      }
      bool notEquals = false;
      if(this._response == null) {
        if(_response != null) {
          this._response = _response;
        }
      } else if(notEquals || !this._response.Equals(_response)) {
        this._response = _response;
      }
      return (QuestResponseVO)this;
    }

    public QuestResponseType response {
      get {
        return _response;
      }
      set {
        setResponse(value);
      }
    }

    /// <summary>
    /// The null check stops a half-filled object from reaching the stream. The quest id is written
    /// before the ordinal, the same order readExternal reads them in.
    /// </summary>
    public virtual void  writeExternal(IDataOutput output) {
      if(_response == null) {
        throw new ArgumentException("response cannot be null");
      }
      output.writeInt(_questId);
      output.writeInt(_response.ordinal);
    }

    /// <summary>
    /// Reads in write order. Whatever byOrdinal returns is stored directly, with no null check
    /// here.
    /// </summary>
    public virtual void  readExternal(IDataInput input) {
      _questId = input.readInt();
      _response = QuestResponseType.byOrdinal(input.readInt());
    }

    public virtual string toString() {
      return "QuestResponseVO [questId=" + _questId + ", response=" + _response + "]";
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
      BaseQuestResponseVO other = (BaseQuestResponseVO)obj;
      if(_questId != other._questId) {
        return false;
      }
      if(_response == null) {
        if(other._response != null) {
          return false;
        }
      } else if(!_response.Equals(other._response)) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      unchecked {
        // Example: questId 7 and a null response give 31*17+7 = 534, then 31*534+0 = 16554. A set
        // response adds its own hash in place of the 0.
        int result = 17;
        result = 31 * result + _questId;
        result = 31 * result + (_response == null ? 0 : _response.GetHashCode());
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
      QuestResponseVO obj = (QuestResponseVO)InstantiationUtil.Instantiate(typeof(QuestResponseVO));
      obj.duplicated = true;
      initializeDuplicate(obj);
      duplicateValues(obj);
      duplicateSubclassValues(obj);
      return obj;
    }

    /// <summary>
    /// The response reference is shared with the source rather than duplicated, and the quest id is
    /// copied as a value.
    /// </summary>
    protected void duplicateValues(QuestResponseVO duplicate) {
      duplicate._questId = _questId;
      duplicate._response = _response;
    }
    
    protected void initializeDuplicate(QuestResponseVO duplicate) {
    }
    
    protected virtual void duplicateSubclassValues(QuestResponseVO duplicate) {
    }

    public virtual System.Type serializationType() {
      return typeof(QuestResponseVO);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

  }
}
