/*
 * Adds a guest-account flag to a component value object and carries it through serialization,
 * equality and copying. Each of these steps calls the base class first and then handles the flag,
 * so the byte layout is the base fields followed by one boolean. The setter, duplicate and
 * duplicateValues cast to MobileDataVO, so they succeed only when the runtime object is that type.
 */
#region

using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

#endregion

namespace com.alvoria.anno.mobile
{
	public abstract class BaseMobileDataVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		private bool _guestAccountActive;

		protected BaseMobileDataVO()
		{
		}

		#region attribute getter/setter

		/// <summary>
		/// Marks the component modified only when the value actually changes. Setting the same
		/// value does nothing but still returns this for chaining.
		/// </summary>
		public MobileDataVO setGuestAccountActive(bool _guestAccountActive)
		{
			if (this._guestAccountActive != _guestAccountActive) {
				this._guestAccountActive = _guestAccountActive;
				setDirtyFlagFor_MODIFIED();
				return (MobileDataVO) this;
			} else
				return (MobileDataVO) this;
		}

		public bool guestAccountActive
		{
			get { return _guestAccountActive; }
			set { setGuestAccountActive(value); }
		}

		#endregion

		#region serialization

		#region External-Interface

		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);

			// property guestAccountActive = BOOLEAN
			output.writeBoolean(_guestAccountActive);
		}

		/// <summary>
		/// Must read in the same order writeExternal writes: base fields first, then the flag.
		/// </summary>
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);

			// property guestAccountActive = BOOLEAN
			_guestAccountActive = input.readBoolean();
		}

		#endregion

		#endregion

		#region toString

		#region STRING

		public override string toString()
		{
			return "MobileDataVO [" + "super=" + base.toString() + ", " + "guestAccountActive=" + _guestAccountActive +
			       "]";
		}

		#endregion

		#endregion

		#region equals

		#region DYNAMIC

		public override bool equals(object obj)
		{
			return Equals(obj);
		}

		#endregion

		#region STATIC

		/// <summary>
		/// Checks base equality before the exact-type check, then compares the flag. Two objects
		/// equal in the base where only one is a guest account compare unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			if (!base.Equals(obj))
				return false;

			if (GetType() != obj.GetType())
				return false;

			var other = (BaseMobileDataVO) obj;

			if (_guestAccountActive != other._guestAccountActive)
				return false;

			return true;
		}

		/// <summary>
		/// The flag is not mixed into the hash, so objects that differ only in it share a hash
		/// code.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#endregion

		#endregion

		#region generated members

		#region write/read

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

		#endregion

		#region Duplicable support

		/// <summary>
		/// Sets duplicated on the copy, then runs the initialize, copy-values and subclass hooks in
		/// that order, so duplicateSubclassValues sees the base and flag values already in place.
		/// </summary>
		public override VODynamicType duplicate()
		{
			var duplicate = (MobileDataVO) InstantiationUtil.Instantiate(typeof (MobileDataVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);

			duplicateValues(duplicate);

			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		protected void duplicateValues(MobileDataVO duplicate)
		{
			base.duplicateValues(duplicate);

			// Assigns the field directly instead of calling the setter, so the copy is not marked
			// modified.
			duplicate._guestAccountActive = _guestAccountActive;
		}

		protected void initializeDuplicate(MobileDataVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(MobileDataVO duplicate)
		{
		}

		public override Type serializationType()
		{
			return typeof (MobileDataVO);
		}

		public override bool isDuplicated()
		{
			return duplicated;
		}

		#endregion

		#endregion
	}
}
