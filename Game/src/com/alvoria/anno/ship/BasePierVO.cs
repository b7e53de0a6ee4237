/*
 * Holds a pier's state as a component: an anchor entity, a list of building entity ids, a grid id,
 * a level, a main flag and a queue slot entity. Setters mark the component modified only on a real
 * change and return the instance as PierVO for chaining. writeExternal and readExternal let the
 * component base handle its part first and then move these fields in a fixed order, with the
 * building ids as a count plus raw ints. Equals, duplicate and duplicateValues likewise defer to
 * the base before handling the pier fields.
 */
namespace com.alvoria.anno.ship
{
	using System;

	using FluorineFx;
	using FluorineFx.AMF3;
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;

    using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;

	/// <summary>
	/// Pier building component. Every setter that changes a value marks the component as modified;
	/// setting an equal value leaves the dirty flag untouched.
	/// </summary>
	public abstract class BasePierVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		private int _anchorEntityId;
		/// <summary>
		/// Starts as an empty vector, so a pier whose list was never set writes a building count of
		/// zero instead of failing the null check in writeExternal.
		/// </summary>
		private flash.Vector<int> _buildingsEntityList = new flash.Vector<int>();
		private int _gridId;
		private int _level;
		private bool _main;
		private int _queueSlotEntityId;

		/// <summary>
		/// Set to true on copies made by duplicate in this class, and read back through
		/// isDuplicated.
		/// </summary>
		protected bool duplicated;

		protected BasePierVO()
		{
		}

		/// <summary>
		/// Setting 5 when the anchor is already 5 changes nothing and raises no flag; the cast to
		/// PierVO throws if the runtime type is neither PierVO nor derived from it.
		/// </summary>
		public PierVO setAnchorEntityId( int _anchorEntityId)
		{	
            
            bool notifyChange = false;

			if (this._anchorEntityId != _anchorEntityId)
			{
				this._anchorEntityId = _anchorEntityId;
				setDirtyFlagFor_MODIFIED();
			}
			return (PierVO) this;
		}
		
