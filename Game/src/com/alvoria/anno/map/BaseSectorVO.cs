using System;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.map {
	/// <summary>
	/// this class is abstract
	/// </summary>
	public abstract class BaseSectorVO : com.alvoria.anno.component.ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
    
		protected bool duplicated;
	    

/// <summary>
/// Setters in this class flag MODIFIED only when the stored value actually changes.
/// </summary>
private int _baseExplorationTime;

/// <summary>
/// sets a value of the <code>baseExplorationTime</code> property, returning a reference to this <code>SectorVO</code> instance
/// for call chaining and composition
/// </summary>
public SectorVO setBaseExplorationTime(int _baseExplorationTime) {

    bool valueChanged = false;

    if(this._baseExplorationTime != _baseExplorationTime) {
        this._baseExplorationTime = _baseExplorationTime;
        setDirtyFlagFor_MODIFIED();
    }
    
    return (SectorVO) this;
}

public int baseExplorationTime {
    get {
        return _baseExplorationTime;
    }
    set {
        setBaseExplorationTime(value);
    }
}

 


private SectorDefinitionVO _definition;

/// <summary>
/// sets a value of the <code>definition</code> property, returning a reference to this <code>SectorVO</code> instance
/// for call chaining and composition
/// </summary>
public SectorVO setDefinition(SectorDefinitionVO _definition) {
    if (_definition == null) {
        throw new System.ArgumentException("definition cannot be null");
    } 
    bool valueChanged = false;

    
 
    // A duplicated definition that is a different instance is always taken over and flagged,
    // without a deep compare. Any other value is compared with Equals.
    valueChanged = _definition.isDuplicated() && !Object.ReferenceEquals(_definition, this._definition); // perform deep comparison if duplicated VO attached

    if(this._definition == null) {
        if(_definition != null) {
            this._definition = _definition;
            setDirtyFlagFor_MODIFIED();
        }
    } else if(valueChanged || !this._definition.Equals(_definition)) {
        this._definition = _definition;
        setDirtyFlagFor_MODIFIED();
    }
    
    return (SectorVO) this;
}

public SectorDefinitionVO definition {
    get {
        return _definition;
    }
    set {
        setDefinition(value);
    }
}

 


private com.alvoria.anno.cost.CostContainerVO _explorationCost;

/// <summary>
/// sets a value of the <code>explorationCost</code> property, returning a reference to this <code>SectorVO</code> instance
/// for call chaining and composition
/// </summary>
public SectorVO setExplorationCost(com.alvoria.anno.cost.CostContainerVO _explorationCost) {
    if (_explorationCost == null) {
        throw new System.ArgumentException("explorationCost cannot be null");
    } 
    bool valueChanged = false;

    
 
    // The same rule as for the definition: a different duplicated instance always replaces the
    // current cost.
    valueChanged = _explorationCost.isDuplicated() && !Object.ReferenceEquals(_explorationCost, this._explorationCost); // perform deep comparison if duplicated VO attached

    if(this._explorationCost == null) {
        if(_explorationCost != null) {
            this._explorationCost = _explorationCost;
            setDirtyFlagFor_MODIFIED();
        }
    } else if(valueChanged || !this._explorationCost.Equals(_explorationCost)) {
        this._explorationCost = _explorationCost;
        setDirtyFlagFor_MODIFIED();
    }
    
    return (SectorVO) this;
}

public com.alvoria.anno.cost.CostContainerVO explorationCost {
    get {
        return _explorationCost;
    }
    set {
        setExplorationCost(value);
    }
}

 


private int _id;

/// <summary>
/// sets a value of the <code>id</code> property, returning a reference to this <code>SectorVO</code> instance
/// for call chaining and composition
/// </summary>
public SectorVO setId(int _id) {

    bool valueChanged = false;

    if(this._id != _id) {
        this._id = _id;
        setDirtyFlagFor_MODIFIED();
    }
    
    return (SectorVO) this;
}

public int id {
    get {
        return _id;
    }
    set {
        setId(value);
    }
}

 


private int _instantBuyCost;

/// <summary>
/// sets a value of the <code>instantBuyCost</code> property, returning a reference to this <code>SectorVO</code> instance
/// for call chaining and composition
/// </summary>
public SectorVO setInstantBuyCost(int _instantBuyCost) {

    bool valueChanged = false;

    if(this._instantBuyCost != _instantBuyCost) {
        this._instantBuyCost = _instantBuyCost;
        setDirtyFlagFor_MODIFIED();
    }
    
    return (SectorVO) this;
}

public int instantBuyCost {
    get {
        return _instantBuyCost;
    }
    set {
        setInstantBuyCost(value);
    }
}

 


private int _solvedPrerequisites;

/// <summary>
/// sets a value of the <code>solvedPrerequisites</code> property, returning a reference to this <code>SectorVO</code> instance
/// for call chaining and composition
/// </summary>
public SectorVO setSolvedPrerequisites(int _solvedPrerequisites) {

    bool valueChanged = false;

    if(this._solvedPrerequisites != _solvedPrerequisites) {
        this._solvedPrerequisites = _solvedPrerequisites;
        setDirtyFlagFor_MODIFIED();
    }
    
    return (SectorVO) this;
}

public int solvedPrerequisites {
    get {
        return _solvedPrerequisites;
    }
    set {
        setSolvedPrerequisites(value);
    }
}

 


private SectorStatus _status;

/// <summary>
/// sets a value of the <code>status</code> property, returning a reference to this <code>SectorVO</code> instance
/// for call chaining and composition
/// </summary>
public SectorVO setStatus(SectorStatus _status) {
    if (_status == null) {
        throw new System.ArgumentException("status cannot be null");
    } 
    bool valueChanged = false;

    if(this._status == null) {
        if(_status != null) {
            this._status = _status;
            setDirtyFlagFor_MODIFIED();
        }
    } else if(valueChanged || !this._status.Equals(_status)) {
        this._status = _status;
        setDirtyFlagFor_MODIFIED();
    }
    
    return (SectorVO) this;
}

public SectorStatus status {
    get {
        return _status;
    }
    set {
        setStatus(value);
    }
}

	    
		/// <summary>
		/// use sub-classes not directly to instantiate this class
		/// @private
		/// </summary>
		protected BaseSectorVO()  {
		}
	    
	    
		/// <summary>
		/// serialization
		/// </summary>
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			// Required references are checked before the base fields are written, so a failure
			// writes nothing.
			if (_definition == null) {
				throw new System.ArgumentException("definition cannot be null");
			}
			if (_explorationCost == null) {
				throw new System.ArgumentException("explorationCost cannot be null");
			}
			if (_status == null) {
				throw new System.ArgumentException("status cannot be null");
			}
			
			// Wire order: base fields, exploration time, definition, cost, id, instantBuyCost,
			// solvedPrerequisites, status ordinal. readExternal must mirror this exactly.
			base.writeExternal(output);
			output.writeInt(_baseExplorationTime);
			// The definition is written as a short type id, then a component header if the id
			// denotes a component, then its own fields.
			short _definitionType = serializationFactory.getClassIdentifier(_definition);
			output.writeShort(_definitionType);
			
			if(serializationFactory.isComponent(_definitionType)) {
				((com.alvoria.anno.component.ComponentVO)(object)_definition).writeComponentHeader(output);
			}
			_definition.writeExternal(output);
			
			short _explorationCostType = serializationFactory.getClassIdentifier(_explorationCost);
			output.writeShort(_explorationCostType);
			
			if(serializationFactory.isComponent(_explorationCostType)) {
				((com.alvoria.anno.component.ComponentVO)(object)_explorationCost).writeComponentHeader(output);
			}
			_explorationCost.writeExternal(output);
			output.writeInt(_id);
			output.writeInt(_instantBuyCost);
			output.writeInt(_solvedPrerequisites);
			output.writeInt(_status.ordinal);
			
		}
	
		/// <summary>
		/// deserialization
		/// </summary>
		public override void readExternal(FluorineFx.AMF3.IDataInput input) {
			base.readExternal(input);
			_baseExplorationTime = input.readInt();
			
			short _definitionTypeId = input.readShort();
			// readComponent is used for component ids and a plain instance otherwise. The body is
			// then read through readExternal in either case.
			if(serializationFactory.isComponent(_definitionTypeId)) {
				_definition = (SectorDefinitionVO) serializationFactory.readComponent(input, _definitionTypeId);
			} else {
				_definition = (SectorDefinitionVO) serializationFactory.instantiate(_definitionTypeId);
			}
			((FluorineFx.AMF3.IExternalizable)_definition).readExternal(input);
			
			short _explorationCostTypeId = input.readShort();
			if(serializationFactory.isComponent(_explorationCostTypeId)) {
				_explorationCost = (com.alvoria.anno.cost.CostContainerVO) serializationFactory.readComponent(input, _explorationCostTypeId);
			} else {
				_explorationCost = (com.alvoria.anno.cost.CostContainerVO) serializationFactory.instantiate(_explorationCostTypeId);
			}
			((FluorineFx.AMF3.IExternalizable)_explorationCost).readExternal(input);
			_id = input.readInt();
			_instantBuyCost = input.readInt();
			_solvedPrerequisites = input.readInt();
			
			_status = SectorStatus.byOrdinal(input.readInt());
			
		}
	    
		public override string toString() {
			return "SectorVO [super=" + base.toString() + ", baseExplorationTime=" + _baseExplorationTime + ", definition=" + _definition + ", explorationCost=" + _explorationCost + ", id=" + _id + ", instantBuyCost=" + _instantBuyCost + ", solvedPrerequisites=" + _solvedPrerequisites + ", status=" + _status + "]";
		}
		/// <summary>
		/// get rid of difference between java equals and c# Equals
		/// </summary>
		public override bool equals(object obj) {
			return Equals(obj);
		}
	    
	    
		/// <summary>
		/// equals to compare complex object values
		/// compares all of this complex objects members. the members of those have to implement the equals operator correctly too
		/// </summary>
		public override bool Equals(object obj) {
			if(this == obj) {
				return true;
			}
			
			if(obj == null) {
				return false;
			}
		    
			// Base fields are compared first, then the exact runtime type, then each field of this
			// class.
			if (!base.Equals(obj)) {
				return false;
			}
			
			if(GetType() != obj.GetType()) {
				return false;
			}
		    
			BaseSectorVO other = (BaseSectorVO) obj;
		    
			if(_baseExplorationTime != other._baseExplorationTime) {
				return false;
			}
			if (_definition == null) {
				if (other._definition != null) {
					return false;
				}
			} else if(!_definition.Equals(other._definition)) {
				return false;
			}
			if (_explorationCost == null) {
				if (other._explorationCost != null) {
					return false;
				}
			} else if(!_explorationCost.Equals(other._explorationCost)) {
				return false;
			}
			if(_id != other._id) {
				return false;
			}
			if(_instantBuyCost != other._instantBuyCost) {
				return false;
			}
			if(_solvedPrerequisites != other._solvedPrerequisites) {
				return false;
			}
			if (_status == null) {
				if (other._status != null) {
					return false;
				}
			} else if(!_status.Equals(other._status)) {
				return false;
			}
		    
			return true;
		}
	    
		/// <summary>
		/// hashCode
		/// </summary>
		public override int GetHashCode() {
		   	return base.GetHashCode();
		}
		
		// default implementations for VOType
		
		/// <summary>
		/// writeNullableObject
		/// </summary>
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		/// <summary>
		/// readNullableObject
		/// </summary>
		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		/// <summary>
		/// writeDynamicObject
		/// </summary>
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		/// <summary>
		/// readDynamicObject
		/// </summary>
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		

		/// <summary>
		/// duplicate
		/// </summary>
		override public VODynamicType duplicate() {
			// The copy is always a SectorVO, marked duplicated before any values are copied.
			SectorVO _duplicate = (SectorVO) InstantiationUtil.Instantiate(typeof(SectorVO));
			_duplicate.duplicated = true;
			initializeDuplicate(_duplicate);
			duplicateValues(_duplicate);
			duplicateSubclassValues(_duplicate);
			return _duplicate;
		}
		
		/// <summary>
		/// duplicate values
		/// </summary>
		protected void duplicateValues(SectorVO duplicate) {
			// Base values are copied first. The definition and cost are deep-duplicated, while
			// status is shared.
			base.duplicateValues(duplicate);
			duplicate._baseExplorationTime = _baseExplorationTime;
			if (_definition != null) {
				duplicate._definition = (SectorDefinitionVO)_definition.duplicate();
			}
			if (_explorationCost != null) {
				duplicate._explorationCost = (com.alvoria.anno.cost.CostContainerVO)_explorationCost.duplicate();
			}
			duplicate._id = _id;
			duplicate._instantBuyCost = _instantBuyCost;
			duplicate._solvedPrerequisites = _solvedPrerequisites;
			duplicate._status = _status;
		}
		
		/// <summary>
		/// initializeDuplicate
		/// e.g. set duplicated and dirty flag
		/// </summary>
		protected void initializeDuplicate(SectorVO duplicate) {
		}
		
		/// <summary>
		/// duplicateSubclassValues
		/// </summary>
		protected virtual void duplicateSubclassValues(SectorVO duplicate) {
		}
		
		/// <summary>
		/// serializationType
		/// </summary>
		public override System.Type serializationType() {
			return typeof(SectorVO);
		}
		/// <summary>
		/// isDuplicated
		/// </summary>
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
