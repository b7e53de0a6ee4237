/*
 * Defines the item definition record, which is sent to and read from an AMF3 stream through
 * IExternalizable and copied through duplicate(). Each field has a chaining setter that swaps in a
 * new value only when it differs, and a property that routes through that setter. writeExternal
 * and readExternal walk the same fixed field order: lists as a count followed by flagged elements,
 * enum-like values as ordinals, and polymorphic elements as a short class id resolved through the
 * shared SerializationFactory. Equals, GetHashCode and duplicateValues cover the same field set,
 * so a new field has to be added to all of them and to both stream methods.
 */
using System;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

using flash;

namespace com.alvoria.anno.item {

/// <summary>
/// Abstract base whose setters, duplicate() and serializationType() all work in terms of
/// ItemDefinitionVO, so only that subclass gets a usable result from the chaining setters.
/// </summary>
public abstract class BaseItemDefinitionVO : IExternalizable, Duplicable, VODynamicType {
    /// <summary>
    /// Set to true only on instances made by duplicate(); isDuplicated() reports it.
    /// </summary>
    protected bool duplicated = false;
    
    protected BaseItemDefinitionVO() {
    }

    // Serialization
    
    protected static SerializationFactory serializationFactory {
        get {
            // Process-wide factory that maps between element instances and the short class ids
            // written to the stream; writeExternal and readExternal must resolve ids through the
            // same mapping.
            return SerializationFactory.INSTANCE;
        }
    }
    
    // Properties
    
