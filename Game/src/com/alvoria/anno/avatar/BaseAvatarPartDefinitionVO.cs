/*
 * Holds one avatar part's definition record and streams it to and from AMF3. writeExternal writes
 * thirteen fields in a fixed order, and readExternal reads them back in exactly that order, so the
 * two methods must be edited together. Each field has a fluent setter that returns the object cast
 * to AvatarPartDefinitionVO, and the matching property setter reuses it. Equals and GetHashCode
 * both cover all thirteen fields. duplicate builds a fresh AvatarPartDefinitionVO, flags it,
 * copies every field, then calls an overridable hook for subclass state.
 */
namespace com.alvoria.anno.avatar
{
	using serialization;
	using System;

	/// <summary>
	/// Every fluent setter and duplicate cast to AvatarPartDefinitionVO, so a concrete object of
	/// any other subclass makes those casts throw InvalidCastException.
	/// </summary>
	public abstract class BaseAvatarPartDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
	
		/// <summary>
		/// The seven string and gender fields start null, and all of them must be set before
		/// writeExternal, which throws on any that is still null.
		/// </summary>
		private string _displayName = null;
	
		private int _excludeCategoryId = 0;
	
		private string _excludeCategoryName = null;
	
		private AvatarGender _gender = null;
	
		private string _graphics = null;
	
		private int _horizontalMoveValue = 0;
	
		private int _id = 0;
	
		private string _name = null;
	
		private bool _remove = false;
	
		private int _shopItemId = 0;
	
		private string _toolTip = null;
	
		private int _verticalMoveValue = 0;
	
