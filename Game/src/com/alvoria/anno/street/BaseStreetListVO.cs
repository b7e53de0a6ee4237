/*
 * A ComponentVO that carries a grid list and sends it after the base component fields, one byte
 * per entry. setGrids returns the instance cast to StreetListVO. When the elements change, it
 * stores the new list and marks the component modified through setDirtyFlagFor_MODIFIED. Equality,
 * hashing and duplication all start from ComponentVO's versions and then add the grid list.
 */
using System;

using flash;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.street
{
	public abstract class BaseStreetListVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		public const int STREETGRID_BITMAP_SIZE = 8192;
		
		protected bool duplicated = false;
		
		protected BaseStreetListVO () 
		{
		}
		
		private Vector<int> _grids = default(Vector<int>);
		public StreetListVO setGrids(Vector<int> _grids)
		{
			if(_grids == null) throw new ArgumentException("grids cannot be null");
			
			bool dirty = false;
			// There is no separate branch for an unset field here: ArrayElementEquals alone
			// decides, and only a change sets the MODIFIED dirty flag.
			if (dirty || (1>0 && !SerializationUtils.ArrayElementEquals<int> (this._grids, _grids)))
			{
				this._grids = _grids;
				setDirtyFlagFor_MODIFIED();
			}
			return (StreetListVO) this;
		}
		
		public Vector<int> grids {
			get { return _grids; }
			set { setGrids(value); }
		}
		
		public override void writeExternal(IDataOutput output)
		{
if(_grids == null) throw new ArgumentException("grids cannot be null");
			// The base component fields go first, and readExternal reads them first as well.
			base.writeExternal(output);
			output.writeInt(_grids.length);
			for(int _grids_index = 0; _grids_index < _grids.length; _grids_index++) {
				// Each entry is cast to byte, so only its low 8 bits are written; for example 300
				// goes out as 44.
				output.writeByte((byte) _grids[_grids_index]);
			}
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			// The length is a 32-bit int while each entry is one byte; a negative length stops the
			// read with ArgumentException.
			int _grids_length = input.readInt();
			if(_grids_length < 0) throw new ArgumentException("grids length cannot be negative");
			System.Collections.Generic.List<int> _grids_read = new System.Collections.Generic.List<int>();
			for(int _grids_index = 0; _grids_index < _grids_length; _grids_index++) {
				_grids_read.Add((sbyte)(input.readByte() & 0xff));
			}
			_grids = new Vector<int>(_grids_read.Count);
			for(int _grids_index = 0; _grids_index < _grids_read.Count; _grids_index++) {
				_grids[_grids_index] = _grids_read[_grids_index];
			}
		}
		
		public override string toString() {
		    return "StreetListVO [super=" + base.toString() + ", grids=" + SerializationUtils.ToElementString<int>(_grids) + "]";
		}
		
		public override bool equals(object obj) {
			return this.Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			if(ReferenceEquals(this, obj))
				return true;
			if(obj == null)
				return false;
			// ComponentVO's Equals must pass before the grid lists are compared element by
			// element.
			if (!base.Equals(obj))
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseStreetListVO target_ = (BaseStreetListVO) obj;
			if (!SerializationUtils.ArrayElementEquals<int>(_grids, target_._grids))
				return false;
			return true;
		}

		/// <summary>
		/// The grids do not feed the hash; it comes entirely from ComponentVO.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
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
		
		public override VODynamicType duplicate()
		{
			StreetListVO duplicate = (StreetListVO) InstantiationUtil.Instantiate(typeof(StreetListVO));
			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		protected void duplicateValues(StreetListVO duplicate)
		{
			// The base component fields are copied before the grid list.
			base.duplicateValues(duplicate);
			if(_grids != null)
			{
				int _grids_length = _grids.length;
				Vector<int> _grids_copy = new Vector<int>(_grids_length);
				for(int _grids_index = 0; _grids_index < _grids_length; _grids_index++) {
					int _grid_copy = _grids[_grids_index];
					_grids_copy[_grids_index] = _grid_copy;
				}
				duplicate._grids = _grids_copy;
			}
		}
		
		protected void initializeDuplicate(StreetListVO duplicate)
		{
			// Deep copies should be created in duplicateValues.
		}
		
		protected virtual void duplicateSubclassValues(StreetListVO duplicate)
		{
			// Override in subclass StreetListVO to provide custom duplication.
		}
		
		public override Type serializationType() {
		    return typeof(StreetListVO);
		}

		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}
