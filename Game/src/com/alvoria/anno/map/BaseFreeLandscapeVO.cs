using com.alvoria.anno.component;
using System;
using System.Diagnostics.CodeAnalysis;
using com.alvoria.anno.map;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
namespace com.alvoria.anno.map {
	/// <summary>
	/// Abstract base for a free-standing landscape piece; the concrete type is FreeLandscapeVO.
	/// </summary>
	[RemotingClass("com.alvoria.anno.map.BaseFreeLandscapeVO")]
	public abstract class BaseFreeLandscapeVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
	
		protected bool duplicated;
		private ComplexVO _complexModel;
		private int _id;
		private string _name;
		private int _x;
		private int _y;
		private int _zDepth;
		protected BaseFreeLandscapeVO() {
		}
		
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}
	
//SETTER GETTER STARTS HERE ====================
		
		/// <summary>
		/// Sets the complex model.
		/// </summary>
		/// <param name="_complexModel"> the new complex model </param>
		/// <returns> this, useful for chained setters </returns>	    
		public FreeLandscapeVO setComplexModel(ComplexVO _complexModel) {
			bool changed = false;
			// Null counts as a change, so passing null clears a set model; a duplicated model that
			// is a different object is stored even if equal.
			changed = _complexModel == null || _complexModel.isDuplicated() && !object.ReferenceEquals(_complexModel, this._complexModel);
		    if (this._complexModel == null) {
		        if (_complexModel != null) {
		            this._complexModel = _complexModel;
		        }
		    } else if (changed || !this._complexModel.Equals(_complexModel)) {
		        this._complexModel = _complexModel;
		    }
		
		    return this as FreeLandscapeVO;
		}
		
		/// <summary>
		/// Gets the complex model.
		/// </summary>
		/// <returns> the complex model </returns>	
		public ComplexVO complexModel {
			get { return _complexModel; }
			set { setComplexModel(value); }
		}
		
		/// <summary>
		/// Sets the id.
		/// </summary>
		/// <param name="_id"> the new id </param>
		/// <returns> this, useful for chained setters </returns>	    
		public FreeLandscapeVO setId(int _id) {
		    bool changed = false;
		    if (this._id != _id) {
		        this._id = _id;
		    }
		
		    return this as FreeLandscapeVO;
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
		/// Sets the name.
		/// </summary>
		/// <param name="_name"> the new name </param>
		/// <returns> this, useful for chained setters </returns>	    
		public FreeLandscapeVO setName(string _name) {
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
		
		    return this as FreeLandscapeVO;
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
		/// Sets the x.
		/// </summary>
		/// <param name="_x"> the new x </param>
		/// <returns> this, useful for chained setters </returns>	    
		public FreeLandscapeVO setX(int _x) {
		    bool changed = false;
		    if (this._x != _x) {
		        this._x = _x;
		    }
		
		    return this as FreeLandscapeVO;
		}
		
		/// <summary>
		/// Gets the x.
		/// </summary>
		/// <returns> the x </returns>	
		public int x {
			get { return _x; }
			set { setX(value); }
		}
		
		/// <summary>
		/// Sets the y.
		/// </summary>
		/// <param name="_y"> the new y </param>
		/// <returns> this, useful for chained setters </returns>	    
		public FreeLandscapeVO setY(int _y) {
		    bool changed = false;
		    if (this._y != _y) {
		        this._y = _y;
		    }
		
		    return this as FreeLandscapeVO;
		}
		
		/// <summary>
		/// Gets the y.
		/// </summary>
		/// <returns> the y </returns>	
		public int y {
			get { return _y; }
			set { setY(value); }
		}
		
		/// <summary>
		/// Sets the z depth.
		/// </summary>
		/// <param name="_zDepth"> the new z depth </param>
		/// <returns> this, useful for chained setters </returns>	    
		public FreeLandscapeVO setZDepth(int _zDepth) {
		    bool changed = false;
		    if (this._zDepth != _zDepth) {
		        this._zDepth = _zDepth;
		    }
		
		    return this as FreeLandscapeVO;
		}
		
		/// <summary>
		/// Gets the z depth.
		/// </summary>
		/// <returns> the z depth </returns>	
		public int zDepth {
			get { return _zDepth; }
			set { setZDepth(value); }
		}
						
//SETTER GETTER ENDS HERE ====================

//SERIALIZATION  STARTS HERE ====================
		
		[ExcludeFromCodeCoverage]
		public virtual void writeExternal(IDataOutput output) {
					
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
		
			// The model is optional: a null marker comes first, then identifier, optional
			// component header and fields only when present.
			if(writeNullableObject(_complexModel, output)) {
				short identifier = serializationFactory.getClassIdentifier(_complexModel);
				output.writeShort(identifier);
				if(serializationFactory.isComponent(identifier)) {
					((ComponentVO)(object)_complexModel).writeComponentHeader(output);
				}			
				_complexModel.writeExternal(output);
			}
			output.writeInt(this._id);
			output.writeUTF(this._name);
			// x and y are written as 16-bit values, so anything outside -32768..32767 wraps; for
			// example, 40000 reads back as -25536.
			output.writeShort((short)this._x);
			output.writeShort((short)this._y);
			// zDepth is written as a single byte, so only its low 8 bits survive; for example, 300
			// is written as 44.
			output.writeByte((byte)this._zDepth);
						
//WRITE FIELD ENDS  HERE ====================
						
		}
		
		
		[ExcludeFromCodeCoverage]
		public virtual void readExternal(IDataInput input) {
					
						
			if (readNullableObject(input)) {
				short identifier = input.readShort();
				if(serializationFactory.isComponent(identifier)) {
					_complexModel = (ComplexVO)serializationFactory.readComponent(input, identifier);
				}  
				else {
					_complexModel = (ComplexVO)serializationFactory.instantiate(identifier);
				}
				_complexModel.readExternal(input);
			}
			_id = input.readInt();
			
			_name = input.readUTF();
			
			_x = input.readShort();
			
			_y = input.readShort();
			
			// The byte is cast to sbyte, so stored values 128..255 read back as -128..-1; for
			// example, 200 returns as -56.
			_zDepth = (sbyte)(input.readByte() & 0xFF);
			
//READ FIELD ENDS  HERE ====================
						
		}
		
			    /// <summary>
        /// Creates the string representation of this instance. 
        /// </summary>
        /// <returns> a string representation of this instance </returns>
        
        public virtual string toString() {
            return "FreeLandscapeVO [complexModel=" + _complexModel + ", id=" + _id + ", name=" + _name + ", x=" + _x + ", y=" + _y + ", zDepth=" + _zDepth + "]";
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
            if (this == obj) {
                return true;
            }
            else if (obj == null) {
                return false;
            }
            else if (GetType() != obj.GetType()) {
                return false;
            }
            
            // Type must match exactly, so subclass instances never equal base instances.
            BaseFreeLandscapeVO compared = (BaseFreeLandscapeVO) obj;

			if(_complexModel == null) {
				if(compared._complexModel != null) {
					return false;
				}
			}
			else if (!_complexModel.Equals(compared._complexModel)) { 
				return false;
			}
						
			if (_id != compared._id) {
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
						
			if (_x != compared._x) {
				return false;
			}
						
			if (_y != compared._y) {
				return false;
			}
						
			if (_zDepth != compared._zDepth) {
				return false;
			}
						
//EQUALS ENDS  HERE ====================
            return true;
        }
        
		/// <summary>
		/// Hash comes from the same fields Equals compares.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int hash = 17;
				hash = hash * 31 + (_complexModel == null ? 0 : _complexModel.GetHashCode());
				hash = hash * 31 + _id;
				hash = hash * 31 + (_name == null ? 0 : _name.GetHashCode());
				hash = hash * 31 + _x;
				hash = hash * 31 + _y;
				hash = hash * 31 + _zDepth;
				return hash;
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
		/// Always builds a FreeLandscapeVO marked as duplicated; the model is deep-copied and the
		/// other fields are copied by value.
		/// </summary>
		public virtual VODynamicType duplicate() {
			FreeLandscapeVO duplicate = (FreeLandscapeVO)InstantiationUtil.Instantiate(typeof(FreeLandscapeVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;			
		}
		
		protected void duplicateValues(FreeLandscapeVO duplicate)
		{			
						
			if(_complexModel != null) {
				duplicate._complexModel = _complexModel.duplicate() as ComplexVO;
			}
						
			duplicate._id = _id;
									
						
			duplicate._name = _name;
									
						
			duplicate._x = _x;
									
						
			duplicate._y = _y;
									
						
			duplicate._zDepth = _zDepth;
									
					
		}
				
		protected void initializeDuplicate(FreeLandscapeVO duplicate)
		{
				
		}
				
		protected virtual void duplicateSubclassValues(FreeLandscapeVO duplicate)
		{
				
		}
		
	
		
		public virtual System.Type serializationType() {
			return typeof(FreeLandscapeVO);
		}
		
		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
