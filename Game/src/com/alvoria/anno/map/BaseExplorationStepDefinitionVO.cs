using com.alvoria.anno.cost;
using System;
using System.Diagnostics.CodeAnalysis;
using flash;
using com.alvoria.anno.component;
using com.alvoria.anno.map;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.map {
	/// <summary>
	/// Abstract base for one step of an exploration spot; the concrete type is
	/// ExplorationStepDefinitionVO.
	/// </summary>
	[RemotingClass("com.alvoria.anno.map.BaseExplorationStepDefinitionVO")]
	public abstract class BaseExplorationStepDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
	
		protected bool duplicated;
		private bool _automatic;
		private CostContainerVO _explorationCost;
		private int _explorationTime;
		private string _exploredNotificationSuffix;
		private int _index;
		private int _instantBuyCost;
		private string _name;
		private ExplorationStatus _status;
		protected BaseExplorationStepDefinitionVO() {
		}
		
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}
	
//SETTER GETTER STARTS HERE ====================
		
		/// <summary>
		/// Sets the automatic.
		/// </summary>
		/// <param name="_automatic"> the new automatic </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepDefinitionVO setAutomatic(bool _automatic) {
		    bool changed = false;
		    if (this._automatic != _automatic) {
		        this._automatic = _automatic;
		    }
		
		    return this as ExplorationStepDefinitionVO;
		}
		
		/// <summary>
		/// Gets the automatic.
		/// </summary>
		/// <returns> the automatic </returns>	
		public bool automatic {
			get { return _automatic; }
			set { setAutomatic(value); }
		}
		
		/// <summary>
		/// Sets the exploration cost.
		/// </summary>
		/// <param name="_explorationCost"> the new exploration cost </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepDefinitionVO setExplorationCost(CostContainerVO _explorationCost) {
			if (_explorationCost == null) {
				throw new System.ArgumentException("explorationCost cannot be null");
			}
		
			bool changed = false;
			changed = _explorationCost.isDuplicated() && !object.ReferenceEquals(_explorationCost, this._explorationCost);
		    if (this._explorationCost == null) {
		        if (_explorationCost != null) {
		            this._explorationCost = _explorationCost;
		        }
		    } else if (changed || !this._explorationCost.Equals(_explorationCost)) {
		        this._explorationCost = _explorationCost;
		    }
		
		    return this as ExplorationStepDefinitionVO;
		}
		
		/// <summary>
		/// Gets the exploration cost.
		/// </summary>
		/// <returns> the exploration cost </returns>	
		public CostContainerVO explorationCost {
			get { return _explorationCost; }
			set { setExplorationCost(value); }
		}
		
		/// <summary>
		/// Sets the exploration time.
		/// </summary>
		/// <param name="_explorationTime"> the new exploration time </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepDefinitionVO setExplorationTime(int _explorationTime) {
		    bool changed = false;
		    if (this._explorationTime != _explorationTime) {
		        this._explorationTime = _explorationTime;
		    }
		
		    return this as ExplorationStepDefinitionVO;
		}
		
		/// <summary>
		/// Gets the exploration time.
		/// </summary>
		/// <returns> the exploration time </returns>	
		public int explorationTime {
			get { return _explorationTime; }
			set { setExplorationTime(value); }
		}
		
		/// <summary>
		/// Sets the explored notification suffix.
		/// </summary>
		/// <param name="_exploredNotificationSuffix"> the new explored notification suffix </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepDefinitionVO setExploredNotificationSuffix(string _exploredNotificationSuffix) {
		    bool changed = false;
		    if (this._exploredNotificationSuffix == null) {
		        if (_exploredNotificationSuffix != null) {
		            this._exploredNotificationSuffix = _exploredNotificationSuffix;
		        }
		    } else if (changed || !this._exploredNotificationSuffix.Equals(_exploredNotificationSuffix)) {
		        this._exploredNotificationSuffix = _exploredNotificationSuffix;
		    }
		
		    return this as ExplorationStepDefinitionVO;
		}
		
		/// <summary>
		/// Gets the explored notification suffix.
		/// </summary>
		/// <returns> the explored notification suffix </returns>	
		public string exploredNotificationSuffix {
			get { return _exploredNotificationSuffix; }
			set { setExploredNotificationSuffix(value); }
		}
		
		/// <summary>
		/// Sets the index.
		/// </summary>
		/// <param name="_index"> the new index </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepDefinitionVO setIndex(int _index) {
		    bool changed = false;
		    if (this._index != _index) {
		        this._index = _index;
		    }
		
		    return this as ExplorationStepDefinitionVO;
		}
		
		/// <summary>
		/// Gets the index.
		/// </summary>
		/// <returns> the index </returns>	
		public int index {
			get { return _index; }
			set { setIndex(value); }
		}
		
		/// <summary>
		/// Sets the instant buy cost.
		/// </summary>
		/// <param name="_instantBuyCost"> the new instant buy cost </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepDefinitionVO setInstantBuyCost(int _instantBuyCost) {
		    bool changed = false;
		    if (this._instantBuyCost != _instantBuyCost) {
		        this._instantBuyCost = _instantBuyCost;
		    }
		
		    return this as ExplorationStepDefinitionVO;
		}
		
		/// <summary>
		/// Gets the instant buy cost.
		/// </summary>
		/// <returns> the instant buy cost </returns>	
		public int instantBuyCost {
			get { return _instantBuyCost; }
			set { setInstantBuyCost(value); }
		}
		
		/// <summary>
		/// Sets the name.
		/// </summary>
		/// <param name="_name"> the new name </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepDefinitionVO setName(string _name) {
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
		
		    bool changed = false;
		    if (this._name == null) {
		        if (_name != null) {
		            this._name = _name;
		        }
		    } else if (changed || !this._name.Equals(_name)) {
		        this._name = _name;
		    }
		
		    return this as ExplorationStepDefinitionVO;
		}
		
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <returns> the name </returns>	
		public string name {
			get { return _name; }
			set { setName(value); }
		}
		
		/// <summary>
		/// Sets the status.
		/// </summary>
		/// <param name="_status"> the new status </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepDefinitionVO setStatus(ExplorationStatus _status) {
			if (_status == null) {
				throw new System.ArgumentException("status cannot be null");
			}
		
		    bool changed = false;
		    if (this._status == null) {
		        if (_status != null) {
		            this._status = _status;
		        }
		    } else if (changed || !this._status.Equals(_status)) {
		        this._status = _status;
		    }
		
		    return this as ExplorationStepDefinitionVO;
		}
		
		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <returns> the status </returns>	
		public ExplorationStatus status {
			get { return _status; }
			set { setStatus(value); }
		}
						
