/*
 * Holds the data for one upgrade (costs, target building id and level, items, modifiers, display
 * strings and flags), sends it over an AMF3 stream, compares it by value and deep-copies it. Every
 * property goes through a fluent setter that stores a value only when it differs and returns the
 * instance as UpgradeVO. writeExternal and readExternal walk the fields in one fixed order. Nested
 * objects travel as a class identifier, an optional component header and a body, resolved through
 * SerializationFactory. duplicate builds a fresh UpgradeVO, flags it, and fills it through
 * duplicateValues and then the subclass hook.
 */
namespace com.alvoria.anno.building
{
	using com.alvoria.anno.cost;
	using com.alvoria.anno.item;
	using com.alvoria.anno.serialization;
	
	/// <summary>
	/// Base for upgrade data objects; every setter and the duplicate return or build an UpgradeVO,
	/// so the cast in each setter fails unless the concrete instance is an UpgradeVO or a subclass
	/// of it.
	/// </summary>
	public abstract class BaseUpgradeVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set only on copies made by duplicate and read back through isDuplicated; setCosts relies
		/// on the same kind of flag on its argument to store a copy even when it equals the current
		/// value.
		/// </summary>
		protected bool duplicated;
		private bool _automerge;
		/// <summary>
		/// Starts as an empty container rather than null, matching setCosts and writeExternal,
		/// which both refuse a null costs.
		/// </summary>
		private CostContainerVO _costs = new CostContainerVO();
		private string _graphicsFilename;
		/// <summary>
		/// Starts at -1 rather than 0; the value is written and read as a plain int with no special
		/// handling here.
		/// </summary>
		private int _instantBuyCost = -1;
		private int _level;
		private string _locastring;
		private int _ruinBuildingId;
		private string _unlockAchievement;
		/// <summary>
		/// Both lists start empty rather than null, so a fresh object passes the null checks in
		/// writeExternal and writes a count of 0 for each.
		/// </summary>
		private flash.Vector<ItemDescriptionVO> _upgradeItems = new flash.Vector<ItemDescriptionVO>();
		private flash.Vector<UpgradeModifierVO> _upgradeModifier = new flash.Vector<UpgradeModifierVO>();
		private int _upgradeToBuildingId;
		private int _upgradeToBuildingLevel;
		private bool _useDirections;

		protected BaseUpgradeVO()
		{
		}

		/// <summary>
		/// Shared factory that maps objects to short class identifiers and builds objects from
		/// them; every nested read and write in this class goes through it.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// Like every setter here, assigns only when the new value differs and returns this
		/// instance cast to UpgradeVO, so calls chain, as in setLevel(2).setInstantBuyCost(5); the
		/// property setter below calls it and drops the result.
		/// </summary>
		public UpgradeVO setAutomerge(bool _automerge)
		{
			bool eq = false;
			if (this._automerge != _automerge)
			{
				this._automerge = _automerge;
			}
			return (UpgradeVO)((object)this);
		}
		
		public bool automerge
		{
			get { return _automerge; }
			set { setAutomerge(value); }
		}

		/// <summary>
		/// Rejects null, so costs is never null after construction, and writeExternal can rely on
		/// that.
		/// </summary>
		public UpgradeVO setCosts(CostContainerVO _costs)
		{
			// Throws before touching any state, so a rejected call leaves the old container in
			// place.
			if (_costs == null)
			{
				throw new System.ArgumentException("costs cannot be null");
			}
			bool eq = false;
			// A duplicated container that is a different object is always stored, even when it
			// equals the current one by value.
			eq = _costs.isDuplicated() && !(object.ReferenceEquals(_costs, this._costs));
			if (this._costs == null)
			{
				if (_costs != null)
				{
					this._costs = _costs;
				}
			}
			else if (eq || !this._costs.Equals(_costs))
			{
				this._costs = _costs;
			}
			return (UpgradeVO)((object)this);
		}
		
		public CostContainerVO costs
		{
			get { return _costs; }
			set { setCosts(value); }
		}

		public UpgradeVO setGraphicsFilename(string _graphicsFilename)
		{
			bool eq = false;
			// A null current value is replaced only by a non-null argument, while a non-null
			// current value compared with a null argument counts as unequal, so passing null
			// clears it: "a" then null leaves null, but null then null stays null.
			if (this._graphicsFilename == null)
			{
				if (_graphicsFilename != null)
				{
					this._graphicsFilename = _graphicsFilename;
				}
			}
			else if (eq || !this._graphicsFilename.Equals(_graphicsFilename))
			{
				this._graphicsFilename = _graphicsFilename;
			}
			return (UpgradeVO)((object)this);
		}
		
