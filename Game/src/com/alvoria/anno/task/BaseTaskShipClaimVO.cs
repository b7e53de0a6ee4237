/*
 * Extends GenericShipTaskVO with an island id and a pending island entity number. Each setter
 * marks the object modified only when its value changes. The two ints follow the base data when
 * written and read, and equality, hashing and copying run the base logic first. duplicate creates
 * a TaskShipClaimVO and copies the base values before the two ints.
 */
using System;

namespace com.alvoria.anno.task {
	
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	
	public abstract class BaseTaskShipClaimVO: GenericShipTaskVO, IExternalizable, Duplicable, VODynamicType {
	
		private int _islandId;
	
		private int _pendingIslandEntityNr;
	
		protected BaseTaskShipClaimVO() { }
	
		/// <summary>
		/// Compares by value, so setting the current id neither assigns nor raises the dirty flag.
		/// </summary>
		public TaskShipClaimVO setIslandId(int _islandId) {
			bool same = false;	//only for grouping
			if (this._islandId != _islandId){
				this._islandId = _islandId; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskShipClaimVO) this;
		}
	
		public int islandId {
			get { return _islandId; } 
			set { setIslandId(value);}
		}
		public TaskShipClaimVO setPendingIslandEntityNr(int _pendingIslandEntityNr) {
			bool same = false;	//only for grouping
			if (this._pendingIslandEntityNr != _pendingIslandEntityNr){
				this._pendingIslandEntityNr = _pendingIslandEntityNr; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskShipClaimVO) this;
		}
	
		public int pendingIslandEntityNr {
			get { return _pendingIslandEntityNr; } 
			set { setPendingIslandEntityNr(value);}
		}
	
		/// <summary>
		/// Has no reference fields, so there are no null checks; the two ints follow the base data
		/// in the order island id, pending entity number.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			base.writeExternal(output);
			output.writeInt(_islandId);
			output.writeInt(_pendingIslandEntityNr);
		}
	
		/// <summary>
		/// Must call the base first and then read the two ints in the same order that writeExternal
		/// writes them.
		/// </summary>
		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			_islandId = input.readInt();
			_pendingIslandEntityNr = input.readInt();
		}
	
		public override String toString() {
			return "TaskShipClaimVO [super=" + base.toString() + ", islandId=" + _islandId + ", pendingIslandEntityNr=" + _pendingIslandEntityNr + "]";
		}
	
		public override bool equals(Object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Returns false unless base.Equals passes; it then requires the same runtime type and
		/// compares both ints.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (!base.Equals(obj))
				return false;
			if (base.GetType() != obj.GetType())
				return false;
			BaseTaskShipClaimVO other = (BaseTaskShipClaimVO) obj;
			if (_islandId != other._islandId)
				return false;
			if (_pendingIslandEntityNr != other._pendingIslandEntityNr)
				return false;
			return true;
		}

		/// <summary>
		/// Equals returns true only after base.Equals does, so reusing the base hash keeps equal
		/// objects hashing alike.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		public override VODynamicType duplicate()
		{
			TaskShipClaimVO duplicate = (TaskShipClaimVO) InstantiationUtil.Instantiate(typeof(TaskShipClaimVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Runs the parent's three copy steps on the same object, then copies both ints by value.
		/// </summary>
		protected void duplicateValues(TaskShipClaimVO duplicate)
		{
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._islandId = _islandId;
			duplicate._pendingIslandEntityNr = _pendingIslandEntityNr;
		}

		protected void initializeDuplicate(TaskShipClaimVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(TaskShipClaimVO duplicate) {
		}
		
		public override Type serializationType() {
			return typeof(TaskShipClaimVO);
		}
		
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