    private Vector<ActionVO> _actions = new Vector<ActionVO>();
    /// <summary>
    /// Rejects null, then replaces the list only when SerializationUtils.ListElementEquals reports
    /// a difference, so passing an equal list keeps the existing instance.
    /// </summary>
    public ItemDefinitionVO setActions(Vector<ActionVO> _actions) {
		if (_actions == null) {
		    throw new ArgumentException("actions cannot be null");
		}
		bool changed = false;
		if (this._actions == null) {
		    if (_actions != null) {
		        this._actions = _actions;
			}
		} else if (changed || !SerializationUtils.ListElementEquals(this._actions, _actions)) {
		    this._actions = _actions;
		}
        // The as-cast yields null when this instance is not an ItemDefinitionVO, so chained calls
        // need that subclass.
        return this as ItemDefinitionVO;
	}
	public Vector<ActionVO> actions {
	    get { return _actions; }
	    set { setActions(value); }
	}
    private ItemCategory _category;
    /// <summary>
    /// Has no null guard, so category can be cleared; writeExternal handles that with a null flag.
    /// </summary>
    public ItemDefinitionVO setCategory(ItemCategory _category) {
		bool changed = false;
		if (this._category == null) {
		    if (_category != null) {
		        this._category = _category;
			}
		} else if (changed || !this._category.Equals(_category)) {
		    this._category = _category;
		}
        return this as ItemDefinitionVO;
	}
	public ItemCategory category {
	    get { return _category; }
	    set { setCategory(value); }
	}
    private bool _deletable;
    public ItemDefinitionVO setDeletable(bool _deletable) {
		bool changed = false;
		if (this._deletable != _deletable) {
		    this._deletable = _deletable;
		}
        return this as ItemDefinitionVO;
	}
	public bool deletable {
	    get { return _deletable; }
	    set { setDeletable(value); }
	}
    private ItemDestination _destination;
    public ItemDefinitionVO setDestination(ItemDestination _destination) {
		if (_destination == null) {
		    throw new ArgumentException("destination cannot be null");
		}
		bool changed = false;
		if (this._destination == null) {
		    if (_destination != null) {
		        this._destination = _destination;
			}
		} else if (changed || !this._destination.Equals(_destination)) {
		    this._destination = _destination;
		}
        return this as ItemDefinitionVO;
	}
	public ItemDestination destination {
	    get { return _destination; }
	    set { setDestination(value); }
	}
    /// <summary>
    /// Defaults to true, unlike the other flags, and duplicateValues copies whatever value is
    /// current.
    /// </summary>
    private bool _exclusive = true;
    public ItemDefinitionVO setExclusive(bool _exclusive) {
		bool changed = false;
		if (this._exclusive != _exclusive) {
		    this._exclusive = _exclusive;
		}
        return this as ItemDefinitionVO;
	}
	public bool exclusive {
	    get { return _exclusive; }
	    set { setExclusive(value); }
	}
    private Vector<ActionValuesVO> _generalValues = new Vector<ActionValuesVO>();
    public ItemDefinitionVO setGeneralValues(Vector<ActionValuesVO> _generalValues) {
		if (_generalValues == null) {
		    throw new ArgumentException("generalValues cannot be null");
		}
		bool changed = false;
		if (this._generalValues == null) {
		    if (_generalValues != null) {
		        this._generalValues = _generalValues;
			}
		} else if (changed || !SerializationUtils.ListElementEquals(this._generalValues, _generalValues)) {
		    this._generalValues = _generalValues;
		}
        return this as ItemDefinitionVO;
	}
	public Vector<ActionValuesVO> generalValues {
	    get { return _generalValues; }
	    set { setGeneralValues(value); }
	}
    private int _id;
    public ItemDefinitionVO setId(int _id) {
		bool changed = false;
		if (this._id != _id) {
		    this._id = _id;
		}
        return this as ItemDefinitionVO;
	}
	public int id {
	    get { return _id; }
	    set { setId(value); }
	}
    private int _limit;
    public ItemDefinitionVO setLimit(int _limit) {
		bool changed = false;
		if (this._limit != _limit) {
		    this._limit = _limit;
		}
        return this as ItemDefinitionVO;
	}
	public int limit {
	    get { return _limit; }
	    set { setLimit(value); }
	}
    private int _limitCooldown;
    public ItemDefinitionVO setLimitCooldown(int _limitCooldown) {
		bool changed = false;
		if (this._limitCooldown != _limitCooldown) {
		    this._limitCooldown = _limitCooldown;
		}
        return this as ItemDefinitionVO;
	}
	public int limitCooldown {
	    get { return _limitCooldown; }
	    set { setLimitCooldown(value); }
	}
    private string _name;
    /// <summary>
    /// string.Equals compares by value, so assigning an equal name keeps the old reference.
    /// </summary>
    public ItemDefinitionVO setName(string _name) {
		if (_name == null) {
		    throw new ArgumentException("name cannot be null");
		}
		bool changed = false;
		if (this._name == null) {
		    if (_name != null) {
		        this._name = _name;
			}
		} else if (changed || !this._name.Equals(_name)) {
		    this._name = _name;
		}
        return this as ItemDefinitionVO;
	}
	public string name {
	    get { return _name; }
	    set { setName(value); }
	}
    private Vector<string> _parameters = new Vector<string>();
    /// <summary>
    /// Has no null guard; writeExternal writes a count of 0 for a null list.
    /// </summary>
    public ItemDefinitionVO setParameters(Vector<string> _parameters) {
		bool changed = false;
		if (this._parameters == null) {
		    if (_parameters != null) {
		        this._parameters = _parameters;
			}
		} else if (changed || !SerializationUtils.ListElementEquals(this._parameters, _parameters)) {
		    this._parameters = _parameters;
		}
        return this as ItemDefinitionVO;
	}
	public Vector<string> parameters {
	    get { return _parameters; }
	    set { setParameters(value); }
	}
    private bool _premium;
    public ItemDefinitionVO setPremium(bool _premium) {
		bool changed = false;
		if (this._premium != _premium) {
		    this._premium = _premium;
		}
        return this as ItemDefinitionVO;
	}
	public bool premium {
	    get { return _premium; }
	    set { setPremium(value); }
	}
    private ItemQuality _quality;
    public ItemDefinitionVO setQuality(ItemQuality _quality) {
		if (_quality == null) {
		    throw new ArgumentException("quality cannot be null");
		}
		bool changed = false;
		if (this._quality == null) {
		    if (_quality != null) {
		        this._quality = _quality;
			}
		} else if (changed || !this._quality.Equals(_quality)) {
		    this._quality = _quality;
		}
        return this as ItemDefinitionVO;
	}
	public ItemQuality quality {
	    get { return _quality; }
	    set { setQuality(value); }
	}
    private ItemTab _tab;
    public ItemDefinitionVO setTab(ItemTab _tab) {
		if (_tab == null) {
		    throw new ArgumentException("tab cannot be null");
		}
		bool changed = false;
		if (this._tab == null) {
		    if (_tab != null) {
		        this._tab = _tab;
			}
		} else if (changed || !this._tab.Equals(_tab)) {
		    this._tab = _tab;
		}
        return this as ItemDefinitionVO;
	}
	public ItemTab tab {
	    get { return _tab; }
	    set { setTab(value); }
	}
    private int _tags;
    public ItemDefinitionVO setTags(int _tags) {
		bool changed = false;
		if (this._tags != _tags) {
		    this._tags = _tags;
		}
        return this as ItemDefinitionVO;
	}
	public int tags {
	    get { return _tags; }
	    set { setTags(value); }
	}
    private TargetType _targetType;
    public ItemDefinitionVO setTargetType(TargetType _targetType) {
		if (_targetType == null) {
		    throw new ArgumentException("targetType cannot be null");
		}
		bool changed = false;
		if (this._targetType == null) {
		    if (_targetType != null) {
		        this._targetType = _targetType;
			}
		} else if (changed || !this._targetType.Equals(_targetType)) {
		    this._targetType = _targetType;
		}
        return this as ItemDefinitionVO;
	}
	public TargetType targetType {
	    get { return _targetType; }
	    set { setTargetType(value); }
	}
    private bool _tradable;
    public ItemDefinitionVO setTradable(bool _tradable) {
		bool changed = false;
		if (this._tradable != _tradable) {
		    this._tradable = _tradable;
		}
        return this as ItemDefinitionVO;
	}
	public bool tradable {
	    get { return _tradable; }
	    set { setTradable(value); }
	}
    private int _usage;
    public ItemDefinitionVO setUsage(int _usage) {
		bool changed = false;
		if (this._usage != _usage) {
		    this._usage = _usage;
		}
        return this as ItemDefinitionVO;
	}
	public int usage {
	    get { return _usage; }
	    set { setUsage(value); }
	}
    
