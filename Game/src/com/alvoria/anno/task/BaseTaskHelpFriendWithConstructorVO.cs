/*
 * Extends GenericTaskVO with three friend location ids, a help state, an item definition id and a
 * monument definition id. Each setter raises the modified dirty flag only when its value actually
 * changes. writeExternal appends six ints after the base data, and readExternal reads them back in
 * the same order. Equality checks the base first, then the exact runtime type, then each field.
 * duplicate creates a TaskHelpFriendWithConstructorVO and copies the base values before the six
 * fields of this class.
 */
using System;

namespace com.alvoria.anno.task {
	
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	
	public abstract class BaseTaskHelpFriendWithConstructorVO: GenericTaskVO, IExternalizable, Duplicable, VODynamicType {
	
		private int _friendIslandId;
	
		private int _friendSlotEntityId;
	
		private int _friendZoneId;
	
		/// <summary>
		/// The only reference field here; it starts at INIT so that writeExternal does not throw on
		/// a fresh object.
		/// </summary>
		private GenericTaskState _helpState = GenericTaskState.INIT;
	
		private int _itemDefinitionId;
	
		private int _monumentDefinitionId;
	
		protected BaseTaskHelpFriendWithConstructorVO() { }
	
		/// <summary>
		/// Like the other int setters here, it compares by value, so setting the current value
		/// neither assigns nor marks the object modified.
		/// </summary>
		public TaskHelpFriendWithConstructorVO setFriendIslandId(int _friendIslandId) {
			bool same = false;	//only for grouping
			if (this._friendIslandId != _friendIslandId){
				this._friendIslandId = _friendIslandId; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskHelpFriendWithConstructorVO) this;
		}
	
		public int friendIslandId {
			get { return _friendIslandId; } 
			set { setFriendIslandId(value);}
		}
		public TaskHelpFriendWithConstructorVO setFriendSlotEntityId(int _friendSlotEntityId) {
			bool same = false;	//only for grouping
			if (this._friendSlotEntityId != _friendSlotEntityId){
				this._friendSlotEntityId = _friendSlotEntityId; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskHelpFriendWithConstructorVO) this;
		}
	
		public int friendSlotEntityId {
			get { return _friendSlotEntityId; } 
			set { setFriendSlotEntityId(value);}
		}
		public TaskHelpFriendWithConstructorVO setFriendZoneId(int _friendZoneId) {
			bool same = false;	//only for grouping
			if (this._friendZoneId != _friendZoneId){
				this._friendZoneId = _friendZoneId; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskHelpFriendWithConstructorVO) this;
		}
	
		public int friendZoneId {
			get { return _friendZoneId; } 
			set { setFriendZoneId(value);}
		}
		/// <summary>
		/// Rejects null first, so a failed call leaves both the field and the dirty flag unchanged.
		/// The value is replaced, and the object marked modified, only when it is not Equals to the
		/// current state.
		/// </summary>
		public TaskHelpFriendWithConstructorVO setHelpState(GenericTaskState _helpState) {
			if (_helpState == null)
				throw new System.ArgumentException("helpState cannot be null");
			bool same = false;	//only for grouping
			if (this._helpState == null){
				if (_helpState != null){
					this._helpState = _helpState; 
					setDirtyFlagFor_MODIFIED();
				}
			}else if (same || (!this._helpState.Equals(_helpState))) {
				this._helpState = _helpState; 
				setDirtyFlagFor_MODIFIED(); 
			}
			return (TaskHelpFriendWithConstructorVO) this;
		}
	
		public GenericTaskState helpState {
			get { return _helpState; } 
			set { setHelpState(value);}
		}
		public TaskHelpFriendWithConstructorVO setItemDefinitionId(int _itemDefinitionId) {
			bool same = false;	//only for grouping
			if (this._itemDefinitionId != _itemDefinitionId){
				this._itemDefinitionId = _itemDefinitionId; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskHelpFriendWithConstructorVO) this;
		}
	
		public int itemDefinitionId {
			get { return _itemDefinitionId; } 
			set { setItemDefinitionId(value);}
		}
		public TaskHelpFriendWithConstructorVO setMonumentDefinitionId(int _monumentDefinitionId) {
			bool same = false;	//only for grouping
			if (this._monumentDefinitionId != _monumentDefinitionId){
				this._monumentDefinitionId = _monumentDefinitionId; 
				setDirtyFlagFor_MODIFIED();
			}
			return (TaskHelpFriendWithConstructorVO) this;
		}
	
