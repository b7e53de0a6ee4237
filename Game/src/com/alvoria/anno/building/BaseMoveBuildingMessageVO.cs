/*
 * Carries a building move request as three ints: a building entity id, a building grid and a
 * variation/auto-merge id. It serializes them to an AMF3 stream in that fixed order. Setters
 * assign only when the value differs and return the instance cast to MoveBuildingMessageVO for
 * chaining; the properties route through them. Every field is an int, so there are no null checks
 * and a fresh instance writes three zeros. duplicate produces a MoveBuildingMessageVO copy with
 * all three ints copied and the duplicated flag set.
 */
using System;


using System.Numerics;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.enums;
using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.building {
    public abstract class BaseMoveBuildingMessageVO : IExternalizable, Duplicable, VODynamicType {

		/// <summary>
		/// True only on instances returned by duplicate; it is read back through isDuplicated.
		/// </summary>
		protected bool duplicated = false;

        protected BaseMoveBuildingMessageVO(){
        }

        protected static SerializationFactory serializationFactory {
            get { return SerializationFactory.INSTANCE; }
        }

		private int _buildingEntityId;
		/// <summary>
		/// Comparing before assigning gives the same end state as assigning directly. The cast
		/// throws InvalidCastException when this object is not a MoveBuildingMessageVO.
		/// </summary>
		public MoveBuildingMessageVO setBuildingEntityId(int _buildingEntityId) {
			if (this._buildingEntityId != _buildingEntityId) {
				this._buildingEntityId = _buildingEntityId;
			}
			return (MoveBuildingMessageVO)this;
		}
		public int buildingEntityId {
			get {
				return _buildingEntityId;
			} set {
				setBuildingEntityId(value);
			}
		}

		private int _buildingGrid;
		public MoveBuildingMessageVO setBuildingGrid(int _buildingGrid) {
			if (this._buildingGrid != _buildingGrid) {
				this._buildingGrid = _buildingGrid;
			}
			return (MoveBuildingMessageVO)this;
		}
		public int buildingGrid {
			get {
				return _buildingGrid;
			} set {
				setBuildingGrid(value);
			}
		}

		private int _variationAndAutoMergeID;
		public MoveBuildingMessageVO setVariationAndAutoMergeID(int _variationAndAutoMergeID) {
			if (this._variationAndAutoMergeID != _variationAndAutoMergeID) {
				this._variationAndAutoMergeID = _variationAndAutoMergeID;
			}
			return (MoveBuildingMessageVO)this;
		}
		public int variationAndAutoMergeID {
			get {
				return _variationAndAutoMergeID;
			} set {
				setVariationAndAutoMergeID(value);
			}
		}



        /// <summary>
        /// Writes three 4-byte ints and nothing else, so readExternal must read exactly three ints
        /// in the same order.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {

			output.writeInt(_buildingEntityId);
			output.writeInt(_buildingGrid);
			output.writeInt(_variationAndAutoMergeID);

        }

        public virtual void readExternal(IDataInput input) {

			_buildingEntityId = input.readInt();
			_buildingGrid = input.readInt();
			_variationAndAutoMergeID = input.readInt();

        }

        /// <summary>
        /// A separate virtual method, not an override of ToString, so default string conversion of
        /// this object does not use it.
        /// </summary>
        public virtual string toString() {
            return "MoveBuildingMessageVO [buildingEntityId=" + _buildingEntityId + ", buildingGrid=" + _buildingGrid + ", variationAndAutoMergeID=" + _variationAndAutoMergeID + "]";
        }

        public virtual bool equals(object obj) {
            return this.Equals(obj);
        }

        /// <summary>
        /// Needs an exact runtime type match plus equality of all three ints.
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
			BaseMoveBuildingMessageVO other = (BaseMoveBuildingMessageVO)obj;
			if (_buildingEntityId != other._buildingEntityId) {
				return false;
			}
			if (_buildingGrid != other._buildingGrid) {
				return false;
			}
			if (_variationAndAutoMergeID != other._variationAndAutoMergeID) {
				return false;
			}
            return true;
        }

        /// <summary>
        /// Example with entity 5, grid 2 and variation 0: 17 → 532 → 16494 → 511314. unchecked lets
        /// large ids wrap instead of throwing.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int result = 17;
                result = 31 * result + _buildingEntityId;
                result = 31 * result + _buildingGrid;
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
        /// Always builds a MoveBuildingMessageVO, flags it as duplicated and copies the ints, then
        /// calls the subclass hook.
        /// </summary>
        public virtual VODynamicType duplicate() {
            MoveBuildingMessageVO duplicate = (MoveBuildingMessageVO)InstantiationUtil.Instantiate(typeof(MoveBuildingMessageVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(MoveBuildingMessageVO duplicate) {
			duplicate._buildingEntityId = _buildingEntityId;
			duplicate._buildingGrid = _buildingGrid;
			duplicate._variationAndAutoMergeID = _variationAndAutoMergeID;
        }

        protected void initializeDuplicate(MoveBuildingMessageVO duplicate) {
        }

        protected virtual void duplicateSubclassValues(MoveBuildingMessageVO duplicate) {
        }

        /// <summary>
        /// Names the concrete type used for serialization rather than this abstract base.
        /// </summary>
        public virtual Type serializationType() {
            return typeof(MoveBuildingMessageVO);
        }
        public virtual bool isDuplicated() {
			return duplicated;
        }
    }
}