		private string _visibility = null;
	
	
		/// <summary>
		/// duplicate sets this to true on the copy it returns.
		/// </summary>
		protected bool duplicated;

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}
	
		/// <summary>
		/// Null is rejected with ArgumentException, so once displayName is set it cannot be cleared
		/// through this setter or the property; only readExternal assigns the field directly.
		/// Either branch leaves the field equal to the argument. The Equals check only skips
		/// storing a value that is already equal. The other string and gender setters follow the
		/// same pattern.
		/// </summary>
		public AvatarPartDefinitionVO setDisplayName(string _displayName)
		{
			if (_displayName == null)
			{
				throw new System.ArgumentException("displayName cannot be null");
			}
			bool hasChanges = false;
			if(this._displayName == null) {
				if(_displayName != null) {
					this._displayName = _displayName;
				}
			} else {
				if(hasChanges || !this._displayName.Equals(_displayName)) {
					this._displayName = _displayName;
				}
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public string displayName
		{
			get { return _displayName; }
			set { this.setDisplayName(value); }
		}
		
		/// <summary>
		/// The int and bool setters do no validation, so zero, negative and any other int are
		/// stored as given.
		/// </summary>
		public AvatarPartDefinitionVO setExcludeCategoryId(int _excludeCategoryId)
		{
			bool hasChanges = false;
			if(this._excludeCategoryId != _excludeCategoryId) {
				this._excludeCategoryId = _excludeCategoryId;
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public int excludeCategoryId
		{
			get { return _excludeCategoryId; }
			set { this.setExcludeCategoryId(value); }
		}
		
		public AvatarPartDefinitionVO setExcludeCategoryName(string _excludeCategoryName)
		{
			if (_excludeCategoryName == null)
			{
				throw new System.ArgumentException("excludeCategoryName cannot be null");
			}
			bool hasChanges = false;
			if(this._excludeCategoryName == null) {
				if(_excludeCategoryName != null) {
					this._excludeCategoryName = _excludeCategoryName;
				}
			} else {
				if(hasChanges || !this._excludeCategoryName.Equals(_excludeCategoryName)) {
					this._excludeCategoryName = _excludeCategoryName;
				}
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public string excludeCategoryName
		{
			get { return _excludeCategoryName; }
			set { this.setExcludeCategoryName(value); }
		}
		
		/// <summary>
		/// Gender equality goes through AvatarGender.Equals, so an equal but distinct instance
		/// leaves the stored reference in place.
		/// </summary>
		public AvatarPartDefinitionVO setGender(AvatarGender _gender)
		{
			if (_gender == null)
			{
				throw new System.ArgumentException("gender cannot be null");
			}
			bool hasChanges = false;
			if(this._gender == null) {
				if(_gender != null) {
					this._gender = _gender;
				}
			} else {
				if(hasChanges || !this._gender.Equals(_gender)) {
					this._gender = _gender;
				}
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public AvatarGender gender
		{
			get { return _gender; }
			set { this.setGender(value); }
		}
		
		public AvatarPartDefinitionVO setGraphics(string _graphics)
		{
			if (_graphics == null)
			{
				throw new System.ArgumentException("graphics cannot be null");
			}
			bool hasChanges = false;
			if(this._graphics == null) {
				if(_graphics != null) {
					this._graphics = _graphics;
				}
			} else {
				if(hasChanges || !this._graphics.Equals(_graphics)) {
					this._graphics = _graphics;
				}
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public string graphics
		{
			get { return _graphics; }
			set { this.setGraphics(value); }
		}
		
		public AvatarPartDefinitionVO setHorizontalMoveValue(int _horizontalMoveValue)
		{
			bool hasChanges = false;
			if(this._horizontalMoveValue != _horizontalMoveValue) {
				this._horizontalMoveValue = _horizontalMoveValue;
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public int horizontalMoveValue
		{
			get { return _horizontalMoveValue; }
			set { this.setHorizontalMoveValue(value); }
		}
		
		public AvatarPartDefinitionVO setId(int _id)
		{
			bool hasChanges = false;
			if(this._id != _id) {
				this._id = _id;
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public int id
		{
			get { return _id; }
			set { this.setId(value); }
		}
		
		public AvatarPartDefinitionVO setName(string _name)
		{
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}
			bool hasChanges = false;
			if(this._name == null) {
				if(_name != null) {
					this._name = _name;
				}
			} else {
				if(hasChanges || !this._name.Equals(_name)) {
					this._name = _name;
				}
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public string name
		{
			get { return _name; }
			set { this.setName(value); }
		}
		
		public AvatarPartDefinitionVO setRemove(bool _remove)
		{
			bool hasChanges = false;
			if(this._remove != _remove) {
				this._remove = _remove;
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public bool remove
		{
			get { return _remove; }
			set { this.setRemove(value); }
		}
		
		public AvatarPartDefinitionVO setShopItemId(int _shopItemId)
		{
			bool hasChanges = false;
			if(this._shopItemId != _shopItemId) {
				this._shopItemId = _shopItemId;
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public int shopItemId
		{
			get { return _shopItemId; }
			set { this.setShopItemId(value); }
		}
		
		public AvatarPartDefinitionVO setToolTip(string _toolTip)
		{
			if (_toolTip == null)
			{
				throw new System.ArgumentException("toolTip cannot be null");
			}
			bool hasChanges = false;
			if(this._toolTip == null) {
				if(_toolTip != null) {
					this._toolTip = _toolTip;
				}
			} else {
				if(hasChanges || !this._toolTip.Equals(_toolTip)) {
					this._toolTip = _toolTip;
				}
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public string toolTip
		{
			get { return _toolTip; }
			set { this.setToolTip(value); }
		}
		
		public AvatarPartDefinitionVO setVerticalMoveValue(int _verticalMoveValue)
		{
			bool hasChanges = false;
			if(this._verticalMoveValue != _verticalMoveValue) {
				this._verticalMoveValue = _verticalMoveValue;
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public int verticalMoveValue
		{
			get { return _verticalMoveValue; }
			set { this.setVerticalMoveValue(value); }
		}
		
		public AvatarPartDefinitionVO setVisibility(string _visibility)
		{
			if (_visibility == null)
			{
				throw new System.ArgumentException("visibility cannot be null");
			}
			bool hasChanges = false;
			if(this._visibility == null) {
				if(_visibility != null) {
					this._visibility = _visibility;
				}
			} else {
				if(hasChanges || !this._visibility.Equals(_visibility)) {
					this._visibility = _visibility;
				}
			}
			return (AvatarPartDefinitionVO) this;
		}
	
		public string visibility
		{
			get { return _visibility; }
			set { this.setVisibility(value); }
		}
		

		/// <summary>
		/// All seven null checks run before anything is written, so a failure throws with the
		/// output still untouched.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{//AvatarPartDefinitionVO
			if (_displayName == null)
			{
				throw new System.ArgumentException("displayName cannot be null");
			}
			if (_excludeCategoryName == null)
			{
				throw new System.ArgumentException("excludeCategoryName cannot be null");
			}
			if (_gender == null)
			{
				throw new System.ArgumentException("gender cannot be null");
			}
			if (_graphics == null)
			{
				throw new System.ArgumentException("graphics cannot be null");
			}
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}
			if (_toolTip == null)
			{
				throw new System.ArgumentException("toolTip cannot be null");
			}
			if (_visibility == null)
			{
				throw new System.ArgumentException("visibility cannot be null");
			}
			output.writeUTF(_displayName);
			output.writeInt(_excludeCategoryId);
			output.writeUTF(_excludeCategoryName);
			// Gender goes on the wire as its ordinal int, and readExternal maps it back with
			// AvatarGender.byOrdinal.
			output.writeInt(_gender.ordinal);
			output.writeUTF(_graphics);
			output.writeInt(_horizontalMoveValue);
			output.writeInt(_id);
			output.writeUTF(_name);
			output.writeBoolean(_remove);
			output.writeInt(_shopItemId);
			output.writeUTF(_toolTip);
			output.writeInt(_verticalMoveValue);
			output.writeUTF(_visibility);
		}

		/// <summary>
		/// Fields are assigned directly, bypassing the setters' null checks. Each read must match
		/// writeExternal's order; for example, the int read right after displayName is
		/// excludeCategoryId.
		/// </summary>
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			_displayName = input.readUTF();
			_excludeCategoryId = input.readInt();
			_excludeCategoryName = input.readUTF();
			_gender = AvatarGender.byOrdinal(input.readInt());
			_graphics = input.readUTF();
			_horizontalMoveValue = input.readInt();
			_id = input.readInt();
			_name = input.readUTF();
			_remove = input.readBoolean();
			_shopItemId = input.readInt();
			_toolTip = input.readUTF();
			_verticalMoveValue = input.readInt();
			_visibility = input.readUTF();
		}

		/// <summary>
		/// String concatenation renders null fields as empty text, so an unset name shows as
		/// "name=," rather than failing.
		/// </summary>
		public virtual string toString()
		{
			return "AvatarPartDefinitionVO [displayName=" + _displayName + ", excludeCategoryId=" + _excludeCategoryId + ", excludeCategoryName=" + _excludeCategoryName + ", gender=" + _gender + ", graphics=" + _graphics + ", horizontalMoveValue=" + _horizontalMoveValue + ", id=" + _id + ", name=" + _name + ", remove=" + _remove + ", shopItemId=" + _shopItemId + ", toolTip=" + _toolTip + ", verticalMoveValue=" + _verticalMoveValue + ", visibility=" + _visibility + "]";
		}

		/// <summary>
		/// Delegates to the virtual Equals, so a subclass override of Equals is what this lowercase
		/// form runs.
		/// </summary>
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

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
			// Exact runtime type match: objects of two different concrete classes are never equal,
			// even when all thirteen fields match.
			if (GetType() != obj.GetType()) 
			{
				return false;
			}
			// Reference fields are compared null-aware, so two nulls count as equal and null never
			// equals a value.
			BaseAvatarPartDefinitionVO other = (BaseAvatarPartDefinitionVO) obj;
			if (_displayName == null) 
			{
				if (other._displayName != null) 
				{
					return false;
				}
			} 
			else if (!_displayName.Equals(other._displayName)) 
			{
				return false;
			}
			if (_excludeCategoryId != other._excludeCategoryId) 
			{
				return false;
			}
			if (_excludeCategoryName == null) 
			{
				if (other._excludeCategoryName != null) 
				{
					return false;
				}
			} 
			else if (!_excludeCategoryName.Equals(other._excludeCategoryName)) 
			{
				return false;
			}
			if (_gender == null) 
			{
				if (other._gender != null) 
				{
					return false;
				}
			} 
			else if (!_gender.Equals(other._gender)) 
			{
				return false;
			}
			if (_graphics == null) 
			{
				if (other._graphics != null) 
				{
					return false;
				}
			} 
			else if (!_graphics.Equals(other._graphics)) 
			{
				return false;
			}
			if (_horizontalMoveValue != other._horizontalMoveValue) 
			{
				return false;
			}
			if (_id != other._id) 
			{
				return false;
			}
			if (_name == null) 
			{
				if (other._name != null) 
				{
					return false;
				}
			} 
			else if (!_name.Equals(other._name)) 
			{
				return false;
			}
			if (_remove != other._remove) 
			{
				return false;
			}
			if (_shopItemId != other._shopItemId) 
			{
				return false;
			}
			if (_toolTip == null) 
			{
				if (other._toolTip != null) 
				{
					return false;
				}
			} 
			else if (!_toolTip.Equals(other._toolTip)) 
			{
				return false;
			}
			if (_verticalMoveValue != other._verticalMoveValue) 
			{
				return false;
			}
			if (_visibility == null) 
			{
				if (other._visibility != null) 
				{
					return false;
				}
			} 
			else if (!_visibility.Equals(other._visibility)) 
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Hash is built from the same fields Equals compares, so objects that are Equals give the
		/// same hash.
		/// </summary>
		public override int GetHashCode() 
		{
			unchecked
			{
				// Each field is folded in as result = 31 * result + fieldHash, with wraparound
				// allowed by unchecked. For example, a null displayName gives 31 * 17 + 0 = 527,
				// and then excludeCategoryId 2 gives 31 * 527 + 2 = 16339.
				int result = 17;
				result = 31 * result + (_displayName == null ? 0 : _displayName.GetHashCode());
				result = 31 * result + _excludeCategoryId;
				result = 31 * result + (_excludeCategoryName == null ? 0 : _excludeCategoryName.GetHashCode());
				result = 31 * result + (_gender == null ? 0 : _gender.GetHashCode());
				result = 31 * result + (_graphics == null ? 0 : _graphics.GetHashCode());
				result = 31 * result + _horizontalMoveValue;
				result = 31 * result + _id;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				// The bool contributes 1 for true and 0 for false.
				result = 31 * result + (_remove ? 1 : 0);
				result = 31 * result + _shopItemId;
				result = 31 * result + (_toolTip == null ? 0 : _toolTip.GetHashCode());
				result = 31 * result + _verticalMoveValue;
				result = 31 * result + (_visibility == null ? 0 : _visibility.GetHashCode());
				return result;
			}
		}

		//Serialization utility
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			// Passes straight to SerializationUtils; callers write a value's body only when this
			// returns true, and readers must check the same flag with readNullableObject.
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
		//End

		//Duplicate	
		public virtual VODynamicType duplicate()
		{
			// Always instantiates AvatarPartDefinitionVO, whatever the runtime type of this. The
			// steps run as flag, init hook, field copy, then subclass hook, so a subclass hook
			// sees the copied base values and may overwrite them.
			AvatarPartDefinitionVO result = (AvatarPartDefinitionVO) InstantiationUtil.Instantiate(typeof(AvatarPartDefinitionVO));
			result.duplicated = true;
			initializeDuplicate(result);
			duplicateValues(result);
			duplicateSubclassValues(result);	
			return result;
		}

		protected void duplicateValues(AvatarPartDefinitionVO duplicate)
		{
			// References are copied as they are: strings are immutable, and the gender instance is
			// shared between original and copy.
			duplicate._displayName = _displayName;
			duplicate._excludeCategoryId = _excludeCategoryId;
			duplicate._excludeCategoryName = _excludeCategoryName;
			duplicate._gender = _gender;
			duplicate._graphics = _graphics;
			duplicate._horizontalMoveValue = _horizontalMoveValue;
			duplicate._id = _id;
			duplicate._name = _name;
			duplicate._remove = _remove;
			duplicate._shopItemId = _shopItemId;
			duplicate._toolTip = _toolTip;
			duplicate._verticalMoveValue = _verticalMoveValue;
			duplicate._visibility = _visibility;
		}
		
		/// <summary>
		/// Empty hook that runs before the field copy.
		/// </summary>
		protected void initializeDuplicate(AvatarPartDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Override point for subclasses to copy their own fields onto the duplicate after the base
		/// fields are in place.
		/// </summary>
		protected virtual void duplicateSubclassValues(AvatarPartDefinitionVO duplicate)
		{	
		}
		//End
		
		//MetaData
		public virtual Type serializationType()
		{
			// Reports AvatarPartDefinitionVO as the serialization type, independent of the
			// object's runtime class.
			return typeof(AvatarPartDefinitionVO);
		}
		
		public virtual bool isDuplicated() 
		{
			return duplicated;
		}
		//End
		
	}
}
