/*
 * Component record for a need: whether it is active, the id of its need definition, a quota, and a
 * NeedDefinitionVO. The NeedDefinitionVO is not on the wire; the abstract updateNeedDefinitionVO
 * rebuilds it after the id is set or read. Each setter raises the MODIFIED dirty flag only when it
 * stores a different value or instance. Stream and equality logic handle the ComponentVO part
 * first, then append or compare this class's fields.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using flash;
using com.alvoria.anno.consumption;

namespace com.alvoria.anno.consumption
{
	public abstract class BaseNeedVO : ComponentVO, IExternalizable, Duplicable, VODynamicType, IUpdateNeedVO
	{
		public override VODynamicType duplicate ()
		{
			var duplicate = (NeedVO) InstantiationUtil.Instantiate (typeof(NeedVO));
			duplicate.duplicated = true;
			initializeDuplicate (duplicate);
			duplicateValues (duplicate);
			duplicateSubclassValues (duplicate);
			return duplicate;
		}

		/// <summary>
		/// The ComponentVO fields are copied first. The definition object is duplicated rather than
		/// shared, while the flag, id and quota are plain values.
		/// </summary>
		protected void duplicateValues (NeedVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._active = _active;
			duplicate._needDefinitionID = _needDefinitionID;
			if (_needDefinitionVO != null) {
				duplicate._needDefinitionVO = (NeedDefinitionVO)_needDefinitionVO.duplicate ();
			}
			duplicate._quota = _quota;
		}

		protected void initializeDuplicate (NeedVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues (NeedVO duplicate)
		{
		}

		public override System.Type serializationType ()
		{
			return typeof(NeedVO);
		}

		public override bool isDuplicated ()
		{
			return duplicated;
		}

		protected bool duplicated;

		private bool _active;

		private int _needDefinitionID;

		private NeedDefinitionVO _needDefinitionVO;

		private double _quota;

		public abstract void updateNeedDefinitionVO ();

		protected BaseNeedVO ()
		{
		}

		public NeedVO setActive (bool _active)
		{
			bool shouldSet = false;
			if (this._active != _active) {
				this._active = _active;
				setDirtyFlagFor_MODIFIED ();
			}
			return (NeedVO)this;
		}

		public bool active {
			get { return _active; }
			set { setActive (value); }
		}

		public NeedVO setNeedDefinitionID (int _needDefinitionID)
		{
			bool shouldSet = false;
			if (this._needDefinitionID != _needDefinitionID) {
				this._needDefinitionID = _needDefinitionID;
				setDirtyFlagFor_MODIFIED ();
			}
			// Runs on every call, even when the id is unchanged and no dirty flag was raised.
			updateNeedDefinitionVO ();
			return (NeedVO)this;
		}

		public int needDefinitionID {
			get { return _needDefinitionID; }
			set { setNeedDefinitionID (value); }
		}

		protected NeedVO setNeedDefinitionVO (NeedDefinitionVO _needDefinitionVO)
		{
			if (_needDefinitionVO == null) {
				throw new System.ArgumentException ("needDefinitionVO cannot be null");
			}
			bool shouldSet = false;
			// A duplicated definition that is not the held instance replaces it and marks the need
			// modified, even when the two are Equal.
			shouldSet = _needDefinitionVO.isDuplicated () && _needDefinitionVO != this._needDefinitionVO;
			if (this._needDefinitionVO == null) {
				if (_needDefinitionVO != null) {
					this._needDefinitionVO = _needDefinitionVO;
					setDirtyFlagFor_MODIFIED ();
				}
			} else {
				if (shouldSet || !this._needDefinitionVO.Equals (_needDefinitionVO)) {
					this._needDefinitionVO = _needDefinitionVO;
					setDirtyFlagFor_MODIFIED ();
				}
			}
			return (NeedVO)this;
		}

		public NeedDefinitionVO needDefinitionVO {
			get { return _needDefinitionVO; }
			set { setNeedDefinitionVO (value); }
		}

		public NeedVO setQuota (double _quota)
		{
			bool shouldSet = false;
			// Comparing bit patterns makes a NaN equal to an identical NaN, so repeating it raises
			// no flag. 0.0 and -0.0 have different bits, so switching between them does raise the
			// flag.
			if (System.BitConverter.DoubleToInt64Bits (this._quota) != System.BitConverter.DoubleToInt64Bits (_quota)) {
				this._quota = _quota;
				setDirtyFlagFor_MODIFIED ();
			}
			return (NeedVO)this;
		}

		public double quota {
			get { return _quota; }
			set { setQuota (value); }
		}

		/// <summary>
		/// Writes the ComponentVO part, then a bool, an int and a double. needDefinitionVO is left
		/// out, and readExternal rebuilds it.
		/// </summary>
		public override void writeExternal (IDataOutput output)
		{
			base.writeExternal (output);
			output.writeBoolean (_active);
			output.writeInt (_needDefinitionID);
			output.writeDouble (_quota);
		}

		public override void readExternal (IDataInput input)
		{
			base.readExternal (input);
			_active = input.readBoolean ();
			_needDefinitionID = input.readInt ();
			_quota = input.readDouble ();
			// Called last, so the subclass sees the freshly read id when it rebuilds the
			// definition.
			updateNeedDefinitionVO ();
		}

		public override string toString ()
		{
			return "NeedVO [super=" + base.toString () + ", active=" + _active
			+ ", needDefinitionID=" + _needDefinitionID + ", needDefinitionVO=" + _needDefinitionVO
			+ ", quota=" + _quota + "]";
		}

		public override bool equals (object obj)
		{
			return this.Equals (obj);
		}

		public override bool Equals (object obj)
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// The ComponentVO comparison runs before the exact-type check, so the base fields
			// decide first.
			if (!base.Equals (obj)) {
				return false;
			}
			if (this.GetType () != obj.GetType ()) {
				return false;
			}
			var other = (BaseNeedVO)obj;
			if (_active != other._active) {
				return false;
			}
			if (_needDefinitionID != other._needDefinitionID) {
				return false;
			}
			if (_needDefinitionVO == null) {
				if (other._needDefinitionVO != null) {
					return false;
				}
			} else {
				if (!_needDefinitionVO.Equals (other._needDefinitionVO)) {
					return false;
				}
			}
			// Uses the same bitwise comparison as setQuota, so two needs holding the same NaN are
			// Equal.
			if (System.BitConverter.DoubleToInt64Bits (_quota) != System.BitConverter.DoubleToInt64Bits (other._quota)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// The hash comes only from ComponentVO; this class's fields do not change it.
		/// </summary>
		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		protected bool writeNullableObject (object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject (value, output);
		}

		protected bool readNullableObject (IDataInput input)
		{
			return SerializationUtils.readNullableObject (input);
		}

		protected void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject (value, output);
		}

		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return SerializationUtils.readDynamicObject (input);
		}
	}
}