    // Methods
    
    public virtual void writeExternal(IDataOutput output) {
		// Every non-nullable reference is checked before anything is written, so a failed check
		// throws with the output still untouched.
		if (_actions == null) {
		    throw new ArgumentException("actions cannot be null");
		}
		if (_destination == null) {
		    throw new ArgumentException("destination cannot be null");
		}
		if (_generalValues == null) {
		    throw new ArgumentException("generalValues cannot be null");
		}
		if (_name == null) {
		    throw new ArgumentException("name cannot be null");
		}
		if (_quality == null) {
		    throw new ArgumentException("quality cannot be null");
		}
		if (_tab == null) {
		    throw new ArgumentException("tab cannot be null");
		}
		if (_targetType == null) {
		    throw new ArgumentException("targetType cannot be null");
		}
		// List layout: int count, then for each element a null flag and, if present, a short class
		// id, an optional component header and the element body.
		output.writeInt(_actions == null ? 0 : _actions.length);
		if (_actions != null) {
			foreach (ActionVO action in _actions) {
					// A null element writes only its flag, so readExternal places null at the same
					// index.
					if (writeNullableObject(action, output)) {
						// The identifier is a short, and the reader reads it back with readShort.
						short actionClassId = serializationFactory.getClassIdentifier(action);
						output.writeShort(actionClassId);
						// Component ids carry an extra header, which readComponent on the reading
						// side consumes before readExternal.
						if (serializationFactory.isComponent(actionClassId)) {
							((object)action as ComponentVO).writeComponentHeader(output);
						}
						action.writeExternal(output);
					}
			}
		}
		// Category is the only enum-like field written with a null flag; the others are required
		// and go out as bare ordinals.
		if (writeNullableObject(_category, output)) {
			output.writeInt(_category.ordinal);
		}
		output.writeBoolean(_deletable);
		// Ordinals are written as ints and read back with byOrdinal, so reordering the values of
		// these types changes what stored data means.
		output.writeInt(_destination.ordinal);
		output.writeBoolean(_exclusive);
		output.writeInt(_generalValues == null ? 0 : _generalValues.length);
		if (_generalValues != null) {
			foreach (ActionValuesVO actionValues in _generalValues) {
					if (writeNullableObject(actionValues, output)) {
						short valuesClassId = serializationFactory.getClassIdentifier(actionValues);
						output.writeShort(valuesClassId);
						if (serializationFactory.isComponent(valuesClassId)) {
							((object)actionValues as ComponentVO).writeComponentHeader(output);
						}
						actionValues.writeExternal(output);
					}
			}
		}
		output.writeInt(_id);
		output.writeInt(_limit);
		output.writeInt(_limitCooldown);
		// writeUTF needs a non-null string, which the name check above guarantees.
		output.writeUTF(_name);
		// Strings need no class id; each one is only a null flag followed by its UTF text.
		output.writeInt(_parameters == null ? 0 : _parameters.length);
		if (_parameters != null) {
			foreach (string parameter in _parameters) {
					if (writeNullableObject(parameter, output)) {
						output.writeUTF(parameter);
					}
			}
		}
		// The remaining scalars follow in the same order that readExternal reads them, premium
		// through usage.
		output.writeBoolean(_premium);
		output.writeInt(_quality.ordinal);
		output.writeInt(_tab.ordinal);
		output.writeInt(_tags);
		output.writeInt(_targetType.ordinal);
		output.writeBoolean(_tradable);
		output.writeInt(_usage);
	}
	
