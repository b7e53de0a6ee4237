/*
 * Holds a quest island id and a player id, and sends them over AMF3 as two 32-bit ints, island id
 * first. The fluent setters return the instance cast to QuestIslandVO, and the properties route
 * through them. duplicate creates a QuestIslandVO, marks it duplicated, copies both ids in
 * duplicateValues and then runs the subclass hook. Equality and the hash both depend only on the
 * runtime type and the two ids, so they stay consistent for hash-based collections.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest {
  public abstract class BaseQuestIslandVO: IExternalizable, Duplicable, VODynamicType {

    protected bool duplicated;

    protected BaseQuestIslandVO() {
    }

    protected static SerializationFactory serializationFactory {
      get {
        return SerializationFactory.INSTANCE;
      }
    }

    private int _islandId;

    /// <summary>
    /// Stores the id only when it differs, then returns this for chaining; the cast throws
    /// InvalidCastException if the instance is not a QuestIslandVO.
    /// </summary>
    public QuestIslandVO setIslandId(int _islandId) {
      if(this._islandId != _islandId) {
        this._islandId = _islandId;
      }
      return (QuestIslandVO)this;
    }

    public int islandId {
      get {
        return _islandId;
      }
      set {
        setIslandId(value);
      }
    }

    private int _playerId;

    public QuestIslandVO setPlayerId(int _playerId) {
      if(this._playerId != _playerId) {
        this._playerId = _playerId;
      }
      return (QuestIslandVO)this;
    }

    public int playerId {
      get {
        return _playerId;
      }
      set {
        setPlayerId(value);
      }
    }

    /// <summary>
    /// Field order here is the wire format. readExternal reads the same two ints in the same order,
    /// so changing the order on one side alone shifts every later value.
    /// </summary>
    public virtual void  writeExternal(IDataOutput output) {
      output.writeInt(_islandId);
      output.writeInt(_playerId);
    }

    public virtual void  readExternal(IDataInput input) {
      _islandId = input.readInt();
      _playerId = input.readInt();
    }

    public virtual string toString() {
      return "QuestIslandVO [islandId=" + _islandId + ", playerId=" + _playerId + "]";
    }

    public virtual bool equals(object obj) {
      return this.Equals(obj);
    }

    /// <summary>
    /// Equality is by runtime type, island id and player id; GetHashCode follows it.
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
      BaseQuestIslandVO other = (BaseQuestIslandVO)obj;
      if(_islandId != other._islandId) {
        return false;
      }
      if(_playerId != other._playerId) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      // unchecked lets the multiply-and-add wrap on overflow instead of throwing. Example:
      // islandId 2 and playerId 5 give 31*17+2 = 529, then 31*529+5 = 16404.
      unchecked {
        int result = 17;
        result = 31 * result + _islandId;
        result = 31 * result + _playerId;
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
      // The cast needs InstantiationUtil to return a QuestIslandVO. The flag is set first, then
      // the hooks run in a fixed order: initialize, base copy, subclass copy.
      QuestIslandVO obj = (QuestIslandVO)InstantiationUtil.Instantiate(typeof(QuestIslandVO));
      obj.duplicated = true;
      initializeDuplicate(obj);
      duplicateValues(obj);
      duplicateSubclassValues(obj);
      return obj;
    }

    /// <summary>
    /// Both ids are plain value copies. This method is not virtual, so subclasses add their own
    /// fields through duplicateSubclassValues.
    /// </summary>
    protected void duplicateValues(QuestIslandVO duplicate) {
      duplicate._islandId = _islandId;
      duplicate._playerId = _playerId;
    }
    
    protected void initializeDuplicate(QuestIslandVO duplicate) {
    }
    
    protected virtual void duplicateSubclassValues(QuestIslandVO duplicate) {
    }

    public virtual System.Type serializationType() {
      return typeof(QuestIslandVO);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

  }
}
