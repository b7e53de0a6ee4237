/*
 * Tracks one modification slot of a monument: the active item entity id, the slot's definition and
 * an unlocked flag, layered on ComponentVO. Each setter writes its field only when the value
 * changes, then calls setDirtyFlagFor_MODIFIED, so assigning an equal value does not mark the
 * component modified. Serialization writes the base fields first, then the entity id, the
 * definition with its class id and optional component header, and finally the flag. readExternal
 * reads them back in the same order. duplicate copies the base values and gives the copy its own
 * duplicate of the definition.
 */
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.monument
{
    public abstract class BaseMonumentModificationSlotVO : com.alvoria.anno.component.ComponentVO, IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;
        
        private int _activeItemEntityId;
        private ModificationSlotDefinitionVO _definition;
        private bool _unlocked;
        
        /// <summary>
        /// The dirty flag is set only on an actual change. Going from 5 to 5 leaves it alone, while
        /// going from 5 to 7 stores 7 and marks the component modified.
        /// </summary>
        public MonumentModificationSlotVO setActiveItemEntityId(int _activeItemEntityId)
        {
        	bool forceChange = false;
        	
            if (this._activeItemEntityId != _activeItemEntityId || forceChange)
            {
                this._activeItemEntityId = _activeItemEntityId;
                setDirtyFlagFor_MODIFIED();
            }
        	return (MonumentModificationSlotVO) this;
        }
        public int activeItemEntityId  { get { return _activeItemEntityId; }  set { setActiveItemEntityId(value); } }
        
        public MonumentModificationSlotVO setDefinition(ModificationSlotDefinitionVO _definition)
        {
        	if (_definition == null)
        		throw new System.ArgumentException("definition cannot be null");
        	
        	bool forceChange = false;
        	// True when the incoming definition came from duplicate and is a different object from
        	// the one held. Such a copy then replaces the stored definition and sets the dirty
        	// flag even when Equals reports the two as equal. Passing the same object again does
        	// nothing.
        	forceChange = _definition.isDuplicated() && !ReferenceEquals(_definition, this._definition);
        	
        	if (this._definition == null)            
            {
                if (_definition != null)
                {
                    this._definition = _definition;
                    // The first definition stored always marks the component modified.
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if (forceChange || !this._definition.Equals(_definition))
            {
                this._definition = _definition;
                setDirtyFlagFor_MODIFIED();
            }
        	return (MonumentModificationSlotVO) this;
        }
        public ModificationSlotDefinitionVO definition  { get { return _definition; }  set { setDefinition(value); } }
        
        public MonumentModificationSlotVO setUnlocked(bool _unlocked)
        {
        	bool forceChange = false;
        	
            if (this._unlocked != _unlocked || forceChange)
            {
                this._unlocked = _unlocked;
                setDirtyFlagFor_MODIFIED();
            }
        	return (MonumentModificationSlotVO) this;
        }
        public bool unlocked  { get { return _unlocked; }  set { setUnlocked(value); } }
        
        /// <summary>
        /// The definition is checked before the base fields are written, so a missing definition
        /// throws before any output. It is written without a nullable marker, so readExternal
        /// always expects one.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
            if (_definition == null)
        		throw new System.ArgumentException("definition cannot be null");
            
            // Base fields lead the stream, matching readExternal, which calls base.readExternal
            // before reading its own fields.
            base.writeExternal(output);
            
            output.writeInt(_activeItemEntityId);
            short definitionClassId = serializationFactory.getClassIdentifier(_definition);
            output.writeShort(definitionClassId);
            if (serializationFactory.isComponent(definitionClassId))
                ((com.alvoria.anno.component.ComponentVO)(object) _definition).writeComponentHeader(output);
            _definition.writeExternal(output);
            output.writeBoolean(_unlocked);
        }

        /// <summary>
        /// Reads fields in the order writeExternal wrote them and builds a new definition object on
        /// each call. A component class id goes to readComponent, and any other id to instantiate.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
            
            _activeItemEntityId = input.readInt();
            short definitionClassId = input.readShort();
        	if (serializationFactory.isComponent(definitionClassId))
                _definition = (ModificationSlotDefinitionVO) serializationFactory.readComponent(input, definitionClassId);
            else
                _definition = (ModificationSlotDefinitionVO) serializationFactory.instantiate(definitionClassId);
            _definition.readExternal(input);
            
            // The flag is the last field, matching the final writeBoolean in writeExternal.
            _unlocked = input.readBoolean();
        }

        public override string toString() 
        {
            return "MonumentModificationSlotVO [super=" + base.toString() + ", activeItemEntityId=" + _activeItemEntityId + ", definition=" + _definition + ", unlocked=" + _unlocked + "]";
        }
        
        public override bool equals(object obj)
        {
            return Equals(obj);
        }
        
        /// <summary>
        /// base.Equals must accept the other object before the runtime type and the three fields
        /// here are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (!base.Equals(obj))
                return false;
            if (GetType() != obj.GetType())
                return false;

            BaseMonumentModificationSlotVO other = (BaseMonumentModificationSlotVO) obj;
            
            if (_activeItemEntityId != other._activeItemEntityId)
                return false;
            
            if (_definition == null) {
                if (other._definition != null)
                    return false;
            } else if (!_definition.Equals(other._definition))
                return false;
            
            if (_unlocked != other._unlocked)
                return false;
            
            return true;
        }
        
        /// <summary>
        /// Uses only the base hash and ignores the entity id, the definition and the flag.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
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
        
        /// <summary>
        /// Always builds a MonumentModificationSlotVO, marks it duplicated, then runs the init,
        /// value-copy and subclass hooks in that order.
        /// </summary>
        public override VODynamicType duplicate()
        {
            MonumentModificationSlotVO duplicate = (MonumentModificationSlotVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(MonumentModificationSlotVO));
            duplicate.duplicated = true;
            
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            
            return duplicate;
        }
              
        protected void duplicateValues(MonumentModificationSlotVO duplicate)
        {
            // Copies the ComponentVO fields before this class's own three fields.
            base.duplicateValues(duplicate);
            
        	duplicate._activeItemEntityId = _activeItemEntityId;
        	if (_definition != null)
        		duplicate._definition = (ModificationSlotDefinitionVO) _definition.duplicate();
        	duplicate._unlocked = _unlocked;
        }
              
        protected void initializeDuplicate(MonumentModificationSlotVO duplicate)
        {
        }
              
        /// <summary>
        /// Runs last, after base and slot fields are copied, as a hook for subclasses.
        /// </summary>
        protected virtual void duplicateSubclassValues(MonumentModificationSlotVO duplicate)
        {
        }
        
        public override System.Type serializationType()
        {
            return typeof(MonumentModificationSlotVO);
        }
        
        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