		public string graphicsFilename
		{
			get { return _graphicsFilename; }
			set { setGraphicsFilename(value); }
		}

		public UpgradeVO setInstantBuyCost(int _instantBuyCost)
		{
			bool eq = false;
			if (this._instantBuyCost != _instantBuyCost)
			{
				this._instantBuyCost = _instantBuyCost;
			}
			return (UpgradeVO)((object)this);
		}
		
		public int instantBuyCost
		{
			get { return _instantBuyCost; }
			set { setInstantBuyCost(value); }
		}

		/// <summary>
		/// Ints are compared with != and stored as given, with no range check, so negative or zero
		/// levels are accepted.
		/// </summary>
		public UpgradeVO setLevel(int _level)
		{
			bool eq = false;
			if (this._level != _level)
			{
				this._level = _level;
			}
			return (UpgradeVO)((object)this);
		}
		
		public int level
		{
			get { return _level; }
			set { setLevel(value); }
		}

		public UpgradeVO setLocastring(string _locastring)
		{
			bool eq = false;
			if (this._locastring == null)
			{
				if (_locastring != null)
				{
					this._locastring = _locastring;
				}
			}
			else if (eq || !this._locastring.Equals(_locastring))
			{
				this._locastring = _locastring;
			}
			return (UpgradeVO)((object)this);
		}
		
		public string locastring
		{
			get { return _locastring; }
			set { setLocastring(value); }
		}

		public UpgradeVO setRuinBuildingId(int _ruinBuildingId)
		{
			bool eq = false;
			if (this._ruinBuildingId != _ruinBuildingId)
			{
				this._ruinBuildingId = _ruinBuildingId;
			}
			return (UpgradeVO)((object)this);
		}
		
		public int ruinBuildingId
		{
			get { return _ruinBuildingId; }
			set { setRuinBuildingId(value); }
		}

		public UpgradeVO setUnlockAchievement(string _unlockAchievement)
		{
			bool eq = false;
			if (this._unlockAchievement == null)
			{
				if (_unlockAchievement != null)
				{
					this._unlockAchievement = _unlockAchievement;
				}
			}
			else if (eq || !this._unlockAchievement.Equals(_unlockAchievement))
			{
				this._unlockAchievement = _unlockAchievement;
			}
			return (UpgradeVO)((object)this);
		}
		
		public string unlockAchievement
		{
			get { return _unlockAchievement; }
			set { setUnlockAchievement(value); }
		}

		/// <summary>
		/// Rejects null; the list is stored by reference, not copied, so later changes by the
		/// caller show through.
		/// </summary>
		public UpgradeVO setUpgradeItems(flash.Vector<ItemDescriptionVO> _upgradeItems)
		{
			if (_upgradeItems == null)
			{
				throw new System.ArgumentException("upgradeItems cannot be null");
			}
			bool eq = false;
			// When the new list matches the current one element by element, the current instance
			// is kept and the argument is not stored, so only a list that differed becomes shared
			// with the caller.
			if (this._upgradeItems == null)
			{
				if (_upgradeItems != null)
				{
					this._upgradeItems = _upgradeItems;
				}
			}
			else if (eq || !SerializationUtils.ListElementEquals<ItemDescriptionVO>(this._upgradeItems, _upgradeItems))
			{
				this._upgradeItems = _upgradeItems;
			}
			return (UpgradeVO)((object)this);
		}
		
		public flash.Vector<ItemDescriptionVO> upgradeItems
		{
			get { return _upgradeItems; }
			set { setUpgradeItems(value); }
		}

		/// <summary>
		/// Rejects null; the list is stored by reference, not copied, as with upgradeItems.
		/// </summary>
		public UpgradeVO setUpgradeModifier(flash.Vector<UpgradeModifierVO> _upgradeModifier)
		{
			if (_upgradeModifier == null)
			{
				throw new System.ArgumentException("upgradeModifier cannot be null");
			}
			bool eq = false;
            // Same rule as upgradeItems: an element-wise equal list leaves the stored instance in
            // place.
            if (this._upgradeModifier == null)
            {
                if (_upgradeModifier != null)
                {
                    this._upgradeModifier = _upgradeModifier;
                }
            }
            else if (eq || !SerializationUtils.ListElementEquals<UpgradeModifierVO>(this._upgradeModifier, _upgradeModifier))
            {
                this._upgradeModifier = _upgradeModifier;
            }
			return (UpgradeVO)((object)this);
		}
		