	public virtual void readExternal(IDataInput input) {
		// Reads the fields back in exactly the order writeExternal wrote them; any mismatch shifts
		// every later read.
		int actionsSize = input.readInt();
		System.Collections.Generic.List<ActionVO> actionsRead = new System.Collections.Generic.List<ActionVO>();
		// A negative count skips the loop and leaves an empty list.
		for (int i = 0; i < actionsSize; i++) {
			ActionVO action = null;
			if (readNullableObject(input)) {
				short actionClassId = input.readShort();
				if (serializationFactory.isComponent(actionClassId)) {
					action = (object)serializationFactory.readComponent(input, actionClassId) as ActionVO;
				} else {
					// instantiate only creates the object; its fields come from the readExternal
					// call that follows.
					action = (object)serializationFactory.instantiate(actionClassId) as ActionVO;
				}
				// A null class identifier resolution or a failed "as" cast leaves action null
				// here, which throws. The stream is then left part-read.
				action.readExternal(input);
			}
			// Null elements are added too, so positions match the written list.
			actionsRead.Add(action);
		}
		// The vector is built with the read count and filled by index from the temporary list.
		_actions = new Vector<ActionVO>(actionsRead.Count);
		for (int i = 0; i < actionsRead.Count; i++) {
			_actions[i] = actionsRead[i];
		}
		// When the flag reports null, _category is not assigned and keeps whatever value it had
		// before.
		if (readNullableObject(input)) {
			_category = ItemCategory.byOrdinal(input.readInt());
		}
		_deletable = input.readBoolean();
		_destination = ItemDestination.byOrdinal(input.readInt());
		_exclusive = input.readBoolean();
		int generalValuesSize = input.readInt();
		System.Collections.Generic.List<ActionValuesVO> generalValuesRead = new System.Collections.Generic.List<ActionValuesVO>();
		for (int i = 0; i < generalValuesSize; i++) {
			ActionValuesVO actionValues = null;
			if (readNullableObject(input)) {
				short valuesClassId = input.readShort();
				if (serializationFactory.isComponent(valuesClassId)) {
					actionValues = (object)serializationFactory.readComponent(input, valuesClassId) as ActionValuesVO;
				} else {
					actionValues = (object)serializationFactory.instantiate(valuesClassId) as ActionValuesVO;
				}
				actionValues.readExternal(input);
			}
			generalValuesRead.Add(actionValues);
		}
		_generalValues = new Vector<ActionValuesVO>(generalValuesRead.Count);
		for (int i = 0; i < generalValuesRead.Count; i++) {
			_generalValues[i] = generalValuesRead[i];
		}
		_id = input.readInt();
		_limit = input.readInt();
		_limitCooldown = input.readInt();
		_name = input.readUTF();
		int parametersSize = input.readInt();
		System.Collections.Generic.List<string> parametersRead = new System.Collections.Generic.List<string>();
		for (int i = 0; i < parametersSize; i++) {
			string parameter = null;
			// Mirrors the string layout: a null flag, then readUTF only when a value is present.
			if (readNullableObject(input)) {
				parameter = input.readUTF();
			}
			parametersRead.Add(parameter);
		}
		_parameters = new Vector<string>(parametersRead.Count);
		for (int i = 0; i < parametersRead.Count; i++) {
			_parameters[i] = parametersRead[i];
		}
		_premium = input.readBoolean();
		_quality = ItemQuality.byOrdinal(input.readInt());
		_tab = ItemTab.byOrdinal(input.readInt());
		_tags = input.readInt();
		_targetType = TargetType.byOrdinal(input.readInt());
		_tradable = input.readBoolean();
		_usage = input.readInt();
	}
    
