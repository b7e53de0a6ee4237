using System;
using System.Diagnostics.CodeAnalysis;
using com.alvoria.anno.component;
using com.alvoria.anno.cost;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using flash;
using com.alvoria.anno.map;
namespace com.alvoria.anno.map {
	/// <summary>
	/// Abstract base for an exploration spot definition; the concrete type is
	/// ExplorationSpotDefinitionVO, which is what setters return and what duplicate creates.
	/// </summary>
	[RemotingClass("com.alvoria.anno.map.BaseExplorationSpotDefinitionVO")]
	public abstract class BaseExplorationSpotDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
	
		protected bool duplicated;
		private bool _automatic;
		private int _id;
		private bool _loop;
		private string _name;
		/// <summary>
		/// Starts as an empty vector, so a new instance serializes a zero step count until steps
		/// are set.
		/// </summary>
		private Vector<ExplorationStepDefinitionVO> _steps = new Vector<ExplorationStepDefinitionVO>();
		protected BaseExplorationSpotDefinitionVO() {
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
		public ExplorationSpotDefinitionVO setAutomatic(bool _automatic) {
		    bool changed = false;
		    if (this._automatic != _automatic) {
		        this._automatic = _automatic;
		    }
		
		    return this as ExplorationSpotDefinitionVO;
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
		/// Sets the id.
		/// </summary>
		/// <param name="_id"> the new id </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationSpotDefinitionVO setId(int _id) {
		    bool changed = false;
		    if (this._id != _id) {
		        this._id = _id;
		    }
		
		    return this as ExplorationSpotDefinitionVO;
		}
		
		/// <summary>
		/// Gets the id.
		/// </summary>
		/// <returns> the id </returns>	
		public int id {
			get { return _id; }
			set { setId(value); }
		}
		
		/// <summary>
		/// Sets the loop.
		/// </summary>
		/// <param name="_loop"> the new loop </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationSpotDefinitionVO setLoop(bool _loop) {
		    bool changed = false;
		    if (this._loop != _loop) {
		        this._loop = _loop;
		    }
		
		    return this as ExplorationSpotDefinitionVO;
		}
		
		/// <summary>
		/// Gets the loop.
		/// </summary>
		/// <returns> the loop </returns>	
		public bool loop {
			get { return _loop; }
			set { setLoop(value); }
		}
		
		/// <summary>
		/// Sets the name.
		/// </summary>
		/// <param name="_name"> the new name </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationSpotDefinitionVO setName(string _name) {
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
		
		    return this as ExplorationSpotDefinitionVO;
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
		/// Sets the steps.
		/// </summary>
		/// <param name="_steps"> the new steps </param>
		/// <returns> this, useful for chained setters </returns>	    
		public ExplorationSpotDefinitionVO setSteps(Vector<ExplorationStepDefinitionVO> _steps) {
			if (_steps == null) {
				throw new System.ArgumentException("steps cannot be null");
		    }
		
		    bool changed = false;
		    if (this._steps == null) {
		        if (_steps != null) {
		            this._steps = _steps;
		        }
		    } else if (changed || !this._steps.ListElementEquals(_steps)) {
		        this._steps = _steps;
		    }
		
		    return this as ExplorationSpotDefinitionVO;
		}
		
		/// <summary>
		/// Gets the steps.
		/// </summary>
		/// <returns> the steps </returns>	
		public Vector<ExplorationStepDefinitionVO> steps {
			get { return _steps; }
			set { setSteps(value); }
		}
						
//SETTER GETTER ENDS HERE ====================

//SERIALIZATION  STARTS HERE ====================
		
