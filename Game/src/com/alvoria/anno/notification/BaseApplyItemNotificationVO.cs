/*
 * Holds a notification that an item was applied, as a serializable value object with an example
 * item, an integer item id and a unique entity id. Setters validate and store values, then return
 * the concrete ApplyItemNotificationVO so calls can be chained. writeExternal and readExternal
 * stream the fields in one fixed order, and each object is preceded by a short class id that the
 * shared serialization factory uses to rebuild the right subtype. duplicate creates a fresh
 * ApplyItemNotificationVO flagged as duplicated, then runs the initialize, copy and subclass hooks
 * in that order.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.entity;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.notification
{
    /// <summary>
    /// Base for a notification that an item was applied. It carries an example item, an item id and
    /// a unique entity id, and both object fields are required.
    /// </summary>
    public abstract class BaseApplyItemNotificationVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Every access returns the shared SerializationFactory.INSTANCE, so the class ids written
        /// here are resolved by the same factory when they are read back.
        /// </summary>
        protected static SerializationFactory serializationFactory  { get { return SerializationFactory.INSTANCE; } }
        /// <summary>
        /// Set to true only on copies made by duplicate and reported by isDuplicated; the setters
        /// below read this same flag on the items and ids passed to them.
        /// </summary>
        protected bool duplicated;
        
        private com.alvoria.anno.item.ItemVO _exampleItemVO;
        private int _itemId;
        private UniqueEntityId _uniqueId;
        
        /// <summary>
        /// An ArgumentException is thrown on null. For example, if item A is stored and item B is
        /// passed, where B equals A but is not duplicated, A stays; if B came from duplicate, B
        /// replaces A.
        /// </summary>
        public ApplyItemNotificationVO setExampleItemVO(com.alvoria.anno.item.ItemVO _exampleItemVO)
        {
        	if (_exampleItemVO == null)
        		throw new System.ArgumentException("exampleItemVO cannot be null");
        	
        	bool forceChange = false;
        	// A duplicated item that is a different instance is always stored even if it is
        	// value-equal, so later edits to the caller's copy are visible here.
        	forceChange = _exampleItemVO.isDuplicated() && !ReferenceEquals(_exampleItemVO, this._exampleItemVO);
        	
        	if (this._exampleItemVO == null)            
            {
                if (_exampleItemVO != null)
                {
                    this._exampleItemVO = _exampleItemVO;
                    
                }
            }
            else if (forceChange || !this._exampleItemVO.Equals(_exampleItemVO))
            {
                // This is reached only when the new item differs by Equals or forceChange holds,
                // so an equal, non-duplicated instance never displaces the stored reference.
                this._exampleItemVO = _exampleItemVO;
                
            }
        	// The cast throws InvalidCastException unless the runtime object is an
        	// ApplyItemNotificationVO.
        	return (ApplyItemNotificationVO) this;
        }
        /// <summary>
        /// Assignment goes through setExampleItemVO, so assigning null through the property also
        /// throws.
        /// </summary>
        public com.alvoria.anno.item.ItemVO exampleItemVO  { get { return _exampleItemVO; }  set { setExampleItemVO(value); } }
        
        /// <summary>
        /// Any int is accepted, including zero and negative values; storing an equal value changes
        /// nothing.
        /// </summary>
        public ApplyItemNotificationVO setItemId(int _itemId)
        {
        	bool forceChange = false;
        	
            if (this._itemId != _itemId || forceChange)
            {
                this._itemId = _itemId;
                
            }
        	return (ApplyItemNotificationVO) this;
        }
        public int itemId  { get { return _itemId; }  set { setItemId(value); } }
        
        /// <summary>
        /// Null is rejected with an ArgumentException before any comparison, so a stored id can
        /// never be cleared through this setter.
        /// </summary>
        public ApplyItemNotificationVO setUniqueId(UniqueEntityId _uniqueId)
        {
        	if (_uniqueId == null)
        		throw new System.ArgumentException("uniqueId cannot be null");
        	
        	bool forceChange = false;
        	// The same rule applies as for the example item: a distinct duplicated id always
        	// replaces the stored one.
        	forceChange = _uniqueId.isDuplicated() && !ReferenceEquals(_uniqueId, this._uniqueId);
        	
        	if (this._uniqueId == null)            
            {
                if (_uniqueId != null)
                {
                    this._uniqueId = _uniqueId;
                    
                }
            }
            else if (forceChange || !this._uniqueId.Equals(_uniqueId))
            {
                // An id that is equal and not duplicated leaves the existing instance in place.
                this._uniqueId = _uniqueId;
                
            }
        	return (ApplyItemNotificationVO) this;
        }
        public UniqueEntityId uniqueId  { get { return _uniqueId; }  set { setUniqueId(value); } }
        
        /// <summary>
        /// The wire order is example item, item id, unique id. The object fields are written
        /// without null markers, so both must be set.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            if (_exampleItemVO == null)
        		throw new System.ArgumentException("exampleItemVO cannot be null");
            if (_uniqueId == null)
        		throw new System.ArgumentException("uniqueId cannot be null");
            
            // The class id comes first so the reader can create the right subtype of the item
            // before reading its data.
            short exampleItemVOClassId = serializationFactory.getClassIdentifier(_exampleItemVO);
            // The class id is written as a 16-bit short and must be one the factory can map back
            // on the reading side.
            output.writeShort(exampleItemVOClassId);
            // The component test uses the same class id that readExternal checks, so the header is
            // written exactly when the reader expects to consume it.
            if (serializationFactory.isComponent(exampleItemVOClassId))
                _exampleItemVO.writeComponentHeader(output);
            _exampleItemVO.writeExternal(output);
            
            // The item id sits between the two objects as a 4-byte int, so the reader only reaches
            // it after the item's full data has been consumed.
            output.writeInt(_itemId);
            short uniqueIdClassId = serializationFactory.getClassIdentifier(_uniqueId);
            output.writeShort(uniqueIdClassId);
            if (serializationFactory.isComponent(uniqueIdClassId))
                ((com.alvoria.anno.component.ComponentVO)(object) _uniqueId).writeComponentHeader(output);
            _uniqueId.writeExternal(output);
        }

        /// <summary>
        /// This must read the fields in the same order writeExternal writes them. Any change to one
        /// side has to be made on the other.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
        	// A component class id is built through readComponent, which consumes the header; any
        	// other id gets an empty instance from instantiate.
        	short _exampleItemVOClassId = input.readShort();
        	if (serializationFactory.isComponent(_exampleItemVOClassId))
                _exampleItemVO = (com.alvoria.anno.item.ItemVO) serializationFactory.readComponent(input, _exampleItemVOClassId);
            else
                _exampleItemVO = (com.alvoria.anno.item.ItemVO) serializationFactory.instantiate(_exampleItemVOClassId);
            // The fresh instance holds no field data until this call fills it from the stream.
            _exampleItemVO.readExternal(input);
            
        	_itemId = input.readInt();
        	short _uniqueIdClassId = input.readShort();
        	if (serializationFactory.isComponent(_uniqueIdClassId))
                _uniqueId = (UniqueEntityId) serializationFactory.readComponent(input, _uniqueIdClassId);
            else
                _uniqueId = (UniqueEntityId) serializationFactory.instantiate(_uniqueIdClassId);
            // The unique id is the last field, so the stream is positioned just past this object
            // once it returns.
            _uniqueId.readExternal(input);
        }

        public virtual string toString() 
        {
            return "ApplyItemNotificationVO [exampleItemVO=" + _exampleItemVO + ", itemId=" + _itemId + ", uniqueId=" + _uniqueId + "]";
        }
        
        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }
        
        /// <summary>
        /// The exact runtime type must match, so a subclass instance with identical fields never
        /// equals a base-typed one.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;

            BaseApplyItemNotificationVO other = (BaseApplyItemNotificationVO) obj;
            
            if (_exampleItemVO == null) {
                if (other._exampleItemVO != null)
                    return false;
            } else if (!_exampleItemVO.Equals(other._exampleItemVO))
                return false;
            
            if (_itemId != other._itemId)
                return false;
            
            if (_uniqueId == null) {
                if (other._uniqueId != null)
                    return false;
            } else if (!_uniqueId.Equals(other._uniqueId))
                return false;
            
            return true;
        }
        
        /// <summary>
        /// Each field folds into a running value multiplied by 31. For example, with a null item,
        /// item id 5 and a null unique id: 1 becomes 31, then 966, then 29946. unchecked lets large
        /// values wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = 1;
                result = 31 * result + (_exampleItemVO == null ? 0 : _exampleItemVO.GetHashCode());
                result = 31 * result + _itemId;
                result = 31 * result + (_uniqueId == null ? 0 : _uniqueId.GetHashCode());
                return result;
            }
        }
        
        protected bool writeNullableObject(object value, IDataOutput output)
        {
            return SerializationUtils.writeNullableObject(value, output);
        }
        
        protected bool readNullableObject(IDataInput input)
        {
            return SerializationUtils.readNullableObject(input);
        }
        
        protected void writeDynamicObject(VODynamicType value, IDataOutput output)
        {
            SerializationUtils.writeDynamicObject(value, output);
        }
        
        protected VODynamicType readDynamicObject(IDataInput input)
        {
            return SerializationUtils.readDynamicObject(input);
        }
        
        public virtual VODynamicType duplicate()
        {
            // An ApplyItemNotificationVO is always created, even when the call is made on another
            // subclass; such a subclass copies its own state in duplicateSubclassValues.
            ApplyItemNotificationVO duplicate = (ApplyItemNotificationVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ApplyItemNotificationVO));
            duplicate.duplicated = true;
            
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            
            return duplicate;
        }
              
        /// <summary>
        /// Both object fields are deep-copied through duplicate, so the copy shares no mutable item
        /// or id with the original.
        /// </summary>
        protected void duplicateValues(ApplyItemNotificationVO duplicate)
        {
        	// A null source field is skipped, which leaves the copy's field at its default of
        	// null.
        	if (_exampleItemVO != null)
        		duplicate._exampleItemVO = (com.alvoria.anno.item.ItemVO) _exampleItemVO.duplicate();
        	duplicate._itemId = _itemId;
        	if (_uniqueId != null)
        		duplicate._uniqueId = (UniqueEntityId) _uniqueId.duplicate();
        }
              
        protected void initializeDuplicate(ApplyItemNotificationVO duplicate)
        {
        }
              
        protected virtual void duplicateSubclassValues(ApplyItemNotificationVO duplicate)
        {
        }
        
        /// <summary>
        /// ApplyItemNotificationVO is reported regardless of the runtime subtype.
        /// </summary>
        public virtual System.Type serializationType()
        {
            return typeof(ApplyItemNotificationVO);
        }
        
        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
