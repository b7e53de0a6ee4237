/*
 * Defines a closed set of three shared AvatarGender instances used like an enum, each carrying a
 * name, an ordinal and a separate persist id. Callers look an instance up by any of the three
 * keys, and an unknown key throws ArgumentException. Because the instances are shared, duplicate
 * returns the same object, and the externalization methods write and read nothing.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.avatar {
	public class AvatarGender : global::flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {

		public static readonly AvatarGender BOTH =
			new AvatarGender("BOTH", 0, 0);

		public static readonly AvatarGender FEMALE =
			new AvatarGender("FEMALE", 1, 1);

		public static readonly AvatarGender MALE =
			new AvatarGender("MALE", 2, 2);

		/// <summary>
		/// Must stay after the three constants: static fields initialize in textual order, so
		/// moving it above them would fill the vector with nulls.
		/// </summary>
		private static readonly global::flash.Vector<AvatarGender> sEnumValues = makeEnumValues();
		
		private readonly string _name;
		private readonly int _ordinal;
		private readonly int __persistId;
		
		
		/// <summary>
		/// Checks each constant in turn; for example 1 returns FEMALE, and 3 throws.
		/// </summary>
		public static AvatarGender byOrdinal(int ordinal) {
			if (ordinal == BOTH.ordinal) {
				return BOTH;
			} else if (ordinal == FEMALE.ordinal) {
				return FEMALE;
			} else if (ordinal == MALE.ordinal) {
				return MALE;
			}
			throw new System.ArgumentException("No AvatarGender value found for ordinal " + ordinal);
		}

		public static AvatarGender byName(string name) {
			if (name.Equals(BOTH.name)) {
				return BOTH;
			} else if (name.Equals(FEMALE.name)) {
				return FEMALE;
			} else if (name.Equals(MALE.name)) {
				return MALE;
			}
			throw new System.ArgumentException("No AvatarGender value found for name " + name);
		}
		
		/// <summary>
		/// persistId is its own field, separate from ordinal even though the values coincide here,
		/// so this lookup checks only persist ids.
		/// </summary>
		public static AvatarGender byPersistId(int persistId) {
			if (persistId == BOTH.__persistId) {
				return BOTH;
			} else if (persistId == FEMALE.__persistId) {
				return FEMALE;
			} else if (persistId == MALE.__persistId) {
				return MALE;
			}
			throw new System.ArgumentException("No AvatarGender value found for persistId " + persistId);
		}
		
		private AvatarGender(string name, int ordinal, int persistId) {
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}
		
		private static global::flash.Vector<AvatarGender> makeEnumValues() {
			global::flash.Vector<AvatarGender> enumValues = new global::flash.Vector<AvatarGender>(3);
			
			enumValues[0] = BOTH;
			enumValues[1] = FEMALE;
			enumValues[2] = MALE;
			return enumValues;
		}

		/// <summary>
		/// Returns the same shared vector on every call, indexed by ordinal.
		/// </summary>
		public static global::flash.Vector<AvatarGender> values() {
			return sEnumValues;
		}

		public override string toString() {
			return name;
		}
		
		public string name {
			get {return _name;}
		}
		public int ordinal {
			get {return _ordinal;}
		}
		public int persistId {
			get {return __persistId;}
		}

		public Type serializationType() {
			return typeof(AvatarGender);
		}
		public VODynamicType duplicate() {
			return this;
		}
		public Boolean isDuplicated() {
			return false;
		}
		/// <summary>
		/// Nothing is read or written for this type through these methods.
		/// </summary>
		public void writeExternal(IDataOutput output) {}
		public void readExternal(IDataInput input) {}
	}
}
