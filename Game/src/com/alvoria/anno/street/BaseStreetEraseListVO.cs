/*
 * Wraps a list of grid ids and sends it over AMF3 as an int count followed by one int per id. The
 * setter returns the instance cast to StreetEraseListVO and replaces the list only when its
 * elements differ, as judged by SerializationUtils.ListElementEquals. duplicate creates a new
 * StreetEraseListVO, flags it as duplicated and gives it an element-by-element copy of the list,
 * so later changes to either list do not reach the other.
 */
using System;

using flash;

using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.street
{
	public abstract class BaseStreetEraseListVO : IExternalizable, Duplicable, VODynamicType
	{
		protected static SerializationFactory serializationFactory
		{
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		
		protected bool duplicated = false;
		
		protected BaseStreetEraseListVO () 
		{
		}
		
		/// <summary>
		/// Starts as an empty list rather than null, so writeExternal on a fresh object writes a
		/// count of 0.
		/// </summary>
		private Vector<int> _gridIds = new Vector<int>();
		/// <summary>
		/// Null is rejected. When the new list holds the same elements, the stored list is kept and
		/// the caller's object is not adopted.
		/// </summary>
		public StreetEraseListVO setGridIds(Vector<int> _gridIds)
		{
			if(_gridIds == null) throw new ArgumentException("gridIds cannot be null");
			
			bool dirty = false;
			
			if(this._gridIds == null)
			{
				if(_gridIds != null)
				{
					this._gridIds = _gridIds;
				}
			}
			else if (dirty || (1>0 && !SerializationUtils.ListElementEquals<int> (this._gridIds, _gridIds)))
			{
				this._gridIds = _gridIds;
			}
			return (StreetEraseListVO) this;
		}
		
		public Vector<int> gridIds {
			get { return _gridIds; }
			set { setGridIds(value); }
		}
		
		public virtual void writeExternal(IDataOutput output)
		{
			if(_gridIds == null) throw new ArgumentException("gridIds cannot be null");
			// Example: ids [4, 9] are written as 2, 4, 9, each a 32-bit int.
			output.writeInt(_gridIds == null ? 0 : _gridIds.length);
			if(_gridIds != null) { foreach(int __element in _gridIds) {
				output.writeInt (__element);
			} }
		}
		
		public virtual void readExternal(IDataInput input)
		{
			// A negative count aborts the read with ArgumentException; a count of zero yields an
			// empty list.
			int _gridIds_length = input.readInt();
			if(_gridIds_length < 0) throw new ArgumentException("gridIds length cannot be negative");
			System.Collections.Generic.List<int> _gridIds_read = new System.Collections.Generic.List<int>();
			for(int _gridIds_index = 0; _gridIds_index < _gridIds_length; _gridIds_index++) {
				int _gridIds_element = default(int);
				_gridIds_element = input.readInt();
				_gridIds_read.Add(_gridIds_element);
			}
			// The ids are gathered in a List first and then copied into a Vector sized to the
			// number read.
			_gridIds = new Vector<int>(_gridIds_read.Count);
			for(int _gridIds_index = 0; _gridIds_index < _gridIds_read.Count; _gridIds_index++) {
				_gridIds[_gridIds_index] = _gridIds_read[_gridIds_index];
			}
		}
		
		public virtual string toString() {
		    return "StreetEraseListVO [gridIds=" + _gridIds + "]";
		}
		
		public virtual new bool equals(object obj) {
			return this.Equals(obj);
		}
		
		/// <summary>
		/// Requires the same runtime type; the lists match when ListElementEquals holds for them.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(ReferenceEquals(this, obj))
				return true;
			if(obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseStreetEraseListVO target_ = (BaseStreetEraseListVO) obj;
			if (_gridIds == null) {
				if (target_._gridIds != null)
					return false;
			} else if (!SerializationUtils.ListElementEquals<int>(_gridIds, target_._gridIds))
				return false;
			return true;
		}

		/// <summary>
		/// Hashes only the runtime type, so every instance of one type shares a hash; this agrees
		/// with Equals whatever the list holds.
		/// </summary>
		public override int GetHashCode()
		{
			return GetType().GetHashCode();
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
			StreetEraseListVO duplicate = (StreetEraseListVO) InstantiationUtil.Instantiate(typeof(StreetEraseListVO));
			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		/// <summary>
		/// Copies each int into a new Vector of the same length.
		/// </summary>
		protected void duplicateValues(StreetEraseListVO duplicate)
		{
			if(_gridIds != null)
			{
				int _gridIds_length = _gridIds.length;
				Vector<int> _gridIds_copy = new Vector<int>(_gridIds_length);
				for(int _gridIds_index = 0; _gridIds_index < _gridIds_length; _gridIds_index++) {
					int _gridId_copy = _gridIds[_gridIds_index];
					_gridIds_copy[_gridIds_index] = _gridId_copy;
				}
				duplicate._gridIds = _gridIds_copy;
			}
		}
		
		protected void initializeDuplicate(StreetEraseListVO duplicate)
		{
			// Deep copies should be created in duplicateValues.
		}
		
		protected virtual void duplicateSubclassValues(StreetEraseListVO duplicate)
		{
			// Override in subclass StreetEraseListVO to provide custom duplication.
		}
		
		public virtual Type serializationType() {
		    return typeof(StreetEraseListVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
