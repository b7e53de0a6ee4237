/*
 * Holds a flyout notification: two lists, one of item descriptions and one of items, plus island,
 * grid and player ids and a start point. It writes these to an AMF3 stream, reads them back,
 * compares them, and deep-copies them. writeExternal and readExternal share one field order: the
 * descriptions, islandId, isoGridId, the items, playerId, and then the start point's ordinal. Each
 * list is written as an int count followed by its elements, and each element carries a null marker
 * and, when present, a class identifier. The setters return the object cast to
 * ItemsFlyoutNotificationVO so calls chain, and duplicate always produces that subclass.
 */
namespace com.alvoria.anno.notification {
public abstract class BaseItemsFlyoutNotificationVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
{
    /// <summary>
    /// Set to true only on copies made by duplicate, and read back through isDuplicated.
    /// </summary>
    protected bool duplicated;

    /// <summary>
    /// Both lists start as empty vectors rather than null, so a new instance serializes with counts
    /// of zero.
    /// </summary>
    private flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _descriptions = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>();
    private int _islandId;
    private int _isoGridId;
    private flash.Vector<com.alvoria.anno.item.ItemVO> _items = new flash.Vector<com.alvoria.anno.item.ItemVO>();
    private int _playerId;
    /// <summary>
    /// Starts null. writeExternal throws until setStart has been called or readExternal has filled
    /// it.
    /// </summary>
    private FlyoutStartPoint _start;

    protected BaseItemsFlyoutNotificationVO()
    {
    }

    protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
        get {
            return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
        }
    }