//SETTER GETTER ENDS HERE ====================

//SERIALIZATION  STARTS HERE ====================
		
		[ExcludeFromCodeCoverage]
		public virtual void writeExternal(IDataOutput output) {
					
			// All required fields are checked before writing so a partial record is never emitted.
			if(_explorationCost == null) {
				throw new System.ArgumentException("explorationCost cannot be null");
			}
		
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
		
			if(_status == null) {
				throw new System.ArgumentException("status cannot be null");
			}
		
			output.writeBoolean(this._automatic);
			// The cost is always written with its class identifier and no null marker, because
			// writeExternal refuses a null cost.
			short tmp_explorationCost_identifier = serializationFactory.getClassIdentifier(_explorationCost);
			output.writeShort(tmp_explorationCost_identifier);
			if(serializationFactory.isComponent(tmp_explorationCost_identifier)) {
				((ComponentVO)(object)_explorationCost).writeComponentHeader(output);
			}
			_explorationCost.writeExternal(output);
		
			output.writeInt(this._explorationTime);
						
						// The suffix is optional: a null marker precedes it, and the string
						// follows only when present.
						if(writeNullableObject(_exploredNotificationSuffix, output)) {
			output.writeUTF(this._exploredNotificationSuffix);
			}
			output.writeInt(this._index);
			output.writeInt(this._instantBuyCost);
			output.writeUTF(this._name);
			// Status travels as its ordinal and is rebuilt with byOrdinal, so reordering
			// ExplorationStatus values changes what stored data means.
			output.writeInt(this._status.ordinal);
						
//WRITE FIELD ENDS  HERE ====================
						
		}
		
		
		/// <summary>
		/// Must read fields in exactly the order writeExternal writes them.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public virtual void readExternal(IDataInput input) {
					
						
			_automatic = input.readBoolean();
			
			short explorationCost_identifier = input.readShort();
			if(serializationFactory.isComponent(explorationCost_identifier)) {
				_explorationCost = (CostContainerVO)serializationFactory.readComponent(input, explorationCost_identifier);
			}  
			else {
				_explorationCost = (CostContainerVO)serializationFactory.instantiate(explorationCost_identifier);
			}
			_explorationCost.readExternal(input);
		
			_explorationTime = input.readInt();
			
						// When the marker says absent, the suffix keeps whatever value it already
						// had.
						if (readNullableObject(input)) {
			_exploredNotificationSuffix = input.readUTF();
			}
			_index = input.readInt();
			
			_instantBuyCost = input.readInt();
			
			_name = input.readUTF();
			
			_status = ExplorationStatus.byOrdinal(input.readInt());
			
