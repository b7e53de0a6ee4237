using com.alvoria.anno.component;
using System;
using System.Diagnostics.CodeAnalysis;
using com.alvoria.anno.map;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
namespace com.alvoria.anno.map {
	/// <summary>
	/// Abstract base for a player's progress on one exploration step; as a ComponentVO its setters
	/// raise the modified dirty flag.
	/// </summary>
	[RemotingClass("com.alvoria.anno.map.BaseExplorationStepVO")]
	public abstract class BaseExplorationStepVO : ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
	
		protected bool duplicated;
		private ExplorationStepDefinitionVO _definition;
		private ExplorationStatus _status;
		private int _stepIndex;
		protected BaseExplorationStepVO() {
		}
		
	
//SETTER GETTER STARTS HERE ====================
		
		/// <summary>
		/// Sets the definition.
		/// </summary>
		/// <param name="_definition"> the new definition </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepVO setDefinition(ExplorationStepDefinitionVO _definition) {
			if (_definition == null) {
				throw new System.ArgumentException("definition cannot be null");
			}
		
			// A duplicated definition that is a different object always counts as a change, even
			// if equal, so a fresh copy replaces the old one.
			bool changed = false;
			changed = _definition.isDuplicated() && !object.ReferenceEquals(_definition, this._definition);
		    if (this._definition == null) {
		        if (_definition != null) {
		            this._definition = _definition;
		            // The dirty flag is raised only when a value is actually stored; an equal
		            // value leaves the component clean.
		            setDirtyFlagFor_MODIFIED();
		        }
		    } else if (changed || !this._definition.Equals(_definition)) {
		        this._definition = _definition;
		        setDirtyFlagFor_MODIFIED();
		    }
		
		    return this as ExplorationStepVO;
		}
		
		/// <summary>
		/// Gets the definition.
		/// </summary>
		/// <returns> the definition </returns>	
		public ExplorationStepDefinitionVO definition {
			get { return _definition; }
			set { setDefinition(value); }
		}
		
		/// <summary>
		/// Sets the status.
		/// </summary>
		/// <param name="_status"> the new status </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepVO setStatus(ExplorationStatus _status) {
			if (_status == null) {
				throw new System.ArgumentException("status cannot be null");
			}
		
		    bool changed = false;
		    if (this._status == null) {
		        if (_status != null) {
		            this._status = _status;
		            setDirtyFlagFor_MODIFIED();
		        }
		    } else if (changed || !this._status.Equals(_status)) {
		        this._status = _status;
		        setDirtyFlagFor_MODIFIED();
		    }
		
		    return this as ExplorationStepVO;
		}
		
		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <returns> the status </returns>	
		public ExplorationStatus status {
			get { return _status; }
			set { setStatus(value); }
		}
		
		/// <summary>
		/// Sets the step index.
		/// </summary>
		/// <param name="_stepIndex"> the new step index </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationStepVO setStepIndex(int _stepIndex) {
		    bool changed = false;
		    if (this._stepIndex != _stepIndex) {
		        this._stepIndex = _stepIndex;
		        setDirtyFlagFor_MODIFIED();
		    }
		
		    return this as ExplorationStepVO;
		}
		
		/// <summary>
		/// Gets the step index.
		/// </summary>
		/// <returns> the step index </returns>	
		public int stepIndex {
			get { return _stepIndex; }
			set { setStepIndex(value); }
		}
						
//SETTER GETTER ENDS HERE ====================