    /// <summary>
    /// If no list is held, the argument is stored only when it is not null. Otherwise the list is
    /// replaced only when ListElementEquals finds the two lists different, so an element-wise equal
    /// argument leaves the existing vector reference in place. checkDuplicated is false, so only
    /// that comparison decides.
    /// </summary>
    public ItemsFlyoutNotificationVO setDescriptions(flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _descriptions)
    {
        bool checkDuplicated = false;
            if (this._descriptions == null)
        {
            if (_descriptions != null)
            {
                this._descriptions = _descriptions;
            }
        }
        else if (checkDuplicated || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._descriptions, _descriptions))
        {
            this._descriptions = _descriptions;
        }
        // The cast throws InvalidCastException unless the runtime type is
        // ItemsFlyoutNotificationVO.
        return (ItemsFlyoutNotificationVO)this;
    }

    public flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> descriptions {
        get {
            return _descriptions;
        }
                set {
            setDescriptions(value);
        }
    }

    public ItemsFlyoutNotificationVO setIslandId(int _islandId)
    {
            if (this._islandId != _islandId)
        {
            this._islandId = _islandId;
        }
        return (ItemsFlyoutNotificationVO)this;
    }

    public int islandId {
        get {
            return _islandId;
        }
                set {
            setIslandId(value);
        }
    }

    public ItemsFlyoutNotificationVO setIsoGridId(int _isoGridId)
    {
            if (this._isoGridId != _isoGridId)
        {
            this._isoGridId = _isoGridId;
        }
        return (ItemsFlyoutNotificationVO)this;
    }

    public int isoGridId {
        get {
            return _isoGridId;
        }
                set {
            setIsoGridId(value);
        }
    }

    /// <summary>
    /// Follows the same store-or-keep rule as setDescriptions, applied to the items list.
    /// </summary>
    public ItemsFlyoutNotificationVO setItems(flash.Vector<com.alvoria.anno.item.ItemVO> _items)
    {
        bool checkDuplicated = false;
            if (this._items == null)
        {
            if (_items != null)
            {
                this._items = _items;
            }
        }
        else if (checkDuplicated || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._items, _items))
        {
            this._items = _items;
        }
        return (ItemsFlyoutNotificationVO)this;
    }

    public flash.Vector<com.alvoria.anno.item.ItemVO> items {
        get {
            return _items;
        }
                set {
            setItems(value);
        }
    }

    public ItemsFlyoutNotificationVO setPlayerId(int _playerId)
    {
            if (this._playerId != _playerId)
        {
            this._playerId = _playerId;
        }
        return (ItemsFlyoutNotificationVO)this;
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
    /// Null is rejected, because writeExternal needs the start point's ordinal. A value equal by
    /// Equals to the held one keeps the existing reference.
    /// </summary>
    public ItemsFlyoutNotificationVO setStart(FlyoutStartPoint _start)
    {
        if (_start == null)
        {
            throw new System.ArgumentException("start cannot be null");
        }
        bool checkDuplicated = false;
            if (this._start == null)
        {
            if (_start != null)
            {
                this._start = _start;
            }
        }
        else if (checkDuplicated || !this._start.Equals(_start))
        {
            this._start = _start;
        }
        return (ItemsFlyoutNotificationVO)this;
    }

    public FlyoutStartPoint start {
        get {
            return _start;
        }
                set {
            setStart(value);
        }
    }

    /// <summary>
    /// Throws before anything is written when start is null. Every element of either list is
    /// written as a null marker and, for non-null elements, a short class identifier, a component
    /// header when the factory marks the identifier as a component, and the element's own body.
    /// </summary>
    public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
    {
        if (_start == null)
        {
            throw new System.ArgumentException("start cannot be null");
        }
        // A null list is written with a count of 0, the same as an empty list, so readExternal
        // returns an empty vector in both cases.
        output.writeInt((null == _descriptions) ? 0 : _descriptions.length);
        if (_descriptions != null)
            foreach (com.alvoria.anno.item.ItemDescriptionVO element in _descriptions)
        {
            // When the element is null, only the marker is written. For example, items [A, null]
            // become count 2, then marker and A's data, then just a marker.
            if (writeNullableObject(element, output))
            {
                short elementIdentifier = serializationFactory.getClassIdentifier(element);
                output.writeShort(elementIdentifier);
                if (serializationFactory.isComponent(elementIdentifier))
                {
                    element.writeComponentHeader(output);
                }
                element.writeExternal(output);
            }
        }
        // The two ids sit between the lists, so the read order must stay the same.
        output.writeInt(_islandId);
        output.writeInt(_isoGridId);
        output.writeInt((null == _items) ? 0 : _items.length);
        if (_items != null)
            foreach (com.alvoria.anno.item.ItemVO element in _items)
        {
            if (writeNullableObject(element, output))
            {
                short elementIdentifier = serializationFactory.getClassIdentifier(element);
                output.writeShort(elementIdentifier);
                if (serializationFactory.isComponent(elementIdentifier))
                {
                    element.writeComponentHeader(output);
                }
                element.writeExternal(output);
            }
        }
        output.writeInt(_playerId);
        // Only the ordinal is sent, and readExternal maps it back through
        // FlyoutStartPoint.byOrdinal.
        output.writeInt(_start.ordinal);
    }

    /// <summary>
    /// Reads fields in exactly the order writeExternal writes them, and replaces both lists with
    /// new vectors instead of filling the existing ones.
    /// </summary>
    public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
    {
        int _descriptionsSize = input.readInt();
        // The vector is created with the read count and then filled by index.
        _descriptions = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>(_descriptionsSize);
        for (int _descriptionsIndex = 0; _descriptionsIndex < _descriptionsSize; _descriptionsIndex++)
        {
            com.alvoria.anno.item.ItemDescriptionVO _descriptionsElement = null;
            // A false marker leaves the element null, so null entries keep their positions.
            if (readNullableObject(input))
            {
                short _descriptionsElementIdentifier = input.readShort();
                // A component identifier is passed to readComponent. Any other identifier gets a
                // new instance from instantiate, and in both cases the element then reads its own
                // body.
                if (serializationFactory.isComponent(_descriptionsElementIdentifier))
                {
                    _descriptionsElement = (com.alvoria.anno.item.ItemDescriptionVO) serializationFactory.readComponent(input, _descriptionsElementIdentifier);
                }
                else
                {
                    _descriptionsElement = (com.alvoria.anno.item.ItemDescriptionVO) serializationFactory.instantiate(_descriptionsElementIdentifier);
                }
                ((FluorineFx.AMF3.IExternalizable) _descriptionsElement).readExternal(input);
            }
            _descriptions[_descriptionsIndex] = _descriptionsElement;
        }
        _islandId = input.readInt();
        _isoGridId = input.readInt();
        int _itemsSize = input.readInt();
        _items = new flash.Vector<com.alvoria.anno.item.ItemVO>(_itemsSize);
        for (int _itemsIndex = 0; _itemsIndex < _itemsSize; _itemsIndex++)
        {
            com.alvoria.anno.item.ItemVO _itemsElement = null;
            if (readNullableObject(input))
            {
                short _itemsElementIdentifier = input.readShort();
                if (serializationFactory.isComponent(_itemsElementIdentifier))
                {
                    _itemsElement = (com.alvoria.anno.item.ItemVO) serializationFactory.readComponent(input, _itemsElementIdentifier);
                }
                else
                {
                    _itemsElement = (com.alvoria.anno.item.ItemVO) serializationFactory.instantiate(_itemsElementIdentifier);
                }
                ((FluorineFx.AMF3.IExternalizable) _itemsElement).readExternal(input);
            }
            _items[_itemsIndex] = _itemsElement;
        }
        _playerId = input.readInt();
        // Converts the stored ordinal back to a FlyoutStartPoint value.
        _start = FlyoutStartPoint.byOrdinal(input.readInt());
    }

    public virtual string toString()
    {
        return "ItemsFlyoutNotificationVO [descriptions=" + _descriptions + ", islandId=" + _islandId + ", isoGridId=" + _isoGridId + ", items=" + _items + ", playerId=" + _playerId + ", start=" + _start + "]";
    }

    public virtual bool equals(object obj)
    {
        return Equals(obj);
    }

    /// <summary>
    /// Types must match exactly, so different subclasses never compare equal. Lists are compared
    /// element by element through ListElementEquals, a null list equals only a null list, and start
    /// uses its own Equals.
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
        BaseItemsFlyoutNotificationVO other = (BaseItemsFlyoutNotificationVO) obj;
        if (_descriptions == null)
        {
            if (other._descriptions != null)
            {
                return false;
            }
        }
        else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_descriptions, other._descriptions))
        {
            return false;
        }
        if (_islandId != other._islandId)
        {
            return false;
        }
        if (_isoGridId != other._isoGridId)
        {
            return false;
        }
        if (_items == null)
        {
            if (other._items != null)
            {
                return false;
            }
        }
        else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_items, other._items))
        {
            return false;
        }
        if (_playerId != other._playerId)
        {
            return false;
        }
        if (_start == null)
        {
            if (other._start != null)
            {
                return false;
            }
        }
        else if (!_start.Equals(other._start))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Hash built from the fields Equals compares, leaving out the lists it compares element by
    /// element, so equal instances hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        // unchecked lets the multiplications wrap on overflow instead of throwing. For example,
        // islandId 1, isoGridId 2, playerId 3 and a null start give 17*31+1=528, 528*31+2=16370,
        // 16370*31+3=507473, and 507473*31+0=15731663.
        unchecked
        {
            int result = 17;
            result = 31 * result + _islandId;
            result = 31 * result + _isoGridId;
            result = 31 * result + _playerId;
            result = 31 * result + (_start == null ? 0 : _start.GetHashCode());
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
    /// Always creates an ItemsFlyoutNotificationVO. The flag is set first, then
    /// initializeDuplicate, duplicateValues and duplicateSubclassValues run in that order.
    /// </summary>
    public virtual VODynamicType duplicate()
    {
        ItemsFlyoutNotificationVO duplicate = (ItemsFlyoutNotificationVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ItemsFlyoutNotificationVO));
        duplicate.duplicated = true;
        initializeDuplicate(duplicate);
        duplicateValues(duplicate);
        duplicateSubclassValues(duplicate);
        return duplicate;
    }

    /// <summary>
    /// Builds new vectors of the same length and duplicates each non-null element, so the copy
    /// shares no list or element objects with this instance. A null element stays null at its
    /// index.
    /// </summary>
    protected void duplicateValues(ItemsFlyoutNotificationVO duplicate)
    {
        // When the source list is null, the copy's field is left as it was after instantiation.
        if (_descriptions != null)
        {
            int _descriptionsSize = _descriptions.length;
            flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _descriptionsTargetValues = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>(_descriptionsSize);
            for (int _descriptionsIndex = 0; _descriptionsIndex < _descriptionsSize; _descriptionsIndex++)
            {
                com.alvoria.anno.item.ItemDescriptionVO _descriptionsTargetValue = _descriptions[_descriptionsIndex];
                if (_descriptionsTargetValue != null)
                {
                    _descriptionsTargetValue = (com.alvoria.anno.item.ItemDescriptionVO) _descriptionsTargetValue.duplicate();
                }
                _descriptionsTargetValues[_descriptionsIndex] = _descriptionsTargetValue;
            }
            duplicate._descriptions = _descriptionsTargetValues;
        }
        duplicate._islandId = _islandId;
        duplicate._isoGridId = _isoGridId;
        if (_items != null)
        {
            int _itemsSize = _items.length;
            flash.Vector<com.alvoria.anno.item.ItemVO> _itemsTargetValues = new flash.Vector<com.alvoria.anno.item.ItemVO>(_itemsSize);
            for (int _itemsIndex = 0; _itemsIndex < _itemsSize; _itemsIndex++)
            {
                com.alvoria.anno.item.ItemVO _itemsTargetValue = _items[_itemsIndex];
                if (_itemsTargetValue != null)
                {
                    _itemsTargetValue = (com.alvoria.anno.item.ItemVO) _itemsTargetValue.duplicate();
                }
                _itemsTargetValues[_itemsIndex] = _itemsTargetValue;
            }
            duplicate._items = _itemsTargetValues;
        }
        duplicate._playerId = _playerId;
        // start is assigned by reference, not duplicated, so both instances hold the same
        // FlyoutStartPoint.
        duplicate._start = _start;
    }

    protected void initializeDuplicate(ItemsFlyoutNotificationVO duplicate)
    {
    }

    /// <summary>
    /// Empty hook for subclasses to copy their own fields. It runs after the base fields are
    /// copied.
    /// </summary>
    protected virtual void duplicateSubclassValues(ItemsFlyoutNotificationVO duplicate)
    {
    }

        /// <summary>
        /// Names ItemsFlyoutNotificationVO as the serialization type, not the runtime type.
        /// </summary>
        public virtual System.Type serializationType()
    {
        return typeof(ItemsFlyoutNotificationVO);
    }
        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
