/*
 * Holds an ordered list of InfoLayerType values for a component and moves it through change
 * tracking, AMF3 serialization, equality and copying. The setter rejects null and only replaces
 * the list and calls setDirtyFlagFor_MODIFIED when the elements differ. writeExternal and
 * readExternal must stay in step: base fields first, then an int count, then for each element a
 * nullable marker followed by its ordinal when present. duplicate builds an InfoLayerHolderVO,
 * marks it duplicated and copies the list into a new vector before the subclass hook runs.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.zone;

namespace com.alvoria.anno.map {
	/// <summary>
	/// this class is abstract
	/// </summary>
	public abstract class BaseInfoLayerHolderVO : ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
    
		/// <summary>
		/// Set to true only on copies made by duplicate; isDuplicated reports it.
		/// </summary>
		protected bool duplicated;

		/// <summary>
		/// Starts as an empty vector, so a fresh instance serializes with a count of 0.
		/// </summary>
		private flash.Vector<InfoLayerType> _infoLayerList = new flash.Vector<InfoLayerType>();
	    
		/// <summary>
		/// use sub-classes not directly to instantiate this class
		/// @private
		/// </summary>
		protected BaseInfoLayerHolderVO() {
		}
	    

        /// <summary>
        /// Returns the concrete InfoLayerHolderVO so calls can be chained; the cast throws if the
        /// runtime type is not InfoLayerHolderVO or a subclass.
        /// </summary>
        public InfoLayerHolderVO setInfoLayerList(flash.Vector<InfoLayerType> _infoLayerList) {
            if (_infoLayerList == null) {
                throw new System.ArgumentException("infoLayerList cannot be null");
            } 
            bool valueChanged = false;

            if(this._infoLayerList == null) {
                if(_infoLayerList != null) {
                    this._infoLayerList = _infoLayerList;
                    setDirtyFlagFor_MODIFIED();
                }
            } else if(valueChanged || !SerializationUtils.ListElementEquals(this._infoLayerList, _infoLayerList)) {
                // Stores the caller's vector itself, not a copy, so later changes to it show
                // through without setting the dirty flag.
                this._infoLayerList = _infoLayerList;
                setDirtyFlagFor_MODIFIED();
            }
            
            
            return (InfoLayerHolderVO) this;
        }



        public flash.Vector<InfoLayerType> infoLayerList {
            get {
                return _infoLayerList;
            }
            set {
                setInfoLayerList(value);
            }
        }

	    
		/// <summary>
		/// serialization
		/// </summary>
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			// Checked before base.writeExternal so nothing is written to the stream when the list
			// is missing.
			if (_infoLayerList == null) {
				throw new System.ArgumentException("infoLayerList cannot be null");
			}
			base.writeExternal(output);
			// For a list [A, null] this writes 2, then a marker and A's ordinal, then only a
			// marker for the null entry.
			output.writeInt(_infoLayerList == null ? 0 : _infoLayerList.length);
			if(_infoLayerList != null) {
				foreach(InfoLayerType element in _infoLayerList) {
				    if(writeNullableObject(element, output)) { 
						output.writeInt(element.ordinal);
					}
				}
			}
		}
	
		/// <summary>
		/// deserialization
		/// </summary>
		public override void readExternal(FluorineFx.AMF3.IDataInput input) {
			base.readExternal(input);
            
			int _infoLayerListSize = input.readInt();
			// Sized from the stream, so entries whose marker says null stay null.
			_infoLayerList = new flash.Vector<InfoLayerType>(_infoLayerListSize);
			for(int i = 0;i<_infoLayerListSize;i++) {
				InfoLayerType element = null;	// to make compiler warning disappear
				// Must read exactly what writeExternal wrote per element, or every later field in
				// the stream is misaligned.
				if(readNullableObject(input)) { 
					element = InfoLayerType.byOrdinal(input.readInt());
				}
				_infoLayerList[i] = element;
			}
			
		}
	    
		public override string toString() {
			return "InfoLayerHolderVO [super=" + base.toString() + ", infoLayerList=" + _infoLayerList + "]";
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
		    
			// Base fields are compared first; the list is checked only when they match.
			if (!base.Equals(obj)) {
				return false;
			}
			
			// Exact type match, so a subclass instance never equals a plain one even with the same
			// list.
			if(GetType() != obj.GetType()) {
				return false;
			}
		    
			BaseInfoLayerHolderVO other = (BaseInfoLayerHolderVO) obj;
		    
			if (_infoLayerList == null) {
				if (other._infoLayerList != null) {
					return false;
				}
			} else if(!SerializationUtils.ListElementEquals(_infoLayerList, other._infoLayerList)) {
				return false;
			}
		    
			return true;
		}
	    
		/// <summary>
		/// hashCode
		/// </summary>
		public override int GetHashCode() {
		   	// The list is left out; since Equals also requires base.Equals, equal objects get the
		   	// same hash as long as the base hash agrees with base.Equals.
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
			// Always creates an InfoLayerHolderVO, whatever the concrete type of this instance.
			InfoLayerHolderVO _duplicate = (InfoLayerHolderVO)InstantiationUtil.Instantiate(typeof(InfoLayerHolderVO));
			_duplicate.duplicated = true;
			initializeDuplicate(_duplicate);
			duplicateValues(_duplicate);
			// Runs after the base values are copied, so subclass overrides can rely on them.
			duplicateSubclassValues(_duplicate);
			return _duplicate;
		}
		
		/// <summary>
		/// duplicate values
		/// </summary>
		protected void duplicateValues(InfoLayerHolderVO duplicate) {
			base.duplicateValues(duplicate);
			if (_infoLayerList != null) {
				int _infoLayerListSize = _infoLayerList.length;
				// The new vector keeps the same InfoLayerType references, so the copy's list can
				// change without affecting the original's list.
				flash.Vector<InfoLayerType> _infoLayerListTemp = new flash.Vector<InfoLayerType>(_infoLayerListSize);
				for(int i=0; i < _infoLayerListSize ;i++) {
					InfoLayerType element = _infoLayerList[i];
					
					_infoLayerListTemp[i] = element;
				}
				duplicate._infoLayerList = _infoLayerListTemp;
			}
		}
		
		/// <summary>
		/// initializeDuplicate
		/// e.g. set duplicated and dirty flag
		/// </summary>
		protected void initializeDuplicate(InfoLayerHolderVO duplicate) {
		}
		
		/// <summary>
		/// duplicateSubclassValues
		/// </summary>
		protected virtual void duplicateSubclassValues(InfoLayerHolderVO duplicate) {
		}
		
		/// <summary>
		/// serializationType
		/// </summary>
		public override System.Type serializationType() {
			// Reports InfoLayerHolderVO as the type to serialize under, for every subclass too.
			return typeof(InfoLayerHolderVO);
		}
		/// <summary>
		/// isDuplicated
		/// </summary>
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
