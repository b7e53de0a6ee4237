/*
 * Holds an ordered vector of dynamically typed value objects and serializes it item by item,
 * tagging each item with its class id so the reader can rebuild it. writeExternal writes the
 * count, then for each item a null marker and, for a present item, its short class id, a component
 * header when the id belongs to a component, and the item's own data; readExternal mirrors this
 * and uses the id to choose readComponent or instantiate. Null items keep their slot in both
 * directions. duplicate copies deeply, calling duplicate on each non-null member.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.integration {
	public abstract class BaseListVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;


	    private flash.Vector<VODynamicType> _members = new flash.Vector<VODynamicType>();


		protected BaseListVO() : base()
		{
		}

		
		protected static SerializationFactory serializationFactory
		{
		    get { return SerializationFactory.INSTANCE; }
		}
		
		
		public ListVO setMembers (flash.Vector<VODynamicType> _members)
		{
		    // Null is rejected here and the field starts as an empty vector, so the members list
		    // is not null after construction or after any set through this method.
		    if (_members == null) {
		        throw new System.ArgumentException("members cannot be null");
		    }
		
		    bool atMod = false; // at modified start
			if (this._members == null) {
				if (_members != null) {
					this._members = _members; // at modified
				}
			} else if (atMod || ! SerializationUtils.ListElementEquals(this._members, _members)) {
				this._members = _members; // at modified
			}
			return (ListVO) this;
		}
		
		
		public flash.Vector<VODynamicType> members  {
			get { return this._members; }
			set { setMembers(value); }
		}
		
		
		/// <summary>
		/// Example: members [an IntegerVO holding 3, null] write count 2; then item 0 as its
		/// marker, its class id and the int 3; then item 1 as its marker only.
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		{
			// assert params for our type
		    if (_members == null) {
		        throw new System.ArgumentException("members cannot be null");
		    }
			// set params
			output.writeInt(_members == null ? 0 : _members.length);
			if (_members != null) {
                foreach (VODynamicType item in _members) {
                    // The id and data follow only when writeNullableObject returns true; the read
                    // loop checks readNullableObject the same way before it reads an id.
                    if (writeNullableObject(item, output)) {
                        // The class id is a short, matching the readShort on the reading side.
                        short item_type = serializationFactory.getClassIdentifier(item);
                        output.writeShort(item_type);
                        // Component ids get a header before the item's data; on read, the same ids
                        // go to readComponent instead of instantiate.
                        if (serializationFactory.isComponent (item_type)) {
                            /* concretely typed component */
                            ((com.alvoria.anno.component.ComponentVO)item).writeComponentHeader(output);
                        }
                        item.writeExternal(output);
                    }
                }
            }
		}
		
		public virtual void readExternal (IDataInput input)
		{
			// get params
			int members_len = input.readInt();
            if (members_len < 0) {
                throw new System.ArgumentException("Invalid members length " + members_len);
            }
            System.Collections.Generic.List<VODynamicType> memberItems = new System.Collections.Generic.List<VODynamicType>();
            for (int i = 0; i < members_len; i++) {
                VODynamicType item = null;
                // When no object follows, item stays null and null is still added, so positions
                // match the written list.
                if (readNullableObject(input)) {
                    short item_type = input.readShort();
                    if (serializationFactory.isComponent(item_type)) {
                        item = serializationFactory.readComponent(input, item_type);
                    } else {
                        /* not a component-capable object. concretely typed but not available */
                        item = serializationFactory.instantiate(item_type);
                    }
                    // Both branches above only create the item; its fields are then filled by its
                    // own readExternal.
                    item.readExternal(input);
                }
                memberItems.Add(item);
            }
            // Copies into a Vector sized exactly to the count, replacing the previous members
            // vector.
            _members = new flash.Vector<VODynamicType>(memberItems.Count);
            for (int i = 0; i < memberItems.Count; i++) {
                _members[i] = memberItems[i];
            }
		}
		
		
		public virtual string toString ()
		{
		    return "ListVO [members=" + _members + "]";
		}
		
		public virtual bool equals (object obj)
		{
		    return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			BaseListVO other = (BaseListVO) obj;
			// After an exact runtime type match, members are compared element by element via
			// ListElementEquals.
			if (_members == null) {
				if (other._members != null)
					return false;
			} else if (! SerializationUtils.ListElementEquals(_members, other._members))
				return false;
			return true;
		}

        /// <summary>
        /// Hash follows the runtime type, which Equals also compares; the lists and nested
        /// objects it compares are left out, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
			return GetType().GetHashCode();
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
		
		
		public virtual VODynamicType duplicate ()
		{
		    ListVO duplicate = (ListVO) InstantiationUtil.Instantiate(typeof(ListVO));
		    duplicate.duplicated = true;
		    this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
		    return duplicate;
		}
		
		protected void duplicateValues (ListVO duplicate)
		{
            // Each non-null member is replaced by the result of its own duplicate and nulls keep
            // their slot; for an InfluenceImportance member that result is the same instance.
            if (_members != null) {
                int len = _members.length;
                flash.Vector<VODynamicType> membersArray = new flash.Vector<VODynamicType>(len);
                for (int i = 0; i < len; i++) {
                    VODynamicType item = _members[i];
                    if (item != null) {
                        item = item.duplicate();
                    }
                    membersArray[i] = item;
                }
                duplicate._members = membersArray;
            }
		}
		
		protected void initializeDuplicate (ListVO duplicate) {}
		
		protected virtual void duplicateSubclassValues (ListVO duplicate) {}
		
		
		public virtual Type serializationType ()
		{
		    return typeof(ListVO);
		}
		
		
		public virtual bool isDuplicated()
		{
		    return duplicated;
		}
	}
}
