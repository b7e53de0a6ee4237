/*
 * Holds a notification made of one item and an item id, writes and reads it as an AMF3
 * externalizable stream, and deep-copies it. The setters return the object cast to
 * DeleteItemNotificationVO so calls can be chained, so the runtime instance must be that subclass.
 * writeExternal and readExternal must keep the same field order: the item's class identifier, an
 * optional component header, the item body, then the id. duplicate builds a new
 * DeleteItemNotificationVO, marks it duplicated, and fills it through the copy methods in a fixed
 * order.
 */
namespace com.alvoria.anno.notification {
public abstract class BaseDeleteItemNotificationVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
{
    /// <summary>
    /// Set to true only on copies made by duplicate, and read back through isDuplicated.
    /// </summary>
    protected bool duplicated;

    private com.alvoria.anno.item.ItemVO _exampleItemVO;
    private int _itemId;

    protected BaseDeleteItemNotificationVO()
    {
    }

    protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
        get {
            return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
        }
    }

    /// <summary>
    /// Null is rejected with ArgumentException. The held item is replaced when none is held yet,
    /// when the new one differs by Equals, or when the new one reports isDuplicated and is a
    /// different reference. For example, an equal item that is not duplicated keeps the existing
    /// reference, while an equal duplicated copy replaces it.
    /// </summary>
    public DeleteItemNotificationVO setExampleItemVO(com.alvoria.anno.item.ItemVO _exampleItemVO)
    {
        if (_exampleItemVO == null)
        {
            throw new System.ArgumentException("exampleItemVO cannot be null");
        }
        bool checkDuplicated = false;
            checkDuplicated = _exampleItemVO.isDuplicated() && !(_exampleItemVO == this._exampleItemVO);
            if (this._exampleItemVO == null)
        {
            if (_exampleItemVO != null)
            {
                this._exampleItemVO = _exampleItemVO;
            }
        }
        else if (checkDuplicated || !this._exampleItemVO.Equals(_exampleItemVO))
        {
            this._exampleItemVO = _exampleItemVO;
        }
        // The cast throws InvalidCastException if the runtime type is not
        // DeleteItemNotificationVO.
        return (DeleteItemNotificationVO)this;
    }

    public com.alvoria.anno.item.ItemVO exampleItemVO {
        get {
            return _exampleItemVO;
        }
                set {
            setExampleItemVO(value);
        }
    }

    public DeleteItemNotificationVO setItemId(int _itemId)
    {
            if (this._itemId != _itemId)
        {
            this._itemId = _itemId;
        }
        return (DeleteItemNotificationVO)this;
    }

    public int itemId {
        get {
            return _itemId;
        }
                set {
            setItemId(value);
        }
    }

    /// <summary>
    /// Throws before anything is written when no item is held. The short class identifier goes
    /// first so the reader knows which type to build, and the component header is written only for
    /// identifiers the factory marks as components.
    /// </summary>
    public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
    {
        if (_exampleItemVO == null)
        {
            throw new System.ArgumentException("exampleItemVO cannot be null");
        }
        short _exampleItemVOIdentifier = serializationFactory.getClassIdentifier(_exampleItemVO);
        output.writeShort(_exampleItemVOIdentifier);
        if (serializationFactory.isComponent(_exampleItemVOIdentifier))
        {
            _exampleItemVO.writeComponentHeader(output);
        }
        _exampleItemVO.writeExternal(output);
        // The id goes after the item's body, so readExternal must read it last.
        output.writeInt(_itemId);
    }

    /// <summary>
    /// Mirrors writeExternal. A component identifier is passed to readComponent, and any other
    /// identifier gets a new instance from instantiate. In both cases the item then reads its own
    /// body before the int id is read.
    /// </summary>
    public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
    {
        short _exampleItemVOIdentifier = input.readShort();
        if (serializationFactory.isComponent(_exampleItemVOIdentifier))
        {
            _exampleItemVO = (com.alvoria.anno.item.ItemVO) serializationFactory.readComponent(input, _exampleItemVOIdentifier);
        }
        else
        {
            _exampleItemVO = (com.alvoria.anno.item.ItemVO) serializationFactory.instantiate(_exampleItemVOIdentifier);
        }
        ((FluorineFx.AMF3.IExternalizable) _exampleItemVO).readExternal(input);
        _itemId = input.readInt();
    }

    public virtual string toString()
    {
        return "DeleteItemNotificationVO [exampleItemVO=" + _exampleItemVO + ", itemId=" + _itemId + "]";
    }

    public virtual bool equals(object obj)
    {
        return Equals(obj);
    }

    /// <summary>
    /// Types must match exactly, so instances of two different subclasses are never equal even with
    /// the same item and id. The item is compared with its own Equals, and a null item only equals
    /// a null item.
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
        if (this.GetType() != obj.GetType())
        {
            return false;
        }
        BaseDeleteItemNotificationVO other = (BaseDeleteItemNotificationVO) obj;
        if (_exampleItemVO == null)
        {
            if (other._exampleItemVO != null)
            {
                return false;
            }
        }
        else if (!_exampleItemVO.Equals(other._exampleItemVO))
        {
            return false;
        }
        if (_itemId != other._itemId)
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
        return _itemId;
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

    public virtual VODynamicType duplicate()
    {
        // Always creates a DeleteItemNotificationVO, whatever the runtime type of this. The flag
        // is set first, then initializeDuplicate, duplicateValues and duplicateSubclassValues run
        // in that order.
        DeleteItemNotificationVO duplicate = (DeleteItemNotificationVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(DeleteItemNotificationVO));
        duplicate.duplicated = true;
        initializeDuplicate(duplicate);
        duplicateValues(duplicate);
        duplicateSubclassValues(duplicate);
        return duplicate;
    }

    protected void duplicateValues(DeleteItemNotificationVO duplicate)
    {
        if (_exampleItemVO != null)
        {
            // The item is copied through its own duplicate, so changing the copy's item leaves
            // this one alone. A null item leaves the copy's field unset.
            duplicate._exampleItemVO = (com.alvoria.anno.item.ItemVO) _exampleItemVO.duplicate();
        }
        duplicate._itemId = _itemId;
    }

    protected void initializeDuplicate(DeleteItemNotificationVO duplicate)
    {
    }

    /// <summary>
    /// Empty hook for subclasses to copy their own fields. It runs last, after the base fields are
    /// in place.
    /// </summary>
    protected virtual void duplicateSubclassValues(DeleteItemNotificationVO duplicate)
    {
    }

        /// <summary>
        /// Names DeleteItemNotificationVO as the serialization type, not the runtime type.
        /// </summary>
        public virtual System.Type serializationType()
    {
        return typeof(DeleteItemNotificationVO);
    }
        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
