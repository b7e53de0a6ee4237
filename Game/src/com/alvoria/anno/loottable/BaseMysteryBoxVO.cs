/*
 * Component holding one mystery box: a required LoottableVO, the loot table's name and an opened
 * flag. Setters reject null and store a new value only when it differs, then raise the MODIFIED
 * dirty flag, so writing an unchanged value does not mark the component. Serialization writes the
 * ComponentVO part first and then this class's fields, and readExternal reads them back in the
 * same order. duplicate builds a MysteryBoxVO, copies the base fields, deep-copies the loot table
 * and then calls a subclass hook.
 */
using System;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno.serialization;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.loottable {
public abstract class BaseMysteryBoxVO : com.alvoria.anno.component.ComponentVO, global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType {
	protected bool duplicated = false;

	protected BaseMysteryBoxVO() {}

	private LoottableVO _lootable;

	public MysteryBoxVO setLootable( LoottableVO _lootable ) {
		if( _lootable == null ) { throw new global::System.ArgumentException("lootable cannot be null"); }
		bool _retVar = false;
		// A duplicated loot table that is not == to the current one counts as a change even when
		// Equals finds them alike. For example, passing current.duplicate() replaces the field and
		// marks MODIFIED, while passing the same object again changes nothing.
		_retVar = _lootable.isDuplicated() && !(_lootable == this._lootable);
		if( this._lootable == null ) {
			if( _lootable != null ) {
				this._lootable = _lootable;
				// The first assignment over null also counts as a modification.
				this.setDirtyFlagFor_MODIFIED();
			}
		} else if( _retVar || !this._lootable.Equals(_lootable) ) {
			this._lootable = _lootable;
			this.setDirtyFlagFor_MODIFIED();
		}
		return (MysteryBoxVO)this;
	}

	public LoottableVO lootable {
		get { return this._lootable; }
		set { setLootable(value); }
	}

	private string _loottableName;

	public MysteryBoxVO setLoottableName( string _loottableName ) {
		if( _loottableName == null ) { throw new global::System.ArgumentException("loottableName cannot be null"); }
		bool _retVar = false;
		if( this._loottableName == null ) {
			if( _loottableName != null ) {
				this._loottableName = _loottableName;
				this.setDirtyFlagFor_MODIFIED();
			}
		} else if( _retVar || !this._loottableName.Equals(_loottableName) ) {
			this._loottableName = _loottableName;
			this.setDirtyFlagFor_MODIFIED();
		}
		return (MysteryBoxVO)this;
	}

	public string loottableName {
		get { return this._loottableName; }
		set { setLoottableName(value); }
	}

	private bool _opened;

	public MysteryBoxVO setOpened( bool _opened ) {
		bool _retVar = false;
		if( this._opened != _opened ) {
			this._opened = _opened;
			this.setDirtyFlagFor_MODIFIED();
		}
		return (MysteryBoxVO)this;
	}

	public bool opened {
		get { return this._opened; }
		set { setOpened(value); }
	}

	public override void writeExternal( global::FluorineFx.AMF3.IDataOutput output ) {
		// Checks run before base.writeExternal, so a missing field throws before anything is
		// written.
		if( this._lootable == null ) { throw new global::System.ArgumentException("lootable cannot be null"); }
		if( this._loottableName == null ) { throw new global::System.ArgumentException("loottableName cannot be null"); }
		base.writeExternal(output);
		// No null marker precedes the loot table because it cannot be null here; only its short
		// type identifier and, for component types, its header come before its fields.
		short serializationTypeIdentifier = serializationFactory.getClassIdentifier(this._lootable);
		output.writeShort(serializationTypeIdentifier);
		if( serializationFactory.isComponent(serializationTypeIdentifier) ) {
			((global::com.alvoria.anno.component.ComponentVO)(object)this._lootable).writeComponentHeader(output);
		}
		this._lootable.writeExternal(output);
		output.writeUTF(this._loottableName);
		output.writeBoolean(this._opened);
	}

	public override void readExternal( global::FluorineFx.AMF3.IDataInput input ) {
		base.readExternal(input);
		// Reads the type identifier written by writeExternal and builds the matching LoottableVO,
		// which then reads its own fields.
		short lootableType = input.readShort();
		if( serializationFactory.isComponent(lootableType) ) {
			this._lootable = (LoottableVO)serializationFactory.readComponent(input, lootableType);
		} else {
			this._lootable = (LoottableVO)serializationFactory.instantiate(lootableType);
		}
		((global::FluorineFx.AMF3.IExternalizable)this._lootable).readExternal(input);
		this._loottableName = input.readUTF();
		this._opened = input.readBoolean();
	}

	public override string toString() {
		return "MysteryBoxVO [super=" + base.toString() + ", " +
			 "lootable=" + this._lootable + ", " +
			 "loottableName=" + this._loottableName + ", " +
			 "opened=" + this._opened +
			 "]";
	}

	public override bool equals( object obj ) {
		return Equals(obj);
	}

	public override bool Equals( object obj ) {
		if( this == obj ) {
			return true;
		}
		if( obj == null ) {
			return false;
		}
		// ComponentVO equality has to pass before the fields declared here are compared.
		if( !base.Equals(obj) ) {
			return false;
		}
		if( this.GetType() != obj.GetType() ) {
			return false;
		}
		BaseMysteryBoxVO other = (BaseMysteryBoxVO)obj;
		if( this._lootable == null ) {
			if( other._lootable != null ) {
				return false;
			}
		} else if( !this._lootable.Equals(other._lootable) ) {
			return false;
		}
		if( this._loottableName == null ) {
			if( other._loottableName != null ) {
				return false;
			}
		} else if( !this._loottableName.Equals(other._loottableName) ) {
			return false;
		}
		if( this._opened != other._opened ) {
			return false;
		}
		return true;
	}

	public override int GetHashCode() {
		// The hash comes from the base alone; since Equals requires base.Equals, equal instances
		// get equal hashes as long as the base keeps its own Equals and GetHashCode in step.
		return base.GetHashCode();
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

	public override global::com.alvoria.anno.VODynamicType duplicate() {
		// Always creates a MysteryBoxVO; subclass fields are added through
		// duplicateSubclassValues, which runs last.
		MysteryBoxVO duplicate = (MysteryBoxVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(MysteryBoxVO));
		duplicate.duplicated = true;
		this.initializeDuplicate(duplicate);
		this.duplicateValues(duplicate);
		this.duplicateSubclassValues(duplicate);
		return duplicate;
	}

	protected void duplicateValues(MysteryBoxVO duplicate) {
		// Base fields are copied first, then the loot table is deep-copied through its own
		// duplicate, so the copy and the original never share it; the name string is shared, which
		// strings being immutable allows.
		base.duplicateValues(duplicate);
		if( this._lootable != null ) {
			duplicate._lootable = (LoottableVO)this._lootable.duplicate();
		}
		duplicate._loottableName = this._loottableName;
		duplicate._opened = this._opened;
	}

	protected void initializeDuplicate(MysteryBoxVO duplicate) {
	}

	protected virtual void duplicateSubclassValues(MysteryBoxVO duplicate) {}

	/// <summary>
	/// The serialization type is reported as MysteryBoxVO for every subclass that does not override
	/// this.
	/// </summary>
	public override global::System.Type serializationType() {
		return typeof(MysteryBoxVO);
	}
	
	public override bool isDuplicated() {
		return this.duplicated;
	}
}
}
