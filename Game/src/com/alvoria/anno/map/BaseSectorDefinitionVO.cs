using System;
using com.alvoria.anno.serialization;


namespace com.alvoria.anno.map {
	/// <summary>
	/// this class is abstract
	/// </summary>
	public abstract class BaseSectorDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
    
    	/// <summary>
    	/// Every read and write in this class goes through the same shared factory instance, so
    	/// type identifiers match on both sides.
    	/// </summary>
    	static protected SerializationFactory serializationFactory { 
			get { return SerializationFactory.INSTANCE; }
		}
	    
		/// <summary>
		/// use sub-classes not directly to instantiate this class
		/// @private
		/// </summary>
		protected BaseSectorDefinitionVO()  {
		}
	    


    private int _baseExplorationTime;

    /// <summary>
    /// Sets a value of the <code>baseExplorationTime</code> property, returning a reference to this <code>SectorDefinitionVO</code> instance
    /// for call chaining and composition
    /// </summary>
    public SectorDefinitionVO setBaseExplorationTime(int _baseExplorationTime) {

        // No setter in this class sets a dirty flag; they only assign a value that differs from
        // the current one.
        bool valueChanged = false;

        if(this._baseExplorationTime != _baseExplorationTime) {
            this._baseExplorationTime = _baseExplorationTime;
        }
        
        return (SectorDefinitionVO) this;
    }

    public int baseExplorationTime {
        get {
            return _baseExplorationTime;
        }
        set {
            setBaseExplorationTime(value);
        }
    }

     


    private double _centerX;

    /// <summary>
    /// Sets a value of the <code>centerX</code> property, returning a reference to this <code>SectorDefinitionVO</code> instance
    /// for call chaining and composition
    /// </summary>
    public SectorDefinitionVO setCenterX(double _centerX) {

        bool valueChanged = false;

        if(this._centerX != _centerX) {
            this._centerX = _centerX;
        }
        
        return (SectorDefinitionVO) this;
    }

    public double centerX {
        get {
            return _centerX;
        }
        set {
            setCenterX(value);
        }
    }

     


    private double _centerY;

    /// <summary>
    /// Sets a value of the <code>centerY</code> property, returning a reference to this <code>SectorDefinitionVO</code> instance
    /// for call chaining and composition
    /// </summary>
    public SectorDefinitionVO setCenterY(double _centerY) {

        bool valueChanged = false;

        if(this._centerY != _centerY) {
            this._centerY = _centerY;
        }
        
        return (SectorDefinitionVO) this;
    }

    public double centerY {
        get {
            return _centerY;
        }
        set {
            setCenterY(value);
        }
    }

     


    private com.alvoria.anno.cost.CostContainerVO _explorationCost;

    /// <summary>
    /// Sets a value of the <code>explorationCost</code> property, returning a reference to this <code>SectorDefinitionVO</code> instance
    /// for call chaining and composition
    /// </summary>
    public SectorDefinitionVO setExplorationCost(com.alvoria.anno.cost.CostContainerVO _explorationCost) {
        if (_explorationCost == null) {
            throw new System.ArgumentException("explorationCost cannot be null");
        } 
        bool valueChanged = false;

        
 
        // A duplicated cost that is a different instance is always taken over, without a deep
        // compare. Any other value replaces the current one only when Equals reports a difference.
        valueChanged = _explorationCost.isDuplicated() && !Object.ReferenceEquals(_explorationCost, this._explorationCost); // perform deep comparison if duplicated VO attached

        if(this._explorationCost == null) {
            if(_explorationCost != null) {
                this._explorationCost = _explorationCost;
            }
        } else if(valueChanged || !this._explorationCost.Equals(_explorationCost)) {
            this._explorationCost = _explorationCost;
        }
        
        return (SectorDefinitionVO) this;
    }

    public com.alvoria.anno.cost.CostContainerVO explorationCost {
        get {
            return _explorationCost;
        }
        set {
            setExplorationCost(value);
        }
    }

     


    private double _fieldCount;