		[ExcludeFromCodeCoverage]
		public virtual void writeExternal(IDataOutput output) {
					
						
			// Both checks come before any byte is written, so a failed write leaves the output
			// untouched by this record.
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
		
			if(_steps == null) {
				throw new System.ArgumentException("steps cannot be null");
			}
		
			// Field order here must match readExternal exactly: automatic, id, loop, name, step
			// count, then each step.
			output.writeBoolean(this._automatic);
			output.writeInt(this._id);
			output.writeBoolean(this._loop);
			output.writeUTF(this._name);
						output.writeInt((_steps == null ? 0 : _steps.length));
			if(_steps != null)  {
				foreach (ExplorationStepDefinitionVO _explorationStepdefinitionVO_value in _steps)
				{
						// Each step gets a null marker; a present step then writes a class
						// identifier, an optional component header and its own fields.
						if(writeNullableObject(_explorationStepdefinitionVO_value, output)) {
							short identifier = serializationFactory.getClassIdentifier(_explorationStepdefinitionVO_value);
							output.writeShort(identifier);
							if(serializationFactory.isComponent(identifier)) {
								((ComponentVO)(object)_explorationStepdefinitionVO_value).writeComponentHeader(output);
							}			
							_explorationStepdefinitionVO_value.writeExternal(output);
						}
				}
			}						
//WRITE FIELD ENDS  HERE ====================
						
		}
		
		
		[ExcludeFromCodeCoverage]
		public virtual void readExternal(IDataInput input) {
					
						
			_automatic = input.readBoolean();
			
			_id = input.readInt();
			
			_loop = input.readBoolean();
			
			_name = input.readUTF();
			
			// The count read here sizes the vector, and each slot is filled in turn; a slot stays
			// null when its null marker says so.
			int steps_size = input.readInt();  
			_steps = new Vector<ExplorationStepDefinitionVO>(steps_size);  
			for(int steps_iterator = 0; steps_iterator < steps_size; steps_iterator++) {
				ExplorationStepDefinitionVO tmp_elem_steps = null;
				if (readNullableObject(input)) {
					short identifier = input.readShort();
					if(serializationFactory.isComponent(identifier)) {
						tmp_elem_steps = (ExplorationStepDefinitionVO)serializationFactory.readComponent(input, identifier);
					}  
					else {
						// Non-component types are built from the identifier alone, then filled by
						// their own readExternal.
						tmp_elem_steps = (ExplorationStepDefinitionVO)serializationFactory.instantiate(identifier);
					}
					tmp_elem_steps.readExternal(input);
				}
				_steps[steps_iterator] = tmp_elem_steps;		
			}
								
//READ FIELD ENDS  HERE ====================
						
		}
		
			    /// <summary>
        /// Creates the string representation of this instance. 
        /// </summary>
        /// <returns> a string representation of this instance </returns>
        
        public virtual string toString() {
            // Prints the concrete type name even though this is the base class.
            return "ExplorationSpotDefinitionVO [automatic=" + _automatic + ", id=" + _id + ", loop=" + _loop + ", name=" + _name + ", steps=" + _steps + "]";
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
            // Type must match exactly, so a subclass instance never equals a base instance with
            // the same fields.
            if (this == obj) {
                return true;
            }
            else if (obj == null) {
                return false;
            }
            else if (GetType() != obj.GetType()) {
                return false;
            }
            
            BaseExplorationSpotDefinitionVO compared = (BaseExplorationSpotDefinitionVO) obj;

			if (_automatic != compared._automatic) {
				return false;
			}
						
			if (_id != compared._id) {
				return false;
			}
						
			if (_loop != compared._loop) {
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
						
			if(_steps == null) {
				if(compared._steps != null) {
					return false;
				}
			}
			else if (!_steps.ListElementEquals(compared._steps)) { 
				return false;
			}
						
//EQUALS ENDS  HERE ====================
            return true;
        }
        
		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares element
		/// by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + (_automatic ? 1231 : 1237);
				result = 31 * result + _id;
				result = 31 * result + (_loop ? 1231 : 1237);
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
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
		/// Always builds an ExplorationSpotDefinitionVO and marks it as duplicated, which setters
		/// elsewhere use to force replacement.
		/// </summary>
		public virtual VODynamicType duplicate() {
			ExplorationSpotDefinitionVO duplicate = (ExplorationSpotDefinitionVO)InstantiationUtil.Instantiate(typeof(ExplorationSpotDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;			
		}
		
		protected void duplicateValues(ExplorationSpotDefinitionVO duplicate)
		{			
						
			duplicate._automatic = _automatic;
									
						
			duplicate._id = _id;
									
						
			duplicate._loop = _loop;
									
						
			duplicate._name = _name;
														
			// Deep copy: each non-null step is duplicated into a new vector; null slots stay null.
			if(_steps != null) {
				var tmp_itr_value = _steps.length;
				var tmp_new_vec = new Vector<ExplorationStepDefinitionVO>(tmp_itr_value);
				for(int tmp_index = 0; tmp_index < tmp_itr_value; tmp_index++)	{				
					var tmp_op = _steps[tmp_index];
					if (tmp_op != null) {
						tmp_op = _steps[tmp_index].duplicate() as ExplorationStepDefinitionVO;
					}
					tmp_new_vec[tmp_index] = tmp_op;						
				}				
				duplicate._steps= tmp_new_vec;
			}			
					
		}
				
		protected void initializeDuplicate(ExplorationSpotDefinitionVO duplicate)
		{
				
		}
				
		protected virtual void duplicateSubclassValues(ExplorationSpotDefinitionVO duplicate)
		{
				
		}
		
	
		
		public virtual System.Type serializationType() {
			return typeof(ExplorationSpotDefinitionVO);
		}
		
		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
