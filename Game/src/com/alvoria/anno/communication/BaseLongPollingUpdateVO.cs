using com.alvoria.anno.components;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;

namespace com.alvoria.anno.communication {
	
	
	/// <summary>
	/// Long-polling update message. The stream holds three ints in the order island id, job id,
	/// zone id.
	/// </summary>
	public abstract class BaseLongPollingUpdateVO: IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated;
		
		private int _islandId;
		
		private int _jobId;
		
		private int _zoneId;
		
		/// <summary> Abstract base class for com.alvoria.anno.communication.LongPollingUpdateVO. </summary>
		protected BaseLongPollingUpdateVO() {
		}
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
			
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public LongPollingUpdateVO setIslandId(int _islandId) {
			// No range checks apply. Zero and negative ids are stored and sent as given.
			if (this._islandId != _islandId) {
				this._islandId = _islandId;
			}
			// The cast requires the runtime type to be LongPollingUpdateVO or a subclass of it.
			return (LongPollingUpdateVO) this;
		}
		public int islandId {
			get {
				return _islandId;
			}
			set {
				setIslandId(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public LongPollingUpdateVO setJobId(int _jobId) {
			if (this._jobId != _jobId) {
				this._jobId = _jobId;
			}
			return (LongPollingUpdateVO) this;
		}
		public int jobId {
			get {
				return _jobId;
			}
			set {
				setJobId(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public LongPollingUpdateVO setZoneId(int _zoneId) {
			if (this._zoneId != _zoneId) {
				this._zoneId = _zoneId;
			}
			return (LongPollingUpdateVO) this;
		}
		public int zoneId {
			get {
				return _zoneId;
			}
			set {
				setZoneId(value);
			}
		}
		
		/// <summary>
		/// Every field is a value type, so writing needs no null checks. The message is always 12
		/// bytes: 3 ints of 4 bytes each.
		/// </summary>
		public virtual void  writeExternal(IDataOutput output) {
			
			
			output.writeInt(_islandId);
			output.writeInt(_jobId);
			output.writeInt(_zoneId);
		}
		
		/// <summary>
		/// Reading must follow the same island, job, zone order. Swapping two lines would silently
		/// mix up the ids.
		/// </summary>
		public virtual void  readExternal(IDataInput input) {
			
			
			_islandId = input.readInt();
			_jobId = input.readInt();
			_zoneId = input.readInt();
		}
		public virtual string toString() {
			
			
			return "LongPollingUpdateVO [" + "islandId=" + _islandId + ", " + "jobId=" + _jobId + ", " + "zoneId=" + _zoneId + "]";
		}
		
		public virtual bool equals(System.Object obj) {
			
			return Equals(obj);
		}
		
		/// <summary>
		/// Equal when the runtime types match and all three ids match.
		/// </summary>
		public override bool Equals(System.Object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseLongPollingUpdateVO other = (BaseLongPollingUpdateVO) obj;
			if (_islandId != other._islandId)
				return false;
			if (_jobId != other._jobId)
				return false;
			if (_zoneId != other._zoneId)
				return false;
			return true;
		}
		/// <summary>
		/// The hash is built from the ids, so equal updates hash the same.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 1;
				result = 31 * result + _islandId;
				result = 31 * result + _jobId;
				result = 31 * result + _zoneId;
				return result;
			}
		}
		
		protected bool writeNullableObject(System.Object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void  writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		/// <summary> Duplicates this instance for the serialization protocol.</summary>
		public virtual VODynamicType duplicate() {
			// The copy is always created as LongPollingUpdateVO and flagged before the hooks run.
			LongPollingUpdateVO duplicate = (LongPollingUpdateVO) InstantiationUtil.Instantiate(typeof(com.alvoria.anno.communication.LongPollingUpdateVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary> Copies every property to the duplicate instance.</summary>
		protected void  duplicateValues(LongPollingUpdateVO duplicate) {
			
			
			duplicate._islandId = _islandId;
			duplicate._jobId = _jobId;
			duplicate._zoneId = _zoneId;
		}
		
		/// <summary> Prepares the duplicate instance before its properties are copied. This method is used by the 
		/// duplicate() method, which always calls the default empty constructor.
		/// </summary>
		protected void  initializeDuplicate(LongPollingUpdateVO duplicate) {
		}
		
		/// <summary> Copies the properties added by subclasses to the duplicate instance.
		/// It is used by the duplicate() method; the implementation here is empty.
		/// </summary>
		protected virtual void  duplicateSubclassValues(LongPollingUpdateVO duplicate) {
		}
		
		/// <summary> Reveals the actual type used during serialization. Override this method to 
		/// allow a different class to be used instead of this VO's type.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(LongPollingUpdateVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
