/*
 * Holds the result of a building change and moves it across an AMF3 stream in a fixed order. The
 * result is made of a field type change list, a command, an entity id, an error code and a grid
 * id. The typed setters reject null for the three object fields and return the instance cast to
 * ChangeBuildingResultVO, so calls can be chained; the properties route through these setters.
 * writeExternal and readExternal must keep the same field order. duplicate builds a
 * ChangeBuildingResultVO copy with a deep-copied change list and marks the copy as duplicated, and
 * setChangeList reads that mark on incoming lists.
 */
using System;


using System.Numerics;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.enums;
using com.alvoria.anno.island;
using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.building {
    public abstract class BaseChangeBuildingResultVO : IExternalizable, Duplicable, VODynamicType {

		/// <summary>
		/// Set only on copies made by duplicate. setChangeList reads it on an incoming list to
		/// force replacement even when the list compares equal.
		/// </summary>
		protected bool duplicated = false;

        protected BaseChangeBuildingResultVO(){
        }

        protected static SerializationFactory serializationFactory {
            get { return SerializationFactory.INSTANCE; }
        }

		private FieldTypeChangeVO _changeList;
		/// <summary>
		/// Rejects null with ArgumentException. An incoming list that is itself a duplicate and is
		/// not the stored reference always replaces the stored list, even when Equals says the two
		/// are equal. Otherwise the field changes only when it is empty or the lists are unequal.
		/// The returned cast throws InvalidCastException if this object is not a
		/// ChangeBuildingResultVO.
		/// </summary>
		public ChangeBuildingResultVO setChangeList(FieldTypeChangeVO _changeList) {
			if (_changeList == null) {
				throw new System.ArgumentException("changeList cannot be null");
			}
			bool changed = false;
			changed = (_changeList.isDuplicated() && _changeList != this._changeList);
			if (this._changeList == null) {
				if (_changeList != null) {
					this._changeList = _changeList;
				}
			}
			else if (changed || !this._changeList.Equals(_changeList)) {
				this._changeList = _changeList;
			}
			return (ChangeBuildingResultVO)this;
		}
		public FieldTypeChangeVO changeList {
			get {
				return _changeList;
			} set {
				setChangeList(value);
			}
		}

		private COMMAND _command;
		/// <summary>
		/// Same pattern as setChangeList without the duplicate check: null throws, and an equal
		/// command keeps the stored reference.
		/// </summary>
		public ChangeBuildingResultVO setCommand(COMMAND _command) {
			if (_command == null) {
				throw new System.ArgumentException("command cannot be null");
			}
			bool changed = false;
			if (this._command == null) {
				if (_command != null) {
					this._command = _command;
				}
			}
			else if (changed || !this._command.Equals(_command)) {
				this._command = _command;
			}
			return (ChangeBuildingResultVO)this;
		}
		public COMMAND command {
			get {
				return _command;
			} set {
				setCommand(value);
			}
		}

		private int _entityId;
		public ChangeBuildingResultVO setEntityId(int _entityId) {
			if (this._entityId != _entityId) {
				this._entityId = _entityId;
			}
			return (ChangeBuildingResultVO)this;
		}
		public int entityId {
			get {
				return _entityId;
			} set {
				setEntityId(value);
			}
		}

		private ErrorCodes _errorCode;
		public ChangeBuildingResultVO setErrorCode(ErrorCodes _errorCode) {
			if (_errorCode == null) {
				throw new System.ArgumentException("errorCode cannot be null");
			}
			bool changed = false;
			if (this._errorCode == null) {
				if (_errorCode != null) {
					this._errorCode = _errorCode;
				}
			}
			else if (changed || !this._errorCode.Equals(_errorCode)) {
				this._errorCode = _errorCode;
			}
			return (ChangeBuildingResultVO)this;
		}
		public ErrorCodes errorCode {
			get {
				return _errorCode;
			} set {
				setErrorCode(value);
			}
		}

		private int _gridId;
		public ChangeBuildingResultVO setGridId(int _gridId) {
			if (this._gridId != _gridId) {
				this._gridId = _gridId;
			}
			return (ChangeBuildingResultVO)this;
		}
		public int gridId {
			get {
				return _gridId;
			} set {
				setGridId(value);
			}
		}



        /// <summary>
        /// All three object fields must be set, and the checks run before any byte is written, so a
        /// failing call leaves the stream untouched. The layout is a short class id for the list, a
        /// component header when the factory marks that id as a component, and the list's own body.
        /// The command ordinal, entity id, error code ordinal and grid id follow as ints.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {

			if (_changeList == null) {
				throw new System.ArgumentException("changeList cannot be null");
			}
			if (_command == null) {
				throw new System.ArgumentException("command cannot be null");
			}
			if (_errorCode == null) {
				throw new System.ArgumentException("errorCode cannot be null");
			}
            
			// The id is taken from the list instance and tells readExternal which type to rebuild
			// before the body is read.
			var _changeListId = serializationFactory.getClassIdentifier(_changeList);
			output.writeShort(_changeListId);
			if (serializationFactory.isComponent(_changeListId)) {
				((ComponentVO)(object)_changeList).writeComponentHeader(output);
			}
			_changeList.writeExternal(output);
			output.writeInt(_command.ordinal);
			output.writeInt(_entityId);
			output.writeInt(_errorCode.ordinal);
			output.writeInt(_gridId);

        }

        /// <summary>
        /// Mirrors writeExternal field for field and bypasses the setters, so no null checks run
        /// here. Component ids go to readComponent, matching the header written by
        /// writeComponentHeader; other ids are instantiated empty. In both cases the list then
        /// reads its own body.
        /// </summary>
        public virtual void readExternal(IDataInput input) {

			var _changeListId = input.readShort();
			if (serializationFactory.isComponent(_changeListId)) {
				_changeList = (FieldTypeChangeVO)serializationFactory.readComponent(input, _changeListId);
			} else {
                _changeList = (FieldTypeChangeVO)serializationFactory.instantiate(_changeListId);
            }
            _changeList.readExternal(input);
			// byOrdinal turns the int back into the COMMAND whose ordinal was written. These reads
			// must stay in the same order as the writes.
			_command = COMMAND.byOrdinal(input.readInt());
			_entityId = input.readInt();
			_errorCode = ErrorCodes.byOrdinal(input.readInt());
			_gridId = input.readInt();

        }

        /// <summary>
        /// A separate virtual method, not an override of ToString, so default string conversion of
        /// this object does not use it.
        /// </summary>
        public virtual string toString() {
            return "ChangeBuildingResultVO [changeList=" + _changeList + ", command=" + _command + ", entityId=" + _entityId + ", errorCode=" + _errorCode + ", gridId=" + _gridId + "]";
        }

        public virtual bool equals(object obj) {
            return this.Equals(obj);
        }

        /// <summary>
        /// Requires the exact same runtime type, so objects of two different subclasses are never
        /// equal even with identical fields. Object fields compare with null-aware Equals and ints
        /// with !=.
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
			BaseChangeBuildingResultVO other = (BaseChangeBuildingResultVO)obj;
			if (_changeList == null) {
				if (other._changeList != null) {
					return false;
				}
			} else if(!_changeList.Equals(other._changeList)) {
				return false;
			}
			if (_command == null) {
				if (other._command != null) {
					return false;
				}
			} else if(!_command.Equals(other._command)) {
				return false;
			}
			if (_entityId != other._entityId) {
				return false;
			}
			if (_errorCode == null) {
				if (other._errorCode != null) {
					return false;
				}
			} else if(!_errorCode.Equals(other._errorCode)) {
				return false;
			}
			if (_gridId != other._gridId) {
				return false;
			}
            return true;
        }

        /// <summary>
        /// Combines command, entity id, error code and grid id with the 17/31 scheme; the change
        /// list is left out, which still keeps equal objects at equal hashes. Example with a null
        /// command and error code, entity 5 and grid 2: 17 → 527 → 16342 → 506602 → 15704664.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int result = 17;
                result = 31 * result + (_command == null ? 0 : _command.GetHashCode());
                result = 31 * result + _entityId;
                result = 31 * result + (_errorCode == null ? 0 : _errorCode.GetHashCode());
                result = 31 * result + _gridId;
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
        /// Always instantiates ChangeBuildingResultVO whatever this object's runtime type is. It
        /// sets the duplicated flag before copying values, then lets subclasses copy their own
        /// state through duplicateSubclassValues.
        /// </summary>
        public virtual VODynamicType duplicate() {
            ChangeBuildingResultVO duplicate = (ChangeBuildingResultVO)InstantiationUtil.Instantiate(typeof(ChangeBuildingResultVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Only the change list is deep-copied; the command and error code references are shared,
        /// and a null list stays null on the copy.
        /// </summary>
        protected void duplicateValues(ChangeBuildingResultVO duplicate) {
			if (_changeList != null) {
            	duplicate._changeList = (FieldTypeChangeVO)_changeList.duplicate();
			}
			duplicate._command = _command;
			duplicate._entityId = _entityId;
			duplicate._errorCode = _errorCode;
			duplicate._gridId = _gridId;
        }

        protected void initializeDuplicate(ChangeBuildingResultVO duplicate) {
        }

        protected virtual void duplicateSubclassValues(ChangeBuildingResultVO duplicate) {
        }

        /// <summary>
        /// Names the concrete type used for serialization rather than this abstract base.
        /// </summary>
        public virtual Type serializationType() {
            return typeof(ChangeBuildingResultVO);
        }
        public virtual bool isDuplicated() {
			return duplicated;
        }
    }
}
