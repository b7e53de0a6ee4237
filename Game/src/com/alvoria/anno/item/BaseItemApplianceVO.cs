/*
 * Adds an applier id, a duration and a start tick to a component value object, building on
 * ComponentVO's serialization, equality and duplication. Each setter flags the component modified
 * through setDirtyFlagFor_MODIFIED only when the value actually changes, then returns the object
 * cast to ItemApplianceVO. The inherited part is always written, read and copied first, and these
 * three fields follow in a fixed order.
 */
namespace com.alvoria.anno.item {
	using com.alvoria.anno.component;
	using FluorineFx.AMF3;
	using com.alvoria.anno.serialization;

	public abstract class BaseItemApplianceVO: ComponentVO, IExternalizable, Duplicable, VODynamicType {

		protected bool duplicated;
		/// <summary>
		/// -1 is the unset default; it is stored and serialized like any other id.
		/// </summary>
		private int _applierId = -1;
		private double _duration;
		private double _startTick;
		public ItemApplianceVO setApplierId(int _applierId) {
			if(this._applierId != _applierId) {
				this._applierId = _applierId;
				// Setting the value it already holds flags nothing, so repeated identical sets do
				// not mark a change.
				setDirtyFlagFor_MODIFIED();
				
			}
			
			return (ItemApplianceVO)this;		
		}

		public int applierId {
			get {
				return _applierId;
			}
			set {
				setApplierId(value);
			}
		}

		public ItemApplianceVO setDuration(double _duration) {
			if(this._duration != _duration) {
				this._duration = _duration;
				setDirtyFlagFor_MODIFIED();
				
			}
			
			return (ItemApplianceVO)this;		
		}

		public double duration {
			get {
				return _duration;
			}
			set {
				setDuration(value);
			}
		}

		public ItemApplianceVO setStartTick(double _startTick) {
			if(this._startTick != _startTick) {
				this._startTick = _startTick;
				setDirtyFlagFor_MODIFIED();
				
			}
			
			return (ItemApplianceVO)this;		
		}

		public double startTick {
			get {
				return _startTick;
			}
			set {
				setStartTick(value);
			}
		}
		override public void writeExternal(IDataOutput output) {
		
			// Base fields go first and readExternal calls base.readExternal before reading the int
			// and two doubles, so both sides stay at the same offsets.
			base.writeExternal(output);
			
			output.writeInt(_applierId);
			
			
			output.writeDouble(_duration);
			
			
			output.writeDouble(_startTick);
		}

		override public void readExternal(IDataInput input) {
		
			base.readExternal(input);
			
			_applierId = input.readInt();
			
			
			_duration = input.readDouble();
			
			
			_startTick = input.readDouble();
		}

		override public string toString() {
			return "ItemApplianceVO [super=" + base.toString() + ", applierId=" + _applierId + ", duration=" + _duration + ", startTick=" + _startTick + "]";
		}

		override public bool equals(object obj) {
			return this.Equals(obj);
		}

		public override bool Equals(object obj) {
		  if (this == obj) {
				return true;
			}
		   if (obj == null) {
				return false;
			}
			// Inherited fields must match before these three are compared, and the exact runtime
			// type must match as well.
			if (!base.Equals(obj)) {
				return false;
			}
			if (this.GetType() != obj.GetType()) {
				return false;
			}
		   BaseItemApplianceVO other = (BaseItemApplianceVO)obj;
			if (_applierId != other._applierId) {
				return false;
			}
			if (_duration != other._duration) {
				return false;
			}
			if (_startTick != other._startTick) {
				return false;
			}
			return true;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}

		/*
		 * Create a duplicate of this object
		 */	
		override public VODynamicType duplicate() {
   			
   			// Always creates an ItemApplianceVO, marks it duplicated, then initializes it, copies
   			// values and runs the subclass hook, in that order.
   			ItemApplianceVO duplicate = (ItemApplianceVO)InstantiationUtil.Instantiate(typeof(ItemApplianceVO));
   			duplicate.duplicated = true;
   			
			initializeDuplicate(duplicate);
   			 
   			duplicateValues(duplicate);
   			
   			duplicateSubclassValues(duplicate);
   			
   			return duplicate;
		}

		/*
		 * Copy all fields of this class into the duplicate
		 */		
   		protected void duplicateValues(ItemApplianceVO duplicate) {
   			// Copies the inherited component state before this class's fields, the same base-first
   			// order that serialization uses.
   			base.duplicateValues(duplicate);
   			duplicate._applierId = _applierId;
			duplicate._duration = _duration;
			duplicate._startTick = _startTick;
   		}

		/*
		 * Called, when the duplicate object needs to initialized
		 */		
		protected void initializeDuplicate(ItemApplianceVO duplicate) {
   			
		}

		/* 
		 * Hook method to copy fields from subclass
		 */
		virtual protected void duplicateSubclassValues(ItemApplianceVO duplicate) {
			
		}
		
		/// <summary>
		/// Reports ItemApplianceVO to the serializer, matching the concrete type duplicate builds.
		/// </summary>
		override public System.Type serializationType() {
			return typeof(ItemApplianceVO);
		}

		override public bool isDuplicated() {
			return duplicated;
		}
	}
}