//READ FIELD ENDS  HERE ====================
						
		}
		
			    /// <summary>
        /// Creates the string representation of this instance. 
        /// </summary>
        /// <returns> a string representation of this instance </returns>
        
        public virtual string toString() {
            return "ExplorationStepDefinitionVO [automatic=" + _automatic + ", explorationCost=" + _explorationCost + ", explorationTime=" + _explorationTime + ", exploredNotificationSuffix=" + _exploredNotificationSuffix + ", index=" + _index + ", instantBuyCost=" + _instantBuyCost + ", name=" + _name + ", status=" + _status + "]";
        }

		///<summary> Checks if the passed object is Equal to this instance</summary>
		///<return> <code>true</code> iff the instances are considered to be equal. </returns>
		public virtual bool equals(object obj) {
			return Equals(obj);	
		}
		
		    /// <summary>
            /// Checks if the passed object is Equal to this instance 
            /// </summary>
            /// <returns> <code>true</code> iff the instances are considered to be equal.</returns>
			
		public override bool Equals(object obj) {
            // Type must match exactly; a subclass never equals this class even with equal fields.
            if (this == obj) {
                return true;
            }
            else if (obj == null) {
                return false;
            }
            else if (GetType() != obj.GetType()) {
                return false;
            }
            
            BaseExplorationStepDefinitionVO compared = (BaseExplorationStepDefinitionVO) obj;

			if (_automatic != compared._automatic) {
				return false;
			}
						
			if(_explorationCost == null) {
				if(compared._explorationCost != null) {
					return false;
				}
			}
			else if (!_explorationCost.Equals(compared._explorationCost)) { 
				return false;
			}
						
			if (_explorationTime != compared._explorationTime) {
				return false;
			}
						
			if(_exploredNotificationSuffix == null) {
				if(compared._exploredNotificationSuffix != null) {
					return false;
				}
			}
			else if (!_exploredNotificationSuffix.Equals(compared._exploredNotificationSuffix)) { 
				return false;
			}
						
			if (_index != compared._index) {
				return false;
			}
						
			if (_instantBuyCost != compared._instantBuyCost) {
				return false;
			}
						
			if(_name == null) {
				if(compared._name != null) {
					return false;
				}
			}
			else if (!_name.Equals(compared._name)) { 
				return false;
			}
						
			if(_status == null) {
				if(compared._status != null) {
					return false;
				}
			}
			else if (!_status.Equals(compared._status)) { 
				return false;
			}
						
//EQUALS ENDS  HERE ====================
            return true;
        }
        
		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + (_automatic ? 1231 : 1237);
				result = 31 * result + _explorationTime;
				result = 31 * result + (_exploredNotificationSuffix == null ? 0 : _exploredNotificationSuffix.GetHashCode());
				result = 31 * result + _index;
				result = 31 * result + _instantBuyCost;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_status == null ? 0 : _status.GetHashCode());
				return result;
			}
		}
//SERIALIZATION HELPER METHODS STARTS HERE ====================

		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}

		///<param name="input"> input to read the object from</param>
		///<return> <code>true</code> if the object should be deserialized   </returns>
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}

		/// <summary>
		/// Always builds an ExplorationStepDefinitionVO marked as duplicated.
		/// </summary>
		public virtual VODynamicType duplicate() {
			ExplorationStepDefinitionVO duplicate = (ExplorationStepDefinitionVO)InstantiationUtil.Instantiate(typeof(ExplorationStepDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;			
		}
		
		protected void duplicateValues(ExplorationStepDefinitionVO duplicate)
		{			
						
			duplicate._automatic = _automatic;
									
						
			// Cost is deep-copied; strings and status are shared by reference.
			if(_explorationCost != null) {
				duplicate._explorationCost = _explorationCost.duplicate() as CostContainerVO;
			}
						
			duplicate._explorationTime = _explorationTime;
									
						
			duplicate._exploredNotificationSuffix = _exploredNotificationSuffix;
									
						
			duplicate._index = _index;
									
						
			duplicate._instantBuyCost = _instantBuyCost;
									
						
			duplicate._name = _name;
									
						
			duplicate._status = _status;
									
					
		}
				
		protected void initializeDuplicate(ExplorationStepDefinitionVO duplicate)
		{
				
		}
				
		protected virtual void duplicateSubclassValues(ExplorationStepDefinitionVO duplicate)
		{
				
		}
		
	
		
		public virtual System.Type serializationType() {
			return typeof(ExplorationStepDefinitionVO);
		}
		
		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