		public int monumentDefinitionId {
			get { return _monumentDefinitionId; } 
			set { setMonumentDefinitionId(value);}
		}
	
		/// <summary>
		/// Writes nothing unless the help state is set. After the base data come six 32-bit ints:
		/// friend island id, friend slot entity id, friend zone id, help state ordinal, item
		/// definition id and monument definition id. Any reordering has to be matched in
		/// readExternal.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			if (_helpState == null)
				throw new System.ArgumentException("helpState cannot be null");
			base.writeExternal(output);
			output.writeInt(_friendIslandId);
			output.writeInt(_friendSlotEntityId);
			output.writeInt(_friendZoneId);
			output.writeInt(_helpState != null ? _helpState.ordinal : 0);
			output.writeInt(_itemDefinitionId);
			output.writeInt(_monumentDefinitionId);
		}
	
		/// <summary>
		/// base.readExternal must run first, because the stream holds the base data ahead of these
		/// six values.
		/// </summary>
		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			_friendIslandId = input.readInt();
			_friendSlotEntityId = input.readInt();
			_friendZoneId = input.readInt();
			// The ordinal is turned back into the shared state instance through byOrdinal.
			_helpState = GenericTaskState.byOrdinal(input.readInt());
			_itemDefinitionId = input.readInt();
			_monumentDefinitionId = input.readInt();
		}
	
		public override String toString() {
			return "TaskHelpFriendWithConstructorVO [super=" + base.toString() + ", friendIslandId=" + _friendIslandId + ", friendSlotEntityId=" + _friendSlotEntityId + ", friendZoneId=" + _friendZoneId + ", helpState=" + _helpState + ", itemDefinitionId=" + _itemDefinitionId + ", monumentDefinitionId=" + _monumentDefinitionId + "]";
		}
	
		public override bool equals(Object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Returns false unless base.Equals passes. It then requires the same runtime type and
		/// compares the five ints and the state; the state is compared with Equals, not by
		/// reference.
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
			BaseTaskHelpFriendWithConstructorVO other = (BaseTaskHelpFriendWithConstructorVO) obj;
			if (_friendIslandId != other._friendIslandId)
				return false;
			if (_friendSlotEntityId != other._friendSlotEntityId)
				return false;
			if (_friendZoneId != other._friendZoneId)
				return false;
			if (_helpState == null) {
				if (other._helpState != null)
					return false;
			} else if (!_helpState.Equals(other._helpState))
				return false;
			if (_itemDefinitionId != other._itemDefinitionId)
				return false;
			if (_monumentDefinitionId != other._monumentDefinitionId)
				return false;
			return true;
		}

		/// <summary>
		/// The hash comes from the base, which follows the base's Equals, so equal objects hash
		/// alike.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		/// <summary>
		/// The unqualified calls bind to this class's overloads, whose parameter is a
		/// TaskHelpFriendWithConstructorVO.
		/// </summary>
		public override VODynamicType duplicate()
		{
			TaskHelpFriendWithConstructorVO duplicate = (TaskHelpFriendWithConstructorVO) InstantiationUtil.Instantiate(typeof(TaskHelpFriendWithConstructorVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Runs the parent's initialize, copy and hook steps on the same object before copying the
		/// six fields, so the result holds the base and own values together. The ints are copied by
		/// value, and the state instance is shared.
		/// </summary>
		protected void duplicateValues(TaskHelpFriendWithConstructorVO duplicate)
		{
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._friendIslandId = _friendIslandId;
			duplicate._friendSlotEntityId = _friendSlotEntityId;
			duplicate._friendZoneId = _friendZoneId;
			duplicate._helpState = _helpState;
			duplicate._itemDefinitionId = _itemDefinitionId;
			duplicate._monumentDefinitionId = _monumentDefinitionId;
		}

		protected void initializeDuplicate(TaskHelpFriendWithConstructorVO duplicate)
		{
		}

		/// <summary>
		/// Empty hook that runs last in duplicate; an override can add fields of its own.
		/// </summary>
		protected virtual void duplicateSubclassValues(TaskHelpFriendWithConstructorVO duplicate) {
		}
		
		public override Type serializationType() {
			return typeof(TaskHelpFriendWithConstructorVO);
		}
		
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
