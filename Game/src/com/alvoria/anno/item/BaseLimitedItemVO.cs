/*
 * Extends ComponentVO with an item definition id and three amounts: a limit modifier, a reserved
 * amount and a used amount, all starting at 0. Every setter stores a new value only when it
 * differs from the current one and then calls setDirtyFlagFor_MODIFIED. writeExternal appends the
 * int id and the three doubles after the ComponentVO part, and readExternal reads them back in
 * exactly that order, so any change to one side must be made on the other too. duplicate builds a
 * LimitedItemVO and copies every field as a value after the ComponentVO fields.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.item
{
	public abstract class BaseLimitedItemVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		/// <summary>
		/// No initializer, so the id is 0 until set or read.
		/// </summary>
		private int _itemDefinitionId;

		public LimitedItemVO setItemDefinitionId(
			int _itemDefinitionId) {
			if (this._itemDefinitionId != _itemDefinitionId) {
				this._itemDefinitionId = _itemDefinitionId;
				setDirtyFlagFor_MODIFIED();
			}
			return (LimitedItemVO)this;
		}

		public int itemDefinitionId {
			get {
				return _itemDefinitionId;
			}
			set {
				setItemDefinitionId(value);
			}
		}

		private double _limitModifier = 0;

		public LimitedItemVO setLimitModifier(
			double _limitModifier) {
			// With != a NaN argument always counts as a change, so setting NaN marks the item
			// modified on every call.
			if (this._limitModifier != _limitModifier) {
				this._limitModifier = _limitModifier;
				setDirtyFlagFor_MODIFIED();
			}
			return (LimitedItemVO)this;
		}

		public double limitModifier {
			get {
				return _limitModifier;
			}
			set {
				setLimitModifier(value);
			}
		}

		private double _reservedAmount = 0;

		public LimitedItemVO setReservedAmount(
			double _reservedAmount) {
			if (this._reservedAmount != _reservedAmount) {
				this._reservedAmount = _reservedAmount;
				setDirtyFlagFor_MODIFIED();
			}
			return (LimitedItemVO)this;
		}

		public double reservedAmount {
			get {
				return _reservedAmount;
			}
			set {
				setReservedAmount(value);
			}
		}

		private double _usedAmount = 0;

		/// <summary>
		/// Used and reserved amounts are stored as given; nothing here ties them to each other or
		/// to the limit modifier.
		/// </summary>
		public LimitedItemVO setUsedAmount(
			double _usedAmount) {
			if (this._usedAmount != _usedAmount) {
				this._usedAmount = _usedAmount;
				setDirtyFlagFor_MODIFIED();
			}
			return (LimitedItemVO)this;
		}

		public double usedAmount {
			get {
				return _usedAmount;
			}
			set {
				setUsedAmount(value);
			}
		}

		/// Default constructor.
		protected BaseLimitedItemVO()
		{
		}

		public override void writeExternal(IDataOutput output)
		{
			// The base part goes first; a reader that skipped base.readExternal would misread
			// every field below.
			base.writeExternal(output);
			output.writeInt(_itemDefinitionId);
			output.writeDouble(_limitModifier);
			output.writeDouble(_reservedAmount);
			output.writeDouble(_usedAmount);
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_itemDefinitionId = input.readInt();
			_limitModifier = input.readDouble();
			_reservedAmount = input.readDouble();
			_usedAmount = input.readDouble();
		}


		/* @inheritDoc */
		public override string toString() {
			return "LimitedItemVO [super=" + base.toString()
					+ ", itemDefinitionId=" + _itemDefinitionId
					+ ", limitModifier=" + _limitModifier
					+ ", reservedAmount=" + _reservedAmount
					+ ", usedAmount=" + _usedAmount
					+ "]";
		}

		/* @inheritDoc */
		public override bool equals(object obj) {
			return Equals(obj);
		}

		/* @inheritDoc */
		public override bool Equals(object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (!base.Equals(obj))
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseLimitedItemVO other = (BaseLimitedItemVO)obj;
			// Amounts are compared exactly, so values that differ only by floating-point rounding,
			// such as 0.1 + 0.2 and 0.3, make two items unequal.
			if (_itemDefinitionId != other._itemDefinitionId)
				return false;
			if (_limitModifier != other._limitModifier)
				return false;
			if (_reservedAmount != other._reservedAmount)
				return false;
			if (_usedAmount != other._usedAmount)
				return false;
			return true;
		}

		/* @inheritDoc */
		public override int GetHashCode() {
			// The hash comes from ComponentVO only, so the id and amounts do not affect it.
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

		// ------------------------------------------- begin of duplication code

		public override VODynamicType duplicate() {
			LimitedItemVO duplicate = (LimitedItemVO)InstantiationUtil.Instantiate(typeof(LimitedItemVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			// Runs last, so a subclass override sees the base fields already copied.
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(LimitedItemVO duplicate) {
			base.duplicateValues(duplicate);
			duplicate._itemDefinitionId = _itemDefinitionId;
			duplicate._limitModifier = _limitModifier;
			duplicate._reservedAmount = _reservedAmount;
			duplicate._usedAmount = _usedAmount;
		}

		protected void initializeDuplicate(LimitedItemVO duplicate) {
			// nothing to do.
		}

		protected virtual void duplicateSubclassValues(LimitedItemVO duplicate) {
			// nothing to do. should be overridden by subclasses.
		}

		/* @inheritDoc */
		public override Type serializationType()
		{
			return typeof(LimitedItemVO);
		}

		/* @inheritDoc */
		public override bool isDuplicated()
		{
			return duplicated;
		}

		// ------------- end -- of duplication code

	}
}
