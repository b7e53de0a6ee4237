/*
 * Holds an achievement definition's category id, event, name, end behaviour, requirement string,
 * reward items and trigger definitions, and moves it through an AMF3 byte stream, value comparison
 * and copying. Setters are protected and return the concrete AchievementDefinitionVO for chaining,
 * and the public properties route through them, so the null checks apply to every assignment.
 * writeExternal and readExternal share one fixed field order. The reward and trigger lists carry
 * the serialization factory's class identifiers, so each element can be rebuilt as its own type.
 * duplicate() builds a fresh AchievementDefinitionVO and lets subclasses add to the copy through a
 * hook.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.item;
using com.alvoria.anno.quest;
using com.alvoria.anno.serialization;
using com.alvoria.anno.trigger;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.achievement
{
	/// <summary>
	/// Every setter, duplicate() and serializationType() assume the concrete subclass is
	/// AchievementDefinitionVO, because they cast this to that type or instantiate it.
	/// </summary>
	public abstract class BaseAchievementDefinitionVO : IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// Set to true on copies made by duplicate() and reported by isDuplicated(); instances
		/// built any other way start with false.
		/// </summary>
		protected bool duplicated = false;

		/// <summary>
		/// Shared singleton that maps list elements to and from short class identifiers during
		/// serialization.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		private int _categoryId;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementDefinitionVO setCategoryId(int _categoryId) {
			bool changed = false;
			if (this._categoryId != _categoryId) {
				this._categoryId = _categoryId;
			}
			return (AchievementDefinitionVO) this;
		}

		public int categoryId {
			get {
				return _categoryId;
			}
			set {
				setCategoryId(value);
			}
		}

		private string _event;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementDefinitionVO setEvent(string _event) {
			bool changed = false;
			// Accepts null. From a null field, a null argument leaves the field null. From a set
			// value, Equals(null) is false, so the field is cleared: for example, setting "a" and
			// then null leaves null.
			if (this._event == null) {
				if (_event != null) {
					this._event = _event;
				}
			} else if (changed || !this._event.Equals(_event)) {
				this._event = _event;
			}
			return (AchievementDefinitionVO) this;
		}

		public string @event {
			get {
				return _event;
			}
			set {
				setEvent(value);
			}
		}

		private string _name;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementDefinitionVO setName(string _name) {
			// A null name throws ArgumentException before the field is touched, which matches the
			// check in writeExternal.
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
			return (AchievementDefinitionVO) this;
		}

		public string name {
			get {
				return _name;
			}
			set {
				setName(value);
			}
		}

		private OnEventEnd _onEventEnd;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementDefinitionVO setOnEventEnd(OnEventEnd _onEventEnd) {
			// onEventEnd is required in the same way as name, rewards and triggerDefs: a null
			// argument throws, and the field does not change.
			if (_onEventEnd == null) {
				throw new System.ArgumentException("onEventEnd cannot be null");
			}
			bool changed = false;
			if (this._onEventEnd == null) {
				if (_onEventEnd != null) {
					this._onEventEnd = _onEventEnd;
				}
			} else if (changed || !this._onEventEnd.Equals(_onEventEnd)) {
				this._onEventEnd = _onEventEnd;
			}
			return (AchievementDefinitionVO) this;
		}

		public OnEventEnd onEventEnd {
			get {
				return _onEventEnd;
			}
			set {
				setOnEventEnd(value);
			}
		}

		private string _requires;

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementDefinitionVO setRequires(string _requires) {
			bool changed = false;
			if (this._requires == null) {
				if (_requires != null) {
					this._requires = _requires;
				}
			} else if (changed || !this._requires.Equals(_requires)) {
				this._requires = _requires;
			}
			return (AchievementDefinitionVO) this;
		}

		public string requires {
			get {
				return _requires;
			}
			set {
				setRequires(value);
			}
		}

		/// <summary>
		/// Starts as an empty Vector, so a fresh instance serializes a count of 0 without
		/// setRewards ever being called.
		/// </summary>
		private Vector<ItemDescriptionVO> _rewards = new Vector<ItemDescriptionVO>();

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementDefinitionVO setRewards(Vector<ItemDescriptionVO> _rewards) {
			if (_rewards == null) {
				throw new System.ArgumentException("rewards cannot be null");
			}
			bool changed = false;
			if (this._rewards == null) {
				if (_rewards != null) {
					this._rewards = _rewards;
				}
			} else if (changed || !SerializationUtils.ListElementEquals(this._rewards, _rewards)) {
				// Reached only when the contents differ element by element. When they match, the
				// existing Vector is kept and the caller's list is not stored, so later edits to
				// the caller's list do not reach this instance.
				this._rewards = _rewards;
			}
			return (AchievementDefinitionVO) this;
		}

		public Vector<ItemDescriptionVO> rewards {
			get {
				return _rewards;
			}
			set {
				setRewards(value);
			}
		}

		private Vector<TriggerDefinitionVO> _triggerDefs = new Vector<TriggerDefinitionVO>();

		/// <summary>
		/// @return reference to this modified instance
		/// </summary>
		protected AchievementDefinitionVO setTriggerDefs(Vector<TriggerDefinitionVO> _triggerDefs) {
			if (_triggerDefs == null) {
				throw new System.ArgumentException("triggerDefs cannot be null");
			}
			bool changed = false;
			if (this._triggerDefs == null) {
				if (_triggerDefs != null) {
					this._triggerDefs = _triggerDefs;
				}
			} else if (changed || !SerializationUtils.ListElementEquals(this._triggerDefs, _triggerDefs)) {
				// Same rule as for rewards: a list that is equal element by element leaves the
				// current Vector in place.
				this._triggerDefs = _triggerDefs;
			}
			return (AchievementDefinitionVO) this;
		}

		public Vector<TriggerDefinitionVO> triggerDefs {
			get {
				return _triggerDefs;
			}
			set {
				setTriggerDefs(value);
			}
		}

		/// <summary>
		/// All required fields are checked before anything is written, so a missing one throws
		/// without leaving a partial record on the stream.
		/// </summary>
		virtual public void  writeExternal(IDataOutput output) {
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			if (_onEventEnd == null) {
				throw new System.ArgumentException("onEventEnd cannot be null");
			}
			if (_rewards == null) {
				throw new System.ArgumentException("rewards cannot be null");
			}
			if (_triggerDefs == null) {
				throw new System.ArgumentException("triggerDefs cannot be null");
			}
			output.writeInt(_categoryId);
			// The nullable marker written here decides whether the string follows. readExternal
			// reads the same marker to know whether to read the string.
			if (writeNullableObject(_event, output)) {
				output.writeUTF(_event);
			}
			output.writeUTF(_name);
			// Stored as the enum's ordinal and restored with OnEventEnd.byOrdinal, so writer and
			// reader need the same ordinal order.
			output.writeInt(_onEventEnd.ordinal);
			if (writeNullableObject(_requires, output)) {
				output.writeUTF(_requires);
			}
			// Each list is written as an int count. Each element then gets a nullable marker and,
			// if it is non-null, a short class id, a component header when the factory marks that
			// id as a component, and finally the element's own fields.
			output.writeInt(_rewards == null ? 0 : _rewards.length);
			if (_rewards != null) {
				foreach (var @object in _rewards) {
					if (writeNullableObject(@object, output)) {
						// The class id lets the reader instantiate the element's actual type, not
						// just the declared element type.
						short classId = serializationFactory.getClassIdentifier(@object);
						output.writeShort(classId);
						if (serializationFactory.isComponent(classId)) {
							((ComponentVO) (object) @object).writeComponentHeader(output);
						}
						@object.writeExternal(output);
					}
				}
			}
			output.writeInt(_triggerDefs == null ? 0 : _triggerDefs.length);
			if (_triggerDefs != null) {
				foreach (var @object in _triggerDefs) {
					if (writeNullableObject(@object, output)) {
						short classId = serializationFactory.getClassIdentifier(@object);
						output.writeShort(classId);
						if (serializationFactory.isComponent(classId)) {
							((ComponentVO) (object) @object).writeComponentHeader(output);
						}
						@object.writeExternal(output);
					}
				}
			}
		}

		/// <summary>
		/// Must read in exactly the order writeExternal writes: categoryId, event, name,
		/// onEventEnd, requires, rewards, triggerDefs.
		/// </summary>
		virtual public void  readExternal(IDataInput input) {
			_categoryId = input.readInt();
			// When the marker says the value is absent, _event is not assigned and keeps what it
			// held before, which is null on a fresh instance.
			if (readNullableObject(input)) {
				_event = input.readUTF();
			}
			_name = input.readUTF();
			_onEventEnd = OnEventEnd.byOrdinal(input.readInt());
			if (readNullableObject(input)) {
				_requires = input.readUTF();
			}
			int rewardsLength = input.readInt();
			// Created with the count as its length so each index can be assigned directly; for a
			// count of 3, the loop fills slots 0 to 2.
			_rewards = new Vector<ItemDescriptionVO>(rewardsLength);
			for (int i = 0; i < rewardsLength; i++) {
				ItemDescriptionVO reward = default(ItemDescriptionVO);
				// A null entry on the stream stays null at its index, so list positions survive
				// the round trip.
				if (readNullableObject(input)) {
					short classId = input.readShort();
					// Component ids go through readComponent, the counterpart of the header
					// written after the id on output. Other ids are instantiated from the id. In
					// both cases readExternal then reads the element's fields.
					if (serializationFactory.isComponent(classId)) {
						reward = (ItemDescriptionVO) (object) serializationFactory.readComponent(input, classId);
					} else {
						reward = (ItemDescriptionVO) (object) serializationFactory.instantiate(classId);
					}
					((IExternalizable) reward).readExternal(input);
				}
				_rewards[i] = reward;
			}
			int triggerDefsLength = input.readInt();
			_triggerDefs = new Vector<TriggerDefinitionVO>(triggerDefsLength);
			for (int i = 0; i < triggerDefsLength; i++) {
				TriggerDefinitionVO triggerDef = default(TriggerDefinitionVO);
				if (readNullableObject(input)) {
					short classId = input.readShort();
					if (serializationFactory.isComponent(classId)) {
						triggerDef = (TriggerDefinitionVO) (object) serializationFactory.readComponent(input, classId);
					} else {
						triggerDef = (TriggerDefinitionVO) (object) serializationFactory.instantiate(classId);
					}
					((IExternalizable) triggerDef).readExternal(input);
				}
				_triggerDefs[i] = triggerDef;
			}
		}

		public virtual string toString() {
			return "AchievementDefinitionVO [categoryId=" + _categoryId + ", event=" + _event + ", name=" + _name + ", onEventEnd=" + _onEventEnd + ", requires=" + _requires + ", rewards=" + _rewards + ", triggerDefs=" + _triggerDefs + "]";
		}

		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// Requires the exact same runtime type, so instances of two different subclasses never
			// compare equal, even with identical fields.
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseAchievementDefinitionVO other = (BaseAchievementDefinitionVO) obj;
			if (_categoryId != other._categoryId) {
				return false;
			}
			if (_event == null) {
				if (other._event != null) {
					return false;
				}
			} else if (!_event.Equals(other._event)) {
				return false;
			}
			if (_name == null) {
				if (other._name != null) {
					return false;
				}
			} else if (!_name.Equals(other._name)) {
				return false;
			}
			if (_onEventEnd == null) {
				if (other._onEventEnd != null) {
					return false;
				}
			} else if (!_onEventEnd.Equals(other._onEventEnd)) {
				return false;
			}
			if (_requires == null) {
				if (other._requires != null) {
					return false;
				}
			} else if (!_requires.Equals(other._requires)) {
				return false;
			}
			if (_rewards == null) {
				if (other._rewards != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_rewards, other._rewards)) {
				return false;
			}
			if (_triggerDefs == null) {
				if (other._triggerDefs != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_triggerDefs, other._triggerDefs)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash over the scalar fields compared by Equals, so equal definitions hash alike.
		/// </summary>
		public override int GetHashCode() {
			// unchecked lets the multiplications wrap instead of throwing under a checked build.
			// For example, categoryId 5 with every other field null gives 36, and four
			// multiplications by 31 give 33246756. The lists are left out, so definitions that
			// differ only in rewards or triggers share a hash, and Equals still tells them apart.
			unchecked {
				int result = 31 + _categoryId;
				result = 31 * result + (_event == null ? 0 : _event.GetHashCode());
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_onEventEnd == null ? 0 : _onEventEnd.GetHashCode());
				result = 31 * result + (_requires == null ? 0 : _requires.GetHashCode());
				return result;
			}
		}

		/// <summary>
		/// writes the give value to the output stream if it is not null and returns the result.
		/// </summary>
		/// <param name="value"> the value that should be checked against null </param>
		/// <returns> true if value was null and flag false is written on the output stream </returns>
		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}

		/// <summary>
		/// reads a nullable object marker and returns its boolean value which is true
		///  if the next object is not null.
		/// <para>
		/// You can use this method if you are writing the nullable value with
		///  one of the write...ForSerializable methods or with the
		///  writeNullableObject method.
		/// </para>
		/// </summary>
		/// <param name="input"> </param>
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
		/// Order matters: duplicated is set and initializeDuplicate runs before any field is
		/// copied. duplicateSubclassValues runs last, so a subclass override sees the base fields
		/// already in place.
		/// </summary>
		public virtual VODynamicType duplicate() {
			AchievementDefinitionVO duplicate = (AchievementDefinitionVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(AchievementDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Strings and the OnEventEnd value are shared by reference. Each list is rebuilt as a new
		/// Vector in which every non-null entry is replaced by its duplicate() result and nulls
		/// stay at the same index.
		/// </summary>
		protected void duplicateValues(AchievementDefinitionVO duplicate) {
			duplicate._categoryId = _categoryId;
			duplicate._event = _event;
			duplicate._name = _name;
			duplicate._onEventEnd = _onEventEnd;
			duplicate._requires = _requires;
			if (_rewards != null) {
				int length = _rewards.length;
				var newArray = new Vector<ItemDescriptionVO>(length);
				for (int i = 0; i < length; i++) {
					var element = _rewards[i];
					if (element != null) {
						element = (ItemDescriptionVO) (object) element.duplicate();
					}
					newArray[i] = element;
				}
				duplicate._rewards = newArray;
			}
			if (_triggerDefs != null) {
				int length = _triggerDefs.length;
				var newArray = new Vector<TriggerDefinitionVO>(length);
				for (int i = 0; i < length; i++) {
					var element = _triggerDefs[i];
					if (element != null) {
						element = (TriggerDefinitionVO) (object) element.duplicate();
					}
					newArray[i] = element;
				}
				duplicate._triggerDefs = newArray;
			}
		}

		protected void initializeDuplicate(AchievementDefinitionVO duplicate) {
		}

		/// <summary>
		/// Empty hook; a subclass overrides it to copy its own fields after duplicateValues has
		/// run.
		/// </summary>
		protected virtual void duplicateSubclassValues(AchievementDefinitionVO duplicate) {
		}

		/// <summary>
		/// Names AchievementDefinitionVO as the concrete type to serialize as, instead of this
		/// abstract base.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(AchievementDefinitionVO);
		}

		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