    /// <summary>
    /// Lists and enum values are joined with their own string conversion, so how they print depends
    /// on those types.
    /// </summary>
    public virtual string toString() {
        return "ItemDefinitionVO [" +
			"actions=" + _actions + ", " +
			"category=" + _category + ", " +
			"deletable=" + _deletable + ", " +
			"destination=" + _destination + ", " +
			"exclusive=" + _exclusive + ", " +
			"generalValues=" + _generalValues + ", " +
			"id=" + _id + ", " +
			"limit=" + _limit + ", " +
			"limitCooldown=" + _limitCooldown + ", " +
			"name=" + _name + ", " +
			"parameters=" + _parameters + ", " +
			"premium=" + _premium + ", " +
			"quality=" + _quality + ", " +
			"tab=" + _tab + ", " +
			"tags=" + _tags + ", " +
			"targetType=" + _targetType + ", " +
			"tradable=" + _tradable + ", " +
			"usage=" + _usage +
		"]";
    }
    
    public virtual bool equals(object obj) {
		// Lower-case alias so callers written against equals() get the same result as Equals.
		return Equals(obj);
    }
    
    public override bool Equals(object obj) {
        // Reference equality short-circuits before any field is compared.
        if (this == obj) {
            return true;
        }
        if (obj == null) {
            return false;
        }
        // An exact runtime type match is required, so a subclass instance never equals one of a
        // different type, and the as-cast below cannot yield null.
        if (GetType() != obj.GetType()) {
            return false;
        }
        BaseItemDefinitionVO that = obj as BaseItemDefinitionVO;
        // Both sides null counts as equal; otherwise the lists are compared element by element.
        if (_actions == null) {
            if (that._actions != null) {
                return false;
            }
        } else if (!SerializationUtils.ListElementEquals(_actions, that._actions)) {
            return false;
        }
        if (_category == null) {
            if (that._category != null) {
                return false;
            }
        } else if (!_category.Equals(that._category)) {
            return false;
        }
        if (_deletable != that._deletable) {
            return false;
        }
        if (_destination == null) {
            if (that._destination != null) {
                return false;
            }
        } else if (!_destination.Equals(that._destination)) {
            return false;
        }
        if (_exclusive != that._exclusive) {
            return false;
        }
        if (_generalValues == null) {
            if (that._generalValues != null) {
                return false;
            }
        } else if (!SerializationUtils.ListElementEquals(_generalValues, that._generalValues)) {
            return false;
        }
        if (_id != that._id) {
            return false;
        }
        if (_limit != that._limit) {
            return false;
        }
        if (_limitCooldown != that._limitCooldown) {
            return false;
        }
        if (_name == null) {
            if (that._name != null) {
                return false;
            }
        } else if (!_name.Equals(that._name)) {
            return false;
        }
        if (_parameters == null) {
            if (that._parameters != null) {
                return false;
            }
        } else if (!SerializationUtils.ListElementEquals(_parameters, that._parameters)) {
            return false;
        }
        if (_premium != that._premium) {
            return false;
        }
        if (_quality == null) {
            if (that._quality != null) {
                return false;
            }
        } else if (!_quality.Equals(that._quality)) {
            return false;
        }
        if (_tab == null) {
            if (that._tab != null) {
                return false;
            }
        } else if (!_tab.Equals(that._tab)) {
            return false;
        }
        if (_tags != that._tags) {
            return false;
        }
        if (_targetType == null) {
            if (that._targetType != null) {
                return false;
            }
        } else if (!_targetType.Equals(that._targetType)) {
            return false;
        }
        if (_tradable != that._tradable) {
            return false;
        }
        if (_usage != that._usage) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Hash built from the fields Equals compares, leaving out the lists it compares element by
    /// element, so equal instances hash alike.
    /// </summary>
    public override int GetHashCode() {
        unchecked {
            // Each step multiplies by 31 and adds the next field, for example 31*17+0 = 527 for a
            // null category, then 31*527+1231 = 17568 if deletable is true; unchecked lets the
            // products wrap instead of throwing.
            int result = 17;
            result = 31 * result + (_category == null ? 0 : _category.GetHashCode());
            // Booleans contribute 1231 for true and 1237 for false.
            result = 31 * result + (_deletable ? 1231 : 1237);
            result = 31 * result + (_destination == null ? 0 : _destination.GetHashCode());
            result = 31 * result + (_exclusive ? 1231 : 1237);
            result = 31 * result + _id;
            result = 31 * result + _limit;
            result = 31 * result + _limitCooldown;
            result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
            result = 31 * result + (_premium ? 1231 : 1237);
            result = 31 * result + (_quality == null ? 0 : _quality.GetHashCode());
            result = 31 * result + (_tab == null ? 0 : _tab.GetHashCode());
            result = 31 * result + _tags;
            result = 31 * result + (_targetType == null ? 0 : _targetType.GetHashCode());
            result = 31 * result + (_tradable ? 1231 : 1237);
            result = 31 * result + _usage;
            return result;
        }
    }
    
    /// <summary>
    /// Wrapper around SerializationUtils; the returned bool tells the caller whether a body should
    /// follow the flag.
    /// </summary>
    protected bool writeNullableObject(object value, IDataOutput output) {
        return SerializationUtils.writeNullableObject(value, output);
    }
    
    protected bool readNullableObject(IDataInput input) {
        return SerializationUtils.readNullableObject(input);
    }
    
    /// <summary>
    /// Wrappers around SerializationUtils for values whose type is written along with them.
    /// </summary>
    protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
        SerializationUtils.writeDynamicObject(value, output);
    }
    
