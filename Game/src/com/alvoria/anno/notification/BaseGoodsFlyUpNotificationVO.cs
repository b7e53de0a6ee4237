/*
 * Holds a goods flyup notification: a required CostContainerVO plus a flag and three integer ids,
 * with fluent setters, AMF3 externalization, value equality and deep copying. Each property setter
 * goes through the matching setX method, and each setter returns the subclass so calls can be
 * chained. writeExternal and readExternal must stay in step field by field, and writeExternal can
 * only succeed after goods is set, because a fresh instance holds null. duplicate() builds a new
 * GoodsFlyUpNotificationVO, marks it duplicated, copies the fields and then calls the subclass
 * hook.
 */
namespace com.alvoria.anno.notification {
/// <summary>
/// Abstract base for GoodsFlyUpNotificationVO; setters and duplicate() cast this to that type, so
/// it must be the only subclass.
/// </summary>
public abstract class BaseGoodsFlyUpNotificationVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
{
    /// <summary>
    /// False on constructed and deserialized instances; only duplicate() sets it true, on the copy
    /// it returns, and isDuplicated reports it.
    /// </summary>
    protected bool duplicated;

    private com.alvoria.anno.cost.CostContainerVO _goods;
    private bool _goodsAdded;
    private int _gridId;
    private int _islandId;
    private int _playerId;

    protected BaseGoodsFlyUpNotificationVO()
    {
    }

    /// <summary>
    /// Every read and write resolves class ids through this one shared factory instance, so both
    /// ends must map each id to the same concrete type.
    /// </summary>
    protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
        get {
            return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
        }
    }

    /// <summary>
    /// Rejects null. An equal value keeps the current reference unless the new one is a distinct
    /// duplicated instance.
    /// </summary>
    public GoodsFlyUpNotificationVO setGoods(com.alvoria.anno.cost.CostContainerVO _goods)
    {
        if (_goods == null)
        {
            throw new System.ArgumentException("goods cannot be null");
        }
        bool checkDuplicated = false;
            checkDuplicated = _goods.isDuplicated() && !(_goods == this._goods);
            if (this._goods == null)
        {
            if (_goods != null)
            {
                this._goods = _goods;
            }
        }
        else if (checkDuplicated || !this._goods.Equals(_goods))
        {
            this._goods = _goods;
        }
        return (GoodsFlyUpNotificationVO)this;
    }

    /// <summary>
    /// Property assignment goes through setGoods, so goods = null throws the same
    /// ArgumentException.
    /// </summary>
    public com.alvoria.anno.cost.CostContainerVO goods {
        get {
            return _goods;
        }
                set {
            setGoods(value);
        }
    }

    /// <summary>
    /// Comparing before assigning gives the same result as a plain store; the cast return lets
    /// calls chain, e.g. vo.setGridId(5).setIslandId(7).
    /// </summary>
    public GoodsFlyUpNotificationVO setGoodsAdded(bool _goodsAdded)
    {
            if (this._goodsAdded != _goodsAdded)
        {
            this._goodsAdded = _goodsAdded;
        }
        return (GoodsFlyUpNotificationVO)this;
    }

    public bool goodsAdded {
        get {
            return _goodsAdded;
        }
                set {
            setGoodsAdded(value);
        }
    }

    public GoodsFlyUpNotificationVO setGridId(int _gridId)
    {
            if (this._gridId != _gridId)
        {
            this._gridId = _gridId;
        }
        return (GoodsFlyUpNotificationVO)this;
    }

    public int gridId {
        get {
            return _gridId;
        }
                set {
            setGridId(value);
        }
    }

    public GoodsFlyUpNotificationVO setIslandId(int _islandId)
    {
            if (this._islandId != _islandId)
        {
            this._islandId = _islandId;
        }
        return (GoodsFlyUpNotificationVO)this;
    }

    public int islandId {
        get {
            return _islandId;
        }
                set {
            setIslandId(value);
        }
    }

