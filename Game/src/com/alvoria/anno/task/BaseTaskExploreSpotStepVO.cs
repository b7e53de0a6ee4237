/*
 * Extends GenericTaskVO with an exploration step entity number, an explore state and an island id.
 * Each setter raises the modified dirty flag only when its value actually changes. Serialization
 * appends these three fields after the base data, and equality and copying run the base logic
 * first. duplicate creates a TaskExploreSpotStepVO, runs the parent's copy steps and then copies
 * the three fields.
 */
using System;

namespace com.alvoria.anno.task {
	
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	
	public abstract class BaseTaskExploreSpotStepVO: GenericTaskVO, IExternalizable, Duplicable, VODynamicType {
	
		private int _explorationStepEntityNr;
	
		/// <summary>
		/// Starts at INIT, so a fresh object passes the state check in writeExternal.
		/// </summary>
		private GenericTaskState _exploreState = GenericTaskState.INIT;
	
		private int _islandId;
	
		protected BaseTaskExploreSpotStepVO() { }
	
		public TaskExploreSpotStepVO setExplorationStepEntityNr(int _explorationStepEntityNr) {
			bool same = false;	//only for grouping
			if (this._explorationStepEntityNr != _explorationStepEntityNr){
				this._explorationStepEntityNr = _explorationStepEntityNr; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskExploreSpotStepVO) this;
		}
	
		public int explorationStepEntityNr {
			get { return _explorationStepEntityNr; } 
			set { setExplorationStepEntityNr(value);}
		}
		/// <summary>
		/// Null is rejected before any change; an Equals state leaves both the field and the dirty
		/// flag as they are.
		/// </summary>
		public TaskExploreSpotStepVO setExploreState(GenericTaskState _exploreState) {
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
			return (TaskExploreSpotStepVO) this;
		}
	
		public GenericTaskState exploreState {
			get { return _exploreState; } 
			set { setExploreState(value);}
		}
		public TaskExploreSpotStepVO setIslandId(int _islandId) {
			bool same = false;	//only for grouping
			if (this._islandId != _islandId){
				this._islandId = _islandId; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskExploreSpotStepVO) this;
		}
	
		public int islandId {
			get { return _islandId; } 
			set { setIslandId(value);}
		}
	
		/// <summary>
		/// The state check runs before anything is written. The fields follow the base data in the
		/// order step entity number, state ordinal, island id, which differs from the sector task;
		/// readExternal must keep this order.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			if (_exploreState == null)
				throw new System.ArgumentException("exploreState cannot be null");
			base.writeExternal(output);
			output.writeInt(_explorationStepEntityNr);
			output.writeInt(_exploreState != null ? _exploreState.ordinal : 0);
			output.writeInt(_islandId);
		}
	
		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			_explorationStepEntityNr = input.readInt();
			_exploreState = GenericTaskState.byOrdinal(input.readInt());
			_islandId = input.readInt();
		}
	
		public override String toString() {
			return "TaskExploreSpotStepVO [super=" + base.toString() + ", explorationStepEntityNr=" + _explorationStepEntityNr + ", exploreState=" + _exploreState + ", islandId=" + _islandId + "]";
		}
	
		public override bool equals(Object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Returns false unless base.Equals passes first; it then requires the same runtime type
		/// and compares the three fields of this class.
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
			BaseTaskExploreSpotStepVO other = (BaseTaskExploreSpotStepVO) obj;
			if (_explorationStepEntityNr != other._explorationStepEntityNr)
				return false;
			if (_exploreState == null) {
				if (other._exploreState != null)
					return false;
			} else if (!_exploreState.Equals(other._exploreState))
				return false;
			if (_islandId != other._islandId)
				return false;
			return true;
		}

		/// <summary>
		/// Equals returns true only after base.Equals does, so the base hash keeps equal objects
		/// hashing alike.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		/// <summary>
		/// The unqualified calls bind to this class's overloads that take TaskExploreSpotStepVO.
		/// </summary>
		public override VODynamicType duplicate()
		{
			TaskExploreSpotStepVO duplicate = (TaskExploreSpotStepVO) InstantiationUtil.Instantiate(typeof(TaskExploreSpotStepVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Runs the parent's initialize, copy and hook steps on the same object before the three
		/// fields are copied; the state is shared by reference.
		/// </summary>
		protected void duplicateValues(TaskExploreSpotStepVO duplicate)
		{
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._explorationStepEntityNr = _explorationStepEntityNr;
			duplicate._exploreState = _exploreState;
			duplicate._islandId = _islandId;
		}

		protected void initializeDuplicate(TaskExploreSpotStepVO duplicate)
		{
		}

		/// <summary>
		/// Empty hook called after duplicateValues, where an override can copy extra fields.
		/// </summary>
		protected virtual void duplicateSubclassValues(TaskExploreSpotStepVO duplicate) {
		}
		
		public override Type serializationType() {
			return typeof(TaskExploreSpotStepVO);
		}
		
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
