/*
 * A component that stores an int vector, path, and a target entity id, and sets the dirty flag
 * through setDirtyFlagFor_MODIFIED when either one changes. Unlike the other vectors here, path
 * may be null: writeExternal writes a count of 0 for it, and readExternal always rebuilds a
 * vector. The data follows the base component data in the order path then target id. duplicate
 * copies the base fields, the path values and the id into a new NPCPathInformationVO.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using System;
using System.Collections.Generic;

namespace com.alvoria.anno.influencearea
{
	public abstract class BaseNPCPathInformationVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// Null is accepted. With no path stored, a non-null argument is taken and marks the
		/// component modified, while null changes nothing; otherwise ListElementEquals decides.
		/// </summary>
		public NPCPathInformationVO setPath(flash.Vector<int> _path) {
			bool setterRequiredConditionsFulfilled = false;
			if(this._path == null) {
				if(_path != null) {
					this._path = _path;
					setDirtyFlagFor_MODIFIED();
				}
			} else if(setterRequiredConditionsFulfilled || !SerializationUtils.ListElementEquals(this._path, _path)) {
				this._path = _path;
				setDirtyFlagFor_MODIFIED();
			}
			return (NPCPathInformationVO)this;
		}
		
		public flash.Vector<int> path {
			get { return _path; }
			set { setPath(value); }
		}
	
		/// <summary>
		/// Assigns and marks the component modified only when the id actually changes.
		/// </summary>
		public NPCPathInformationVO setTargetEntityID(int _targetEntityID) {
			bool setterRequiredConditionsFulfilled = false;
			if( (this._targetEntityID != _targetEntityID) ) {
				this._targetEntityID = _targetEntityID;
				setDirtyFlagFor_MODIFIED();
			}
			return (NPCPathInformationVO)this;
		}
		
		public int targetEntityID {
			get { return _targetEntityID; }
			set { setTargetEntityID(value); }
		}
	
		private flash.Vector<int> _path;
		private int _targetEntityID;
		protected bool duplicated;

		protected BaseNPCPathInformationVO() {
		}

		/// <summary>
		/// Layout after the base data: the path count (0 when path is null), each path int, then
		/// the target id.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			base.writeExternal(output);
			output.writeInt(_path == null ? 0 : _path.length);
			if( _path != null) {
				foreach(int _pathEntry in _path) {
					output.writeInt(_pathEntry);
				}
			}
			output.writeInt(_targetEntityID);
		}

		/// <summary>
		/// A negative count throws. After this runs, path is always a vector, possibly empty: a
		/// null path written as count 0 comes back as an empty vector, which Equals then treats as
		/// different from the null original.
		/// </summary>
		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			int _pathLength = input.readInt();
			if( _pathLength < 0 ) {
				throw new ArgumentException("path length cannot be negative");
			}
			List<int> _pathRead = new List<int>();
			for(int _pathIndex = 0; _pathIndex < _pathLength; _pathIndex++) {
				int _pathEntry = 0;
				_pathEntry = input.readInt();
				_pathRead.Add(_pathEntry);
			}
			_path = new flash.Vector<int>(_pathRead.Count);
			for(int _pathIndex = 0; _pathIndex < _pathRead.Count; _pathIndex++) {
				_path[_pathIndex] = _pathRead[_pathIndex];
			}
			// The target id is read last, after the path, as writeExternal wrote it.
			_targetEntityID = input.readInt();
		}

		/// <summary>
		/// Prints the path vector object itself, not its elements.
		/// </summary>
		public override String toString() {
			return "NPCPathInformationVO "
				 + "[super=" + base.toString() + ", path=" + _path + ", targetEntityID=" + _targetEntityID + "]";
		}
		
		public override bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// After base equality and the same runtime type, a null path equals only another null
		/// path; otherwise elements are compared, then the target id.
		/// </summary>
		public override bool Equals(object obj) {
			if(this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (!base.Equals(obj)) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseNPCPathInformationVO other = (BaseNPCPathInformationVO) obj;
			if(_path == null) {
				if (other._path != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_path, other._path)){
				return false;
			}
			if (_targetEntityID != other._targetEntityID) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Only the base hash is used, which keeps equal instances hashing alike.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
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

		public override VODynamicType duplicate() {
			NPCPathInformationVO duplicate = (NPCPathInformationVO)InstantiationUtil.Instantiate(typeof(NPCPathInformationVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);

			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// The path values go into a new vector so the copy's path is independent; a null path
		/// leaves the copy's path null.
		/// </summary>
		protected void duplicateValues(NPCPathInformationVO duplicate) {
			base.duplicateValues(duplicate);
			if(_path != null) {
				int _pathLength = _path.length;
				flash.Vector<int> _pathDup = new flash.Vector<int>(_pathLength);
				for( int _pathIndex = 0; _pathIndex < _pathLength; _pathIndex++) {
					int _pathElement = _path[_pathIndex];
					_pathDup[_pathIndex] = _pathElement;
				}
				duplicate._path = _pathDup;
			}
			duplicate._targetEntityID = _targetEntityID;
		}

		protected void initializeDuplicate(NPCPathInformationVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(NPCPathInformationVO duplicate) {
		}

		public override Type serializationType() {
			return typeof(NPCPathInformationVO);
		}
		
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
