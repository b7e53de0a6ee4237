/*
 * Carries an avatar item's hue, id and x and y position as a fixed 20-byte record: one 8-byte
 * double followed by three 4-byte ints, read back in the same order. The setters chain by
 * returning the instance cast to AvatarItemVO and raise no dirty flag. The setter, Equals and
 * GetHashCode all compare hue by bit pattern, so the three agree with one another on NaN and
 * signed zero. duplicate makes a fresh AvatarItemVO, marks it, copies the four fields and then
 * calls the virtual subclass hook.
 */
using System;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.avatar {

	// Wire format VO class for avatar item definitions
	//
	public abstract class BaseAvatarItemVO : Duplicable, VODynamicType, FluorineFx.AMF3.IExternalizable {
		protected static SerializationFactory serializationFactory {
			get {return SerializationFactory.INSTANCE;}
		}
		
		
		protected Boolean duplicated = false;
		
		
		private double _hue;
		public AvatarItemVO setHue(double _hue) {
			// Compares bit patterns so that a NaN hue equals itself and 0.0 differs from -0.0, the
			// opposite of the == semantics.
			if (BitConverter.DoubleToInt64Bits(this._hue) != BitConverter.DoubleToInt64Bits(_hue)) {
				this._hue = _hue;
			}
			return (AvatarItemVO) this;
		}
		public double hue {
			get {return _hue;}
			set {this.setHue(value);}
		}
		
		private int _id;
		/// <summary>
		/// Id, x and y are plain ints with no range checks; negative values are stored and written
		/// as given.
		/// </summary>
		public AvatarItemVO setId(int _id) {
			if (this._id != _id) {
				this._id = _id;
			}
			return (AvatarItemVO) this;
		}
		public int id {
			get {return _id;}
			set {this.setId(value);}
		}
		
		private int _x;
		public AvatarItemVO setX(int _x) {
			if (this._x != _x) {
				this._x = _x;
			}
			return (AvatarItemVO) this;
		}
		public int x {
			get {return _x;}
			set {this.setX(value);}
		}
		
		private int _y;
		public AvatarItemVO setY(int _y) {
			if (this._y != _y) {
				this._y = _y;
			}
			return (AvatarItemVO) this;
		}
		public int y {
			get {return _y;}
			set {this.setY(value);}
		}
		
		
		/// <summary>
		/// Hue, id, x, y in this exact order; readExternal must stay in step with it.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			output.writeDouble(_hue);
			output.writeInt(_id);
			output.writeInt(_x);
			output.writeInt(_y);
		}
		public virtual void readExternal(IDataInput input) {
			// Values are read straight into the fields without the setters and none is rejected,
			// so any double, NaN included, is accepted as hue.
			_hue = input.readDouble();
			_id = input.readInt();
			_x = input.readInt();
			_y = input.readInt();
		}
		public virtual String toString() {
			return "AvatarItemVO [hue=" + _hue + ", id=" + _id + ", x=" + _x + ", y=" + _y + "]";
		}
		
		public virtual bool equals(object obj) {
			return Equals(obj);
		}
		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (!this.GetType().Equals(obj.GetType())) {
				return false;
			}
			BaseAvatarItemVO other = (BaseAvatarItemVO) obj;
			// Uses the same bit-pattern comparison as setHue, so equality and change detection
			// agree on NaN and signed zero.
			if (BitConverter.DoubleToInt64Bits(_hue) != BitConverter.DoubleToInt64Bits(other._hue)) {
				return false;
			}
			if (_id != other._id) {
				return false;
			}
			if (_x != other._x) {
				return false;
			}
			if (_y != other._y) {
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() {
			unchecked {
				// long.GetHashCode folds the 64 hue bits into 32 by XOR of the two halves, so
				// bit-equal hues hash alike. With hue 0.0, id 1, x 2 and y 3 the running value
				// goes 0, 1, 33, 1026.
				int result = BitConverter.DoubleToInt64Bits(_hue).GetHashCode();
				result = 31 * result + _id;
				result = 31 * result + _x;
				return 31 * result + _y;
			}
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
		
		public virtual VODynamicType duplicate() {
			// The copy is always an AvatarItemVO; subclass state is added through
			// duplicateSubclassValues after the four fields are copied.
			global::com.alvoria.anno.avatar.AvatarItemVO duplicate = (global::com.alvoria.anno.avatar.AvatarItemVO) InstantiationUtil.Instantiate(typeof(global::com.alvoria.anno.avatar.AvatarItemVO));
			duplicate.duplicated = true;
			this.initializeDuplicate(duplicate);
			
			this.duplicateValues(duplicate);
			this.duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		/// <summary>
		/// Hue's bits are copied unchanged, so even a NaN hue leaves the duplicate Equal to its
		/// source.
		/// </summary>
		protected void duplicateValues(global::com.alvoria.anno.avatar.AvatarItemVO duplicate) {
			duplicate._hue = this._hue;
			duplicate._id = this._id;
			duplicate._x = this._x;
			duplicate._y = this._y;
		}
		
		protected void initializeDuplicate(global::com.alvoria.anno.avatar.AvatarItemVO duplicate) {
		}
		
		protected virtual void duplicateSubclassValues(global::com.alvoria.anno.avatar.AvatarItemVO duplicate) {
		}
		
		/// <summary>
		/// Names AvatarItemVO for every subclass as well, the same type that duplicate
		/// instantiates.
		/// </summary>
		public virtual Type serializationType() {
			return typeof(AvatarItemVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
