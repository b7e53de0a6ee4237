using System;

namespace flash {
	/// <summary>
	/// Sorts a boxed value into number, boolean or other, for the loose and strict equality rules.
	/// </summary>
	internal struct NumberHelper {
		public readonly double number;
		private readonly bool mIsNumber;
		private readonly bool mIsBoolean;

		public NumberHelper(object value) {
			mIsNumber = false;
			mIsBoolean = false;
			number = double.NaN;
			if (value == null) {
				return;
			}
			switch (Type.GetTypeCode(value.GetType())) {
				case TypeCode.Int32: number = (int)value; mIsNumber = true; break;
				case TypeCode.UInt32: number = (uint)value; mIsNumber = true; break;
				case TypeCode.Int64: number = (long)value; mIsNumber = true; break;
				case TypeCode.Single: number = (float)value; mIsNumber = true; break;
				case TypeCode.Double: number = (double)value; mIsNumber = true; break;
				case TypeCode.Boolean: number = (bool)value ? 1.0 : 0.0; mIsBoolean = true; break;
			}
		}

		public bool isNaN() {
			return mIsNumber && double.IsNaN(number);
		}
		public bool isNumberOrBoolean() {
			return mIsNumber || mIsBoolean;
		}
		/// <summary>
		/// True when both sides are numbers of equal value, whatever their boxed types, so 1 and
		/// 1.0 and 1u are equal. Booleans are not numbers here.
		/// </summary>
		public static bool equals(ref NumberHelper a, ref NumberHelper b) {
			return a.mIsNumber && b.mIsNumber && a.number == b.number;
		}
	}
}
