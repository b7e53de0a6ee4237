/*
 * Abstract value object for a shop category that can contain further categories, forming a tree
 * through its subCategories vector. writeExternal writes the scalar fields, then each child with a
 * null marker and a type id from SerializationFactory, recursing through each child's own
 * writeExternal. readExternal mirrors that layout and asks the factory to create each child from
 * its id. Equality compares the children element by element through
 * SerializationUtils.ListElementEquals. duplicate() copies the whole tree by duplicating every
 * child.
 */
using System;
using flash;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;

namespace com.alvoria.anno.shop
{
	public abstract class BaseShopCategoryDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated ;

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get 
			{
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}


		//
		// cheatOnly
		//
		
		private System.Boolean _cheatOnly;

	    /// <summary>
	    /// A plain flag assignment; returns the instance as ShopCategoryDefinitionVO for chaining.
	    /// </summary>
	    public ShopCategoryDefinitionVO setCheatOnly(System.Boolean _cheatOnly)
        {

		    bool modified = false;
				if (this._cheatOnly != _cheatOnly)
			{
				this._cheatOnly = _cheatOnly;
			}

		    return (ShopCategoryDefinitionVO)this;
        }
	    public System.Boolean cheatOnly { get { return _cheatOnly; } set { setCheatOnly(value); } }
	    
		//
		// name
		//
		
		private System.String _name;

	    public ShopCategoryDefinitionVO setName(System.String _name)
        {
			// Null is rejected with ArgumentException, but an empty name is accepted.
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			
		    bool modified = false;
			if (this._name == null)
			{
				if (_name != null)
					this._name = _name;
			}
			else if (modified || !this._name.Equals(_name))
			{
				this._name = _name;
			}

		    return (ShopCategoryDefinitionVO)this;
        }
	    public System.String name { get { return _name; } set { setName(value); } }
	    
		//
		// sortIndex
		//
		
		private System.Int32 _sortIndex;

	    public ShopCategoryDefinitionVO setSortIndex(System.Int32 _sortIndex)
        {

		    bool modified = false;
				if (this._sortIndex != _sortIndex)
			{
				this._sortIndex = _sortIndex;
			}

		    return (ShopCategoryDefinitionVO)this;
        }
	    public System.Int32 sortIndex { get { return _sortIndex; } set { setSortIndex(value); } }
	    
		//
		// subCategories
		//
		
		private flash.Vector<com.alvoria.anno.shop.ShopCategoryDefinitionVO> _subCategories;

	    /// <summary>
	    /// No null check here, so null is accepted. The given vector itself is stored, not copied,
	    /// so later changes made through the caller's reference show up in this object.
	    /// </summary>
	    public ShopCategoryDefinitionVO setSubCategories(flash.Vector<com.alvoria.anno.shop.ShopCategoryDefinitionVO> _subCategories)
        {

		    bool modified = false;
			if (this._subCategories == null)
			{
				if (_subCategories != null)
					this._subCategories = _subCategories;
			}
			else if (modified || !SerializationUtils.ListElementEquals(this._subCategories, _subCategories))
			{
				this._subCategories = _subCategories;
			}

		    return (ShopCategoryDefinitionVO)this;
        }
	    public flash.Vector<com.alvoria.anno.shop.ShopCategoryDefinitionVO> subCategories { get { return _subCategories; } set { setSubCategories(value); } }
	    
	
		