//SERIALIZATION  STARTS HERE ====================
		
		[ExcludeFromCodeCoverage]
		public override void writeExternal(IDataOutput output) {
					
			if(_definition == null) {
				throw new System.ArgumentException("definition cannot be null");
			}
		
			if(_status == null) {
				throw new System.ArgumentException("status cannot be null");
			}
		
			// The ComponentVO fields go first, then definition, status and step index;
			// readExternal reads them in the same order.
			base.writeExternal(output);				
						
			// The definition has no null marker, since writeExternal refuses a null definition; it
			// always writes an identifier.
			short tmp_definition_identifier = serializationFactory.getClassIdentifier(_definition);
			output.writeShort(tmp_definition_identifier);
			if(serializationFactory.isComponent(tmp_definition_identifier)) {
				((ComponentVO)(object)_definition).writeComponentHeader(output);
			}
			_definition.writeExternal(output);
		
			output.writeInt(this._status.ordinal);
			output.writeInt(this._stepIndex);
						
//WRITE FIELD ENDS  HERE ====================
						
		}
		
		
		[ExcludeFromCodeCoverage]
		public override void readExternal(IDataInput input) {
					
			base.readExternal(input);		
						
			short definition_identifier = input.readShort();
			if(serializationFactory.isComponent(definition_identifier)) {
				_definition = (ExplorationStepDefinitionVO)serializationFactory.readComponent(input, definition_identifier);
			}  
			else {
				_definition = (ExplorationStepDefinitionVO)serializationFactory.instantiate(definition_identifier);
			}
			_definition.readExternal(input);
		
			// Status is stored as its ordinal, so the order of ExplorationStatus values is part of
			// the wire format.
			_status = ExplorationStatus.byOrdinal(input.readInt());
			
			_stepIndex = input.readInt();
			
//READ FIELD ENDS  HERE ====================
						
		}
		
			    /// <summary>
        /// Creates the string representation of this instance. 
        /// </summary>
        /// <returns> a string representation of this instance </returns>
        
        public override string toString() {
            return "ExplorationStepVO [super=" + base.toString() + ", definition=" + _definition + ", status=" + _status + ", stepIndex=" + _stepIndex + "]";
        }

		///<summary> Checks if the passed object is Equal to this instance</summary>
		///<return> <code>true</code> iff the instances are considered to be equal. </returns>
		public override bool equals(object obj) {
			return Equals(obj);	
		}
		
		    /// <summary>
            /// Checks if the passed object is Equal to this instance 
            /// </summary>
            /// <returns> <code>true</code> iff the instances are considered to be equal.</returns>
			
		public override bool Equals(object obj) {
            // Base fields are checked before the exact type test, so ComponentVO equality must
            // also hold.
            if (this == obj) {
                return true;
            }
            else if (obj == null) {
                return false;
            }
            else if (!base.Equals(obj)) {
                return false;
            }
            else if (GetType() != obj.GetType()) {
                return false;
            }
            
            BaseExplorationStepVO compared = (BaseExplorationStepVO) obj;

			if(_definition == null) {
				if(compared._definition != null) {
					return false;
				}
			}
			else if (!_definition.Equals(compared._definition)) { 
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
						
			if (_stepIndex != compared._stepIndex) {
				return false;
			}
						
//EQUALS ENDS  HERE ====================
            return true;
        }
        
		/// <summary>
		/// Hash comes from the base implementation, not from the fields compared in Equals.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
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
		/// Always builds an ExplorationStepVO marked as duplicated; base fields are copied first,
		/// then the definition is deep-copied.
		/// </summary>
		public override VODynamicType duplicate() {
			ExplorationStepVO duplicate = (ExplorationStepVO)InstantiationUtil.Instantiate(typeof(ExplorationStepVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;			
		}
		
		protected void duplicateValues(ExplorationStepVO duplicate)
		{			
			base.duplicateValues(duplicate);
						
			if(_definition != null) {
				duplicate._definition = _definition.duplicate() as ExplorationStepDefinitionVO;
			}
						
			duplicate._status = _status;
									
						
			duplicate._stepIndex = _stepIndex;
									
					
		}
				
		protected void initializeDuplicate(ExplorationStepVO duplicate)
		{
				
		}
				
		protected virtual void duplicateSubclassValues(ExplorationStepVO duplicate)
		{
				
		}
		
	
		
		public override System.Type serializationType() {
			return typeof(ExplorationStepVO);
		}
		
		public override bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