		public int anchorEntityId
		{
			get { return _anchorEntityId; }
			set { setAnchorEntityId(value); }
		}
		/// <summary>
		/// Null is rejected. An element-equal list keeps the old reference and raises no dirty
		/// flag; otherwise the caller's vector is stored without copying.
		/// </summary>
		public PierVO setBuildingsEntityList( flash.Vector<int> _buildingsEntityList)
		{
		    // Rejected before comparing, so ListElementEquals only ever sees a non-null new list
		    // here.
		    if (_buildingsEntityList == null)
		    {
		        throw new System.ArgumentException("buildingsEntityList cannot be null");
		    }		
            
            bool notifyChange = false;

			if (this._buildingsEntityList == null)
			{
				if (_buildingsEntityList != null)
				{
					this._buildingsEntityList = _buildingsEntityList;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if ( notifyChange || !SerializationUtils.ListElementEquals(this._buildingsEntityList,_buildingsEntityList))
			{
				this._buildingsEntityList = _buildingsEntityList;
				setDirtyFlagFor_MODIFIED();
			}
			return (PierVO) this;
		}
		
		public flash.Vector<int> buildingsEntityList
		{
			get { return _buildingsEntityList; }
			set { setBuildingsEntityList(value); }
		}
		public PierVO setGridId( int _gridId)
		{	
            
            bool notifyChange = false;

			if (this._gridId != _gridId)
			{
				this._gridId = _gridId;
				setDirtyFlagFor_MODIFIED();
			}
			return (PierVO) this;
		}
		
		public int gridId
		{
			get { return _gridId; }
			set { setGridId(value); }
		}
		public PierVO setLevel( int _level)
		{	
            
            bool notifyChange = false;

			if (this._level != _level)
			{
				this._level = _level;
				setDirtyFlagFor_MODIFIED();
			}
			return (PierVO) this;
		}
		
		public int level
		{
			get { return _level; }
			set { setLevel(value); }
		}
		public PierVO setMain( bool _main)
		{	
            
            bool notifyChange = false;

			// A bool is assigned only when it differs, so calling setMain(true) twice in a row
			// sets the dirty flag only on the first call.
			if (this._main != _main)
			{
				this._main = _main;
				setDirtyFlagFor_MODIFIED();
			}
			return (PierVO) this;
		}
		
		public bool main
		{
			get { return _main; }
			set { setMain(value); }
		}
		public PierVO setQueueSlotEntityId( int _queueSlotEntityId)
		{	
            
            bool notifyChange = false;

			if (this._queueSlotEntityId != _queueSlotEntityId)
			{
				this._queueSlotEntityId = _queueSlotEntityId;
				setDirtyFlagFor_MODIFIED();
			}
			return (PierVO) this;
		}
		
		public int queueSlotEntityId
		{
			get { return _queueSlotEntityId; }
			set { setQueueSlotEntityId(value); }
		}

		/// <summary>
		/// The component base fields are written first, then this class's fields; readExternal must
		/// call the base in the same position. Building ids are a count followed by raw ints, with
		/// no null markers.
		/// </summary>
		override public void writeExternal(IDataOutput output)
		{
		    // The null check comes before base.writeExternal, so a missing list throws before any
		    // byte, base or pier, reaches the output.
		    if (_buildingsEntityList == null)
		    {
		        throw new System.ArgumentException("buildingsEntityList cannot be null");
		    }
			base.writeExternal(output);
		    output.writeInt(_anchorEntityId);
		    // For ids 4, 9 and 12 this writes the int 3 followed by 4, 9 and 12.
		    output.writeInt(_buildingsEntityList != null ? _buildingsEntityList.length : 0);
		    if (_buildingsEntityList != null)
		    {
		        foreach (int _buildingsEntityList_element in _buildingsEntityList)
		        {
		            output.writeInt(_buildingsEntityList_element);
		        }
		    }
		    output.writeInt(_gridId);
		    output.writeInt(_level);
		    // The main flag goes out as a boolean and is read back with readBoolean; every other
		    // scalar here is a 32-bit int.
		    output.writeBoolean(_main);
		    output.writeInt(_queueSlotEntityId);
		}

		/// <summary>
		/// A negative building count throws; zero gives an empty list.
		/// </summary>
		override public void readExternal(IDataInput input)
		{
			// The base part must be consumed first, mirroring writeExternal, or every pier field
			// would be read from the wrong offset.
			base.readExternal(input);
		    _anchorEntityId = input.readInt();
		    int _buildingsEntityList_count = input.readInt();
		    if (_buildingsEntityList_count < 0)
		    {
		        throw new System.ArgumentException("buildingsEntityList count cannot be negative");
		    }
		    // Ints are gathered into a list first and then copied into a vector of exactly the
		    // read count; for a count of 3 the next three ints become the list.
		    System.Collections.Generic.List<int> _buildingsEntityList_read = new System.Collections.Generic.List<int>();
		    for(int i_buildingsEntityList = 0; i_buildingsEntityList < _buildingsEntityList_count; i_buildingsEntityList++)
		    {
		        int element_buildingsEntityList = input.readInt();
		        _buildingsEntityList_read.Add(element_buildingsEntityList);
		    }
		    _buildingsEntityList = new flash.Vector<int>(_buildingsEntityList_read.Count);
		    for(int i_buildingsEntityList = 0; i_buildingsEntityList < _buildingsEntityList_read.Count; i_buildingsEntityList++)
		    {
		        _buildingsEntityList[i_buildingsEntityList] = _buildingsEntityList_read[i_buildingsEntityList];
		    }
		    // Fields are assigned as they are read, so an exception from input partway leaves the
		    // earlier ones already replaced.
		    _gridId = input.readInt();
		    _level = input.readInt();
		    _main = input.readBoolean();
		    _queueSlotEntityId = input.readInt();
		}

		override public string toString()
		{
		    // The base text comes first under super=, then the pier fields in declaration order;
		    // the list prints through the vector's own string form.
		    return "PierVO [super=" + base.toString() + 
                  ", anchorEntityId=" + _anchorEntityId 
                + ", buildingsEntityList=" + _buildingsEntityList 
                + ", gridId=" + _gridId 
                + ", level=" + _level 
                + ", main=" + _main 
                + ", queueSlotEntityId=" + _queueSlotEntityId 
            + "]";
		}

		override public bool equals(object obj)
		{
		    return Equals(obj);
		}
		
		override public bool Equals(object obj)
		{
		    if (this == obj)
		    {
		        return true;
		    }
		    if (obj == null)
		    {
		        return false;
		    }
		    // Base component equality must hold before the pier fields are compared.
		    if (!base.Equals(obj))
		    {
		        return false;
		    }
		    // After the base agrees, the runtime types must still match; this also makes the cast
		    // to BasePierVO below safe.
		    if (this.GetType() != obj.GetType())
		    {
		        return false;
		    }
		    BasePierVO other = (BasePierVO) obj;
		    if (_anchorEntityId != other._anchorEntityId)
		    {
		        return false;
		    }
		    // Building lists are compared element by element through
		    // SerializationUtils.ListElementEquals, not by reference, so two separately read lists
		    // with the same ids match.
		    if (_buildingsEntityList == null)
		    {
		        if (other._buildingsEntityList != null)
		        {
		            return false;
		        }
		    }
            else if (!SerializationUtils.ListElementEquals(_buildingsEntityList,other._buildingsEntityList))
		    {
		        return false;
		    }
		    if (_gridId != other._gridId)
		    {
		        return false;
		    }
		    if (_level != other._level)
		    {
		        return false;
		    }
		    if (_main != other._main)
		    {
		        return false;
		    }
		    if (_queueSlotEntityId != other._queueSlotEntityId)
		    {
		        return false;
		    }
		    return true;
		}

		/// <summary>
		/// Hash comes from the base, which follows the base's Equals, so equal piers hash the
		/// same.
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

		override public VODynamicType duplicate()
		{
			PierVO copy = (PierVO) InstantiationUtil.Instantiate( typeof(PierVO));
			// The copy is always a PierVO and is flagged before base values, pier values and the
			// subclass hook are copied in that order.
			copy.duplicated = true;
			initializeDuplicate(copy);

			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

    	/// <summary>
    	/// Base component values are copied first. The building id list gets a new vector, so
    	/// changes to the copy do not reach the original.
    	/// </summary>
    	protected void duplicateValues(PierVO duplicate)
		{
        	// The base copy runs first; the pier fields follow, each assigned directly since ints
        	// and bools copy by value.
        	base.duplicateValues(duplicate);
			duplicate._anchorEntityId = _anchorEntityId;

			// A null list is skipped, leaving the copy's field untouched.
			if (_buildingsEntityList != null)
			{
				int _buildingsEntityList_length = _buildingsEntityList.length;
				flash.Vector<int> _buildingsEntityList_copy = new flash.Vector<int>(_buildingsEntityList_length);
				for (int i = 0 ; i < _buildingsEntityList_length ; ++i)
				{
					int _buildingsEntityList_element = _buildingsEntityList[i];
					_buildingsEntityList_copy[i] = _buildingsEntityList_element;
				}
				duplicate._buildingsEntityList = _buildingsEntityList_copy;
			}

			duplicate._gridId = _gridId;

			duplicate._level = _level;

			duplicate._main = _main;

			duplicate._queueSlotEntityId = _queueSlotEntityId;

        }

		protected void initializeDuplicate(PierVO duplicate)
		{
		}
		
		/// <summary>
		/// Empty here; an override receives the copy after all base and pier fields are set and can
		/// add its own.
		/// </summary>
		virtual protected void duplicateSubclassValues(PierVO duplicate)
		{
		}

		/// <summary>
		/// Reports PierVO as the serialized type whatever the runtime subclass.
		/// </summary>
		public override System.Type serializationType()
		{
			return typeof(PierVO);
		}

		/// <summary>
		/// Returns this class's duplicated field, which duplicate sets on its copy.
		/// </summary>
		override public bool isDuplicated()
		{
			return duplicated;
		}

    }

}
