/*
 * Pairs an ordered list of ints, path, with the id of a street definition. Both go over AMF3 as a
 * count, one int per path element, and then the definition id. Setters return the instance cast to
 * StreetPathVO, and setPath keeps the current list when the new one holds the same elements.
 * duplicate builds a new StreetPathVO flagged as duplicated, gives it its own copy of the path and
 * copies the id.
 */
using System;

using flash;

using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.street
{
	public abstract class BaseStreetPathVO : IExternalizable, Duplicable, VODynamicType
	{
		protected static SerializationFactory serializationFactory
		{
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		
		protected bool duplicated = false;
		
		protected BaseStreetPathVO () 
		{
		}
		
		/// <summary>
		/// Starts empty; the setter rejects null, so it cannot become null that way.
		/// </summary>
		private Vector<int> _path = new Vector<int>();
		public StreetPathVO setPath(Vector<int> _path)
		{
			if(_path == null) throw new ArgumentException("path cannot be null");
			
			bool dirty = false;
			
			if(this._path == null)
			{
				if(_path != null)
				{
					this._path = _path;
				}
			}
			else if (dirty || (1>0 && !SerializationUtils.ListElementEquals<int> (this._path, _path)))
			{
				this._path = _path;
			}
			return (StreetPathVO) this;
		}
		
		public Vector<int> path {
			get { return _path; }
			set { setPath(value); }
		}
		
		private int _streetDefinitionId;
		/// <summary>
		/// Stores the id only when it differs, and returns this for chaining.
		/// </summary>
		public StreetPathVO setStreetDefinitionId(int _streetDefinitionId)
		{
			
			bool dirty = false;
			if(this._streetDefinitionId != _streetDefinitionId) {
				this._streetDefinitionId = _streetDefinitionId;
			}
			return (StreetPathVO) this;
		}
		
		public int streetDefinitionId {
			get { return _streetDefinitionId; }
			set { setStreetDefinitionId(value); }
		}
		
		public virtual void writeExternal(IDataOutput output)
		{
			if(_path == null) throw new ArgumentException("path cannot be null");
			// Example: path [12, 13, 14] with definition id 2 writes 3, 12, 13, 14, 2.
			output.writeInt(_path == null ? 0 : _path.length);
			if(_path != null) { foreach(int __element in _path) {
				output.writeInt (__element);
			} }
			output.writeInt(_streetDefinitionId);
		}
		
		public virtual void readExternal(IDataInput input)
		{
			// A negative count fails with ArgumentException before any element is read.
			int _path_length = input.readInt();
			if(_path_length < 0) throw new ArgumentException("path length cannot be negative");
			System.Collections.Generic.List<int> _path_read = new System.Collections.Generic.List<int>();
			for(int _path_index = 0; _path_index < _path_length; _path_index++) {
				int _path_element = default(int);
				_path_element = input.readInt();
				_path_read.Add(_path_element);
			}
			// Elements are read into a List and then copied into a Vector of exactly that size.
			_path = new Vector<int>(_path_read.Count);
			for(int _path_index = 0; _path_index < _path_read.Count; _path_index++) {
				_path[_path_index] = _path_read[_path_index];
			}
			// The definition id follows the path, matching the order in writeExternal.
			_streetDefinitionId = input.readInt();
		}
		
		public virtual string toString() {
		    return "StreetPathVO [path=" + _path + ", streetDefinitionId=" + _streetDefinitionId + "]";
		}
		
		public virtual new bool equals(object obj) {
			return this.Equals(obj);
		}
		
		/// <summary>
		/// Needs the same runtime type, equal path elements and the same definition id.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(ReferenceEquals(this, obj))
				return true;
			if(obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseStreetPathVO target_ = (BaseStreetPathVO) obj;
			if (_path == null) {
				if (target_._path != null)
					return false;
			} else if (!SerializationUtils.ListElementEquals<int>(_path, target_._path))
				return false;
			if (_streetDefinitionId != target_._streetDefinitionId)
				return false;
			return true;
		}

		/// <summary>
		/// The definition id alone is the hash; objects that Equals matches always share it, since
		/// they must have the same id.
		/// </summary>
		public override int GetHashCode()
		{
			return _streetDefinitionId;
		}

		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		
		public virtual VODynamicType duplicate()
		{
			StreetPathVO duplicate = (StreetPathVO) InstantiationUtil.Instantiate(typeof(StreetPathVO));
			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		/// <summary>
		/// The path is copied element by element, so the duplicate never shares the source's
		/// Vector.
		/// </summary>
		protected void duplicateValues(StreetPathVO duplicate)
		{
			if(_path != null)
			{
				int _path_length = _path.length;
				Vector<int> _path_copy = new Vector<int>(_path_length);
				for(int _path_index = 0; _path_index < _path_length; _path_index++) {
					int _path_tile_copy = _path[_path_index];
					_path_copy[_path_index] = _path_tile_copy;
				}
				duplicate._path = _path_copy;
			}
			
			duplicate._streetDefinitionId = _streetDefinitionId;
		}
		
		protected void initializeDuplicate(StreetPathVO duplicate)
		{
			// Deep copies should be created in duplicateValues.
		}
		
		protected virtual void duplicateSubclassValues(StreetPathVO duplicate)
		{
			// Override in subclass StreetPathVO to provide custom duplication.
		}
		
		public virtual Type serializationType() {
		    return typeof(StreetPathVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
