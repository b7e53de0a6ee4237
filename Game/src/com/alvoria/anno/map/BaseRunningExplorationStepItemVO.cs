using com.alvoria.anno.serialization;

namespace com.alvoria.anno.map {
	/// <summary>
	/// this class is abstract
	/// </summary>
	public abstract class BaseRunningExplorationStepItemVO : com.alvoria.anno.item.ItemDescriptionVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
    
	    
		/// <summary>
		/// use sub-classes not directly to instantiate this class
		/// @private
		/// </summary>
		protected BaseRunningExplorationStepItemVO()  {
		}
	    
	    
		/// <summary>
		/// serialization
		/// </summary>
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			
			// This class adds no fields, so its wire format is exactly the ItemDescriptionVO
			// format.
			base.writeExternal(output);
		}
	
		/// <summary>
		/// deserialization
		/// </summary>
		public override void readExternal(FluorineFx.AMF3.IDataInput input) {
			base.readExternal(input);
		}
	    
		public override string toString() {
			return "RunningExplorationStepItemVO [super=" + base.toString() + ", ]";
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
		    
			// With no fields of its own, equality rests on the base comparison plus an exact
			// runtime type match.
			if (!base.Equals(obj)) {
				return false;
			}
			
			if(GetType() != obj.GetType()) {
				return false;
			}
		    
			BaseRunningExplorationStepItemVO other = (BaseRunningExplorationStepItemVO) obj;
		    
			
			return true;
		}
	    
		/// <summary>
		/// hashCode
		/// </summary>
		public override int GetHashCode() {
		   	return base.GetHashCode();
		}
		

		/// <summary>
		/// duplicate
		/// </summary>
		override public VODynamicType duplicate() {
			// The copy is always a RunningExplorationStepItemVO, marked duplicated before its
			// values are filled.
			RunningExplorationStepItemVO _duplicate = (RunningExplorationStepItemVO)InstantiationUtil.Instantiate(typeof(RunningExplorationStepItemVO));
			_duplicate.duplicated = true;
			initializeDuplicate(_duplicate);
			duplicateValues(_duplicate);
			duplicateSubclassValues(_duplicate);
			return _duplicate;
		}
		
		/// <summary>
		/// duplicate values
		/// </summary>
		protected void duplicateValues(RunningExplorationStepItemVO duplicate) {
			// All three base duplication steps run here, in the order init, values, subclass
			// values, before this class's own subclass hook runs from duplicate().
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
		}
		
		/// <summary>
		/// initializeDuplicate
		/// e.g. set duplicated and dirty flag
		/// </summary>
		protected void initializeDuplicate(RunningExplorationStepItemVO duplicate) {
		}
		
		/// <summary>
		/// duplicateSubclassValues
		/// </summary>
		protected virtual void duplicateSubclassValues(RunningExplorationStepItemVO duplicate) {
		}
		
		/// <summary>
		/// serializationType
		/// </summary>
		public override System.Type serializationType() {
			return typeof(RunningExplorationStepItemVO);
		}
		/// <summary>
		/// isDuplicated
		/// </summary>
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
