/*
 * Extends ComponentVO with an item's creation time, its ItemDataVO payload and two flags, inUse
 * and systemItem. Setters update a field only on a real change and then mark the component
 * modified. The payload is written polymorphically: its class identifier from the serialization
 * factory goes first, then a component header if that identifier is a component, then its own
 * fields. readExternal uses the identifier to create the right ItemDataVO subtype before reading
 * it. Duplication deep-copies the payload through its own duplicate method while the other fields
 * are copied as values.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.item
{
	public abstract class BaseItemVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		private double _creationTime;

		public ItemVO setCreationTime(
			double _creationTime) {
			if (this._creationTime != _creationTime) {
				this._creationTime = _creationTime;
				setDirtyFlagFor_MODIFIED();
			}
			return (ItemVO)this;
		}

		public double creationTime {
			get {
				return _creationTime;
			}
			set {
				setCreationTime(value);
			}
		}

		/// <summary>
		/// Starts as a fresh ItemDataVO, so data is non-null from construction.
		/// </summary>
		private ItemDataVO _data = new ItemDataVO();

		public ItemVO setData(
			ItemDataVO _data) {
			if (_data == null) {
				throw new ArgumentException("data cannot be null");
			}
			bool valueChanged = false;
			// A payload that reports isDuplicated and is a different object counts as a change
			// even when Equals calls it equal to the current one. Example: such a copy is stored
			// and marks the item modified, while passing the current instance again skips this
			// rule and falls back to the Equals check.
			valueChanged = _data.isDuplicated() && (_data != this._data);
			if (this._data == null) {
				// recognize a change from undefined to the default value null
				if (_data != null) {
					this._data = _data;
					setDirtyFlagFor_MODIFIED();
				}
			} else {
				// !this._data is null
				if (valueChanged
					|| (!this._data.Equals(_data))) {
					this._data = _data;
					setDirtyFlagFor_MODIFIED();
				}
			}
			return (ItemVO)this;
		}

		public ItemDataVO data {
			get {
				return _data;
			}
			set {
				setData(value);
			}
		}

		private bool _inUse = false;

		public ItemVO setInUse(
			bool _inUse) {
			if (this._inUse != _inUse) {
				this._inUse = _inUse;
				setDirtyFlagFor_MODIFIED();
			}
			return (ItemVO)this;
		}

		public bool inUse {
			get {
				return _inUse;
			}
			set {
				setInUse(value);
			}
		}

		private bool _systemItem = false;

		public ItemVO setSystemItem(
			bool _systemItem) {
			if (this._systemItem != _systemItem) {
				this._systemItem = _systemItem;
				setDirtyFlagFor_MODIFIED();
			}
			return (ItemVO)this;
		}

		public bool systemItem {
			get {
				return _systemItem;
			}
			set {
				setSystemItem(value);
			}
		}

		/// Default constructor.
		protected BaseItemVO()
		{
		}

		public override void writeExternal(IDataOutput output)
		{
			if (_data == null) {
				throw new ArgumentException("data cannot be null");
			}
			base.writeExternal(output);
			output.writeDouble(_creationTime);
			// The identifier written here is what readExternal later uses to pick the concrete
			// payload type, so it must be written before the payload's own fields.
			short dataId = ComponentVO.serializationFactory.getClassIdentifier(_data);
			output.writeShort(dataId);
			if (ComponentVO.serializationFactory.isComponent(dataId)) {
				((ComponentVO)(object)_data).writeComponentHeader(output);
			}
			_data.writeExternal(output);
			output.writeBoolean(_inUse);
			output.writeBoolean(_systemItem);
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_creationTime = input.readDouble();
			// Component payloads come from readComponent, called where writeExternal wrote the
			// component header; other payloads are instantiated by identifier. Either way the
			// payload's own fields are then filled by its readExternal below.
			short _dataId = input.readShort();
			if (ComponentVO.serializationFactory.isComponent(_dataId)) {
				_data = (ItemDataVO)(object)ComponentVO.serializationFactory.readComponent(input, _dataId);
			} else {
				_data = (ItemDataVO)(object)ComponentVO.serializationFactory.instantiate(_dataId);
			}
			_data.readExternal(input);
			_inUse = input.readBoolean();
			_systemItem = input.readBoolean();
		}


		/* @inheritDoc */
		public override string toString() {
			return "ItemVO [super=" + base.toString()
					+ ", creationTime=" + _creationTime
					+ ", data=" + _data
					+ ", inUse=" + _inUse
					+ ", systemItem=" + _systemItem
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
			BaseItemVO other = (BaseItemVO)obj;
			// Creation times are compared with !=, so two NaN times never count as equal.
			if (_creationTime != other._creationTime)
				return false;
			if (_data == null) {
				if (other._data != null)
					return false;
			} else if (!_data.Equals(other._data))
				return false;
			if (_inUse != other._inUse)
				return false;
			if (_systemItem != other._systemItem)
				return false;
			return true;
		}

		/* @inheritDoc */
		public override int GetHashCode() {
			// Only the ComponentVO hash is used; creation time, payload and flags do not affect
			// it.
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
			ItemVO duplicate = (ItemVO)InstantiationUtil.Instantiate(typeof(ItemVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(ItemVO duplicate) {
			base.duplicateValues(duplicate);
			duplicate._creationTime = _creationTime;
			if (_data != null) {
				// The payload is deep-copied through its own duplicate, so changes to the copy's
				// data do not reach the original; the cast expects duplicate to return an
				// ItemDataVO.
				duplicate._data = (ItemDataVO)_data.duplicate();
			}
			duplicate._inUse = _inUse;
			duplicate._systemItem = _systemItem;
		}

		protected void initializeDuplicate(ItemVO duplicate) {
			// nothing to do.
		}

		protected virtual void duplicateSubclassValues(ItemVO duplicate) {
			// nothing to do. should be overridden by subclasses.
		}

		/* @inheritDoc */
		public override Type serializationType()
		{
			return typeof(ItemVO);
		}

		/* @inheritDoc */
		public override bool isDuplicated()
		{
			return duplicated;
		}

		// ------------- end -- of duplication code

	}
}