		public flash.Vector<UpgradeModifierVO> upgradeModifier
		{
			get { return _upgradeModifier; }
			set { setUpgradeModifier(value); }
		}

		public UpgradeVO setUpgradeToBuildingId(int _upgradeToBuildingId)
		{
			bool eq = false;
			if (this._upgradeToBuildingId != _upgradeToBuildingId)
			{
				this._upgradeToBuildingId = _upgradeToBuildingId;
			}
			return (UpgradeVO)((object)this);
		}
		
		public int upgradeToBuildingId
		{
			get { return _upgradeToBuildingId; }
			set { setUpgradeToBuildingId(value); }
		}

		public UpgradeVO setUpgradeToBuildingLevel(int _upgradeToBuildingLevel)
		{
			bool eq = false;
			if (this._upgradeToBuildingLevel != _upgradeToBuildingLevel)
			{
				this._upgradeToBuildingLevel = _upgradeToBuildingLevel;
			}
			return (UpgradeVO)((object)this);
		}
		
		public int upgradeToBuildingLevel
		{
			get { return _upgradeToBuildingLevel; }
			set { setUpgradeToBuildingLevel(value); }
		}

		public UpgradeVO setUseDirections(bool _useDirections)
		{
			bool eq = false;
			if (this._useDirections != _useDirections)
			{
				this._useDirections = _useDirections;
			}
			return (UpgradeVO)((object)this);
		}
		
		public bool useDirections
		{
			get { return _useDirections; }
			set { setUseDirections(value); }
		}

