/*
 * Holds an integer area-type mask and a vector of int building entries on top of the component
 * data inherited from ComponentVO, and carries them through serialization, equality and
 * duplication. Both setters store a new value only when it differs from the current one and then
 * call setDirtyFlagFor_MODIFIED, so writing the same value again leaves the dirty state alone.
 * writeExternal lets the base class write its data first and readExternal reads it first, so the
 * two must keep the same order. duplicate builds a PassivInfluenceCacheVO, marks it duplicated,
 * then runs initializeDuplicate, duplicateValues and the duplicateSubclassValues hook in that
 * order.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.influencearea {
	public abstract class BasePassivInfluenceCacheVO : com.alvoria.anno.component.ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;


	    private int _areaTypeMask;

		private flash.Vector<int> _buildingList = new flash.Vector<int>();


		protected BasePassivInfluenceCacheVO() : base()
		{
		}

		
		
		
		
		public PassivInfluenceCacheVO setAreaTypeMask (int _areaTypeMask)
		{
		    bool atMod = false; // at modified start
			// The dirty flag is raised only on a real change: setting 5 when the mask is already 5
			// changes nothing and flags nothing.
			if (this._areaTypeMask != _areaTypeMask) {
				this._areaTypeMask = _areaTypeMask; // at modified
				setDirtyFlagFor_MODIFIED();
			}
			return (PassivInfluenceCacheVO) this;
		}
		
		
		public int areaTypeMask  {
			get { return this._areaTypeMask; }
			set { setAreaTypeMask(value); }
		}
		
		
		
		public PassivInfluenceCacheVO setBuildingList (flash.Vector<int> _buildingList)
		{
		    // Null is rejected here and the field starts as an empty vector, so the list is not
		    // null after construction or after any set through this method.
		    if (_buildingList == null) {
		        throw new System.ArgumentException("buildingList cannot be null");
		    }
		
		    bool atMod = false; // at modified start
			if (this._buildingList == null) {
				if (_buildingList != null) {
					this._buildingList = _buildingList; // at modified
					setDirtyFlagFor_MODIFIED();
				}
			} else if (atMod || ! SerializationUtils.ListElementEquals(this._buildingList, _buildingList)) {
				this._buildingList = _buildingList; // at modified
				setDirtyFlagFor_MODIFIED();
			}
			return (PassivInfluenceCacheVO) this;
		}
		
		
		public flash.Vector<int> buildingList  {
			get { return this._buildingList; }
			set { setBuildingList(value); }
		}
		
		
		/// <summary>
		/// Stream layout after the base data is mask, element count, then each element as an int;
		/// mask 5 with list [7, 9] writes 5, 2, 7, 9.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			// assert params for our type
		    if (_buildingList == null) {
		        throw new System.ArgumentException("buildingList cannot be null");
		    }
			// object from base class
			base.writeExternal(output);
			
			// set params
			output.writeInt(_areaTypeMask);
			output.writeInt(_buildingList == null ? 0 : _buildingList.length);
			if (_buildingList != null) {
                foreach (int item in _buildingList) {
                    output.writeInt(item);
                }
            }
		}
		
		public override void readExternal(IDataInput input)
		{
			// object from base class
			base.readExternal(input);
			
			// get params
			_areaTypeMask = input.readInt();
			// Reads the element count that writeExternal wrote after the mask; a negative count is
			// rejected before any element is read.
			int areaTypeMask_len = input.readInt();
            if (areaTypeMask_len < 0) {
                throw new System.ArgumentException("Invalid buildingList length " + areaTypeMask_len);
            }
            // Elements are gathered in a List and then copied into a Vector sized exactly to the
            // count, which replaces the previous vector.
            System.Collections.Generic.List<int> buildingListItems = new System.Collections.Generic.List<int>();
            for (int i = 0; i < areaTypeMask_len; i++) {
                int item;
                item = input.readInt();
                buildingListItems.Add(item);
            }
            _buildingList = new flash.Vector<int>(buildingListItems.Count);
            for (int i = 0; i < buildingListItems.Count; i++) {
                _buildingList[i] = buildingListItems[i];
            }
		}
		
		public override string toString()
		{
		    return "PassivInfluenceCacheVO [super=" + base.toString() + ", areaTypeMask=" + _areaTypeMask + ", buildingList=" + _buildingList + "]";
		}

		public override bool equals (object obj)
		{
		    return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			// Base state must match before the runtime type, the mask and the list are compared;
			// instances of different runtime types are never equal, even with equal fields.
			if (!base.Equals(obj))
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			BasePassivInfluenceCacheVO other = (BasePassivInfluenceCacheVO) obj;
			if (_areaTypeMask != other._areaTypeMask)
				return false;
			if (_buildingList == null) {
				if (other._buildingList != null)
					return false;
			} else if (! SerializationUtils.ListElementEquals(_buildingList, other._buildingList))
				return false;
			return true;
		}

        public override int GetHashCode()
        {
			// The hash comes from the base class alone, so changing the mask or the list does not
			// change it.
			return base.GetHashCode();
		}

		protected new bool writeNullableObject (object value, IDataOutput output)
		{
		    return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected new bool readNullableObject (IDataInput input)
		{
		    return SerializationUtils.readNullableObject(input);
		}
		
		protected new void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
		    SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected new VODynamicType readDynamicObject (IDataInput input)
		{
		    return SerializationUtils.readDynamicObject(input);
		}
		
		public override VODynamicType duplicate()
		{
		    // Asks InstantiationUtil for the concrete PassivInfluenceCacheVO rather than this
		    // abstract type, and flags the copy before any value reaches it.
		    PassivInfluenceCacheVO duplicate = (PassivInfluenceCacheVO) InstantiationUtil.Instantiate(typeof(PassivInfluenceCacheVO));
		    duplicate.duplicated = true;
		    this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
		    return duplicate;
		}
		
		protected new void duplicateValues (PassivInfluenceCacheVO duplicate)
		{
		    // Base values are copied first; the building list then goes into a new vector, so
		    // later edits to the copy's list do not reach this instance.
		    base.duplicateValues(duplicate);
		    duplicate._areaTypeMask = _areaTypeMask;
            if (_buildingList != null) {
                int len = _buildingList.length;
                flash.Vector<int> buildingListArray = new flash.Vector<int>(len);
                for (int i = 0; i < len; i++) {
                    int item = _buildingList[i];
                    buildingListArray[i] = item;
                }
                duplicate._buildingList = buildingListArray;
            }
		}
		
		protected void initializeDuplicate (PassivInfluenceCacheVO duplicate) {}
		
		/// <summary>
		/// Runs last in duplicate, after the base and this class's values are already on the copy,
		/// so an override can rely on them.
		/// </summary>
		protected virtual void duplicateSubclassValues (PassivInfluenceCacheVO duplicate) {}
		
		/// <summary>
		/// Reports the concrete PassivInfluenceCacheVO type rather than this abstract base.
		/// </summary>
		public override Type serializationType ()
		{
		    return typeof(PassivInfluenceCacheVO);
		}
		
		public override bool isDuplicated()
		{
		    return duplicated;
		}
	}
}
