/*
 * Extends GenericTaskVO with an explore state, an island id and a sector id. Each setter raises
 * the modified dirty flag only when its value actually changes. Serialization appends these three
 * ints after the base fields, and equality and copying run the base logic first. duplicate creates
 * a TaskExploreSectorVO and runs the base copy steps through duplicateValues before copying the
 * three fields.
 */
using System;

namespace com.alvoria.anno.task {
	
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	
	public abstract class BaseTaskExploreSectorVO: GenericTaskVO, IExternalizable, Duplicable, VODynamicType {
	
		/// <summary>
		/// Starts at INIT, so a fresh object passes the null check in writeExternal.
		/// </summary>
		private GenericTaskState _exploreState = GenericTaskState.INIT;
	
		private int _islandId;
	
		private int _sectorId;
	
		protected BaseTaskExploreSectorVO() { }
	
		/// <summary>
		/// Null is rejected before any change, and an Equals state leaves both the field and the
		/// dirty flag untouched.
		/// </summary>
		public TaskExploreSectorVO setExploreState(GenericTaskState _exploreState) {
			if (_exploreState == null)
				throw new System.ArgumentException("exploreState cannot be null");
			bool same = false;	//only for grouping
			if (this._exploreState == null){
				if (_exploreState != null){
					this._exploreState = _exploreState; 
					setDirtyFlagFor_MODIFIED();
				}
			}else if (same || (!this._exploreState.Equals(_exploreState))) {
				this._exploreState = _exploreState; 
				setDirtyFlagFor_MODIFIED(); 
			}
			return (TaskExploreSectorVO) this;
		}
	
		public GenericTaskState exploreState {
			get { return _exploreState; } 
			set { setExploreState(value);}
		}
		public TaskExploreSectorVO setIslandId(int _islandId) {
			bool same = false;	//only for grouping
			if (this._islandId != _islandId){
				this._islandId = _islandId; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskExploreSectorVO) this;
		}
	
		public int islandId {
			get { return _islandId; } 
			set { setIslandId(value);}
		}
		public TaskExploreSectorVO setSectorId(int _sectorId) {
			bool same = false;	//only for grouping
			if (this._sectorId != _sectorId){
				this._sectorId = _sectorId; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskExploreSectorVO) this;
		}
	
		public int sectorId {
			get { return _sectorId; } 
			set { setSectorId(value);}
		}
	
		/// <summary>
		/// The null check runs before base.writeExternal, so a missing state writes nothing at all.
		/// The order is state ordinal, island id, sector id, and readExternal reads in that same
		/// order.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			if (_exploreState == null)
				throw new System.ArgumentException("exploreState cannot be null");
			base.writeExternal(output);
			output.writeInt(_exploreState != null ? _exploreState.ordinal : 0);
			output.writeInt(_islandId);
			output.writeInt(_sectorId);
		}
	
		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			_exploreState = GenericTaskState.byOrdinal(input.readInt());
			_islandId = input.readInt();
			_sectorId = input.readInt();
		}
	
		public override String toString() {
			return "TaskExploreSectorVO [super=" + base.toString() + ", exploreState=" + _exploreState + ", islandId=" + _islandId + ", sectorId=" + _sectorId + "]";
		}
	
		public override bool equals(Object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// The comparison returns false unless base.Equals passes. It then requires the same
		/// runtime type before the cast and compares the three fields of this class.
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
			BaseTaskExploreSectorVO other = (BaseTaskExploreSectorVO) obj;
			if (_exploreState == null) {
				if (other._exploreState != null)
					return false;
			} else if (!_exploreState.Equals(other._exploreState))
				return false;
			if (_islandId != other._islandId)
				return false;
			if (_sectorId != other._sectorId)
				return false;
			return true;
		}

		/// <summary>
		/// Equals here returns true only after base.Equals does, so equal objects still hash alike
		/// even though the three fields of this class are left out.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		/// <summary>
		/// Inside this class, the unqualified calls bind to the overloads that take
		/// TaskExploreSectorVO, not to the parent's.
		/// </summary>
		public override VODynamicType duplicate()
		{
			TaskExploreSectorVO duplicate = (TaskExploreSectorVO) InstantiationUtil.Instantiate(typeof(TaskExploreSectorVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Runs the parent's three copy steps on the same object first, so the copy carries the
		/// base values too; the explore state is shared by reference.
		/// </summary>
		protected void duplicateValues(TaskExploreSectorVO duplicate)
		{
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._exploreState = _exploreState;
			duplicate._islandId = _islandId;
			duplicate._sectorId = _sectorId;
		}

		protected void initializeDuplicate(TaskExploreSectorVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(TaskExploreSectorVO duplicate) {
		}
		
		public override Type serializationType() {
			return typeof(TaskExploreSectorVO);
		}
		
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
