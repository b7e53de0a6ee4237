/*
 * Reward item type that adds no fields of its own to ItemDescriptionVO. Serialization, hashing and
 * equality all defer to the base, and Equals adds only an exact runtime type check. duplicate
 * builds a MysteryBoxRewardVO and runs the base's duplication steps on it.
 */
using System;
using com.alvoria.anno.serialization;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.loottable {
public abstract class BaseMysteryBoxRewardVO : com.alvoria.anno.item.ItemDescriptionVO, global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType {
	protected BaseMysteryBoxRewardVO() {}

	public override void writeExternal( global::FluorineFx.AMF3.IDataOutput output ) {
		base.writeExternal(output);
	}

	public override void readExternal( global::FluorineFx.AMF3.IDataInput input ) {
		base.readExternal(input);
	}

	public override string toString() {
		return "MysteryBoxRewardVO [super=" + base.toString() + ", " +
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
		// Base equality runs before the type check, and the type check then rules out instances of
		// other classes that the base comparison alone might accept.
		if( !base.Equals(obj) ) {
			return false;
		}
		if( this.GetType() != obj.GetType() ) {
			return false;
		}
		BaseMysteryBoxRewardVO other = (BaseMysteryBoxRewardVO)obj;
		return true;
	}

	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override global::com.alvoria.anno.VODynamicType duplicate() {
		// Always creates a MysteryBoxRewardVO, whatever the runtime type of this.
		MysteryBoxRewardVO duplicate = (MysteryBoxRewardVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(MysteryBoxRewardVO));
		duplicate.duplicated = true;
		this.initializeDuplicate(duplicate);
		this.duplicateValues(duplicate);
		this.duplicateSubclassValues(duplicate);
		return duplicate;
	}

	/// <summary>
	/// With no fields of its own, copying means running the base's three duplication steps on the
	/// new object, in the base's own order.
	/// </summary>
	protected void duplicateValues(MysteryBoxRewardVO duplicate) {
		base.initializeDuplicate(duplicate);
		base.duplicateValues(duplicate);
		base.duplicateSubclassValues(duplicate);
	}

	protected void initializeDuplicate(MysteryBoxRewardVO duplicate) {
	}

	protected virtual void duplicateSubclassValues(MysteryBoxRewardVO duplicate) {}

	public override global::System.Type serializationType() {
		return typeof(MysteryBoxRewardVO);
	}
	
	public override bool isDuplicated() {
		return this.duplicated;
	}
}
}