	    //
		// serialization
		//
	    public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) 
		{
			// Only name is required. A null subCategories does not throw.
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
									
			output.writeBoolean(_cheatOnly);

			output.writeUTF(_name);

			output.writeInt(_sortIndex);
				
			// The length prefix comes first. A null list writes 0, so after a round trip it comes
			// back as an empty vector rather than null.
			output.writeInt(_subCategories == null ? 0 : _subCategories.length);
			if (_subCategories != null) {
				foreach(ShopCategoryDefinitionVO value in _subCategories) {
					// When the helper returns false, only its marker is written for that entry.
					// readExternal then stores null in the same position, so null children keep
					// their place.
					if (writeNullableObject(value, output)) {
						short typeId = serializationFactory.getClassIdentifier(value);
						output.writeShort(typeId);
						// Component types get an extra header before the body, and readExternal
						// uses readComponent for the same ids. Both sides therefore depend on
						// isComponent giving the same answer for a type id.
						if (serializationFactory.isComponent(typeId))
						{
							((com.alvoria.anno.component.ComponentVO)(object)value).writeComponentHeader(output);
						}
						// A child writes its own children the same way, so the output nests as
						// deeply as the tree does.
						value.writeExternal(output);
					}
				}
			}
			
		}

		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			_cheatOnly = input.readBoolean();

			_name = input.readUTF();

			_sortIndex = input.readInt();
		
			int subCategories_arrLen = input.readInt();
			// A negative length is rejected before anything is allocated. A length of 0 yields an
			// empty vector.
			if (subCategories_arrLen < 0) {
				throw new System.ArgumentException("subCategories length cannot be negative: " + subCategories_arrLen);
			}
			System.Collections.Generic.List<ShopCategoryDefinitionVO> subCategories_read = new System.Collections.Generic.List<ShopCategoryDefinitionVO>();
			for (int i = 0; i < subCategories_arrLen; i++) {
				ShopCategoryDefinitionVO obj = null;
				if (readNullableObject(input)) {
					short typeId = input.readShort();
					if (serializationFactory.isComponent(typeId)) {
						// The cast throws InvalidCastException if the factory returns an object
						// that is not a ShopCategoryDefinitionVO.
						obj = (ShopCategoryDefinitionVO) serializationFactory.readComponent(input, typeId);
					} else {
						obj = (ShopCategoryDefinitionVO) serializationFactory.instantiate(typeId);
					}
					obj.readExternal(input);
				}
				// Null entries are added as well, so the number of entries read always equals the
				// length prefix.
				subCategories_read.Add(obj);
			}
			// The entries are collected in a List first, then copied into a vector sized to
			// exactly that count.
			_subCategories = new flash.Vector<ShopCategoryDefinitionVO>(subCategories_read.Count);
			for (int i = 0; i < subCategories_read.Count; i++) {
				_subCategories[i] = subCategories_read[i];
			}

		}

		//
		// object code
		//
				

		public virtual System.String toString()
		{

			return "ShopCategoryDefinitionVO [cheatOnly=" + _cheatOnly + ", name=" + _name + ", sortIndex=" + _sortIndex + ", subCategories=" + _subCategories + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			if (obj == null) return false;
			if (this.GetType () != obj.GetType ()) return false;
			BaseShopCategoryDefinitionVO other = (BaseShopCategoryDefinitionVO) obj;
				if (_cheatOnly != other._cheatOnly)
					return false;
						if (_name == null) {
					if (other._name != null)
						return false;
				} else if (!_name.Equals(other._name))
					return false;
						if (_sortIndex != other._sortIndex)
					return false;
						// A null list and an empty list count as different here, even though both
						// serialize as length 0.
						if (_subCategories == null) {
					if (other._subCategories != null)
						return false;
				} else if (!SerializationUtils.ListElementEquals(_subCategories, other._subCategories))
					return false;
			
			return true;
		}

		/// <summary>
		/// Leaves subCategories out of the hash. Objects that Equals accepts still agree on the
		/// three hashed fields, so equal objects always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + _cheatOnly.GetHashCode();
				hash = hash * 31 + (_name == null ? 0 : _name.GetHashCode());
				hash = hash * 31 + _sortIndex;
				return hash;
			}
		}

		

		//
		// protected serialization helper
		//

		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{			
			return SerializationUtils.readDynamicObject(input);
		}
		

		public virtual VODynamicType duplicate()
	    {
			 // The copy is always a ShopCategoryDefinitionVO, whatever the runtime type of this.
			 ShopCategoryDefinitionVO result = (ShopCategoryDefinitionVO)InstantiationUtil.Instantiate(typeof(ShopCategoryDefinitionVO));
			result.duplicated = true;

			initializeDuplicate(result);
			duplicateValues(result);
			// The subclass hook runs last, after the scalar fields and the child tree are copied.
			duplicateSubclassValues(result);

			return result;
	    }

		protected void duplicateValues(ShopCategoryDefinitionVO duplicate)
		{
			duplicate._cheatOnly = this._cheatOnly;

			duplicate._name = this._name;

			duplicate._sortIndex = this._sortIndex;

			// Deep copy: each non-null child is duplicated, which recursively copies its own
			// subtree, and null entries stay in their positions. When the list is null, the copy's
			// field is not set here.
			if (this._subCategories != null)
			{	
				int count = this._subCategories.length;
				flash.Vector<ShopCategoryDefinitionVO> subCategoriesCopy = new flash.Vector<ShopCategoryDefinitionVO>(count);

				for (int i = 0; i < count; i++)
				{
					ShopCategoryDefinitionVO value = this._subCategories[i];
					if (value != null)
						value = (ShopCategoryDefinitionVO) value.duplicate();
					subCategoriesCopy[i] = value;
				}
				duplicate._subCategories = subCategoriesCopy;
			}
		}
		
		protected void initializeDuplicate(ShopCategoryDefinitionVO duplicate)
		{

		}

		protected virtual void duplicateSubclassValues(ShopCategoryDefinitionVO duplicate)
		{

		}
		
		public virtual System.Type serializationType()
		{
			return typeof(ShopCategoryDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			// True only on objects produced by duplicate().
			return duplicated;
		}
	}
}
