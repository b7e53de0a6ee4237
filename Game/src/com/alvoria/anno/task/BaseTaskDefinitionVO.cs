/*
 * Holds a task definition (actor component type, category, optional cost container, numeric id,
 * reward item list and task type) and writes and reads it in a fixed binary layout for AMF3
 * externalization. Each setter validates its argument, assigns the value and returns the object as
 * TaskDefinitionVO so that calls can be chained; each property routes through its setter.
 * writeExternal and readExternal must keep the same field order, and subclasses append their own
 * fields after calling them. duplicate builds a fresh TaskDefinitionVO, marks it duplicated and
 * fills it by running initializeDuplicate, duplicateValues and duplicateSubclassValues in that
 * order.
 */
using System;

namespace com.alvoria.anno.task {
	
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using com.alvoria.anno.components;
	using com.alvoria.anno.cost;
	using com.alvoria.anno.item;
	
	public abstract class BaseTaskDefinitionVO: IExternalizable, Duplicable, VODynamicType {
	
		/// <summary>
		/// Set to true on copies made by duplicate and reported by isDuplicated.
		/// </summary>
		protected bool duplicated = false;
	
		/// <summary>
		/// Starts null, and writeExternal throws until it has been set; the same holds for
		/// _category.
		/// </summary>
		private com.alvoria.anno.components.ComponentTypes _actorComponentId;
	
		private TaskCategory _category;
	
		private com.alvoria.anno.cost.CostContainerVO _costs;
	
		private int _id;
	
		/// <summary>
		/// Starts as an empty vector, so a fresh object passes the rewards check in writeExternal
		/// and writes a reward count of 0.
		/// </summary>
		private flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _rewards = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>(); 
	
		/// <summary>
		/// Defaults to NONE, so unlike the actor and category fields it can be written without
		/// first being set.
		/// </summary>
		private TaskType _type = TaskType.NONE;
	
		protected BaseTaskDefinitionVO() { }
	
		/// <summary>
		/// Shared factory that maps nested objects to short class identifiers when writing and
		/// builds instances from those identifiers when reading.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}
	
		/// <summary>
		/// Rejects null, then replaces the stored value only when the field is unset or the new
		/// value is not Equals to it, so an equal value keeps the existing reference. The cast on
		/// return requires the concrete instance to be a TaskDefinitionVO.
		/// </summary>
		public TaskDefinitionVO setActorComponentId(com.alvoria.anno.components.ComponentTypes _actorComponentId) {
			if (_actorComponentId == null)
				throw new System.ArgumentException("actorComponentId cannot be null");
			bool same = false;	//only for grouping
			if (this._actorComponentId == null){
				if (_actorComponentId != null){
					this._actorComponentId = _actorComponentId; 
				}
			}else if (same || (!this._actorComponentId.Equals(_actorComponentId))) {
				this._actorComponentId = _actorComponentId; 
			}
			return (TaskDefinitionVO) this;
		}
	
		public com.alvoria.anno.components.ComponentTypes actorComponentId {
			get { return _actorComponentId; } 
			set { setActorComponentId(value);}
		}
		public TaskDefinitionVO setCategory(TaskCategory _category) {
			if (_category == null)
				throw new System.ArgumentException("category cannot be null");
			bool same = false;	//only for grouping
			if (this._category == null){
				if (_category != null){
					this._category = _category; 
				}
			}else if (same || (!this._category.Equals(_category))) {
				this._category = _category; 
			}
			return (TaskDefinitionVO) this;
		}
	
		public TaskCategory category {
			get { return _category; } 
			set { setCategory(value);}
		}
		/// <summary>
		/// Unlike the other reference setters, this one accepts null.
		/// </summary>
		public TaskDefinitionVO setCosts(com.alvoria.anno.cost.CostContainerVO _costs) {
			bool same = false;	//only for grouping
			// same is true for a null argument, or for a duplicated container that is not the
			// current one, and either case forces replacement. So setCosts(null) clears stored
			// costs, and a duplicated copy replaces the stored container even when the two compare
			// Equals.
			same = (_costs == null) || (_costs.isDuplicated() && !(_costs == this._costs));
			if (this._costs == null){
				if (_costs != null){
					this._costs = _costs; 
				}
			}else if (same || (!this._costs.Equals(_costs))) {
				 this._costs = _costs; 
			}
			return (TaskDefinitionVO) this;
		}
	
		public com.alvoria.anno.cost.CostContainerVO costs {
			get { return _costs; } 
			set { setCosts(value);}
		}
		/// <summary>
		/// A plain value comparison; setting the same id changes nothing, and no dirty flag exists
		/// at this level.
		/// </summary>
		public TaskDefinitionVO setId(int _id) {
			bool same = false;	//only for grouping
			if (this._id != _id){
				this._id = _id; 
			}
			return (TaskDefinitionVO) this;
		}
	
