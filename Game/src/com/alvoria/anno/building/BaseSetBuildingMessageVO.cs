/*
 * Describes placing a building and serializes it to AMF3 as six ints. The fields are a grid, an
 * item entity id, a parent building entity id, a sprite container id, a SetBuildingType and a
 * variation/auto-merge id. Type is the only object field: its setter and writeExternal reject
 * null, and it travels as its ordinal, which readExternal maps back with byOrdinal. Setters return
 * the instance cast to SetBuildingMessageVO for chaining, and the properties route through them.
 * duplicate copies every field into a new SetBuildingMessageVO marked as duplicated.
 */
using System;


using System.Numerics;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.enums;
using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.building {
    public abstract class BaseSetBuildingMessageVO : IExternalizable, Duplicable, VODynamicType {

		/// <summary>
		/// True only on instances returned by duplicate; it is read back through isDuplicated.
		/// </summary>
		protected bool duplicated = false;

        protected BaseSetBuildingMessageVO(){
        }

        protected static SerializationFactory serializationFactory {
            get { return SerializationFactory.INSTANCE; }
        }

		private int _buildingGrid;
		/// <summary>
		/// Assigns only when the value differs. The cast throws InvalidCastException when this
		/// object is not a SetBuildingMessageVO, and every setter below works the same way.
		/// </summary>
		public SetBuildingMessageVO setBuildingGrid(int _buildingGrid) {
			if (this._buildingGrid != _buildingGrid) {
				this._buildingGrid = _buildingGrid;
			}
			return (SetBuildingMessageVO)this;
		}
		public int buildingGrid {
			get {
				return _buildingGrid;
			} set {
				setBuildingGrid(value);
			}
		}

		private int _itemEntityId;
		public SetBuildingMessageVO setItemEntityId(int _itemEntityId) {
			if (this._itemEntityId != _itemEntityId) {
				this._itemEntityId = _itemEntityId;
			}
			return (SetBuildingMessageVO)this;
		}
		public int itemEntityId {
			get {
				return _itemEntityId;
			} set {
				setItemEntityId(value);
			}
		}

		private int _parentBuildingEntityId;
		public SetBuildingMessageVO setParentBuildingEntityId(int _parentBuildingEntityId) {
			if (this._parentBuildingEntityId != _parentBuildingEntityId) {
				this._parentBuildingEntityId = _parentBuildingEntityId;
			}
			return (SetBuildingMessageVO)this;
		}
		public int parentBuildingEntityId {
			get {
				return _parentBuildingEntityId;
			} set {
				setParentBuildingEntityId(value);
			}
		}

		private int _spriteContainerId;
		public SetBuildingMessageVO setSpriteContainerId(int _spriteContainerId) {
			if (this._spriteContainerId != _spriteContainerId) {
				this._spriteContainerId = _spriteContainerId;
			}
			return (SetBuildingMessageVO)this;
		}
		public int spriteContainerId {
			get {
				return _spriteContainerId;
			} set {
				setSpriteContainerId(value);
			}
		}

		private SetBuildingType _type;
		/// <summary>
		/// Null throws ArgumentException. The first value is always stored; after that a new value
		/// is stored only when it is not Equal to the current type, so an equal value keeps the
		/// existing reference.
		/// </summary>
		public SetBuildingMessageVO setType(SetBuildingType _type) {
			if (_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}
			bool changed = false;
			if (this._type == null) {
				if (_type != null) {
					this._type = _type;
				}
			}
			else if (changed || !this._type.Equals(_type)) {
				this._type = _type;
			}
			return (SetBuildingMessageVO)this;
		}
		public SetBuildingType type {
			get {
				return _type;
			} set {
				setType(value);
			}
		}

		private int _variationAndAutoMergeID;
		public SetBuildingMessageVO setVariationAndAutoMergeID(int _variationAndAutoMergeID) {
			if (this._variationAndAutoMergeID != _variationAndAutoMergeID) {
				this._variationAndAutoMergeID = _variationAndAutoMergeID;
			}
			return (SetBuildingMessageVO)this;
		}
		public int variationAndAutoMergeID {
			get {
				return _variationAndAutoMergeID;
			} set {
				setVariationAndAutoMergeID(value);
			}
		}



        /// <summary>
        /// The null check on type runs before any write, so a failing call leaves nothing in the
        /// output. The type ordinal is the fifth of six ints, and both ends depend on that
        /// position.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {

			if (_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}

			output.writeInt(_buildingGrid);
			output.writeInt(_itemEntityId);
			output.writeInt(_parentBuildingEntityId);
			output.writeInt(_spriteContainerId);
			output.writeInt(_type.ordinal);
			output.writeInt(_variationAndAutoMergeID);

        }

        /// <summary>
        /// Reads the six ints in write order straight into the fields and skips the setter checks.
        /// Whatever byOrdinal returns for the fifth int becomes the type.
        /// </summary>
        public virtual void readExternal(IDataInput input) {

			_buildingGrid = input.readInt();
			_itemEntityId = input.readInt();
			_parentBuildingEntityId = input.readInt();
			_spriteContainerId = input.readInt();
			_type = SetBuildingType.byOrdinal(input.readInt());
			_variationAndAutoMergeID = input.readInt();

        }

        /// <summary>
        /// A separate virtual method, not an override of ToString, so default string conversion of
        /// this object does not use it.
        /// </summary>
        public virtual string toString() {
            return "SetBuildingMessageVO [buildingGrid=" + _buildingGrid + ", itemEntityId=" + _itemEntityId + ", parentBuildingEntityId=" + _parentBuildingEntityId + ", spriteContainerId=" + _spriteContainerId + ", type=" + _type + ", variationAndAutoMergeID=" + _variationAndAutoMergeID + "]";
        }

        public virtual bool equals(object obj) {
            return this.Equals(obj);
        }

        /// <summary>
        /// Requires an exact runtime type match. Ints compare directly, and type compares through
        /// Equals, with null equal only to null.
        /// </summary>
        public override bool Equals(object obj) {
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            if (this.GetType() != obj.GetType()) {
                return false;
            }
			BaseSetBuildingMessageVO other = (BaseSetBuildingMessageVO)obj;
			if (_buildingGrid != other._buildingGrid) {
				return false;
			}
			if (_itemEntityId != other._itemEntityId) {
				return false;
			}
			if (_parentBuildingEntityId != other._parentBuildingEntityId) {
				return false;
			}
			if (_spriteContainerId != other._spriteContainerId) {
				return false;
			}
			if (_type == null) {
				if (other._type != null) {
					return false;
				}
			} else if(!_type.Equals(other._type)) {
				return false;
			}
			if (_variationAndAutoMergeID != other._variationAndAutoMergeID) {
				return false;
			}
            return true;
        }

        /// <summary>
        /// unchecked lets the sum wrap silently. Example with all ints zero and a null type: 17 →
        /// 527 → 16337 → 506447 → 15699857 → 486695567, and the last step overflows to -2092306607.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int result = 17;
                result = 31 * result + _buildingGrid;
                result = 31 * result + _itemEntityId;
                result = 31 * result + _parentBuildingEntityId;
                result = 31 * result + _spriteContainerId;
                result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
                result = 31 * result + _variationAndAutoMergeID;
                return result;
            }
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

        /// <summary>
        /// Always builds a SetBuildingMessageVO and flags it as duplicated before copying, then
        /// calls the subclass hook.
        /// </summary>
        public virtual VODynamicType duplicate() {
            SetBuildingMessageVO duplicate = (SetBuildingMessageVO)InstantiationUtil.Instantiate(typeof(SetBuildingMessageVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// The ints are copied; the type reference is shared with the original.
        /// </summary>
        protected void duplicateValues(SetBuildingMessageVO duplicate) {
			duplicate._buildingGrid = _buildingGrid;
			duplicate._itemEntityId = _itemEntityId;
			duplicate._parentBuildingEntityId = _parentBuildingEntityId;
			duplicate._spriteContainerId = _spriteContainerId;
			duplicate._type = _type;
			duplicate._variationAndAutoMergeID = _variationAndAutoMergeID;
        }

        protected void initializeDuplicate(SetBuildingMessageVO duplicate) {
        }

        protected virtual void duplicateSubclassValues(SetBuildingMessageVO duplicate) {
        }

        /// <summary>
        /// Names the concrete type used for serialization rather than this abstract base.
        /// </summary>
        public virtual Type serializationType() {
            return typeof(SetBuildingMessageVO);
        }
        public virtual bool isDuplicated() {
			return duplicated;
        }
    }
}