    protected VODynamicType readDynamicObject(IDataInput input) {
        return SerializationUtils.readDynamicObject(input);
    }
    
    public virtual VODynamicType duplicate() {
        // The copy is always a new ItemDefinitionVO, whatever the runtime type of this instance.
        ItemDefinitionVO duplicate = InstantiationUtil.Instantiate(typeof(ItemDefinitionVO)) as ItemDefinitionVO;
        // Marked before the copy steps run, so setters that consult isDuplicated see the flag.
        duplicate.duplicated = true;
        initializeDuplicate(duplicate);
        // Base fields are copied first, then duplicateSubclassValues lets a subclass add its own.
        duplicateValues(duplicate);
        duplicateSubclassValues(duplicate);
        return duplicate;
    }
    
    /// <summary>
    /// Writes straight into the fields of the copy, so no setter validation or change check runs.
    /// </summary>
    protected void duplicateValues(ItemDefinitionVO duplicate) {
                if (_actions != null)
                {
                    int _actionsLen = _actions.length;
                    Vector<ActionVO> _actionsDup = new Vector<ActionVO>(_actionsLen);
                    for (int _actionsIdx = 0; _actionsIdx < _actionsLen; _actionsIdx++)
                    {
                        ActionVO __actions = _actions[_actionsIdx];
                        if (__actions != null)
                        {
                            // Each non-null action is duplicated, so the copy does not share
                            // action objects with this instance; null entries stay null.
                            __actions = __actions.duplicate() as ActionVO;
                        }
                        _actionsDup[_actionsIdx] = __actions;
                    }
                    duplicate._actions = _actionsDup;
                }
                // Category, destination, quality, tab and targetType are assigned by reference, so
                // both instances share the same objects.
                duplicate._category = _category;
                duplicate._deletable = _deletable;
                duplicate._destination = _destination;
                duplicate._exclusive = _exclusive;
                if (_generalValues != null)
                {
                    int _generalValuesLen = _generalValues.length;
                    Vector<ActionValuesVO> _generalValuesDup = new Vector<ActionValuesVO>(_generalValuesLen);
                    for (int _generalValuesIdx = 0; _generalValuesIdx < _generalValuesLen; _generalValuesIdx++)
                    {
                        ActionValuesVO __generalValues = _generalValues[_generalValuesIdx];
                        if (__generalValues != null)
                        {
                            __generalValues = __generalValues.duplicate() as ActionValuesVO;
                        }
                        _generalValuesDup[_generalValuesIdx] = __generalValues;
                    }
                    duplicate._generalValues = _generalValuesDup;
                }
                duplicate._id = _id;
                duplicate._limit = _limit;
                duplicate._limitCooldown = _limitCooldown;
                duplicate._name = _name;
                if (_parameters != null)
                {
                    int _parametersLen = _parameters.length;
                    Vector<string> _parametersDup = new Vector<string>(_parametersLen);
                    for (int _parametersIdx = 0; _parametersIdx < _parametersLen; _parametersIdx++)
                    {
                        // Strings are immutable, so copying the references into a new vector is
                        // enough.
                        string __parameters = _parameters[_parametersIdx];
                        _parametersDup[_parametersIdx] = __parameters;
                    }
                    duplicate._parameters = _parametersDup;
                }
                duplicate._premium = _premium;
                duplicate._quality = _quality;
                duplicate._tab = _tab;
                duplicate._tags = _tags;
                duplicate._targetType = _targetType;
                duplicate._tradable = _tradable;
                duplicate._usage = _usage;
    }

    protected void initializeDuplicate(ItemDefinitionVO duplicate) { }
    
    /// <summary>
    /// Empty hook that subclasses override to copy their own fields after the base ones.
    /// </summary>
    protected virtual void duplicateSubclassValues(ItemDefinitionVO duplicate) { }
    
    public virtual Type serializationType() {
        // Reports ItemDefinitionVO rather than this abstract base as the type used for
        // serialization.
        return typeof(ItemDefinitionVO);
    }

    /// <summary>
    /// True only for objects created by duplicate(); readExternal and the setters never change it.
    /// </summary>
    public virtual bool isDuplicated() {
        return duplicated;
    }
}
}