		public int id {
			get { return _id; } 
			set { setId(value);}
		}
		/// <summary>
		/// Compares element by element through ListElementEquals, so a different vector with equal
		/// elements is not adopted; a vector that differs is stored by reference.
		/// </summary>
		public TaskDefinitionVO setRewards(flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _rewards) {
			if (_rewards == null)
				throw new System.ArgumentException("rewards cannot be null");
			bool same = false;	//only for grouping
			if (this._rewards == null){
				if (_rewards != null){
					this._rewards = _rewards; 
				}
			}else if (same || (!SerializationUtils.ListElementEquals(this._rewards, _rewards))) {
				 this._rewards = _rewards; 
			}
			return (TaskDefinitionVO) this;
		}
	
		public flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> rewards {
			get { return _rewards; } 
			set { setRewards(value);}
		}
		public TaskDefinitionVO setType(TaskType _type) {
			if (_type == null)
				throw new System.ArgumentException("type cannot be null");
			bool same = false;	//only for grouping
			if (this._type == null){
				if (_type != null){
					this._type = _type; 
				}
			}else if (same || (!this._type.Equals(_type))) {
				this._type = _type; 
			}
			return (TaskDefinitionVO) this;
		}
	
		public TaskType type {
			get { return _type; } 
			set { setType(value);}
		}
	
		/// <summary>
		/// All required fields are checked before anything is written, so a failed check leaves the
		/// output untouched. Layout: actor ordinal, category ordinal, costs as a presence marker
		/// followed by a short class identifier, an optional component header and the body, then
		/// id, reward count, each reward in that same nullable form, and the type ordinal.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			if (_actorComponentId == null)
				throw new System.ArgumentException("actorComponentId cannot be null");
			if (_category == null)
				throw new System.ArgumentException("category cannot be null");
			if (_rewards == null)
				throw new System.ArgumentException("rewards cannot be null");
			if (_type == null)
				throw new System.ArgumentException("type cannot be null");
			// Enum-like values are written as ordinals, and readExternal turns them back with
			// byOrdinal.
			output.writeInt(_actorComponentId != null ? _actorComponentId.ordinal : 0);
			output.writeInt(_category != null ? _category.ordinal : 0);
			// The class identifier and body follow only when writeNullableObject returns true;
			// readExternal mirrors this through readNullableObject.
			if (writeNullableObject(_costs, output)) {
				short referenceHandle = serializationFactory.getClassIdentifier(_costs);
				output.writeShort(referenceHandle);
				// Component classes carry an extra header between the identifier and the body, and
				// the reader builds them through readComponent instead of instantiate.
				if (serializationFactory.isComponent(referenceHandle)) {
					((com.alvoria.anno.component.ComponentVO)(object)_costs).writeComponentHeader(output);
				}
				_costs.writeExternal(output);
			}
			output.writeInt(_id);
			// The count comes before the elements so that the reader can size its vector; null
			// entries still count as slots.
			output.writeInt(_rewards == null ? 0 : _rewards.length);
			if (_rewards != null) {
				foreach (com.alvoria.anno.item.ItemDescriptionVO _rewards_it in _rewards) {
					if (writeNullableObject(_rewards_it, output)) {
						short referenceHandle = serializationFactory.getClassIdentifier(_rewards_it);
						output.writeShort(referenceHandle);
						if (serializationFactory.isComponent(referenceHandle)) {
							_rewards_it.writeComponentHeader(output);
						}
						_rewards_it.writeExternal(output);
					}
				}
			}
			output.writeInt(_type != null ? _type.ordinal : 0);
		}
	
