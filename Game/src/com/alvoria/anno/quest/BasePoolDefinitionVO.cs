/*
 * Holds a quest pool definition as a value object that is written to and read from an AMF3 data
 * stream in one fixed field order. Public properties return the backing fields directly, but
 * assignments go through protected setters that reject null for required fields and return the
 * instance cast to PoolDefinitionVO. writeExternal checks the required fields again before writing
 * anything, and readExternal must consume the stream in exactly the order writeExternal produced
 * it. Equals and GetHashCode cover the same fourteen fields. duplicate builds a new
 * PoolDefinitionVO, duplicating the island group and location and assigning the remaining field
 * values directly.
 */
namespace com.alvoria.anno.quest
{
	using System;

	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;

	/// <summary>
	/// Every setter and duplicate cast to PoolDefinitionVO, so a concrete subclass that is not a
	/// PoolDefinitionVO would fail those casts at runtime.
	/// </summary>
	public abstract class BasePoolDefinitionVO : IExternalizable, Duplicable , VODynamicType
	{
	/// <summary>
	/// Set to true only on instances created by duplicate, and exposed through isDuplicated.
	/// </summary>
	protected bool duplicated;
	private PoolActive _active ;
	private string _eventPool ;
	private string _file ;
	private string _group ;
	private QuestIslandGroupDefinitionVO _islandGroup ;
	private QuestLocationDefinitionVO _location ;
	private string _name ;
	private OnEventEnd _onEventEnd ;
	private QuestFailType _onFail ;
	private OnLogout _onLogout ;
	private OnPretriggerFail _onPretriggerFail ;
	private string _parent ;
	private bool _pickModeOn ;
	private PoolType _type ;
	/// <summary>
	/// Maps nested objects to short class identifiers and back; writeExternal and readExternal both
	/// depend on it resolving the same identifier to the same type.
	/// </summary>
	protected static SerializationFactory serializationFactory { get {  return SerializationFactory.INSTANCE;}}

		protected BasePoolDefinitionVO()
		{}

#region Properties
	public PoolActive active
	{
		get
		{
			return _active;
		}
		set
		{
			// Goes through setActive, so assigning null throws ArgumentException instead of
			// clearing the field.
			setActive(value);
		}
	}

	public String eventPool
	{
		get
		{
			return _eventPool;
		}
		set
		{
			setEventPool(value);
		}
	}

	public String file
	{
		get
		{
			return _file;
		}
		set
		{
			setFile(value);
		}
	}

	public String group
	{
		get
		{
			return _group;
		}
		set
		{
			// Unlike most properties, group accepts null. setGroup has no null check, and a stored
			// value is cleared because Equals(null) is false for a non-null string.
			setGroup(value);
		}
	}

	public QuestIslandGroupDefinitionVO islandGroup
	{
		get
		{
			return _islandGroup;
		}
		set
		{
			// Null is accepted here. setIslandGroup sets its flag for null, so a stored island
			// group is cleared, while an already-null field stays null.
			setIslandGroup(value);
		}
	}

	public QuestLocationDefinitionVO location
	{
		get
		{
			return _location;
		}
		set
		{
			setLocation(value);
		}
	}

	public String name
	{
		get
		{
			return _name;
		}
		set
		{
			setName(value);
		}
	}

	public OnEventEnd onEventEnd
	{
		get
		{
			return _onEventEnd;
		}
		set
		{
			setOnEventEnd(value);
		}
	}

	public QuestFailType onFail
	{
		get
		{
			return _onFail;
		}
		set
		{
			setOnFail(value);
		}
	}

	public OnLogout onLogout
	{
		get
		{
			return _onLogout;
		}
		set
		{
			setOnLogout(value);
		}
	}

	public OnPretriggerFail onPretriggerFail
	{
		get
		{
			return _onPretriggerFail;
		}
		set
		{
			setOnPretriggerFail(value);
		}
	}

	public String parent
	{
		get
		{
			return _parent;
		}
		set
		{
			setParent(value);
		}
	}

	public bool pickModeOn
	{
		get
		{
			return _pickModeOn;
		}
		set
		{
			setPickModeOn(value);
		}
	}

