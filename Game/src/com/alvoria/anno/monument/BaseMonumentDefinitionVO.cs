/*
 * Holds a monument definition made of a name and three lists: constructor slot definitions,
 * modification slot definitions and construction phase definitions. It writes the definition to an
 * AMF3 data stream, reads it back and makes deep copies of it. writeExternal and readExternal must
 * keep the same field order: constructor slots, modification slots, name, then phases. Each list
 * goes out as an int count, and each element as a nullable marker, a short class id, an optional
 * component header and the element's own fields. The setters reject null and store a new list only
 * when its elements differ from the held one. Each returns the instance cast to
 * MonumentDefinitionVO so calls can be chained.
 */
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.monument
{
    public abstract class BaseMonumentDefinitionVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Shared factory that maps each list element to a short class id when writing, and builds
        /// the matching instance from that id when reading.
        /// </summary>
        protected static SerializationFactory serializationFactory  { get { return SerializationFactory.INSTANCE; } }
        /// <summary>
        /// Set to true on objects built by duplicate; isDuplicated reports it. The modification
        /// slot setter uses it to force replacing a definition.
        /// </summary>
        protected bool duplicated;
        
        private flash.Vector<ConstructorSlotDefinitionVO> _constructorSlots;
        private flash.Vector<ModificationSlotDefinitionVO> _modificationSlots;
        private string _name;
        private flash.Vector<ConstructionPhaseDefinitionVO> _phases;
        
        /// <summary>
        /// If no list is held yet, the argument is stored. Otherwise it replaces the held list only
        /// when ListElementEquals finds a difference. For example, passing a new vector whose
        /// elements equal the current ones keeps the existing instance.
        /// </summary>
        public MonumentDefinitionVO setConstructorSlots(flash.Vector<ConstructorSlotDefinitionVO> _constructorSlots)
        {
        	// Null is rejected up front, so assigning null through the property throws
        	// ArgumentException rather than clearing the list.
        	if (_constructorSlots == null)
        		throw new System.ArgumentException("constructorSlots cannot be null");
        	
        	bool forceChange = false;
        	
        	if (this._constructorSlots == null)            
            {
                if (_constructorSlots != null)
                {
                    this._constructorSlots = _constructorSlots;
                    
                    
                }
            }
            else if (forceChange || !SerializationUtils.ListElementEquals(this._constructorSlots, _constructorSlots))
            {
                // Reached only when the lists differ element by element. The caller's vector
                // reference is stored as is, so later edits to that vector show up here.
                this._constructorSlots = _constructorSlots;
                
                
            }
        	// The cast succeeds only when the runtime object is a MonumentDefinitionVO. It lets
        	// callers chain setters on the returned value.
        	return (MonumentDefinitionVO) this;
        }
        /// <summary>
        /// The property setter goes through setConstructorSlots, so assignments get the same null
        /// check and element-wise change test.
        /// </summary>
        public flash.Vector<ConstructorSlotDefinitionVO> constructorSlots  { get { return _constructorSlots; }  set { setConstructorSlots(value); } }
        
        /// <summary>
        /// Same rule as setConstructorSlots: null throws, the first list is stored, and a later
        /// list replaces it only when ListElementEquals reports a difference.
        /// </summary>
        public MonumentDefinitionVO setModificationSlots(flash.Vector<ModificationSlotDefinitionVO> _modificationSlots)
        {
        	if (_modificationSlots == null)
        		throw new System.ArgumentException("modificationSlots cannot be null");
        	
        	bool forceChange = false;
        	
        	if (this._modificationSlots == null)            
            {
                if (_modificationSlots != null)
                {
                    this._modificationSlots = _modificationSlots;
                    
                    
                }
            }
            else if (forceChange || !SerializationUtils.ListElementEquals(this._modificationSlots, _modificationSlots))
            {
                this._modificationSlots = _modificationSlots;
                
                
            }
        	return (MonumentDefinitionVO) this;
        }
        public flash.Vector<ModificationSlotDefinitionVO> modificationSlots  { get { return _modificationSlots; }  set { setModificationSlots(value); } }
        
        /// <summary>
        /// The name is replaced only when string Equals, an ordinal comparison, finds a difference.
        /// Null throws before any comparison.
        /// </summary>
        public MonumentDefinitionVO setName(string _name)
        {
        	if (_name == null)
        		throw new System.ArgumentException("name cannot be null");
        	
        	bool forceChange = false;
        	
        	if (this._name == null)            
            {
                if (_name != null)
                {
                    this._name = _name;
                    
                }
            }
            else if (forceChange || !this._name.Equals(_name))
            {
                this._name = _name;
                
            }
        	return (MonumentDefinitionVO) this;
        }
        public string name  { get { return _name; }  set { setName(value); } }
        
        /// <summary>
        /// Same store-on-difference rule as the other list setters, applied to the construction
        /// phases.
        /// </summary>
        public MonumentDefinitionVO setPhases(flash.Vector<ConstructionPhaseDefinitionVO> _phases)
        {
        	if (_phases == null)
        		throw new System.ArgumentException("phases cannot be null");
        	
        	bool forceChange = false;
        	
        	if (this._phases == null)            
            {
                if (_phases != null)
                {
                    this._phases = _phases;
                    
                    
                }
            }
            else if (forceChange || !SerializationUtils.ListElementEquals(this._phases, _phases))
            {
                this._phases = _phases;
                
                
            }
        	return (MonumentDefinitionVO) this;
        }
        public flash.Vector<ConstructionPhaseDefinitionVO> phases  { get { return _phases; }  set { setPhases(value); } }
        
        /// <summary>
        /// All four fields are checked before anything is written, so a missing field throws
        /// without leaving a partly written record in the output.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            if (_constructorSlots == null)
        		throw new System.ArgumentException("constructorSlots cannot be null");
            if (_modificationSlots == null)
        		throw new System.ArgumentException("modificationSlots cannot be null");
            if (_name == null)
        		throw new System.ArgumentException("name cannot be null");
            if (_phases == null)
        		throw new System.ArgumentException("phases cannot be null");
            
        	// The count goes first because readExternal uses it to size the vector. For example,
        	// two slots with the second one null produce the int 2, then a marker, class id and
        	// fields for the first, then only whatever writeNullableObject writes for the second.
        	output.writeInt((_constructorSlots == null) ? 0 : _constructorSlots.length);
        	foreach(ConstructorSlotDefinitionVO constructorSlotsValue in _constructorSlots)
        	{
        		// writeNullableObject writes the presence marker. When it returns false, no class
        		// id or fields follow for this element, and readNullableObject on the reading side
        		// must consume the same marker.
        		if (writeNullableObject(constructorSlotsValue, output))
        		{
                    // The class id lets the reader rebuild the concrete element type rather than
                    // the declared one.
                    short constructorSlotsValueClassId = serializationFactory.getClassIdentifier(constructorSlotsValue);
                    output.writeShort(constructorSlotsValueClassId);
                    // Component elements get their header between the class id and the fields.
                    // readExternal sends the same ids to readComponent at this point in the
                    // stream.
                    if (serializationFactory.isComponent(constructorSlotsValueClassId))
                        ((com.alvoria.anno.component.ComponentVO)(object) constructorSlotsValue).writeComponentHeader(output);
        			constructorSlotsValue.writeExternal(output);
        		}
        	}
        	
        	output.writeInt((_modificationSlots == null) ? 0 : _modificationSlots.length);
        	foreach(ModificationSlotDefinitionVO modificationSlotsValue in _modificationSlots)
        	{
        		if (writeNullableObject(modificationSlotsValue, output))
        		{
                    short modificationSlotsValueClassId = serializationFactory.getClassIdentifier(modificationSlotsValue);
                    output.writeShort(modificationSlotsValueClassId);
                    if (serializationFactory.isComponent(modificationSlotsValueClassId))
                        ((com.alvoria.anno.component.ComponentVO)(object) modificationSlotsValue).writeComponentHeader(output);
        			modificationSlotsValue.writeExternal(output);
        		}
        	}
        	
        	// The name sits between the modification slots and the phases, and readExternal reads
        	// it at that same position.
        	output.writeUTF(_name);
        	
        	output.writeInt((_phases == null) ? 0 : _phases.length);
        	foreach(ConstructionPhaseDefinitionVO phasesValue in _phases)
        	{
        		if (writeNullableObject(phasesValue, output))
        		{
                    short phasesValueClassId = serializationFactory.getClassIdentifier(phasesValue);
                    output.writeShort(phasesValueClassId);
                    if (serializationFactory.isComponent(phasesValueClassId))
                        ((com.alvoria.anno.component.ComponentVO)(object) phasesValue).writeComponentHeader(output);
        			phasesValue.writeExternal(output);
        		}
        	}
        }

        /// <summary>
        /// Replaces all four fields with data from the stream, in the order writeExternal produced.
        /// A count of zero yields an empty vector, and elements whose marker says absent are stored
        /// as null.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
        	int _constructorSlotsSize = input.readInt();
        	_constructorSlots = new flash.Vector<ConstructorSlotDefinitionVO>(_constructorSlotsSize);
        	for (int _constructorSlotsIndex = 0; _constructorSlotsIndex < _constructorSlotsSize; _constructorSlotsIndex++)
        	{
                // Stays null when the marker says the element was absent, so a null written out
                // comes back as a null entry at the same index.
                ConstructorSlotDefinitionVO _constructorSlotsValue_nullableWrapper = null;
        		if (readNullableObject(input))
        		{
        			ConstructorSlotDefinitionVO _constructorSlotsValue_value;
                    // The class id is read before any object exists. Component ids go through
                    // readComponent, and all others through instantiate.
                    short _constructorSlotsValue_valueClassId = input.readShort();
        			if (serializationFactory.isComponent(_constructorSlotsValue_valueClassId))
                        _constructorSlotsValue_value = (ConstructorSlotDefinitionVO) serializationFactory.readComponent(input, _constructorSlotsValue_valueClassId);
                    else
                        _constructorSlotsValue_value = (ConstructorSlotDefinitionVO) serializationFactory.instantiate(_constructorSlotsValue_valueClassId);
                    
                    // Runs on both paths, matching writeExternal, which always writes the
                    // element's fields after the optional header.
                    _constructorSlotsValue_value.readExternal(input);
                    
                    _constructorSlotsValue_nullableWrapper = _constructorSlotsValue_value;
        		}
                _constructorSlots[_constructorSlotsIndex] = _constructorSlotsValue_nullableWrapper;
        	}
        	
        	int _modificationSlotsSize = input.readInt();
        	_modificationSlots = new flash.Vector<ModificationSlotDefinitionVO>(_modificationSlotsSize);
        	for (int _modificationSlotsIndex = 0; _modificationSlotsIndex < _modificationSlotsSize; _modificationSlotsIndex++)
        	{
                ModificationSlotDefinitionVO _modificationSlotsValue_nullableWrapper = null;
        		if (readNullableObject(input))
        		{
        			ModificationSlotDefinitionVO _modificationSlotsValue_value;
                    short _modificationSlotsValue_valueClassId = input.readShort();
        			if (serializationFactory.isComponent(_modificationSlotsValue_valueClassId))
                        _modificationSlotsValue_value = (ModificationSlotDefinitionVO) serializationFactory.readComponent(input, _modificationSlotsValue_valueClassId);
                    else
                        _modificationSlotsValue_value = (ModificationSlotDefinitionVO) serializationFactory.instantiate(_modificationSlotsValue_valueClassId);
                    
                    _modificationSlotsValue_value.readExternal(input);
                    
                    _modificationSlotsValue_nullableWrapper = _modificationSlotsValue_value;
        		}
                _modificationSlots[_modificationSlotsIndex] = _modificationSlotsValue_nullableWrapper;
        	}
        	
        	// Mirrors writeUTF in writeExternal, placed between the two slot lists and the phases.
        	_name = input.readUTF();
        	
        	int _phasesSize = input.readInt();
        	_phases = new flash.Vector<ConstructionPhaseDefinitionVO>(_phasesSize);
        	for (int _phasesIndex = 0; _phasesIndex < _phasesSize; _phasesIndex++)
        	{
                ConstructionPhaseDefinitionVO _phasesValue_nullableWrapper = null;
        		if (readNullableObject(input))
        		{
        			ConstructionPhaseDefinitionVO _phasesValue_value;
                    short _phasesValue_valueClassId = input.readShort();
        			if (serializationFactory.isComponent(_phasesValue_valueClassId))
                        _phasesValue_value = (ConstructionPhaseDefinitionVO) serializationFactory.readComponent(input, _phasesValue_valueClassId);
                    else
                        _phasesValue_value = (ConstructionPhaseDefinitionVO) serializationFactory.instantiate(_phasesValue_valueClassId);
                    
                    _phasesValue_value.readExternal(input);
                    
                    _phasesValue_nullableWrapper = _phasesValue_value;
        		}
                _phases[_phasesIndex] = _phasesValue_nullableWrapper;
        	}
        }

        public virtual string toString() 
        {
            return "MonumentDefinitionVO [constructorSlots=" + _constructorSlots + ", modificationSlots=" + _modificationSlots + ", name=" + _name + ", phases=" + _phases + "]";
        }
        
        /// <summary>
        /// Lowercase equals forwards to Equals, so both spellings give the same answer.
        /// </summary>
        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }
        
        /// <summary>
        /// Requires the exact same runtime type, so instances of two different subclasses never
        /// compare equal even with identical fields. The lists are compared element by element
        /// through ListElementEquals, and the name by string equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            // With both operands typed as object, this is a reference comparison that
            // short-circuits comparing an instance with itself.
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;

            BaseMonumentDefinitionVO other = (BaseMonumentDefinitionVO) obj;
            
            // A null list equals only another null list, and a non-null one is compared
            // element-wise. The same pattern repeats for each field below.
            if (_constructorSlots == null) {
                if (other._constructorSlots != null)
                    return false;
            } else if (!SerializationUtils.ListElementEquals(_constructorSlots, other._constructorSlots))
                return false;
            
            if (_modificationSlots == null) {
                if (other._modificationSlots != null)
                    return false;
            } else if (!SerializationUtils.ListElementEquals(_modificationSlots, other._modificationSlots))
                return false;
            
            if (_name == null) {
                if (other._name != null)
                    return false;
            } else if (!_name.Equals(other._name))
                return false;
            
            if (_phases == null) {
                if (other._phases != null)
                    return false;
            } else if (!SerializationUtils.ListElementEquals(_phases, other._phases))
                return false;
            
            return true;
        }
        
        /// <summary>
        /// Hash built from the fields Equals compares, leaving out the lists it compares element
        /// by element, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // Every instance with a null name hashes to 0.
            return _name == null ? 0 : _name.GetHashCode();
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
        /// Always builds a MonumentDefinitionVO through InstantiationUtil, whatever the runtime
        /// type. It then runs initializeDuplicate, duplicateValues and duplicateSubclassValues in
        /// that order, so the subclass hook sees the base fields already copied.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            MonumentDefinitionVO duplicate = (MonumentDefinitionVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(MonumentDefinitionVO));
            duplicate.duplicated = true;
            
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            
            return duplicate;
        }
              
        /// <summary>
        /// Deep-copies each list into a new vector of the same length. Non-null elements are
        /// replaced by their own duplicates and nulls keep their index, so [a, null, b] becomes
        /// [a', null, b'].
        /// </summary>
        protected void duplicateValues(MonumentDefinitionVO duplicate)
        {
        	if (_constructorSlots != null)
        	{
                int constructorSlotsLength = _constructorSlots.length;
                flash.Vector<ConstructorSlotDefinitionVO> constructorSlots = new flash.Vector<ConstructorSlotDefinitionVO>(constructorSlotsLength);
                for (int i = 0; i < constructorSlotsLength; i++)
                {
                    ConstructorSlotDefinitionVO constructorSlotsValue = _constructorSlots[i];
                    if (constructorSlotsValue != null)
        			constructorSlotsValue = (ConstructorSlotDefinitionVO) constructorSlotsValue.duplicate();
                    constructorSlots[i] = constructorSlotsValue;
                }
                // The field is assigned directly, bypassing setConstructorSlots and its null
                // check. A null source list leaves the copy's field untouched.
                duplicate._constructorSlots = constructorSlots;
            }
        	if (_modificationSlots != null)
        	{
                int modificationSlotsLength = _modificationSlots.length;
                flash.Vector<ModificationSlotDefinitionVO> modificationSlots = new flash.Vector<ModificationSlotDefinitionVO>(modificationSlotsLength);
                for (int i = 0; i < modificationSlotsLength; i++)
                {
                    ModificationSlotDefinitionVO modificationSlotsValue = _modificationSlots[i];
                    if (modificationSlotsValue != null)
        			modificationSlotsValue = (ModificationSlotDefinitionVO) modificationSlotsValue.duplicate();
                    modificationSlots[i] = modificationSlotsValue;
                }
                duplicate._modificationSlots = modificationSlots;
            }
        	// The name string is shared rather than copied, which is harmless because .NET strings
        	// are immutable.
        	duplicate._name = _name;
        	if (_phases != null)
        	{
                int phasesLength = _phases.length;
                flash.Vector<ConstructionPhaseDefinitionVO> phases = new flash.Vector<ConstructionPhaseDefinitionVO>(phasesLength);
                for (int i = 0; i < phasesLength; i++)
                {
                    ConstructionPhaseDefinitionVO phasesValue = _phases[i];
                    if (phasesValue != null)
        			phasesValue = (ConstructionPhaseDefinitionVO) phasesValue.duplicate();
                    phases[i] = phasesValue;
                }
                duplicate._phases = phases;
            }
        }
              
        /// <summary>
        /// Empty hook that runs before any values are copied.
        /// </summary>
        protected void initializeDuplicate(MonumentDefinitionVO duplicate)
        {
        }
              
        /// <summary>
        /// Runs after the base values are in place, so an override can copy its own fields and may
        /// rely on the base fields being set.
        /// </summary>
        protected virtual void duplicateSubclassValues(MonumentDefinitionVO duplicate)
        {
        }
        
        /// <summary>
        /// Reports MonumentDefinitionVO as the type used for serialization.
        /// </summary>
        public virtual System.Type serializationType()
        {
            return typeof(MonumentDefinitionVO);
        }
        
        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
