/*
 * Carries four integer ids for a quest flyout notification, with fluent setters, AMF3
 * externalization as four consecutive ints, value equality over those ids, and copying through
 * duplicate(). No field can be null, so there are no required-field checks, and a freshly
 * constructed instance serializes as four zeros. Setters return the QuestFlyoutNotificationVO
 * subclass so calls chain, and the property setters route through them.
 */
namespace com.alvoria.anno.notification {
/// <summary>
/// Abstract base for QuestFlyoutNotificationVO, holding four plain ints with no null rules; setters
/// cast this to that subclass.
/// </summary>
public abstract class BaseQuestFlyoutNotificationVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
{
    /// <summary>
    /// Stays false except on copies returned by duplicate().
    /// </summary>
    protected bool duplicated;

    private int _islandId;
    private int _questEntityId;
    private int _sourceEntityId;
    private int _sourceIslandId;

    protected BaseQuestFlyoutNotificationVO()
    {
    }

    protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
        get {
            return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
        }
    }

    /// <summary>
    /// Any int is accepted, zero and negatives included; comparing before storing gives the same
    /// result as assigning directly.
    /// </summary>
    public QuestFlyoutNotificationVO setIslandId(int _islandId)
    {
            if (this._islandId != _islandId)
        {
            this._islandId = _islandId;
        }
        return (QuestFlyoutNotificationVO)this;
    }

    public int islandId {
        get {
            return _islandId;
        }
                set {
            setIslandId(value);
        }
    }

    public QuestFlyoutNotificationVO setQuestEntityId(int _questEntityId)
    {
            if (this._questEntityId != _questEntityId)
        {
            this._questEntityId = _questEntityId;
        }
        return (QuestFlyoutNotificationVO)this;
    }

    public int questEntityId {
        get {
            return _questEntityId;
        }
                set {
            setQuestEntityId(value);
        }
    }

    public QuestFlyoutNotificationVO setSourceEntityId(int _sourceEntityId)
    {
            if (this._sourceEntityId != _sourceEntityId)
        {
            this._sourceEntityId = _sourceEntityId;
        }
        return (QuestFlyoutNotificationVO)this;
    }

    public int sourceEntityId {
        get {
            return _sourceEntityId;
        }
                set {
            setSourceEntityId(value);
        }
    }

    public QuestFlyoutNotificationVO setSourceIslandId(int _sourceIslandId)
    {
            if (this._sourceIslandId != _sourceIslandId)
        {
            this._sourceIslandId = _sourceIslandId;
        }
        return (QuestFlyoutNotificationVO)this;
    }

    public int sourceIslandId {
        get {
            return _sourceIslandId;
        }
                set {
            setSourceIslandId(value);
        }
    }

    /// <summary>
    /// Wire format is four ints: islandId, questEntityId, sourceEntityId, sourceIslandId.
    /// readExternal must read them in this same order.
    /// </summary>
    public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
    {
        output.writeInt(_islandId);
        output.writeInt(_questEntityId);
        output.writeInt(_sourceEntityId);
        output.writeInt(_sourceIslandId);
    }

    /// <summary>
    /// Values are stored as read, with no range checks, so a zero or negative id comes back exactly
    /// as it was written.
    /// </summary>
    public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
    {
        _islandId = input.readInt();
        _questEntityId = input.readInt();
        _sourceEntityId = input.readInt();
        _sourceIslandId = input.readInt();
    }

    public virtual string toString()
    {
        // Debug text built by concatenation; it is separate from ToString, which this class does
        // not override.
        return "QuestFlyoutNotificationVO [islandId=" + _islandId + ", questEntityId=" + _questEntityId + ", sourceEntityId=" + _sourceEntityId + ", sourceIslandId=" + _sourceIslandId + "]";
    }

    public virtual bool equals(object obj)
    {
        return Equals(obj);
    }

    /// <summary>
    /// Same runtime type and all four ids equal by value.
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
        // A subclass instance with identical ids is still unequal, because the runtime types must
        // match exactly.
        if (this.GetType() != obj.GetType())
        {
            return false;
        }
        // The cast cannot fail here, because the type check above guarantees the same type.
        BaseQuestFlyoutNotificationVO other = (BaseQuestFlyoutNotificationVO) obj;
        if (_islandId != other._islandId)
        {
            return false;
        }
        if (_questEntityId != other._questEntityId)
        {
            return false;
        }
        if (_sourceEntityId != other._sourceEntityId)
        {
            return false;
        }
        if (_sourceIslandId != other._sourceIslandId)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Hash built from the same four ids that Equals compares.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = 17;
            // Worked example with ids 1, 2, 3 and 4: 528, 16370, 507473, then 15731667; large ids
            // overflow and wrap silently under unchecked.
            hash = hash * 31 + _islandId;
            hash = hash * 31 + _questEntityId;
            hash = hash * 31 + _sourceEntityId;
            hash = hash * 31 + _sourceIslandId;
            return hash;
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
    /// The copy is flagged duplicated. Every field is a value type, so a field-by-field copy is
    /// already a full copy.
    /// </summary>
    public virtual VODynamicType duplicate()
    {
        QuestFlyoutNotificationVO duplicate = (QuestFlyoutNotificationVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(QuestFlyoutNotificationVO));
        // Set before the values are copied, so the hooks see a copy already marked duplicated.
        duplicate.duplicated = true;
        initializeDuplicate(duplicate);
        duplicateValues(duplicate);
        duplicateSubclassValues(duplicate);
        return duplicate;
    }

    protected void duplicateValues(QuestFlyoutNotificationVO duplicate)
    {
        duplicate._islandId = _islandId;
        duplicate._questEntityId = _questEntityId;
        duplicate._sourceEntityId = _sourceEntityId;
        duplicate._sourceIslandId = _sourceIslandId;
    }

    protected void initializeDuplicate(QuestFlyoutNotificationVO duplicate)
    {
    }

    /// <summary>
    /// Empty by default; an override runs after the four ids are copied, as the last step of
    /// duplicate().
    /// </summary>
    protected virtual void duplicateSubclassValues(QuestFlyoutNotificationVO duplicate)
    {
    }

        /// <summary>
        /// Reports QuestFlyoutNotificationVO regardless of the instance's runtime type.
        /// </summary>
        public virtual System.Type serializationType()
    {
        return typeof(QuestFlyoutNotificationVO);
    }
        /// <summary>
        /// True only for instances created through duplicate(); constructed or deserialized ones
        /// return false.
        /// </summary>
        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
