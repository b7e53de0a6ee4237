/*
 * Holds one loot-table group: an int chanceItemsAmount, an ordered vector of LoottableVO entries,
 * a required name and a client visibility flag. Fluent setters reject null for the reference
 * fields and return the instance as LoottableGroupVO, so calls can be chained. writeExternal and
 * readExternal move the fields over AMF3 in one fixed order. Each vector entry carries a null
 * marker and a short type identifier, so the right subtype can be rebuilt on read. duplicate
 * builds a LoottableGroupVO, deep-copies the entries through their own duplicate, and then hands
 * off to an overridable hook.
 */
using System;
using com.alvoria.anno.serialization;
using com.alvoria.anno.loottable;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno.serialization;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.loottable {
public abstract class BaseLoottableGroupVO : global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType {
	/// <summary>
	/// Set to true only on instances made by duplicate, and isDuplicated reports it.
	/// </summary>
	protected bool duplicated = false;

	protected BaseLoottableGroupVO() {}

	/// <summary>
	/// Shared factory that maps entries to short type identifiers and back during serialization.
	/// </summary>
	protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory { get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; } }

	private int _chanceItemsAmount;

	/// <summary>
	/// Returns this cast to LoottableGroupVO, so the cast throws InvalidCastException if the
	/// runtime object is some other subclass of this abstract type.
	/// </summary>
	public LoottableGroupVO setChanceItemsAmount( int _chanceItemsAmount ) {
		bool _retVar = false;
		if( this._chanceItemsAmount != _chanceItemsAmount ) {
			this._chanceItemsAmount = _chanceItemsAmount;
		}
		return (LoottableGroupVO)this;
	}

	public int chanceItemsAmount {
		get { return this._chanceItemsAmount; }
		set { setChanceItemsAmount(value); }
	}

	private string _name;

	public LoottableGroupVO setName( string _name ) {
		if( _name == null ) { throw new global::System.ArgumentException("name cannot be null"); }
		bool _retVar = false;
		if( this._name == null ) {
			if( _name != null ) {
				this._name = _name;
			}
		} else if( _retVar || !this._name.Equals(_name) ) {
			this._name = _name;
		}
		return (LoottableGroupVO)this;
	}

	public string name {
		get { return this._name; }
		set { setName(value); }
	}

	/// <summary>
	/// Starts as an empty vector, so a new instance passes the loottables null check in
	/// writeExternal; name must still be set before writing.
	/// </summary>
	private flash.Vector<LoottableVO> _loottables = new flash.Vector<LoottableVO>();

	/// <summary>
	/// The given vector is stored by reference, not copied, so later changes the caller makes to it
	/// show up here; the swap happens only when ListElementEquals finds the elements differ.
	/// </summary>
	public LoottableGroupVO setLoottables( flash.Vector<LoottableVO> _loottables ) {
		if( _loottables == null ) { throw new global::System.ArgumentException("loottables cannot be null"); }
		bool _retVar = false;
		if( this._loottables == null ) {
			if( _loottables != null ) {
				this._loottables = _loottables;
			}
		} else if( _retVar || !SerializationUtils.ListElementEquals<LoottableVO>(this._loottables, _loottables) ) {
			this._loottables = _loottables;
		}
		return (LoottableGroupVO)this;
	}

	public flash.Vector<LoottableVO> loottables {
		get { return this._loottables; }
		set { setLoottables(value); }
	}

	private bool _visibleOnClient;

	public LoottableGroupVO setVisibleOnClient( bool _visibleOnClient ) {
		bool _retVar = false;
		if( this._visibleOnClient != _visibleOnClient ) {
			this._visibleOnClient = _visibleOnClient;
		}
		return (LoottableGroupVO)this;
	}

	public bool visibleOnClient {
		get { return this._visibleOnClient; }
		set { setVisibleOnClient(value); }
	}

	public virtual void writeExternal( global::FluorineFx.AMF3.IDataOutput output ) {
		// Both reference fields are checked before anything is written, so a failure leaves the
		// output untouched by this object.
		if( this._loottables == null ) { throw new global::System.ArgumentException("loottables cannot be null"); }
		if( this._name == null ) { throw new global::System.ArgumentException("name cannot be null"); }
		output.writeInt(this._chanceItemsAmount);
		// The count comes before the entries so readExternal knows how many to read. For example,
		// a vector of three with one null entry writes 3, then one null marker per entry, with a
		// type id and body following only the two entries marked present.
		output.writeInt(this._loottables == null ? 0 : this._loottables.length);
		if( this._loottables != null ) {
			foreach( LoottableVO loottablesEntry in this._loottables ) {
				if( this.writeNullableObject(loottablesEntry, output) ) {
					// The short identifier lets the reader pick the concrete LoottableVO subtype;
					// component types also get their component header before the body.
					short serializationTypeIdentifier = serializationFactory.getClassIdentifier(loottablesEntry);
					output.writeShort(serializationTypeIdentifier);
					if( serializationFactory.isComponent(serializationTypeIdentifier) ) {
						((global::com.alvoria.anno.component.ComponentVO)(object)loottablesEntry).writeComponentHeader(output);
					}
					loottablesEntry.writeExternal(output);
				}
			}
		}
		// Name and flag follow the vector, and readExternal must read them in this same order.
		output.writeUTF(this._name);
		output.writeBoolean(this._visibleOnClient);
	}

	public virtual void readExternal( global::FluorineFx.AMF3.IDataInput input ) {
		this._chanceItemsAmount = input.readInt();
		int loottablesSize = input.readInt();
		// A negative count throws before any entry is read.
		if( loottablesSize < 0 ) { throw new global::System.ArgumentException("loottables size cannot be negative"); }
		global::System.Collections.Generic.List<LoottableVO> loottablesRead = new global::System.Collections.Generic.List<LoottableVO>();
		for( int i=0;i<loottablesSize;i++ ) {
			LoottableVO tmp = null;
			// When the marker says the entry is absent, tmp stays null and a null slot is kept, so
			// positions match what was written.
			if( this.readNullableObject(input) ) {
				short loottablesEntryType = input.readShort();
				// readComponent is used for component types, matching the header writeExternal
				// adds for them; other types come from instantiate, and either way the entry then
				// reads its own fields.
				if( serializationFactory.isComponent(loottablesEntryType) ) {
					tmp = (LoottableVO)serializationFactory.readComponent(input, loottablesEntryType);
				} else {
					tmp = (LoottableVO)serializationFactory.instantiate(loottablesEntryType);
				}
				((global::FluorineFx.AMF3.IExternalizable)tmp).readExternal(input);
			}
			loottablesRead.Add(tmp);
		}
		// Entries are gathered in a List first, then copied into a vector sized to the final
		// count, which replaces the old vector object instead of changing it.
		this._loottables = new flash.Vector<LoottableVO>(loottablesRead.Count);
		for( int i=0;i<loottablesRead.Count;i++ ) {
			this._loottables[i] = loottablesRead[i];
		}
		this._name = input.readUTF();
		this._visibleOnClient = input.readBoolean();
	}

	public virtual new string toString() {
		return "LoottableGroupVO [chanceItemsAmount=" + this._chanceItemsAmount + ", " +
			 "loottables=" + this._loottables + ", " +
			 "name=" + this._name + ", " +
			 "visibleOnClient=" + this._visibleOnClient +
			 "]";
	}

	public virtual bool equals( object obj ) {
		return Equals(obj);
	}

	/// <summary>
	/// Requires the exact same runtime type, so instances of two different subclasses are never
	/// equal, even with identical fields.
	/// </summary>
	public override bool Equals( object obj ) {
		if( this == obj ) {
			return true;
		}
		if( obj == null ) {
			return false;
		}
		if( this.GetType() != obj.GetType() ) {
			return false;
		}
		BaseLoottableGroupVO other = (BaseLoottableGroupVO)obj;
		if( this._chanceItemsAmount != other._chanceItemsAmount ) {
			return false;
		}
		// Loottables are compared element by element through ListElementEquals, not by vector
		// identity.
		if( this._loottables == null ) {
			if( other._loottables != null ) {
				return false;
			}
		} else if( !SerializationUtils.ListElementEquals<LoottableVO>(this._loottables, other._loottables) ) {
			return false;
		}
		if( this._name == null ) {
			if( other._name != null ) {
				return false;
			}
		} else if( !this._name.Equals(other._name) ) {
			return false;
		}
		if( this._visibleOnClient != other._visibleOnClient ) {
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
			result = 31 * result + _chanceItemsAmount;
			result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
			result = 31 * result + (_visibleOnClient ? 1231 : 1237);
			return result;
		}
	}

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
	/// Always creates a LoottableGroupVO, whatever the runtime type of this; subclass fields reach
	/// the copy only through duplicateSubclassValues.
	/// </summary>
	public virtual global::com.alvoria.anno.VODynamicType duplicate() {
		LoottableGroupVO duplicate = (LoottableGroupVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(LoottableGroupVO));
		duplicate.duplicated = true;
		// Order matters: initializeDuplicate (empty here), then the field copy, then the subclass
		// hook, so an override can rely on the base fields already being set.
		this.initializeDuplicate(duplicate);
		this.duplicateValues(duplicate);
		this.duplicateSubclassValues(duplicate);
		return duplicate;
	}

	protected void duplicateValues(LoottableGroupVO duplicate) {
		duplicate._chanceItemsAmount = this._chanceItemsAmount;
		if( this._loottables != null ) {
			// Each non-null entry is replaced by its own duplicate, so the copy shares no
			// LoottableVO with this; null slots stay null.
			int loottablesSize = this._loottables.length;
			flash.Vector<LoottableVO> newloottables = new flash.Vector<LoottableVO>(loottablesSize);
			for( int i=0;i<loottablesSize;i++ ) {
				LoottableVO loottablesEntry = this._loottables[i];
				if( loottablesEntry != null ) {
					loottablesEntry = (LoottableVO)loottablesEntry.duplicate();
				}
				newloottables[i] = loottablesEntry;
			}
			duplicate._loottables = newloottables;
		}
		// Strings are immutable, so sharing the name reference is enough.
		duplicate._name = this._name;
		duplicate._visibleOnClient = this._visibleOnClient;
	}

	protected void initializeDuplicate(LoottableGroupVO duplicate) {
	}

	/// <summary>
	/// Override point where subclasses copy their own fields; it runs after duplicateValues.
	/// </summary>
	protected virtual void duplicateSubclassValues(LoottableGroupVO duplicate) {}

	/// <summary>
	/// The type reported for serialization is LoottableGroupVO, not the abstract base.
	/// </summary>
	public virtual global::System.Type serializationType() {
		return typeof(LoottableGroupVO);
	}
	
	public virtual bool isDuplicated() {
		return this.duplicated;
	}
}
}
