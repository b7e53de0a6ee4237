/*
 * Defines the item description record, a ComponentVO that extends the base component's stream
 * format and change tracking with a list of added items, a required data object and three scalar
 * flags. Each setter replaces its value only when it differs and then calls
 * setDirtyFlagFor_MODIFIED. writeExternal and readExternal first let ComponentVO handle its own
 * part, then process this class's fields in a fixed order, resolving polymorphic values through
 * the SerializationFactory class ids. duplicate() deep-copies the nested descriptions and the data
 * object so that the copy can be edited on its own.
 */
using System;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

using flash;

namespace com.alvoria.anno.item {

/// <summary>
/// Unlike the definition base, this inherits serialization, equality and duplication steps from
/// ComponentVO and calls those first.
/// </summary>
public abstract class BaseItemDescriptionVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {
    protected bool duplicated = false;
    
    protected BaseItemDescriptionVO() {
    }

    // Properties
    
    private Vector<ItemDescriptionVO> _addedItems = new Vector<ItemDescriptionVO>();
    /// <summary>
    /// The only protected setter here, so outside code can read addedItems and assign it through
    /// the property but cannot chain this call.
    /// </summary>
    protected ItemDescriptionVO setAddedItems(Vector<ItemDescriptionVO> _addedItems) {
		if (_addedItems == null) {
		    throw new ArgumentException("addedItems cannot be null");
		}
		bool changed = false;
		if (this._addedItems == null) {
		    if (_addedItems != null) {
		        this._addedItems = _addedItems;
				// Marks the component modified only when the stored value really changes.
				setDirtyFlagFor_MODIFIED();
			}
		} else if (changed || !SerializationUtils.ListElementEquals(this._addedItems, _addedItems)) {
		    this._addedItems = _addedItems;
			setDirtyFlagFor_MODIFIED();
		}
        return this as ItemDescriptionVO;
	}
	public Vector<ItemDescriptionVO> addedItems {
	    get { return _addedItems; }
	    set { setAddedItems(value); }
	}
    /// <summary>
    /// Starts with a new ItemDataVO, so the required data field is non-null from construction.
    /// </summary>
    private ItemDataVO _data = new ItemDataVO();
    public ItemDescriptionVO setData(ItemDataVO _data) {
		if (_data == null) {
		    throw new ArgumentException("data cannot be null");
		}
		bool changed = false;
		// A duplicate that is a different instance forces replacement and the dirty flag even when
		// Equals reports it equal; passing the current instance again leaves the decision to
		// Equals.
		changed = _data.isDuplicated() && !(_data == this._data);
		if (this._data == null) {
		    if (_data != null) {
		        this._data = _data;
				setDirtyFlagFor_MODIFIED();
			}
		} else if (changed || !this._data.Equals(_data)) {
		    this._data = _data;
			setDirtyFlagFor_MODIFIED();
		}
        return this as ItemDescriptionVO;
	}
	public ItemDataVO data {
	    get { return _data; }
	    set { setData(value); }
	}
    private bool _execute;
    public ItemDescriptionVO setExecute(bool _execute) {
		bool changed = false;
		if (this._execute != _execute) {
		    this._execute = _execute;
			setDirtyFlagFor_MODIFIED();
		}
        return this as ItemDescriptionVO;
	}
	public bool execute {
	    get { return _execute; }
	    set { setExecute(value); }
	}
    private bool _ignoreLimit;
    public ItemDescriptionVO setIgnoreLimit(bool _ignoreLimit) {
		bool changed = false;
		if (this._ignoreLimit != _ignoreLimit) {
		    this._ignoreLimit = _ignoreLimit;
			setDirtyFlagFor_MODIFIED();
		}
        return this as ItemDescriptionVO;
	}
	public bool ignoreLimit {
	    get { return _ignoreLimit; }
	    set { setIgnoreLimit(value); }
	}
    /// <summary>
    /// Defaults to -1, and that value is written unchanged when no priority is set.
    /// </summary>
    private int _prio = -1;
    public ItemDescriptionVO setPrio(int _prio) {
		bool changed = false;
		if (this._prio != _prio) {
		    this._prio = _prio;
			setDirtyFlagFor_MODIFIED();
		}
        return this as ItemDescriptionVO;
	}
	public int prio {
	    get { return _prio; }
	    set { setPrio(value); }
	}
    
    // Methods
    
    public override void writeExternal(IDataOutput output) {
		if (_addedItems == null) {
		    throw new ArgumentException("addedItems cannot be null");
		}
		if (_data == null) {
		    throw new ArgumentException("data cannot be null");
		}
		// ComponentVO writes its own data first, and readExternal reads that part first in the
		// same way.
		base.writeExternal(output);
		output.writeInt(_addedItems == null ? 0 : _addedItems.length);
		if (_addedItems != null) {
			foreach (ItemDescriptionVO addedItem in _addedItems) {
					if (writeNullableObject(addedItem, output)) {
						short addedItemClassId = serializationFactory.getClassIdentifier(addedItem);
						output.writeShort(addedItemClassId);
						if (serializationFactory.isComponent(addedItemClassId)) {
							((object)addedItem as ComponentVO).writeComponentHeader(output);
						}
						addedItem.writeExternal(output);
					}
			}
		}
		// Data is required, so it has no null flag, only its class id, an optional component
		// header and its body.
		short _dataId = serializationFactory.getClassIdentifier(_data);
		output.writeShort(_dataId);
		if (serializationFactory.isComponent(_dataId)) {
		    ((object)_data as ComponentVO).writeComponentHeader(output);
		}
		_data.writeExternal(output);
		output.writeBoolean(_execute);
		output.writeBoolean(_ignoreLimit);
		output.writeInt(_prio);
	}
	