		/// <summary>
		/// Must read in exactly the order writeExternal writes, and every subclass reads its own
		/// fields only after this method returns.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			_actorComponentId = com.alvoria.anno.components.ComponentTypes.byOrdinal(input.readInt());
			_category = TaskCategory.byOrdinal(input.readInt());
			// When no costs body follows, _costs keeps its current value instead of being cleared.
			if (readNullableObject(input)) {
				short _costs_componentHandle = input.readShort();
				if (serializationFactory.isComponent(_costs_componentHandle)) {
					_costs = (com.alvoria.anno.cost.CostContainerVO) serializationFactory.readComponent(input, _costs_componentHandle);
				}
				else {
					_costs = (com.alvoria.anno.cost.CostContainerVO) serializationFactory.instantiate(_costs_componentHandle);
				}
				_costs.readExternal(input);
			}
			_id = input.readInt();
			int _rewards_size = input.readInt();
			// Sized from the count and filled by index. Example: a count of 2 with the first
			// marker absent gives [null, reward].
			_rewards = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>(_rewards_size);
			for (int _rewards_index = 0; _rewards_index < _rewards_size; _rewards_index++) {
				com.alvoria.anno.item.ItemDescriptionVO _rewards_it = null;
				if (readNullableObject(input)) {
					short _rewards_it_componentHandle = input.readShort();
					if (serializationFactory.isComponent(_rewards_it_componentHandle)) {
						_rewards_it = (com.alvoria.anno.item.ItemDescriptionVO) serializationFactory.readComponent(input, _rewards_it_componentHandle);
					}
					else {
						_rewards_it = (com.alvoria.anno.item.ItemDescriptionVO) serializationFactory.instantiate(_rewards_it_componentHandle);
					}
					_rewards_it.readExternal(input);
				}
				_rewards[_rewards_index] = _rewards_it;
			}
			_type = TaskType.byOrdinal(input.readInt());
		}
	
		public virtual String toString() {
			return "TaskDefinitionVO [actorComponentId=" + _actorComponentId + ", category=" + _category + ", costs=" + _costs + ", id=" + _id + ", rewards=" + _rewards + ", type=" + _type + "]";
		}
	
		public virtual bool equals(Object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Requires the same runtime type, so objects of different concrete classes never compare
		/// equal. Every field is then compared, with rewards compared element by element.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (base.GetType() != obj.GetType())
				return false;
			BaseTaskDefinitionVO other = (BaseTaskDefinitionVO) obj;
			if (_actorComponentId == null) {
				if (other._actorComponentId != null)
					return false;
			} else if (!_actorComponentId.Equals(other._actorComponentId))
				return false;
			if (_category == null) {
				if (other._category != null)
					return false;
			} else if (!_category.Equals(other._category))
				return false;
			if (_costs == null) {
				if (other._costs != null)
					return false;
			} else if (!_costs.Equals(other._costs))
				return false;
			if (_id != other._id)
				return false;
			if (_rewards == null) {
				if (other._rewards != null)
					return false;
			} else if (!SerializationUtils.ListElementEquals(_rewards, other._rewards))
				return false;
			if (_type == null) {
				if (other._type != null)
					return false;
			} else if (!_type.Equals(other._type))
				return false;
			return true;
		}

		public override int GetHashCode() {
			// The hash is built from the id and the enum-like fields, all of which Equals also
			// compares, so objects that are Equals hash the same.
			unchecked {
				// Example: if the three enum-like parts each contribute 0 and the id is 5, result
				// goes 17, 527, 16337, 506452, 15700012. Costs and rewards are left out, so
				// objects that differ only there share a hash.
				int result = 17;
				result = 31 * result + (_actorComponentId == null ? 0 : _actorComponentId.GetHashCode());
				result = 31 * result + (_category == null ? 0 : _category.GetHashCode());
				result = 31 * result + _id;
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				return result;
			}
		}
	
		/// <summary>
		/// Forward to SerializationUtils; writeExternal and readExternal use this pair to frame
		/// each optional nested object.
		/// </summary>
		protected bool writeNullableObject(Object value, IDataOutput output) {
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

		/// <summary>
		/// Always instantiates TaskDefinitionVO whatever the runtime type; subclasses override this
		/// method to build their own type. The flag is set first, then the three fill steps run on
		/// the new object.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			TaskDefinitionVO duplicate = (TaskDefinitionVO) InstantiationUtil.Instantiate(typeof(TaskDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Enum-like fields and the id are shared as they are. Costs and each non-null reward go
		/// through their own duplicate method, and null reward slots stay null.
		/// </summary>
		protected void duplicateValues(TaskDefinitionVO duplicate)
		{
			duplicate._actorComponentId = _actorComponentId;
			duplicate._category = _category;
			if (_costs != null) {
				duplicate._costs = (com.alvoria.anno.cost.CostContainerVO) _costs.duplicate();
			}
			duplicate._id = _id;
			if (_rewards != null) {
				int _rewards_size = _rewards.length;
				flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _rewards_duplicate = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>(_rewards_size);
				for (int _rewards_index = 0; _rewards_index < _rewards_size; _rewards_index++) {
					com.alvoria.anno.item.ItemDescriptionVO _rewards_item = _rewards[_rewards_index];
					if (_rewards_item != null) {
						_rewards_item = (com.alvoria.anno.item.ItemDescriptionVO) _rewards_item.duplicate();
					}
					_rewards_duplicate[_rewards_index] = _rewards_item;
				}
				duplicate._rewards = _rewards_duplicate;
			}
			duplicate._type = _type;
		}

		protected void initializeDuplicate(TaskDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Empty hook that runs after duplicateValues; an override can copy extra fields into the
		/// new object.
		/// </summary>
		protected virtual void duplicateSubclassValues(TaskDefinitionVO duplicate) {
		}
		
		public virtual Type serializationType() {
			return typeof(TaskDefinitionVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
