/*
 * Holds one loot entry: a chance amount, optional enable and disable achievement names, a list of
 * item descriptions, a name, a player level range and a priority. It turns these to and from an
 * AMF3 byte stream, compares them by value and deep-copies them. Setters, properties and
 * readExternal all write the same private fields, and each setter returns the object cast to
 * LoottableVO so calls can be chained. writeExternal and readExternal must stay in step field by
 * field. Items carry a short type id from the shared serialization factory, so the reader can
 * build the right item class. duplicate builds a fresh LoottableVO, copies the fields into it,
 * then lets subclasses add their own.
 */
using System;
using com.alvoria.anno.serialization;
using com.alvoria.anno.loottable;
using FluorineFx.AMF3;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using com.alvoria.anno.serialization;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.loottable {
/// <summary>
/// Base for LoottableVO; setters return the concrete subclass for chaining.
/// </summary>
public abstract class BaseLoottableVO : global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType {
	/// <summary>
	/// Set to true only on copies made by duplicate; BaseMysteryBoxVO.setLootable reads it through
	/// isDuplicated.
	/// </summary>
	protected bool duplicated = false;

	/// <summary>
	/// Protected, so only subclasses such as LoottableVO can call it; duplicate goes through
	/// InstantiationUtil instead.
	/// </summary>
	protected BaseLoottableVO() {}

	/// <summary>
	/// Each access returns the shared factory instance, which maps an entry to the short type id
	/// written in the stream and back again.
	/// </summary>
	protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory { get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; } }

	/// <summary>
	/// Written first in the stream and compared first in Equals; it starts at 0.
	/// </summary>
	private int _chanceItemsAmount;

	/// <summary>
	/// Assigns only when the value differs, but the return is the same either way, because no dirty
	/// flag or event is raised here.
	/// </summary>
	public LoottableVO setChanceItemsAmount( int _chanceItemsAmount ) {
		bool _retVar = false;
		if( this._chanceItemsAmount != _chanceItemsAmount ) {
			this._chanceItemsAmount = _chanceItemsAmount;
		}
		return (LoottableVO)this;
	}

	public int chanceItemsAmount {
		get { return this._chanceItemsAmount; }
		set { setChanceItemsAmount(value); }
	}

	/// <summary>
	/// Optional; in Equals and GetHashCode a null value matches only another null and adds 0 to the
	/// hash.
	/// </summary>
	private string _disableAchievement;

	/// <summary>
	/// Null is allowed here, unlike name; writeExternal marks it as absent instead.
	/// </summary>
	public LoottableVO setDisableAchievement( string _disableAchievement ) {
		bool _retVar = false;
		if( this._disableAchievement == null ) {
			if( _disableAchievement != null ) {
				this._disableAchievement = _disableAchievement;
			}
		} else if( _retVar || !this._disableAchievement.Equals(_disableAchievement) ) {
			this._disableAchievement = _disableAchievement;
		}
		return (LoottableVO)this;
	}

	public string disableAchievement {
		get { return this._disableAchievement; }
		set { setDisableAchievement(value); }
	}

	private string _enableAchievement;

	/// <summary>
	/// Null is allowed, as with disableAchievement, and written with a null marker.
	/// </summary>
	public LoottableVO setEnableAchievement( string _enableAchievement ) {
		bool _retVar = false;
		if( this._enableAchievement == null ) {
			if( _enableAchievement != null ) {
				this._enableAchievement = _enableAchievement;
			}
		} else if( _retVar || !this._enableAchievement.Equals(_enableAchievement) ) {
			this._enableAchievement = _enableAchievement;
		}
		return (LoottableVO)this;
	}

	public string enableAchievement {
		get { return this._enableAchievement; }
		set { setEnableAchievement(value); }
	}

	/// <summary>
	/// Starts null, so writeExternal throws until setName or readExternal has set it.
	/// </summary>
	private string _name;

	public LoottableVO setName( string _name ) {
		// Checked before any field changes, so a failed call leaves the old name in place.
		if( _name == null ) { throw new global::System.ArgumentException("name cannot be null"); }
		bool _retVar = false;
		if( this._name == null ) {
			if( _name != null ) {
				this._name = _name;
			}
		} else if( _retVar || !this._name.Equals(_name) ) {
			this._name = _name;
		}
		return (LoottableVO)this;
	}

	public string name {
		get { return this._name; }
		set { setName(value); }
	}

	/// <summary>
	/// Starts as an empty vector rather than null, so a new object writes an item count of 0.
	/// </summary>
	private flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _items = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>();

	/// <summary>
	/// Stores the caller's vector by reference; it is replaced only when its elements differ.
	/// </summary>
	public LoottableVO setItems( flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _items ) {
		// Rejecting null keeps the items vector non-null after any setter call; readExternal also
		// always assigns a new vector.
		if( _items == null ) { throw new global::System.ArgumentException("items cannot be null"); }
		bool _retVar = false;
		if( this._items == null ) {
			if( _items != null ) {
				this._items = _items;
			}
		} else if( _retVar || !SerializationUtils.ListElementEquals<com.alvoria.anno.item.ItemDescriptionVO>(this._items, _items) ) {
			this._items = _items;
		}
		return (LoottableVO)this;
	}

	public flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> items {
		get { return this._items; }
		set { setItems(value); }
	}

	private int _playerLevelMax;

	/// <summary>
	/// No check ties playerLevelMax to playerLevelMin; either may be set in any order.
	/// </summary>
	public LoottableVO setPlayerLevelMax( int _playerLevelMax ) {
		bool _retVar = false;
		if( this._playerLevelMax != _playerLevelMax ) {
			this._playerLevelMax = _playerLevelMax;
		}
		return (LoottableVO)this;
	}

	public int playerLevelMax {
		get { return this._playerLevelMax; }
		set { setPlayerLevelMax(value); }
	}

	private int _playerLevelMin;

	/// <summary>
	/// Accepts any int, including values above playerLevelMax.
	/// </summary>
	public LoottableVO setPlayerLevelMin( int _playerLevelMin ) {
		bool _retVar = false;
		if( this._playerLevelMin != _playerLevelMin ) {
			this._playerLevelMin = _playerLevelMin;
		}
		return (LoottableVO)this;
	}

	public int playerLevelMin {
		get { return this._playerLevelMin; }
		set { setPlayerLevelMin(value); }
	}

	/// <summary>
	/// Starts at -1 rather than 0, so an unset prio is written and compared as -1.
	/// </summary>
	private int _prio = -1;

	/// <summary>
	/// Any int is stored as given; -1 stays -1 and is written unchanged.
	/// </summary>
	public LoottableVO setPrio( int _prio ) {
		bool _retVar = false;
		if( this._prio != _prio ) {
			this._prio = _prio;
		}
		return (LoottableVO)this;
	}

	public int prio {
		get { return this._prio; }
		set { setPrio(value); }
	}

	/// <summary>
	/// Field order must match readExternal exactly: amount, two optional achievements, item count
	/// and items, name, max, min, prio.
	/// </summary>
	public virtual void writeExternal( global::FluorineFx.AMF3.IDataOutput output ) {
		// Both checks run before any byte is written, so a failure leaves the output untouched.
		if( this._items == null ) { throw new global::System.ArgumentException("items cannot be null"); }
		if( this._name == null ) { throw new global::System.ArgumentException("name cannot be null"); }
		output.writeInt(this._chanceItemsAmount);
		// A marker is written first; the string follows only when it is not null.
		if( this.writeNullableObject(this._disableAchievement, output) ) {
			output.writeUTF(this._disableAchievement);
		}
		if( this.writeNullableObject(this._enableAchievement, output) ) {
			output.writeUTF(this._enableAchievement);
		}
		// An empty items vector writes 0 and no entries; a null entry writes only its marker.
		output.writeInt(this._items == null ? 0 : this._items.length);
		if( this._items != null ) {
			foreach( com.alvoria.anno.item.ItemDescriptionVO itemsEntry in this._items ) {
				if( this.writeNullableObject(itemsEntry, output) ) {
					// The id is looked up from the entry object itself, so readExternal can ask
					// the factory for a matching class before reading the body.
					short serializationTypeIdentifier = serializationFactory.getClassIdentifier(itemsEntry);
					output.writeShort(serializationTypeIdentifier);
					// Component entries get an extra header between the id and the body; on the
					// read side, readComponent is handed the same id and reads what follows.
					if( serializationFactory.isComponent(serializationTypeIdentifier) ) {
						((global::com.alvoria.anno.component.ComponentVO)(object)itemsEntry).writeComponentHeader(output);
					}
					itemsEntry.writeExternal(output);
				}
			}
		}
		// The name comes after the item list in the stream, so readExternal must finish all items
		// before it reads the name.
		output.writeUTF(this._name);
		output.writeInt(this._playerLevelMax);
		output.writeInt(this._playerLevelMin);
		output.writeInt(this._prio);
	}

	/// <summary>
	/// Reads in the same order as writeExternal. An absent achievement leaves the field unchanged,
	/// so a reused object keeps its old value.
	/// </summary>
	public virtual void readExternal( global::FluorineFx.AMF3.IDataInput input ) {
		this._chanceItemsAmount = input.readInt();
		if( this.readNullableObject(input) ) {
			this._disableAchievement = input.readUTF();
		}
		if( this.readNullableObject(input) ) {
			this._enableAchievement = input.readUTF();
		}
		int itemsSize = input.readInt();
		// A negative count means bad input and aborts the read.
		if( itemsSize < 0 ) { throw new global::System.ArgumentException("items size cannot be negative"); }
		// Entries go into a List first and are copied into a vector of the final size afterwards;
		// a count of 3 with a null second entry gives [a, null, c].
		global::System.Collections.Generic.List<com.alvoria.anno.item.ItemDescriptionVO> itemsRead = new global::System.Collections.Generic.List<com.alvoria.anno.item.ItemDescriptionVO>();
		for( int i=0;i<itemsSize;i++ ) {
			com.alvoria.anno.item.ItemDescriptionVO tmp = null;
			// A false marker leaves tmp null and still adds it, so the list length equals
			// itemsSize.
			if( this.readNullableObject(input) ) {
				short itemsEntryType = input.readShort();
				if( serializationFactory.isComponent(itemsEntryType) ) {
					// Component types are built by readComponent with the stream at hand; other
					// types are created empty by instantiate, and both are filled by readExternal
					// on the next step.
					tmp = (com.alvoria.anno.item.ItemDescriptionVO)serializationFactory.readComponent(input, itemsEntryType);
				} else {
					tmp = (com.alvoria.anno.item.ItemDescriptionVO)serializationFactory.instantiate(itemsEntryType);
				}
				((global::FluorineFx.AMF3.IExternalizable)tmp).readExternal(input);
			}
			itemsRead.Add(tmp);
		}
		// Replaces any earlier items vector, so a reused object holds only the items just read.
		this._items = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>(itemsRead.Count);
		for( int i=0;i<itemsRead.Count;i++ ) {
			this._items[i] = itemsRead[i];
		}
		this._name = input.readUTF();
		// Max is read before min because writeExternal writes max first.
		this._playerLevelMax = input.readInt();
		this._playerLevelMin = input.readInt();
		this._prio = input.readInt();
	}

	/// <summary>
	/// In C# concatenation a null string shows as empty text, and items appears in the vector's own
	/// string form, not as its entries.
	/// </summary>
	public virtual new string toString() {
		return "LoottableVO [chanceItemsAmount=" + this._chanceItemsAmount + ", " +
			 "disableAchievement=" + this._disableAchievement + ", " +
			 "enableAchievement=" + this._enableAchievement + ", " +
			 "items=" + this._items + ", " +
			 "name=" + this._name + ", " +
			 "playerLevelMax=" + this._playerLevelMax + ", " +
			 "playerLevelMin=" + this._playerLevelMin + ", " +
			 "prio=" + this._prio +
			 "]";
	}

	/// <summary>
	/// Lower-case alias that forwards to Equals.
	/// </summary>
	public virtual bool equals( object obj ) {
		return Equals(obj);
	}

	/// <summary>
	/// Every field counts, including prio and both level bounds; the runtime types must match
	/// exactly.
	/// </summary>
	public override bool Equals( object obj ) {
		// Reference-equal objects match at once, skipping every field check.
		if( this == obj ) {
			return true;
		}
		if( obj == null ) {
			return false;
		}
		if( this.GetType() != obj.GetType() ) {
			return false;
		}
		BaseLoottableVO other = (BaseLoottableVO)obj;
		if( this._chanceItemsAmount != other._chanceItemsAmount ) {
			return false;
		}
		if( this._disableAchievement == null ) {
			if( other._disableAchievement != null ) {
				return false;
			}
		} else if( !this._disableAchievement.Equals(other._disableAchievement) ) {
			return false;
		}
		if( this._enableAchievement == null ) {
			if( other._enableAchievement != null ) {
				return false;
			}
		} else if( !this._enableAchievement.Equals(other._enableAchievement) ) {
			return false;
		}
		// Items go through ListElementEquals, so the two vectors need not be the same object to
		// match.
		if( this._items == null ) {
			if( other._items != null ) {
				return false;
			}
		} else if( !SerializationUtils.ListElementEquals<com.alvoria.anno.item.ItemDescriptionVO>(this._items, other._items) ) {
			return false;
		}
		if( this._name == null ) {
			if( other._name != null ) {
				return false;
			}
		} else if( !this._name.Equals(other._name) ) {
			return false;
		}
		if( this._playerLevelMax != other._playerLevelMax ) {
			return false;
		}
		if( this._playerLevelMin != other._playerLevelMin ) {
			return false;
		}
		if( this._prio != other._prio ) {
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
			int result = 17;
			// Example: with chanceItemsAmount 5, this step gives 31 * 17 + 5 = 532; unchecked lets
			// later steps wrap past int range without throwing.
			result = 31 * result + _chanceItemsAmount;
			result = 31 * result + (_disableAchievement == null ? 0 : _disableAchievement.GetHashCode());
			result = 31 * result + (_enableAchievement == null ? 0 : _enableAchievement.GetHashCode());
			result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
			result = 31 * result + _playerLevelMax;
			result = 31 * result + _playerLevelMin;
			result = 31 * result + _prio;
			return result;
		}
	}

	/// <summary>
	/// Thin wrappers over SerializationUtils; writeNullableObject's result says whether a body must
	/// follow the marker.
	/// </summary>
	protected bool writeNullableObject( object value, global::FluorineFx.AMF3.IDataOutput output ) {
		return SerializationUtils.writeNullableObject(value, output);
	}

	protected bool readNullableObject( global::FluorineFx.AMF3.IDataInput input ) {
		return SerializationUtils.readNullableObject(input);
	}

	protected void writeDynamicObject(global::com.alvoria.anno.VODynamicType value, global::FluorineFx.AMF3.IDataOutput output) {
		SerializationUtils.writeDynamicObject(value, output);
	}
	protected global::com.alvoria.anno.VODynamicType readDynamicObject(global::FluorineFx.AMF3.IDataInput input) {
		return SerializationUtils.readDynamicObject(input);
	}

	/// <summary>
	/// The copy is built from typeof(LoottableVO), even when this object is of another subclass;
	/// duplicateSubclassValues is the hook for such a class to copy its own fields.
	/// </summary>
	public virtual global::com.alvoria.anno.VODynamicType duplicate() {
		LoottableVO duplicate = (LoottableVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(LoottableVO));
		// Set before any field is copied, so the copy reports isDuplicated as true.
		duplicate.duplicated = true;
		this.initializeDuplicate(duplicate);
		this.duplicateValues(duplicate);
		this.duplicateSubclassValues(duplicate);
		return duplicate;
	}

	/// <summary>
	/// Items are duplicated one by one; strings are shared, since they cannot change.
	/// </summary>
	protected void duplicateValues(LoottableVO duplicate) {
		duplicate._chanceItemsAmount = this._chanceItemsAmount;
		duplicate._disableAchievement = this._disableAchievement;
		duplicate._enableAchievement = this._enableAchievement;
		if( this._items != null ) {
			int itemsSize = this._items.length;
			// Sized to the source length and filled by index, so positions and nulls carry over:
			// [a, null] becomes [copy of a, null].
			flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> newitems = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>(itemsSize);
			for( int i=0;i<itemsSize;i++ ) {
				com.alvoria.anno.item.ItemDescriptionVO itemsEntry = this._items[i];
				if( itemsEntry != null ) {
					itemsEntry = (com.alvoria.anno.item.ItemDescriptionVO)itemsEntry.duplicate();
				}
				newitems[i] = itemsEntry;
			}
			duplicate._items = newitems;
		}
		duplicate._name = this._name;
		duplicate._playerLevelMax = this._playerLevelMax;
		duplicate._playerLevelMin = this._playerLevelMin;
		duplicate._prio = this._prio;
	}

	/// <summary>
	/// Empty hook run before values are copied; it is not virtual, so a same-named method in a
	/// subclass hides it and is not called from duplicate.
	/// </summary>
	protected void initializeDuplicate(LoottableVO duplicate) {
	}

	protected virtual void duplicateSubclassValues(LoottableVO duplicate) {}

	/// <summary>
	/// Reports LoottableVO as the serialization type, even though this base class is abstract.
	/// </summary>
	public virtual global::System.Type serializationType() {
		return typeof(LoottableVO);
	}
	
	/// <summary>
	/// Returns the flag set by duplicate; objects made by the constructor or filled by readExternal
	/// report false.
	/// </summary>
	public virtual bool isDuplicated() {
		return this.duplicated;
	}
}
}