    /// <summary>
    /// Sets a value of the <code>fieldCount</code> property, returning a reference to this <code>SectorDefinitionVO</code> instance
    /// for call chaining and composition
    /// </summary>
    public SectorDefinitionVO setFieldCount(double _fieldCount) {

        bool valueChanged = false;

        if(this._fieldCount != _fieldCount) {
            this._fieldCount = _fieldCount;
        }
        
        return (SectorDefinitionVO) this;
    }

    public double fieldCount {
        get {
            return _fieldCount;
        }
        set {
            setFieldCount(value);
        }
    }

     


    private int _id;

    /// <summary>
    /// Sets a value of the <code>id</code> property, returning a reference to this <code>SectorDefinitionVO</code> instance
    /// for call chaining and composition
    /// </summary>
    public SectorDefinitionVO setId(int _id) {

        bool valueChanged = false;

        if(this._id != _id) {
            this._id = _id;
        }
        
        return (SectorDefinitionVO) this;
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
    /// Sets a value of the <code>instantBuyCost</code> property, returning a reference to this <code>SectorDefinitionVO</code> instance
    /// for call chaining and composition
    /// </summary>
    public SectorDefinitionVO setInstantBuyCost(int _instantBuyCost) {

        bool valueChanged = false;

        if(this._instantBuyCost != _instantBuyCost) {
            this._instantBuyCost = _instantBuyCost;
        }
        
        return (SectorDefinitionVO) this;
    }

    public int instantBuyCost {
        get {
            return _instantBuyCost;
        }
        set {
            setInstantBuyCost(value);
        }
    }

     


    private flash.Vector<com.alvoria.anno.trigger.TriggerDefinitionVO> _prerequisites = new flash.Vector<com.alvoria.anno.trigger.TriggerDefinitionVO>();

    /// <summary>
    /// Sets a value of the <code>prerequisites</code> property, returning a reference to this <code>SectorDefinitionVO</code> instance
    /// for call chaining and composition
    /// </summary>
    public SectorDefinitionVO setPrerequisites(flash.Vector<com.alvoria.anno.trigger.TriggerDefinitionVO> _prerequisites) {
        // Null is rejected. An element-equal list keeps the old reference, and the caller's list
        // is stored by reference.
        if (_prerequisites == null) {
            throw new System.ArgumentException("prerequisites cannot be null");
        } 
        bool valueChanged = false;

        if(this._prerequisites == null) {
            if(_prerequisites != null) {
                this._prerequisites = _prerequisites;
            }
        } else if(valueChanged || !SerializationUtils.ListElementEquals(this._prerequisites, _prerequisites)) {
            this._prerequisites = _prerequisites;
        }
        
        return (SectorDefinitionVO) this;
    }

    public flash.Vector<com.alvoria.anno.trigger.TriggerDefinitionVO> prerequisites {
        get {
            return _prerequisites;
        }
        set {
            setPrerequisites(value);
        }
    }

     


    private SectorStatus _status;

    /// <summary>
    /// Sets a value of the <code>status</code> property, returning a reference to this <code>SectorDefinitionVO</code> instance
    /// for call chaining and composition
    /// </summary>
    public SectorDefinitionVO setStatus(SectorStatus _status) {
        if (_status == null) {
            throw new System.ArgumentException("status cannot be null");
        } 
        bool valueChanged = false;

        if(this._status == null) {
            if(_status != null) {
                this._status = _status;
            }
        } else if(valueChanged || !this._status.Equals(_status)) {
            this._status = _status;
        }
        
        return (SectorDefinitionVO) this;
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
		/// serialization
		/// </summary>
		virtual public void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			// All required references are checked before the first byte is written.
			if (_explorationCost == null) {
				throw new System.ArgumentException("explorationCost cannot be null");
			}
			if (_prerequisites == null) {
				throw new System.ArgumentException("prerequisites cannot be null");
			}
			if (_status == null) {
				throw new System.ArgumentException("status cannot be null");
			}
			
			// Wire order: exploration time, centerX, centerY, cost, fieldCount, id,
			// instantBuyCost, prerequisites, status. readExternal must follow the same order.
			output.writeInt(_baseExplorationTime);
			output.writeDouble(_centerX);
			output.writeDouble(_centerY);
			
			// A polymorphic value is written as a short type id, then a component header if the id
			// denotes a component, then its own fields. The id is cast to short, so it must fit in
			// 16 bits.
			short _explorationCostType = SerializationFactory.INSTANCE.getClassIdentifier(_explorationCost);
			output.writeShort(_explorationCostType);
			
			if(SerializationFactory.INSTANCE.isComponent(_explorationCostType)) {
				((com.alvoria.anno.component.ComponentVO)(object)_explorationCost).writeComponentHeader(output);
			}
			_explorationCost.writeExternal(output);
			output.writeDouble(_fieldCount);
			output.writeInt(_id);
			output.writeInt(_instantBuyCost);
			// The element count comes first, and each element carries its own null marker. A null
			// entry writes only that marker.
			output.writeInt(_prerequisites == null ? 0 : _prerequisites.length);
			if(_prerequisites != null) {
				foreach(com.alvoria.anno.trigger.TriggerDefinitionVO element in _prerequisites) {
				    if(writeNullableObject(element, output)) { 
						short elementTypeIdentifier = SerializationFactory.INSTANCE.getClassIdentifier(element);
						output.writeShort(elementTypeIdentifier);
						
						if(SerializationFactory.INSTANCE.isComponent(elementTypeIdentifier)) {
							((com.alvoria.anno.component.ComponentVO)(object)element).writeComponentHeader(output);
						}
						element.writeExternal(output);
					}
				}
			}
			// Status travels as its ordinal, and byOrdinal on read maps it back.
			output.writeInt(_status.ordinal);
			
		}
	
		/// <summary>
		/// deserialization
		/// </summary>
		virtual public void readExternal(FluorineFx.AMF3.IDataInput input) {
			_baseExplorationTime = input.readInt();
			_centerX = input.readDouble();
			_centerY = input.readDouble();
			
			// The type id picks how the object is created: readComponent for components, otherwise
			// a plain instance. In both cases readExternal then reads the body.
			short _explorationCostTypeId = input.readShort();
			if(SerializationFactory.INSTANCE.isComponent(_explorationCostTypeId)) {
				_explorationCost = (com.alvoria.anno.cost.CostContainerVO) SerializationFactory.INSTANCE.readComponent(input, _explorationCostTypeId);
			} else {
				_explorationCost = (com.alvoria.anno.cost.CostContainerVO) SerializationFactory.INSTANCE.instantiate(_explorationCostTypeId);
			}
			((FluorineFx.AMF3.IExternalizable)_explorationCost).readExternal(input);
			_fieldCount = input.readDouble();
			_id = input.readInt();
			_instantBuyCost = input.readInt();
			
			int _prerequisitesSize = input.readInt();
			// The vector is sized from the stream count. An entry whose null marker is unset stays
			// null.
			_prerequisites = new flash.Vector<com.alvoria.anno.trigger.TriggerDefinitionVO>(_prerequisitesSize);
			for(int i = 0;i<_prerequisitesSize;i++) {
				com.alvoria.anno.trigger.TriggerDefinitionVO element = null;	// to make compiler warning disappear
				
				if(readNullableObject(input)) { 
					short _elementTypeId = input.readShort();
					if(SerializationFactory.INSTANCE.isComponent(_elementTypeId)) {
						element = (com.alvoria.anno.trigger.TriggerDefinitionVO) SerializationFactory.INSTANCE.readComponent(input, _elementTypeId);
					} else {
						element = (com.alvoria.anno.trigger.TriggerDefinitionVO) SerializationFactory.INSTANCE.instantiate(_elementTypeId);
					}
					((FluorineFx.AMF3.IExternalizable)element).readExternal(input);
				}
				_prerequisites[i] = element;
			}
			
			_status = SectorStatus.byOrdinal(input.readInt());
			
		}
	    
		virtual public String toString() {
			return "SectorDefinitionVO [baseExplorationTime=" + _baseExplorationTime + ", centerX=" + _centerX + ", centerY=" + _centerY + ", explorationCost=" + _explorationCost + ", fieldCount=" + _fieldCount + ", id=" + _id + ", instantBuyCost=" + _instantBuyCost + ", prerequisites=" + _prerequisites + ", status=" + _status + "]";
		}
		/// <summary>
		/// get rid of difference between java equals and c# Equals
		/// </summary>
		virtual public bool equals(object obj) {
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
		    
			// There is no base state to compare, so the check goes straight from the exact type to
			// each field.
			if(GetType() != obj.GetType()) {
				return false;
			}
		    
			BaseSectorDefinitionVO other = (BaseSectorDefinitionVO) obj;
		    
			if(_baseExplorationTime != other._baseExplorationTime) {
				return false;
			}
			if(_centerX != other._centerX) {
				return false;
			}
			if(_centerY != other._centerY) {
				return false;
			}
			if (_explorationCost == null) {
				if (other._explorationCost != null) {
					return false;
				}
			} else if(!_explorationCost.Equals(other._explorationCost)) {
				return false;
			}
			if(_fieldCount != other._fieldCount) {
				return false;
			}
			if(_id != other._id) {
				return false;
			}
			if(_instantBuyCost != other._instantBuyCost) {
				return false;
			}
			if (_prerequisites == null) {
				if (other._prerequisites != null) {
					return false;
				}
			} else if(!SerializationUtils.ListElementEquals(_prerequisites, other._prerequisites)) {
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
		   	unchecked {
		   		int hash = 17;
		   		hash = hash * 31 + _id;
		   		hash = hash * 31 + _baseExplorationTime;
		   		hash = hash * 31 + _instantBuyCost;
		   		return hash;
		   	}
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
		


		protected bool duplicated = false;

		/// <summary>
		/// duplicate
		/// </summary>
		virtual public VODynamicType duplicate() {
			// The copy is always a SectorDefinitionVO, marked duplicated before its values are
			// filled.
			SectorDefinitionVO _duplicate = (SectorDefinitionVO) InstantiationUtil.Instantiate(typeof(SectorDefinitionVO));
			_duplicate.duplicated = true;
			initializeDuplicate(_duplicate);
			duplicateValues(_duplicate);
			duplicateSubclassValues(_duplicate);
			return _duplicate;
		}
		
		/// <summary>
		/// duplicate values
		/// </summary>
		protected void duplicateValues(SectorDefinitionVO duplicate) {
			duplicate._baseExplorationTime = _baseExplorationTime;
			duplicate._centerX = _centerX;
			duplicate._centerY = _centerY;
			if (_explorationCost != null) {
				// The cost and each non-null prerequisite are duplicated, so the copy shares no
				// mutable value objects with the source.
				duplicate._explorationCost = (com.alvoria.anno.cost.CostContainerVO)_explorationCost.duplicate();
			}
			duplicate._fieldCount = _fieldCount;
			duplicate._id = _id;
			duplicate._instantBuyCost = _instantBuyCost;
			if (_prerequisites != null) {
				int _prerequisitesSize = _prerequisites.length;
				flash.Vector<com.alvoria.anno.trigger.TriggerDefinitionVO> _prerequisitesTemp = new flash.Vector<com.alvoria.anno.trigger.TriggerDefinitionVO>(_prerequisitesSize);
				for(int i=0; i < _prerequisitesSize ;i++) {
					com.alvoria.anno.trigger.TriggerDefinitionVO element = _prerequisites[i];
					
					if (element != null) {
						element = (com.alvoria.anno.trigger.TriggerDefinitionVO)element.duplicate();
					}
					
					_prerequisitesTemp[i] = element;
				}
				duplicate._prerequisites = _prerequisitesTemp;
			}
			// Status is shared, not duplicated.
			duplicate._status = _status;
		}
		
		/// <summary>
		/// initializeDuplicate
		/// e.g. set duplicated and dirty flag
		/// </summary>
		protected void initializeDuplicate(SectorDefinitionVO duplicate) {
		}
		
		/// <summary>
		/// duplicateSubclassValues
		/// </summary>
		virtual protected void duplicateSubclassValues(SectorDefinitionVO duplicate) {
		}
		
		/// <summary>
		/// serializationType
		/// </summary>
		virtual public Type serializationType() {
			return typeof(SectorDefinitionVO);
		}
		/// <summary>
		/// isDuplicated
		/// </summary>
		virtual public bool isDuplicated() {
			return duplicated;
		}
	}
}
