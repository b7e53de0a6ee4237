/*
 * Holds the fields of a shop item and moves them between memory and a binary stream. Chained set
 * methods back the properties, reject null for required values and return the instance as a
 * ShopItemVO. writeExternal and readExternal encode the fields in one fixed order, putting a class
 * identifier from the shared SerializationFactory ahead of each nested object so the reader can
 * recreate the right type. Equals compares every field, and duplicate builds a new ShopItemVO
 * whose nested objects and list entries are duplicated in turn. Copies made by duplicate carry a
 * duplicated flag, which the setters for nested objects read to decide whether to replace the
 * stored reference.
 */
#pragma warning disable 109

using com.alvoria.anno.component;
using com.alvoria.anno.cost;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.shop
{
	/// <summary>
	/// Abstract, but the setters cast to ShopItemVO and duplicate creates one, so concrete
	/// instances are expected to be ShopItemVO.
	/// </summary>
	public abstract class BaseShopItemVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// True only on instances made by duplicate. setCosts and setItemDescriptions check it on
		/// their argument to force replacement of the held object, and setShowCase does the same
		/// for a non-null argument.
		/// </summary>
		protected bool duplicated = false;

		/// <summary>
		/// The only reference field given a starting value: a fresh instance already holds an empty
		/// category list, while costs, strings and the other nested objects start null.
		/// </summary>
		private flash.Vector<CategoryRefVO> _categoryRefs = new flash.Vector<CategoryRefVO>();
		private bool _cheatOnly;
		private CostContainerVO _costs;
		private string _displayIcon;
		private string _displayName;
		private int _id;
		private string _intermediateLevel;
		private ItemDescriptionVO _itemDescriptions;
		private ItemQuality _itemQuality;
		private string _name;
		private int _playerLevel;
		private bool _purchaseable;
		private ShowCaseVO _showCase;

		protected BaseShopItemVO()
		{}
	
		/// <summary>
		/// Every instance uses the one shared factory. It supplies the short class identifiers
		/// written ahead of nested objects and builds objects back from them on read.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		#region _categoryRefs
		/// <summary>
		/// Rejects null. A held list is replaced only when ListElementEquals finds a difference, so
		/// an equal but distinct list leaves the old reference in place. The cast in the return
		/// requires this instance to be a ShopItemVO.
		/// </summary>
		public ShopItemVO setCategoryRefs(flash.Vector<CategoryRefVO> _categoryRefs)
		{
			if(_categoryRefs == null)
			{
				throw new System.ArgumentException("categoryRefs cannot be null");
			}
			bool changed = false;
			
			if(this._categoryRefs == null)
			{
				if(_categoryRefs != null)
				{
					this._categoryRefs = _categoryRefs;
				}
			}
			else if(changed || !SerializationUtils.ListElementEquals(this._categoryRefs, _categoryRefs))
			{
				this._categoryRefs = _categoryRefs;
			}
			return (ShopItemVO) this;
		}
	
		public flash.Vector<CategoryRefVO> categoryRefs 
		{
			get { return _categoryRefs; }
			set { setCategoryRefs(value); }
		}
		#endregion

		#region _cheatOnly
		/// <summary>
		/// Value setters like this one just store the argument and return the instance, so calls
		/// can be chained, as in item.setCheatOnly(true).setId(5).
		/// </summary>
		public ShopItemVO setCheatOnly(bool _cheatOnly)
		{
			bool changed = false;
			
			if(this._cheatOnly != _cheatOnly)
			{
				this._cheatOnly = _cheatOnly;
			}
			return (ShopItemVO) this;
		}
	
		public bool cheatOnly 
		{
			get { return _cheatOnly; }
			set { setCheatOnly(value); }
		}
		#endregion

		#region _costs
		/// <summary>
		/// Rejects null. The held object is replaced when the argument differs by Equals, or when
		/// it is a duplicate that is not the very object already held. For example,
		/// setCosts(item.costs.duplicate()) always stores the copy even though it equals the old
		/// value, while a distinct equal object that is not a duplicate leaves the old reference.
		/// </summary>
		public ShopItemVO setCosts(CostContainerVO _costs)
		{
			if(_costs == null)
			{
				throw new System.ArgumentException("costs cannot be null");
			}
			bool changed = false;
			
			changed = _costs.isDuplicated() && _costs != this._costs;
			
			if(this._costs == null)
			{
				if(_costs != null)
				{
					this._costs = _costs;
				}
			}
			else if(changed || !this._costs.Equals(_costs))
			{
				this._costs = _costs;
			}
			return (ShopItemVO) this;
		}
	
		public CostContainerVO costs 
		{
			get { return _costs; }
			set { setCosts(value); }
		}
		#endregion

		#region _displayIcon
		/// <summary>
		/// Rejects null. When the new string equals the held one, the old reference is kept, and
		/// the value is the same either way.
		/// </summary>
		public ShopItemVO setDisplayIcon(string _displayIcon)
		{
			if(_displayIcon == null)
			{
				throw new System.ArgumentException("displayIcon cannot be null");
			}
			bool changed = false;
			
			if(this._displayIcon == null)
			{
				if(_displayIcon != null)
				{
					this._displayIcon = _displayIcon;
				}
			}
			else if(changed || !this._displayIcon.Equals(_displayIcon))
			{
				this._displayIcon = _displayIcon;
			}
			return (ShopItemVO) this;
		}
	
		public string displayIcon 
		{
			get { return _displayIcon; }
			set { setDisplayIcon(value); }
		}
		#endregion

		#region _displayName
		public ShopItemVO setDisplayName(string _displayName)
		{
			if(_displayName == null)
			{
				throw new System.ArgumentException("displayName cannot be null");
			}
			bool changed = false;
			
			if(this._displayName == null)
			{
				if(_displayName != null)
				{
					this._displayName = _displayName;
				}
			}
			else if(changed || !this._displayName.Equals(_displayName))
			{
				this._displayName = _displayName;
			}
			return (ShopItemVO) this;
		}
	
		public string displayName 
		{
			get { return _displayName; }
			set { setDisplayName(value); }
		}
		#endregion

		#region _id
		public ShopItemVO setId(int _id)
		{
			bool changed = false;
			
			if(this._id != _id)
			{
				this._id = _id;
			}
			return (ShopItemVO) this;
		}
	
		public int id 
		{
			get { return _id; }
			set { setId(value); }
		}
		#endregion

		#region _intermediateLevel
		/// <summary>
		/// Unlike the other string setters, this one accepts null. With a value held, Equals(null)
		/// is false, so null replaces it and clears the field; with nothing held, null leaves it
		/// null.
		/// </summary>
		public ShopItemVO setIntermediateLevel(string _intermediateLevel)
		{
			bool changed = false;
			
			if(this._intermediateLevel == null)
			{
				if(_intermediateLevel != null)
				{
					this._intermediateLevel = _intermediateLevel;
				}
			}
			else if(changed || !this._intermediateLevel.Equals(_intermediateLevel))
			{
				this._intermediateLevel = _intermediateLevel;
			}
			return (ShopItemVO) this;
		}
	
		public string intermediateLevel 
		{
			get { return _intermediateLevel; }
			set { setIntermediateLevel(value); }
		}
		#endregion

		#region _itemDescriptions
		public ShopItemVO setItemDescriptions(ItemDescriptionVO _itemDescriptions)
		{
			if(_itemDescriptions == null)
			{
				throw new System.ArgumentException("itemDescriptions cannot be null");
			}
			bool changed = false;
			
			changed = _itemDescriptions.isDuplicated() && _itemDescriptions != this._itemDescriptions;
			
			if(this._itemDescriptions == null)
			{
				if(_itemDescriptions != null)
				{
					this._itemDescriptions = _itemDescriptions;
				}
			}
			else if(changed || !this._itemDescriptions.Equals(_itemDescriptions))
			{
				this._itemDescriptions = _itemDescriptions;
			}
			return (ShopItemVO) this;
		}
	
		public ItemDescriptionVO itemDescriptions 
		{
			get { return _itemDescriptions; }
			set { setItemDescriptions(value); }
		}
		#endregion

		#region _itemQuality
		/// <summary>
		/// Rejects null, because writeExternal writes the quality as its ordinal and needs it
		/// present.
		/// </summary>
		public ShopItemVO setItemQuality(ItemQuality _itemQuality)
		{
			if(_itemQuality == null)
			{
				throw new System.ArgumentException("itemQuality cannot be null");
			}
			bool changed = false;
			
			if(this._itemQuality == null)
			{
				if(_itemQuality != null)
				{
					this._itemQuality = _itemQuality;
				}
			}
			else if(changed || !this._itemQuality.Equals(_itemQuality))
			{
				this._itemQuality = _itemQuality;
			}
			return (ShopItemVO) this;
		}
	
		public ItemQuality itemQuality 
		{
			get { return _itemQuality; }
			set { setItemQuality(value); }
		}
		#endregion

		#region _name
		public ShopItemVO setName(string _name)
		{
			if(_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}
			bool changed = false;
			
			if(this._name == null)
			{
				if(_name != null)
				{
					this._name = _name;
				}
			}
			else if(changed || !this._name.Equals(_name))
			{
				this._name = _name;
			}
			return (ShopItemVO) this;
		}
	
		public string name 
		{
			get { return _name; }
			set { setName(value); }
		}
		#endregion

		#region _playerLevel
		public ShopItemVO setPlayerLevel(int _playerLevel)
		{
			bool changed = false;
			
			if(this._playerLevel != _playerLevel)
			{
				this._playerLevel = _playerLevel;
			}
			return (ShopItemVO) this;
		}
	
		public int playerLevel 
		{
			get { return _playerLevel; }
			set { setPlayerLevel(value); }
		}
		#endregion

		#region _purchaseable
		public ShopItemVO setPurchaseable(bool _purchaseable)
		{
			bool changed = false;
			
			if(this._purchaseable != _purchaseable)
			{
				this._purchaseable = _purchaseable;
			}
			return (ShopItemVO) this;
		}
	
		public bool purchaseable 
		{
			get { return _purchaseable; }
			set { setPurchaseable(value); }
		}
		#endregion

		#region _showCase
		/// <summary>
		/// Accepts null: a null argument sets changed, so it clears a held showcase. A duplicated
		/// argument that is not the held object replaces it even when equal; otherwise replacement
		/// happens only when Equals reports a difference.
		/// </summary>
		public ShopItemVO setShowCase(ShowCaseVO _showCase)
		{
			bool changed = false;
			
			changed = _showCase == null || _showCase.isDuplicated() && _showCase != this._showCase;
			
			if(this._showCase == null)
			{
				if(_showCase != null)
				{
					this._showCase = _showCase;
				}
			}
			else if(changed || !this._showCase.Equals(_showCase))
			{
				this._showCase = _showCase;
			}
			return (ShopItemVO) this;
		}
	
		public ShowCaseVO showCase 
		{
			get { return _showCase; }
			set { setShowCase(value); }
		}
		#endregion

		/// <summary>
		/// Checks every required field before writing anything, so a missing one throws
		/// ArgumentException without leaving a partial record. The stream carries no field names,
		/// so the write order below must match readExternal field for field.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if(_categoryRefs == null)
			{
				throw new System.ArgumentException("categoryRefs cannot be null");
			}
			if(_costs == null)
			{
				throw new System.ArgumentException("costs cannot be null");
			}
			if(_displayIcon == null)
			{
				throw new System.ArgumentException("displayIcon cannot be null");
			}
			if(_displayName == null)
			{
				throw new System.ArgumentException("displayName cannot be null");
			}
			if(_itemDescriptions == null)
			{
				throw new System.ArgumentException("itemDescriptions cannot be null");
			}
			if(_itemQuality == null)
			{
				throw new System.ArgumentException("itemQuality cannot be null");
			}
			if(_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}

			int length_categoryRefs;
			if(_categoryRefs != null)
			{
				length_categoryRefs = _categoryRefs.length;
			}
			else
			{
				length_categoryRefs = 0;
			}
			// The count goes first so the reader can size the list. Each entry then gets its own
			// presence marker, so null entries survive the round trip. Example: two refs with the
			// second null write the count 2, then the first ref's marker, class identifier and
			// fields, then only the second's marker.
			output.writeInt(length_categoryRefs);
	
			for(int i = 0; i < length_categoryRefs; i++)
			{
				CategoryRefVO value = _categoryRefs[i];

				if(writeNullableObject(value, output))
				{
					// The identifier lets readExternal recreate the exact subclass. Component
					// types also get a header before their own fields.
					short value_identifier = serializationFactory.getClassIdentifier(value);
					output.writeShort(value_identifier);
					if(serializationFactory.isComponent(value_identifier))
					{
						((ComponentVO) (object) value).writeComponentHeader(output);
					}

					value.writeExternal(output);
				}
			}
			output.writeBoolean(_cheatOnly);
	
			// Costs are required, so unlike showCase there is no presence marker: the identifier,
			// an optional component header, then the object's own fields.
			short costsClassId = serializationFactory.getClassIdentifier(_costs);
			output.writeShort(costsClassId);
			if(serializationFactory.isComponent(costsClassId))
			{
				((ComponentVO) (object) _costs).writeComponentHeader(output);
			}

			_costs.writeExternal(output);

			output.writeUTF(_displayIcon);
	
			output.writeUTF(_displayName);
	
			output.writeInt(_id);

			// The optional string follows only when the marker reports it present.
			if(writeNullableObject(_intermediateLevel, output))
			{
				output.writeUTF(_intermediateLevel);
			}

			short itemDescriptionsClassId = serializationFactory.getClassIdentifier(_itemDescriptions);
			output.writeShort(itemDescriptionsClassId);
			if(serializationFactory.isComponent(itemDescriptionsClassId))
			{
				_itemDescriptions.writeComponentHeader(output);
			}

			_itemDescriptions.writeExternal(output);
			// The quality goes out as its ordinal and readExternal turns it back with
			// ItemQuality.byOrdinal, so both sides must agree on the ordinal order.
			output.writeInt(_itemQuality.ordinal);
	
			output.writeUTF(_name);
	
			output.writeInt(_playerLevel);
			output.writeBoolean(_purchaseable);

			// showCase is optional, so it is written like a list entry. The marker comes first,
			// and the identifier, header and fields follow only when it is present.
			if(writeNullableObject(_showCase, output))
			{
				short showCaseClassId = serializationFactory.getClassIdentifier(_showCase);
				output.writeShort(showCaseClassId);
				if(serializationFactory.isComponent(showCaseClassId))
				{
					((ComponentVO) (object) _showCase).writeComponentHeader(output);
				}

				_showCase.writeExternal(output);
			}
		}

		/// <summary>
		/// Reads the fields in exactly the order writeExternal writes them and replaces the
		/// category list with a new one of the read length.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			int length_categoryRefs = input.readInt();
			_categoryRefs = new flash.Vector<CategoryRefVO>(length_categoryRefs);
	
			for(int i = 0; i < length_categoryRefs; i++)
			{
				CategoryRefVO value = null;
				if(readNullableObject(input))
				{
					short value_identifier = input.readShort();

					if(serializationFactory.isComponent(value_identifier))
					{
						// Component identifiers go through readComponent, which consumes the
						// header that writeComponentHeader wrote; other identifiers are simply
						// instantiated. Either way the object then reads its own fields.
						value = (CategoryRefVO) serializationFactory.readComponent(input, value_identifier);
					}
					else
					{
						value = (CategoryRefVO) serializationFactory.instantiate(value_identifier);
					}
					value.readExternal(input);
				}
				// An entry whose marker reports it absent stays null at its index.
				_categoryRefs[i] = value;
			}
			_cheatOnly = input.readBoolean();
	
			short tmp_costs = input.readShort();
			if(serializationFactory.isComponent(tmp_costs))
			{
				_costs = (CostContainerVO) serializationFactory.readComponent(input, tmp_costs);
			}
			else
			{
				_costs = (CostContainerVO) serializationFactory.instantiate(tmp_costs);
			}
			_costs.readExternal(input);

			_displayIcon = input.readUTF();
	
			_displayName = input.readUTF();
	
			_id = input.readInt();

			// When the marker reports the string absent, the field is not assigned and keeps its
			// previous value; the same holds for _showCase below.
			if(readNullableObject(input))
			{
				_intermediateLevel = input.readUTF();
			}

			short tmp_itemDescriptions = input.readShort();
			if(serializationFactory.isComponent(tmp_itemDescriptions))
			{
				_itemDescriptions = (ItemDescriptionVO) serializationFactory.readComponent(input, tmp_itemDescriptions);
			}
			else
			{
				_itemDescriptions = (ItemDescriptionVO) serializationFactory.instantiate(tmp_itemDescriptions);
			}
			_itemDescriptions.readExternal(input);
			_itemQuality = ItemQuality.byOrdinal(input.readInt());
	
			_name = input.readUTF();
	
			_playerLevel = input.readInt();
			_purchaseable = input.readBoolean();

			if(readNullableObject(input))
			{
				short tmp_showCase = input.readShort();
				if(serializationFactory.isComponent(tmp_showCase))
				{
					_showCase = (ShowCaseVO) serializationFactory.readComponent(input, tmp_showCase);
				}
				else
				{
					_showCase = (ShowCaseVO) serializationFactory.instantiate(tmp_showCase);
				}
				_showCase.readExternal(input);
			}
		}

		/// <summary>
		/// Lists the fields in declaration order under the ShopItemVO label, whatever the runtime
		/// type.
		/// </summary>
		public virtual string toString()
		{
			return "ShopItemVO [categoryRefs=" + _categoryRefs + ", cheatOnly=" + _cheatOnly + ", costs=" + _costs + ", displayIcon=" + _displayIcon + ", displayName=" + _displayName + ", id=" + _id + ", intermediateLevel=" + _intermediateLevel + ", itemDescriptions=" + _itemDescriptions + ", itemQuality=" + _itemQuality + ", name=" + _name + ", playerLevel=" + _playerLevel + ", purchaseable=" + _purchaseable + ", showCase=" + _showCase + "]";
		}

		/// <summary>
		/// Lower-case alias that forwards to Equals.
		/// </summary>
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
			
		/// <summary>
		/// Two objects are equal only when their runtime types match exactly and every field
		/// matches. Lists are compared with ListElementEquals, nested objects and strings with
		/// their own Equals, and value fields directly. A subclass instance therefore never equals
		/// a base instance holding the same data.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (GetType() != obj.GetType())
			{
				return false;
			}
			BaseShopItemVO other = (BaseShopItemVO) obj;
			if (_categoryRefs == null)
			{
				if(other._categoryRefs != null)
				{
					return false;
				}
			}
			else if(!SerializationUtils.ListElementEquals(_categoryRefs, other._categoryRefs))
			{
				return false;
			}

			if (_cheatOnly != other._cheatOnly)
			{
				return false;
			}
			if (_costs == null)
			{
				if(other._costs != null)
				{
					return false;
				}
			}
			else if(!_costs.Equals(other._costs))
			{
				return false;
			}

			if (_displayIcon == null)
			{
				if(other._displayIcon != null)
				{
					return false;
				}
			}
			else if(!_displayIcon.Equals(other._displayIcon))
			{
				return false;
			}

			if (_displayName == null)
			{
				if(other._displayName != null)
				{
					return false;
				}
			}
			else if(!_displayName.Equals(other._displayName))
			{
				return false;
			}

			if (_id != other._id)
			{
				return false;
			}
			if (_intermediateLevel == null)
			{
				if(other._intermediateLevel != null)
				{
					return false;
				}
			}
			else if(!_intermediateLevel.Equals(other._intermediateLevel))
			{
				return false;
			}

			if (_itemDescriptions == null)
			{
				if(other._itemDescriptions != null)
				{
					return false;
				}
			}
			else if(!_itemDescriptions.Equals(other._itemDescriptions))
			{
				return false;
			}

			if (_itemQuality == null)
			{
				if(other._itemQuality != null)
				{
					return false;
				}
			}
			else if(!_itemQuality.Equals(other._itemQuality))
			{
				return false;
			}

			if (_name == null)
			{
				if(other._name != null)
				{
					return false;
				}
			}
			else if(!_name.Equals(other._name))
			{
				return false;
			}

			if (_playerLevel != other._playerLevel)
			{
				return false;
			}
			if (_purchaseable != other._purchaseable)
			{
				return false;
			}
			if (_showCase == null)
			{
				if(other._showCase != null)
				{
					return false;
				}
			}
			else if(!_showCase.Equals(other._showCase))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects), so
		/// equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int result = 17;
				result = 31 * result + (_cheatOnly ? 1231 : 1237);
				result = 31 * result + (_displayIcon == null ? 0 : _displayIcon.GetHashCode());
				result = 31 * result + (_displayName == null ? 0 : _displayName.GetHashCode());
				result = 31 * result + _id;
				result = 31 * result + (_intermediateLevel == null ? 0 : _intermediateLevel.GetHashCode());
				result = 31 * result + (_itemQuality == null ? 0 : _itemQuality.GetHashCode());
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + _playerLevel;
				result = 31 * result + (_purchaseable ? 1231 : 1237);
				return result;
			}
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

		#region duplication methods
		/// <summary>
		/// Always creates a ShopItemVO, whatever this instance's runtime type, and marks it
		/// duplicated. It then runs initializeDuplicate, the copy of this class's fields, and
		/// finally duplicateSubclassValues so subclasses can add their own.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			ShopItemVO duplicate = (ShopItemVO) InstantiationUtil.Instantiate(typeof(ShopItemVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Nested objects and each non-null list entry are copied through their own duplicate, so
		/// changing the copy's costs or categories leaves the original untouched. Strings and the
		/// quality are assigned as the same references. A null nested value leaves the new
		/// instance's field as it was.
		/// </summary>
		protected void duplicateValues(ShopItemVO duplicate)
		{
			if(_categoryRefs != null)
			{
				int length = _categoryRefs.length;
				flash.Vector<CategoryRefVO> __categoryRefs = new flash.Vector<CategoryRefVO>(length);
				for(int i = 0; i < length; i++)
				{
					CategoryRefVO value = _categoryRefs[i];
					if(value != null)
					{
						value = (CategoryRefVO) value.duplicate();
					}
					__categoryRefs[i] = value;
				}
				duplicate._categoryRefs = __categoryRefs;
			}

			duplicate._cheatOnly = _cheatOnly;
			if(_costs != null)
			{
				duplicate._costs = (CostContainerVO) _costs.duplicate();
			}

			duplicate._displayIcon = _displayIcon;
			duplicate._displayName = _displayName;
			duplicate._id = _id;
			duplicate._intermediateLevel = _intermediateLevel;
			if(_itemDescriptions != null)
			{
				duplicate._itemDescriptions = (ItemDescriptionVO) _itemDescriptions.duplicate();
			}

			duplicate._itemQuality = _itemQuality;
			duplicate._name = _name;
			duplicate._playerLevel = _playerLevel;
			duplicate._purchaseable = _purchaseable;
			if(_showCase != null)
			{
				duplicate._showCase = (ShowCaseVO) _showCase.duplicate();
			}

		}

		protected void initializeDuplicate(ShopItemVO duplicate)
		{
		}

		/// <summary>
		/// Empty here. Override it to copy fields a subclass adds; duplicate calls it last.
		/// </summary>
		protected virtual void duplicateSubclassValues(ShopItemVO duplicate)
		{
		}
		#endregion
		#region cloneable methods
		/// <summary>
		/// Reports ShopItemVO, the same concrete type that duplicate creates.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return typeof(ShopItemVO);
		}

		/// <summary>
		/// Reads the flag that duplicate sets. The nested-object setters call this on their
		/// argument to force replacement.
		/// </summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
		#endregion
	}
}