		/// <summary>
		/// Field order here must match readExternal exactly; the stream carries no field names, so
		/// reordering either side corrupts every later field.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
			// All three null checks run before the first byte is written, so a failure leaves
			// nothing from this object on the stream.
			if (_costs == null)
			{
				throw new System.ArgumentException("costs cannot be null");
			}
			if (_upgradeItems == null)
			{
				throw new System.ArgumentException("upgradeItems cannot be null");
			}
			if (_upgradeModifier == null)
			{
				throw new System.ArgumentException("upgradeModifier cannot be null");
			}
			output.writeBoolean(_automerge);
			short _type;
			// Each nested object is preceded by a short class identifier so the reader can pick
			// the concrete type to instantiate.
			_type = serializationFactory.getClassIdentifier(_costs);
			// Costs carry no null marker, unlike the strings and list elements, so the reader
			// always expects a type identifier at this point; this is why costs must never be
			// null.
			output.writeShort(_type);
			// A component type also gets its header before the body, which readComponent consumes
			// on the reading side.
			if (serializationFactory.isComponent(_type))
			{
				((com.alvoria.anno.component.ComponentVO)((object)_costs)).writeComponentHeader(output);
			}
			_costs.writeExternal(output);
			// The UTF body is written only when the helper returns true, and readExternal reads it
			// only when readNullableObject returns true, so both sides must agree on this marker.
			if (writeNullableObject(_graphicsFilename, output))
			{
				output.writeUTF(_graphicsFilename);
			}
			output.writeInt(_instantBuyCost);
			output.writeInt(_level);
			if (writeNullableObject(_locastring, output))
			{
				output.writeUTF(_locastring);
			}
			output.writeInt(_ruinBuildingId);
			if (writeNullableObject(_unlockAchievement, output))
			{
				output.writeUTF(_unlockAchievement);
			}
			// The count includes null entries; each element then gets its own null marker, so a
			// list of 3 with one null writes 3 and two full objects.
			output.writeInt((_upgradeItems == null) ? 0 : _upgradeItems.length);
			if (_upgradeItems != null)
			{
				// A non-null element therefore occupies marker, type short, optional header and
				// body in that order, while a null element is its marker alone.
				foreach (ItemDescriptionVO _upgradeItem in _upgradeItems)
				{
					if (writeNullableObject(_upgradeItem, output))
					{
						short itemType;
						itemType = serializationFactory.getClassIdentifier(_upgradeItem);
						output.writeShort(itemType);
						if (serializationFactory.isComponent(itemType))
						{
							((com.alvoria.anno.component.ComponentVO)((object)_upgradeItem)).writeComponentHeader(output);
						}
						_upgradeItem.writeExternal(output);
					}
				}
			}
			output.writeInt((_upgradeModifier == null) ? 0 : _upgradeModifier.length);
			if (_upgradeModifier != null)
			{
				// Modifiers use the same per-element layout as items.
				foreach (UpgradeModifierVO modifier in _upgradeModifier)
				{
					if (writeNullableObject(modifier, output))
					{
						short modifierType;
						modifierType = serializationFactory.getClassIdentifier(modifier);
						output.writeShort(modifierType);
						if (serializationFactory.isComponent(modifierType))
						{
							((com.alvoria.anno.component.ComponentVO)((object)modifier)).writeComponentHeader(output);
						}
						modifier.writeExternal(output);
					}
				}
			}
			// The three trailing fields come after both lists, so the reader reaches them only
			// after consuming every element; a list written with a wrong layout misaligns them.
			output.writeInt(_upgradeToBuildingId);
			output.writeInt(_upgradeToBuildingLevel);
			output.writeBoolean(_useDirections);
		}

		/// <summary>
		/// Reads in the same order writeExternal writes; a component type is built by
		/// readComponent, which consumes its header before readExternal reads the body.
		/// </summary>
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			// Booleans and ints are read back raw with no range check, so whatever the stream
			// holds becomes the field value.
			_automerge = input.readBoolean();
			short _type;
			_type = input.readShort();
			if (serializationFactory.isComponent(_type))
			{
				// The cast throws InvalidCastException if the identifier yields some other type,
				// which aborts the read partway with earlier fields already overwritten.
				_costs = (CostContainerVO)((object)serializationFactory.readComponent(input, _type));
			}
			else
			{
				_costs = (CostContainerVO)((object)serializationFactory.instantiate(_type));
			}
			((FluorineFx.AMF3.IExternalizable)((object)_costs)).readExternal(input);
			// Strings whose null marker says absent are left untouched, so they keep any value set
			// before the read.
			if (readNullableObject(input))
			{
				_graphicsFilename = input.readUTF();
			}
			_instantBuyCost = input.readInt();
			_level = input.readInt();
			if (readNullableObject(input))
			{
				_locastring = input.readUTF();
			}
			_ruinBuildingId = input.readInt();
			if (readNullableObject(input))
			{
				_unlockAchievement = input.readUTF();
			}
			
            int __upgradeItems_size = input.readInt();
            // A negative count is rejected before anything is allocated; null entries read as null
            // and keep their position.
            if (__upgradeItems_size < 0)
            {
                throw new System.ArgumentException("upgradeItems size cannot be negative");
            }
            System.Collections.Generic.List<ItemDescriptionVO> __upgradeItems_list = new System.Collections.Generic.List<ItemDescriptionVO>();
            // Each pass adds one entry, null or not, so the list ends with exactly the count read;
            // an element's type identifier is read only after its marker says present.
            for (int __upgradeItems_index = 0; __upgradeItems_index < __upgradeItems_size; __upgradeItems_index++)
			{
				ItemDescriptionVO item = null;
				if (readNullableObject(input))
				{
					short itemType;
					itemType = input.readShort();
					if (serializationFactory.isComponent(itemType))
					{
						item = (ItemDescriptionVO)((object)serializationFactory.readComponent(input, itemType));
					}
					else
					{
						item = (ItemDescriptionVO)((object)serializationFactory.instantiate(itemType));
					}
					((FluorineFx.AMF3.IExternalizable)((object)item)).readExternal(input);
				}
				__upgradeItems_list.Add(item);
			}
			// Items are first gathered in a List and then copied into a Vector of exact size.
			_upgradeItems = new flash.Vector<ItemDescriptionVO>(__upgradeItems_list.Count);
			for (int __upgradeItems_index = 0; __upgradeItems_index < __upgradeItems_list.Count; __upgradeItems_index++)
			{
				_upgradeItems[__upgradeItems_index] = __upgradeItems_list[__upgradeItems_index];
			}
			
            // Modifiers follow the same count, negative check, per-element marker and type rules
            // as items.
            int __upgradeModifier_size = input.readInt();
            if (__upgradeModifier_size < 0)
            {
                throw new System.ArgumentException("upgradeModifier size cannot be negative");
            }
            System.Collections.Generic.List<UpgradeModifierVO> __upgradeModifier_list = new System.Collections.Generic.List<UpgradeModifierVO>();
            for (int __upgradeModifier_index = 0; __upgradeModifier_index < __upgradeModifier_size; __upgradeModifier_index++)
			{
				UpgradeModifierVO modifier = null;
				if (readNullableObject(input))
				{
					short modifierType;
					modifierType = input.readShort();
					if (serializationFactory.isComponent(modifierType))
					{
						modifier = (UpgradeModifierVO)((object)serializationFactory.readComponent(input, modifierType));
					}
					else
					{
						modifier = (UpgradeModifierVO)((object)serializationFactory.instantiate(modifierType));
					}
					((FluorineFx.AMF3.IExternalizable)((object)modifier)).readExternal(input);
				}
				__upgradeModifier_list.Add(modifier);
			}
			_upgradeModifier = new flash.Vector<UpgradeModifierVO>(__upgradeModifier_list.Count);
			for (int __upgradeModifier_index = 0; __upgradeModifier_index < __upgradeModifier_list.Count; __upgradeModifier_index++)
			{
				_upgradeModifier[__upgradeModifier_index] = __upgradeModifier_list[__upgradeModifier_index];
			}
			// Unlike the strings, both lists were replaced with new vectors above, so any earlier
			// contents are dropped; the last three fields follow in write order.
			_upgradeToBuildingId = input.readInt();
			_upgradeToBuildingLevel = input.readInt();
			_useDirections = input.readBoolean();
		}

		public virtual string toString()
		{
			// The label reads UpgradeVO for subclasses too; costs and the lists appear as whatever
			// their own string conversion gives.
			return "UpgradeVO [automerge=" + _automerge + ", costs=" + _costs + ", graphicsFilename=" + _graphicsFilename + ", instantBuyCost=" + _instantBuyCost + ", level=" + _level + ", locastring=" + _locastring + ", ruinBuildingId=" + _ruinBuildingId + ", unlockAchievement=" + _unlockAchievement + ", upgradeItems=" + _upgradeItems + ", upgradeModifier=" + _upgradeModifier + ", upgradeToBuildingId=" + _upgradeToBuildingId + ", upgradeToBuildingLevel=" + _upgradeToBuildingLevel + ", useDirections=" + _useDirections + "]";
		}

		/// <summary>
		/// Lower-case alias that only delegates to Equals.
		/// </summary>
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Compares every field by value; GetHashCode below follows it, so equal objects hash
		/// alike.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Reference comparison first, since the class defines no == operator; the same
			// instance is equal without any field being read.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// GetType returns the runtime type, so an UpgradeVO never equals an instance of a
			// subclass, even with identical fields.
			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			BaseUpgradeVO other = (BaseUpgradeVO)obj;
			if (_automerge != other._automerge)
			{
				return false;
			}
			// Costs go through CostContainerVO.Equals and both lists through ListElementEquals,
			// element by element, so separately built but matching lists still compare equal.
			if (_costs == null)
			{
				if (other._costs != null)
				{
					return false;
				}
			}
			else if (!_costs.Equals(other._costs))
			{
				return false;
			}
			if (_graphicsFilename == null)
			{
				if (other._graphicsFilename != null)
				{
					return false;
				}
			}
			else if (!_graphicsFilename.Equals(other._graphicsFilename))
			{
				return false;
			}
			if (_instantBuyCost != other._instantBuyCost)
			{
				return false;
			}
			if (_level != other._level)
			{
				return false;
			}
			if (_locastring == null)
			{
				if (other._locastring != null)
				{
					return false;
				}
			}
			else if (!_locastring.Equals(other._locastring))
			{
				return false;
			}
			if (_ruinBuildingId != other._ruinBuildingId)
			{
				return false;
			}
			if (_unlockAchievement == null)
			{
				if (other._unlockAchievement != null)
				{
					return false;
				}
			}
			else if (!_unlockAchievement.Equals(other._unlockAchievement))
			{
				return false;
			}
			if (_upgradeItems == null)
			{
				if (other._upgradeItems != null)
				{
					return false;
				}
			}
            else if (!SerializationUtils.ListElementEquals<ItemDescriptionVO>(_upgradeItems, other._upgradeItems))
			{
				return false;
			}
			if (_upgradeModifier == null)
			{
				if (other._upgradeModifier != null)
				{
					return false;
				}
			}
            else if (!SerializationUtils.ListElementEquals<UpgradeModifierVO>(_upgradeModifier, other._upgradeModifier))
			{
				return false;
			}
			if (_upgradeToBuildingId != other._upgradeToBuildingId)
			{
				return false;
			}
			if (_upgradeToBuildingLevel != other._upgradeToBuildingLevel)
			{
				return false;
			}
			if (_useDirections != other._useDirections)
			{
				return false;
			}
			return true;
		}
		
		public override int GetHashCode()
		{
			unchecked
			{
				// Only the booleans, strings and ints are mixed in; costs and both lists are left
				// out, which stays consistent with Equals but makes objects that differ only there
				// collide. unchecked lets 31 * result wrap on overflow. For a new object with
				// automerge false, 31 * 17 + 1237 gives 1764, and a null graphicsFilename then
				// gives 31 * 1764 = 54684.
				int result = 17;
				result = 31 * result + (_automerge ? 1231 : 1237);
				result = 31 * result + (_graphicsFilename == null ? 0 : _graphicsFilename.GetHashCode());
				result = 31 * result + _instantBuyCost;
				result = 31 * result + _level;
				result = 31 * result + (_locastring == null ? 0 : _locastring.GetHashCode());
				result = 31 * result + _ruinBuildingId;
				result = 31 * result + (_unlockAchievement == null ? 0 : _unlockAchievement.GetHashCode());
				result = 31 * result + _upgradeToBuildingId;
				result = 31 * result + _upgradeToBuildingLevel;
				result = 31 * result + (_useDirections ? 1231 : 1237);
				return result;
			}
		}

		/// <summary>
		/// Protected pass-throughs to SerializationUtils, callable from subclasses; the writer's
		/// boolean result decides whether a payload follows.
		/// </summary>
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}

		/// <summary>
		/// Deep copy: costs, items and modifiers are duplicated, while strings and ints are shared
		/// or copied. The copy is flagged duplicated so setters on other objects always store it.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			// The copy is always an UpgradeVO made through InstantiationUtil, whatever this
			// object's runtime type; the order is flag, the empty initializeDuplicate, base
			// fields, then the subclass hook.
			UpgradeVO copy = (UpgradeVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(UpgradeVO));
			copy.duplicated = true;
            initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

		/// <param name="duplicate">
		/// the copy to set the values of </param>
		protected void duplicateValues(UpgradeVO duplicate)
		{
			duplicate._automerge = this._automerge;
			if (this._costs != null)
			{
				duplicate._costs = (CostContainerVO)this._costs.duplicate();
			}
			duplicate._graphicsFilename = this._graphicsFilename;
			duplicate._instantBuyCost = this._instantBuyCost;
			duplicate._level = this._level;
			duplicate._locastring = this._locastring;
			duplicate._ruinBuildingId = this._ruinBuildingId;
			duplicate._unlockAchievement = this._unlockAchievement;
			if (this._upgradeItems != null)
			{
                // Null elements stay null at the same index, so the copy keeps the list length and
                // order.
                int size = this._upgradeItems.length;
                flash.Vector<ItemDescriptionVO> temp = new flash.Vector<ItemDescriptionVO>(size);
				for (int i = 0; i < size; i++)
				{
                    ItemDescriptionVO dupValue = this._upgradeItems[i];
					if (dupValue != null)
					{
						dupValue = (ItemDescriptionVO)dupValue.duplicate();
					}
                    temp[i] = dupValue;
				}
				duplicate._upgradeItems = temp;
			}
			if (this._upgradeModifier != null)
			{
                int size = this._upgradeModifier.length;
                flash.Vector<UpgradeModifierVO> temp = new flash.Vector<UpgradeModifierVO>(size);
				for (int i = 0; i < size; i++)
				{
                    UpgradeModifierVO dupValue = this._upgradeModifier[i];
					if (dupValue != null)
					{
						dupValue = (UpgradeModifierVO)dupValue.duplicate();
					}
                    temp[i] = dupValue;
				}
				duplicate._upgradeModifier = temp;
			}
			duplicate._upgradeToBuildingId = this._upgradeToBuildingId;
			duplicate._upgradeToBuildingLevel = this._upgradeToBuildingLevel;
			duplicate._useDirections = this._useDirections;
		}

        /// <summary>
        /// Empty and not virtual, so this step adds nothing; duplicateSubclassValues below is the
        /// virtual hook that overrides can fill.
        /// </summary>
        protected void initializeDuplicate(UpgradeVO duplicate)
		{
		}

		/// <summary>
		/// Called last by duplicate, after all base fields are in place, so an override can read
		/// them from the copy.
		/// </summary>
		protected virtual void duplicateSubclassValues(UpgradeVO duplicate)
		{
		}

		/// <summary>
		/// Returns UpgradeVO for this base and for any subclass that does not override it.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return typeof(UpgradeVO);
		}

		/// <summary>
		/// True only on objects made by duplicate, since nothing else here sets the flag.
		/// </summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