	public override void readExternal(IDataInput input) {
		// Must come first, because the base's data sits ahead of this class's fields in the
		// stream.
		base.readExternal(input);
		int addedItemsSize = input.readInt();
		System.Collections.Generic.List<ItemDescriptionVO> addedItemsRead = new System.Collections.Generic.List<ItemDescriptionVO>();
		for (int i = 0; i < addedItemsSize; i++) {
			ItemDescriptionVO addedItem = null;
			if (readNullableObject(input)) {
				short addedItemClassId = input.readShort();
				if (serializationFactory.isComponent(addedItemClassId)) {
					addedItem = (object)serializationFactory.readComponent(input, addedItemClassId) as ItemDescriptionVO;
				} else {
					addedItem = (object)serializationFactory.instantiate(addedItemClassId) as ItemDescriptionVO;
				}
				addedItem.readExternal(input);
			}
			addedItemsRead.Add(addedItem);
		}
		_addedItems = new Vector<ItemDescriptionVO>(addedItemsRead.Count);
		for (int i = 0; i < addedItemsRead.Count; i++) {
			_addedItems[i] = addedItemsRead[i];
		}
		// Mirrors the write: class id, then readComponent or instantiate, then the body through
		// readExternal.
		short _dataId = input.readShort();
		if (serializationFactory.isComponent(_dataId)) {
		    _data = (object)serializationFactory.readComponent(input, _dataId) as ItemDataVO;
		} else {
		    _data = (object)serializationFactory.instantiate(_dataId) as ItemDataVO;
		}
		_data.readExternal(input);
		_execute = input.readBoolean();
		_ignoreLimit = input.readBoolean();
		_prio = input.readInt();
	}
    
    public override string toString() {
        return "ItemDescriptionVO [" +
			"super=" + base.toString() + ", " +
			"addedItems=" + _addedItems + ", " +
			"data=" + _data + ", " +
			"execute=" + _execute + ", " +
			"ignoreLimit=" + _ignoreLimit + ", " +
			"prio=" + _prio +
		"]";
    }
    
    public override bool equals(object obj) {
		return Equals(obj);
    }
    
    public override bool Equals(object obj) {
        if (this == obj) {
            return true;
        }
        if (obj == null) {
            return false;
        }
        // The inherited fields must match before this class's own fields are compared.
        if (!base.Equals(obj)) {
            return false;
        }
        if (GetType() != obj.GetType()) {
            return false;
        }
        BaseItemDescriptionVO that = obj as BaseItemDescriptionVO;
        if (_addedItems == null) {
            if (that._addedItems != null) {
                return false;
            }
        } else if (!SerializationUtils.ListElementEquals(_addedItems, that._addedItems)) {
            return false;
        }
        if (_data == null) {
            if (that._data != null) {
                return false;
            }
        } else if (!_data.Equals(that._data)) {
            return false;
        }
        if (_execute != that._execute) {
            return false;
        }
        if (_ignoreLimit != that._ignoreLimit) {
            return false;
        }
        if (_prio != that._prio) {
            return false;
        }
        return true;
    }
    
    public override int GetHashCode() {
        // Delegates to ComponentVO's hash, so the fields declared here do not affect it.
        return base.GetHashCode();
    }
    
    protected bool writeNullableObject(object value, IDataOutput output) {
        return SerializationUtils.writeNullableObject(value, output);
    }
    
    protected bool readNullableObject(IDataInput input) {
        return SerializationUtils.readNullableObject(input);
    }
    
    protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
        SerializationUtils.writeDynamicObject(value, output);
    }
    
    protected VODynamicType readDynamicObject(IDataInput input) {
        return SerializationUtils.readDynamicObject(input);
    }
    
    public override VODynamicType duplicate() {
        // Always creates an ItemDescriptionVO, whatever the runtime type of this instance.
        ItemDescriptionVO duplicate = InstantiationUtil.Instantiate(typeof(ItemDescriptionVO)) as ItemDescriptionVO;
        duplicate.duplicated = true;
        initializeDuplicate(duplicate);
        duplicateValues(duplicate);
        duplicateSubclassValues(duplicate);
        return duplicate;
    }
    
    protected void duplicateValues(ItemDescriptionVO duplicate) {
                // Copies the inherited component fields before this class's own fields.
                base.duplicateValues(duplicate);
                if (_addedItems != null)
                {
                    int _addedItemsLen = _addedItems.length;
                    Vector<ItemDescriptionVO> _addedItemsDup = new Vector<ItemDescriptionVO>(_addedItemsLen);
                    for (int _addedItemsIdx = 0; _addedItemsIdx < _addedItemsLen; _addedItemsIdx++)
                    {
                        ItemDescriptionVO __addedItems = _addedItems[_addedItemsIdx];
                        if (__addedItems != null)
                        {
                            __addedItems = __addedItems.duplicate() as ItemDescriptionVO;
                        }
                        _addedItemsDup[_addedItemsIdx] = __addedItems;
                    }
                    duplicate._addedItems = _addedItemsDup;
                }
                if (_data != null)
                {
                    // The data object is deep-copied, so a later setData with this copy counts as
                    // a change through isDuplicated.
                    duplicate._data = _data.duplicate() as ItemDataVO;
                }
                duplicate._execute = _execute;
                duplicate._ignoreLimit = _ignoreLimit;
                duplicate._prio = _prio;
    }

    protected void initializeDuplicate(ItemDescriptionVO duplicate) { }
    
    protected virtual void duplicateSubclassValues(ItemDescriptionVO duplicate) { }
    
    public override Type serializationType() {
        return typeof(ItemDescriptionVO);
    }

    public override bool isDuplicated() {
        // Reports the flag that duplicate() sets, which setData checks on the object it receives.
        return duplicated;
    }
}
}