	public PoolType type
	{
		get
		{
			return _type;
		}
		set
		{
			setType(value);
		}
	}
#endregion

#region Setters
	protected PoolDefinitionVO setActive(PoolActive _active)
{
    // Required field: rejecting null here keeps the field non-null after any assignment through
    // the property, which writeExternal later insists on.
    if (_active == null)
        throw new ArgumentException("active cannot be null");
	var a = false;

	// The field changes only when it is unset or differs by Equals, so assigning an equal value
	// keeps the instance already stored.
	if(this._active == null) {
    if(_active != null) {
        this._active = _active;
        
        }
	} else if(a || !this._active.Equals(_active)) {
    this._active = _active;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setEventPool(String _eventPool)
{
    if (_eventPool == null)
        throw new ArgumentException("eventPool cannot be null");
	var a = false;

	if(this._eventPool == null) {
    if(_eventPool != null) {
        this._eventPool = _eventPool;
        
        }
	} else if(a || !this._eventPool.Equals(_eventPool)) {
    this._eventPool = _eventPool;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setFile(String _file)
{
    if (_file == null)
        throw new ArgumentException("file cannot be null");
	var a = false;

	if(this._file == null) {
    if(_file != null) {
        this._file = _file;
        
        }
	} else if(a || !this._file.Equals(_file)) {
    this._file = _file;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setGroup(String _group)
{
	var a = false;

	// No null check here: with a stored group, passing null clears it because Equals(null) is
	// false; with no stored group, null leaves it unset.
	if(this._group == null) {
    if(_group != null) {
        this._group = _group;
        
        }
	} else if(a || !this._group.Equals(_group)) {
    this._group = _group;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setIslandGroup(QuestIslandGroupDefinitionVO _islandGroup)
{
	var a = false;

	// && binds tighter than ||, so the flag is set for null or for a duplicated object that is not
	// the stored instance. For example, if the stored island group X equals a duplicated copy Y, Y
	// still replaces X, whereas an equal non-duplicated object leaves X in place.
	a = _islandGroup == null || _islandGroup.isDuplicated() && _islandGroup != this._islandGroup;
	if(this._islandGroup == null) {
    if(_islandGroup != null) {
        this._islandGroup = _islandGroup;
        
        }
	} else if(a || !this._islandGroup.Equals(_islandGroup)) {
    this._islandGroup = _islandGroup;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setLocation(QuestLocationDefinitionVO _location)
{
	var a = false;

	// Same rule as setIslandGroup: null clears a stored location, and a duplicated location
	// replaces the stored one even when the two compare equal.
	a = _location == null || _location.isDuplicated() && _location != this._location;
	if(this._location == null) {
    if(_location != null) {
        this._location = _location;
        
        }
	} else if(a || !this._location.Equals(_location)) {
    this._location = _location;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setName(String _name)
{
    if (_name == null)
        throw new ArgumentException("name cannot be null");
	var a = false;

	if(this._name == null) {
    if(_name != null) {
        this._name = _name;
        
        }
	} else if(a || !this._name.Equals(_name)) {
    this._name = _name;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setOnEventEnd(OnEventEnd _onEventEnd)
{
    if (_onEventEnd == null)
        throw new ArgumentException("onEventEnd cannot be null");
	var a = false;

	if(this._onEventEnd == null) {
    if(_onEventEnd != null) {
        this._onEventEnd = _onEventEnd;
        
        }
	} else if(a || !this._onEventEnd.Equals(_onEventEnd)) {
    this._onEventEnd = _onEventEnd;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setOnFail(QuestFailType _onFail)
{
    if (_onFail == null)
        throw new ArgumentException("onFail cannot be null");
	var a = false;

	if(this._onFail == null) {
    if(_onFail != null) {
        this._onFail = _onFail;
        
        }
	} else if(a || !this._onFail.Equals(_onFail)) {
    this._onFail = _onFail;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setOnLogout(OnLogout _onLogout)
{
    if (_onLogout == null)
        throw new ArgumentException("onLogout cannot be null");
	var a = false;

	if(this._onLogout == null) {
    if(_onLogout != null) {
        this._onLogout = _onLogout;
        
        }
	} else if(a || !this._onLogout.Equals(_onLogout)) {
    this._onLogout = _onLogout;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setOnPretriggerFail(OnPretriggerFail _onPretriggerFail)
{
    if (_onPretriggerFail == null)
        throw new ArgumentException("onPretriggerFail cannot be null");
	var a = false;

	if(this._onPretriggerFail == null) {
    if(_onPretriggerFail != null) {
        this._onPretriggerFail = _onPretriggerFail;
        
        }
	} else if(a || !this._onPretriggerFail.Equals(_onPretriggerFail)) {
    this._onPretriggerFail = _onPretriggerFail;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setParent(String _parent)
{
	var a = false;

	if(this._parent == null) {
    if(_parent != null) {
        this._parent = _parent;
        
        }
	} else if(a || !this._parent.Equals(_parent)) {
    this._parent = _parent;
    
	}
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setPickModeOn(bool _pickModeOn)
{
	if(this._pickModeOn != _pickModeOn)
        this._pickModeOn = _pickModeOn;
	return (PoolDefinitionVO) this;
}
	protected PoolDefinitionVO setType(PoolType _type)
{
    if (_type == null)
        throw new ArgumentException("type cannot be null");
	var a = false;

	if(this._type == null) {
    if(_type != null) {
        this._type = _type;
        
        }
	} else if(a || !this._type.Equals(_type)) {
    this._type = _type;
    
	}
	return (PoolDefinitionVO) this;
}
	#endregion
	/// <summary>
	/// Field order here defines the wire format. readExternal must read the same fields in the same
	/// order, so any change to one method must be mirrored in the other.
	/// </summary>
	public virtual void writeExternal(IDataOutput output)
	{
    // All required fields are checked before the first write, so a missing value throws before
    // this method puts any bytes on the output.
    if (_active == null)
        throw new ArgumentException("active cannot be null");
    if (_eventPool == null)
        throw new ArgumentException("eventPool cannot be null");
    if (_file == null)
        throw new ArgumentException("file cannot be null");
    if (_name == null)
        throw new ArgumentException("name cannot be null");
    if (_onEventEnd == null)
        throw new ArgumentException("onEventEnd cannot be null");
    if (_onFail == null)
        throw new ArgumentException("onFail cannot be null");
    if (_onLogout == null)
        throw new ArgumentException("onLogout cannot be null");
    if (_onPretriggerFail == null)
        throw new ArgumentException("onPretriggerFail cannot be null");
    if (_type == null)
        throw new ArgumentException("type cannot be null");
    // Enum-like values are sent as their ordinal integers and rebuilt with byOrdinal on read, so
    // reordering their ordinals changes the meaning of stored data.
    output.writeInt(_active.ordinal);
    output.writeUTF(_eventPool);
    output.writeUTF(_file);
    // The helper's return value decides whether the string follows. readExternal calls
    // readNullableObject at the same position to decide whether to read it.
    if (writeNullableObject(_group, output)) {
        output.writeUTF(_group);
    }
    if (writeNullableObject(_islandGroup, output)) {
        // The class identifier is written first so the reader can create the right concrete type.
        // Component types also write their header before the body, matching readComponent on the
        // read side.
        short classId = serializationFactory.getClassIdentifier(_islandGroup);
        output.writeShort(classId);
        if (serializationFactory.isComponent(classId))
            ((com.alvoria.anno.component.ComponentVO)(object)_islandGroup).writeComponentHeader(output);
        _islandGroup.writeExternal(output);
    }
    if (writeNullableObject(_location, output)) {
        short classId = serializationFactory.getClassIdentifier(_location);
        output.writeShort(classId);
        if (serializationFactory.isComponent(classId))
            ((com.alvoria.anno.component.ComponentVO)(object)_location).writeComponentHeader(output);
        _location.writeExternal(output);
    }
    output.writeUTF(_name);
    output.writeInt(_onEventEnd.ordinal);
    output.writeInt(_onFail.ordinal);
    output.writeInt(_onLogout.ordinal);
    output.writeInt(_onPretriggerFail.ordinal);
    if (writeNullableObject(_parent, output)) {
        output.writeUTF(_parent);
    }
    output.writeBoolean(_pickModeOn);
    output.writeInt(_type.ordinal);
	}

	public virtual void readExternal(IDataInput input)
	{
    // When a nullable value is absent from the stream, its field is not assigned, so reading into
    // a reused instance keeps its earlier value for group, islandGroup, location and parent.
    _active = PoolActive.byOrdinal(input.readInt());
    _eventPool = input.readUTF();
    _file = input.readUTF();
    if (readNullableObject(input)) {
        _group = input.readUTF();
    }
    if (readNullableObject(input)) {
        short classId = input.readShort();
        // A component identifier is read through readComponent, which consumes the header written
        // by writeComponentHeader; other identifiers are simply instantiated before their body is
        // read.
        if (serializationFactory.isComponent(classId))
            _islandGroup = (QuestIslandGroupDefinitionVO) serializationFactory.readComponent(input , classId);
        else
            _islandGroup = (QuestIslandGroupDefinitionVO) serializationFactory.instantiate(classId);
        // The property getter returns the object just assigned to _islandGroup, so its body is
        // read into that new instance.
        islandGroup.readExternal(input);
    }
    if (readNullableObject(input)) {
        short classId = input.readShort();
        if (serializationFactory.isComponent(classId))
            _location = (QuestLocationDefinitionVO) serializationFactory.readComponent(input , classId);
        else
            _location = (QuestLocationDefinitionVO) serializationFactory.instantiate(classId);
        // Reads the location body into the instance just created from the class identifier,
        // mirroring how the location was written.
        location.readExternal(input);
    }
    _name = input.readUTF();
    _onEventEnd = OnEventEnd.byOrdinal(input.readInt());
    _onFail = QuestFailType.byOrdinal(input.readInt());
    _onLogout = OnLogout.byOrdinal(input.readInt());
    _onPretriggerFail = OnPretriggerFail.byOrdinal(input.readInt());
    if (readNullableObject(input)) {
        _parent = input.readUTF();
    }
    _pickModeOn = input.readBoolean();
    _type = PoolType.byOrdinal(input.readInt());
	}

	public virtual String toString()
	{
		return "PoolDefinitionVO [active=" + _active +", eventPool=" + _eventPool +", file=" + _file +", group=" + _group +", islandGroup=" + _islandGroup +", location=" + _location +", name=" + _name +", onEventEnd=" + _onEventEnd +", onFail=" + _onFail +", onLogout=" + _onLogout +", onPretriggerFail=" + _onPretriggerFail +", parent=" + _parent +", pickModeOn=" + _pickModeOn +", type=" + _type +"]";
	}

	public virtual bool equals(Object obj)
	{
		return Equals(obj);
	}

	/// <summary>
	/// Requires the exact same runtime type, not just any BasePoolDefinitionVO. Each field counts
	/// as equal when both sides are null or their Equals returns true.
	/// </summary>
	public override bool Equals(Object obj)
	{
		if (this == obj)
        return true;
    if (obj == null)
        return false;
    if (GetType() != obj.GetType())
        return false;
    BasePoolDefinitionVO other = (BasePoolDefinitionVO) obj;
    if (_active == null) {
        if (other._active != null) {
            return false;
        }
    }
    else if (!_active.Equals(other._active)) {
        return false;
    }
    if (_eventPool == null) {
        if (other._eventPool != null) {
            return false;
        }
    }
    else if (!_eventPool.Equals(other._eventPool)) {
        return false;
    }
    if (_file == null) {
        if (other._file != null) {
            return false;
        }
    }
    else if (!_file.Equals(other._file)) {
        return false;
    }
    if (_group == null) {
        if (other._group != null) {
            return false;
        }
    }
    else if (!_group.Equals(other._group)) {
        return false;
    }
    if (_islandGroup == null) {
        if (other._islandGroup != null) {
            return false;
        }
    }
    else if (!_islandGroup.Equals(other._islandGroup)) {
        return false;
    }
    if (_location == null) {
        if (other._location != null) {
            return false;
        }
    }
    else if (!_location.Equals(other._location)) {
        return false;
    }
    if (_name == null) {
        if (other._name != null) {
            return false;
        }
    }
    else if (!_name.Equals(other._name)) {
        return false;
    }
    if (_onEventEnd == null) {
        if (other._onEventEnd != null) {
            return false;
        }
    }
    else if (!_onEventEnd.Equals(other._onEventEnd)) {
        return false;
    }
    if (_onFail == null) {
        if (other._onFail != null) {
            return false;
        }
    }
    else if (!_onFail.Equals(other._onFail)) {
        return false;
    }
    if (_onLogout == null) {
        if (other._onLogout != null) {
            return false;
        }
    }
    else if (!_onLogout.Equals(other._onLogout)) {
        return false;
    }
    if (_onPretriggerFail == null) {
        if (other._onPretriggerFail != null) {
            return false;
        }
    }
    else if (!_onPretriggerFail.Equals(other._onPretriggerFail)) {
        return false;
    }
    if (_parent == null) {
        if (other._parent != null) {
            return false;
        }
    }
    else if (!_parent.Equals(other._parent)) {
        return false;
    }
    if (_pickModeOn != other._pickModeOn) {
        return false;
    }
    if (_type == null) {
        if (other._type != null) {
            return false;
        }
    }
    else if (!_type.Equals(other._type)) {
        return false;
    }
    return true;
	}

	/// <summary>
	/// The hash is computed from the same fields that Equals compares, so equal records hash
	/// alike.
	/// </summary>
	public override int GetHashCode()
	{
		// Each step multiplies the running value by 31 and adds one field's hash, so field order
		// matters. Starting from 1, a null _active gives 31 and a null _eventPool next gives 961.
		// unchecked lets the product wrap on overflow instead of throwing.
		unchecked {
		int result = 1;
		result = 31 * result + (_active == null ? 0 : _active.GetHashCode());
		result = 31 * result + (_eventPool == null ? 0 : _eventPool.GetHashCode());
		result = 31 * result + (_file == null ? 0 : _file.GetHashCode());
		result = 31 * result + (_group == null ? 0 : _group.GetHashCode());
		result = 31 * result + (_islandGroup == null ? 0 : _islandGroup.GetHashCode());
		result = 31 * result + (_location == null ? 0 : _location.GetHashCode());
		result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
		result = 31 * result + (_onEventEnd == null ? 0 : _onEventEnd.GetHashCode());
		result = 31 * result + (_onFail == null ? 0 : _onFail.GetHashCode());
		result = 31 * result + (_onLogout == null ? 0 : _onLogout.GetHashCode());
		result = 31 * result + (_onPretriggerFail == null ? 0 : _onPretriggerFail.GetHashCode());
		result = 31 * result + (_parent == null ? 0 : _parent.GetHashCode());
		// The flag adds 1231 when true and 1237 when false, so flipping it changes the hash.
		result = 31 * result + (_pickModeOn ? 1231 : 1237);
		result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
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

	public virtual VODynamicType duplicate()
	{
		// The copy is always a PoolDefinitionVO, whatever the runtime type of this instance.
		// Subclasses add their own state through duplicateSubclassValues.
		var duplicate = (PoolDefinitionVO) InstantiationUtil.Instantiate(typeof(PoolDefinitionVO));
		// The flag is set before any values are copied, and the copy reports isDuplicated as true.
		// setIslandGroup and setLocation use that flag on their own arguments to force
		// replacement.
		duplicate.duplicated = true;
		initializeDuplicate(duplicate);
		duplicateValues(duplicate);
		duplicateSubclassValues(duplicate);
		return duplicate;
	}

	protected void duplicateValues(PoolDefinitionVO duplicate)
	{
		duplicate._active = _active;
		duplicate._eventPool = _eventPool;
		duplicate._file = _file;
		duplicate._group = _group;
		// Nested definitions are duplicated rather than assigned, so the copy does not hold the
		// same island group or location object as the original.
		if (_islandGroup != null)
        duplicate._islandGroup = (QuestIslandGroupDefinitionVO) _islandGroup.duplicate();
    if (_location != null)
        duplicate._location = (QuestLocationDefinitionVO) _location.duplicate();
		duplicate._name = _name;
		duplicate._onEventEnd = _onEventEnd;
		duplicate._onFail = _onFail;
		duplicate._onLogout = _onLogout;
		duplicate._onPretriggerFail = _onPretriggerFail;
		duplicate._parent = _parent;
		duplicate._pickModeOn = _pickModeOn;
		duplicate._type = _type;
	}

	protected void initializeDuplicate(PoolDefinitionVO duplicate)
	{
		// dummy
	}

	/// <summary>
	/// Runs last in duplicate, after the base fields are filled, so an override can rely on them
	/// already being present on the copy.
	/// </summary>
	protected virtual void duplicateSubclassValues(PoolDefinitionVO duplicate)
	{
		// dummy
	}

	public virtual Type serializationType()
	{
		// Matches the type that duplicate creates, not the runtime type of this instance.
		return typeof(PoolDefinitionVO);
	}

	public virtual bool isDuplicated()
	{
		return this.duplicated;
	}

	}
}