    public GoodsFlyUpNotificationVO setPlayerId(int _playerId)
    {
            if (this._playerId != _playerId)
        {
            this._playerId = _playerId;
        }
        return (GoodsFlyUpNotificationVO)this;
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
    /// Wire order is goods class id, optional component header, goods body, goodsAdded, gridId,
    /// islandId, playerId. Reordering here or in readExternal breaks the format.
    /// </summary>
    public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
    {
        // goods is required on the wire; a new instance throws here until setGoods is called.
        if (_goods == null)
        {
            throw new System.ArgumentException("goods cannot be null");
        }
        short _goodsIdentifier = serializationFactory.getClassIdentifier(_goods);
        output.writeShort(_goodsIdentifier);
        if (serializationFactory.isComponent(_goodsIdentifier))
        {
            ((com.alvoria.anno.component.ComponentVO)(object) _goods).writeComponentHeader(output);
        }
        _goods.writeExternal(output);
        // goodsAdded goes out as a boolean ahead of the three ints, so readExternal must read a
        // boolean at this same position.
        output.writeBoolean(_goodsAdded);
        output.writeInt(_gridId);
        output.writeInt(_islandId);
        output.writeInt(_playerId);
    }

    /// <summary>
    /// Reads fields in the exact order writeExternal wrote them; the short id picks the concrete
    /// CostContainerVO type.
    /// </summary>
    public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
    {
        short _goodsIdentifier = input.readShort();
        if (serializationFactory.isComponent(_goodsIdentifier))
        {
            // For component ids the factory reads the header written by writeComponentHeader and
            // returns the instance, whose body is then read next.
            _goods = (com.alvoria.anno.cost.CostContainerVO) serializationFactory.readComponent(input, _goodsIdentifier);
        }
        else
        {
            // Other ids get an empty instance from the factory, which its own readExternal then
            // fills.
            _goods = (com.alvoria.anno.cost.CostContainerVO) serializationFactory.instantiate(_goodsIdentifier);
        }
        ((FluorineFx.AMF3.IExternalizable) _goods).readExternal(input);
        _goodsAdded = input.readBoolean();
        _gridId = input.readInt();
        _islandId = input.readInt();
        _playerId = input.readInt();
    }

    public virtual string toString()
    {
        return "GoodsFlyUpNotificationVO [goods=" + _goods + ", goodsAdded=" + _goodsAdded + ", gridId=" + _gridId + ", islandId=" + _islandId + ", playerId=" + _playerId + "]";
    }

    /// <summary>
    /// Lower-case alias of the override; both give the same answer.
    /// </summary>
    public virtual bool equals(object obj)
    {
        return Equals(obj);
    }

    /// <summary>
    /// Exact-type check first, then goods by Equals and the four scalars by value.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (this == obj)
        {
            return true;
        }
        if (null == obj)
        {
            return false;
        }
        // The runtime types must match exactly, so an instance never equals one of a different
        // subclass, even when every field is the same.
        if (this.GetType() != obj.GetType())
        {
            return false;
        }
        BaseGoodsFlyUpNotificationVO other = (BaseGoodsFlyUpNotificationVO) obj;
        if (_goods == null)
        {
            if (other._goods != null)
            {
                return false;
            }
        }
        else if (!_goods.Equals(other._goods))
        {
            return false;
        }
        if (_goodsAdded != other._goodsAdded)
        {
            return false;
        }
        if (_gridId != other._gridId)
        {
            return false;
        }
        if (_islandId != other._islandId)
        {
            return false;
        }
        if (_playerId != other._playerId)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Hash built from the simple fields Equals compares (not its lists or nested objects), so
    /// equal instances hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int result = 17;
            // True adds 1231 and false adds 1237. Worked example: goodsAdded true, gridId 2,
            // islandId 3 and playerId 4 give 1758, 54500, 1689503, then 52374597; larger ids wrap
            // silently under unchecked.
            result = 31 * result + (_goodsAdded ? 1231 : 1237);
            result = 31 * result + _gridId;
            result = 31 * result + _islandId;
            result = 31 * result + _playerId;
            return result;
        }
    }

    protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
    {
        return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
    }

    protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
    {
        return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
    }

    protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
    {
        com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
    }

    protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
    {
        return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
    }

    /// <summary>
    /// Deep copy flagged duplicated; goods is duplicated, and the scalar fields are copied as they
    /// are.
    /// </summary>
    public virtual VODynamicType duplicate()
    {
        GoodsFlyUpNotificationVO duplicate = (GoodsFlyUpNotificationVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(GoodsFlyUpNotificationVO));
        // The flag is set first, so it already holds when initializeDuplicate and the copy hooks
        // run.
        duplicate.duplicated = true;
        initializeDuplicate(duplicate);
        duplicateValues(duplicate);
        duplicateSubclassValues(duplicate);
        return duplicate;
    }

    protected void duplicateValues(GoodsFlyUpNotificationVO duplicate)
    {
        // When goods was never set, the copy's goods stays null as well.
        if (_goods != null)
        {
            duplicate._goods = (com.alvoria.anno.cost.CostContainerVO) _goods.duplicate();
        }
        duplicate._goodsAdded = _goodsAdded;
        duplicate._gridId = _gridId;
        duplicate._islandId = _islandId;
        duplicate._playerId = _playerId;
    }

    protected void initializeDuplicate(GoodsFlyUpNotificationVO duplicate)
    {
    }

    /// <summary>
    /// Empty here; an override runs last, after all base fields are copied.
    /// </summary>
    protected virtual void duplicateSubclassValues(GoodsFlyUpNotificationVO duplicate)
    {
    }

        /// <summary>
        /// Always reports GoodsFlyUpNotificationVO, whatever the runtime type of the instance.
        /// </summary>
        public virtual System.Type serializationType()
    {
        return typeof(GoodsFlyUpNotificationVO);
    }
        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
