/*
 * Holds a list of debug entries for goods plus a maximum amount, and carries them through binary
 * serialization, equality, text output and deep copying. Setters compare the new value with the
 * stored one and raise the modified flag only when it differs. They return the concrete subtype so
 * calls can chain. writeExternal and readExternal must stay in lockstep: base fields first, then
 * an entry count, then each entry with its null marker and class id, and finally the maximum.
 * duplicate builds a fresh concrete instance and fills it through a fixed chain of copy hooks.
 */
using FluorineFx.AMF3;
using flash;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.good
{
	public abstract class BaseGoodsDebugContainerVO : com.alvoria.anno.component.ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		
		private flash.Vector<GoodDebugEntry> _goodsEntries;
		
		private double _maxAmount;
		
		/// <summary>
		/// The default constructor (auto-generated).
		/// </summary>
		protected BaseGoodsDebugContainerVO() {
		}
		
		/// <summary>
		/// Rejects null, then stores the vector only when SerializationUtils.ArrayElementEquals
		/// finds its elements differ from the current ones. Setting an equal list therefore leaves
		/// the modified flag untouched. The local flag is always false, so the comparison alone
		/// decides.
		/// </summary>
		public GoodsDebugContainerVO setGoodsEntries(flash.Vector<GoodDebugEntry> _goodsEntries)
		{
			if (_goodsEntries == null) {
				throw new System.ArgumentException("goodsEntries cannot be null");
			}

			bool __ignoreDirtyFlags = false;
			if (__ignoreDirtyFlags || !SerializationUtils.ArrayElementEquals(this._goodsEntries, _goodsEntries)) {
				this._goodsEntries = _goodsEntries;
				setDirtyFlagFor_MODIFIED();
			}
			return (GoodsDebugContainerVO) this;
		}

		public flash.Vector<GoodDebugEntry> goodsEntries {
			get { return _goodsEntries; }
			set { setGoodsEntries(value); } 
		}
		public GoodsDebugContainerVO setMaxAmount(double _maxAmount)
		{
			bool __ignoreDirtyFlags = false;
			if (__ignoreDirtyFlags || this._maxAmount != _maxAmount) {
				this._maxAmount = _maxAmount;
				setDirtyFlagFor_MODIFIED();
			}
			return (GoodsDebugContainerVO) this;
		}

		public double maxAmount {
			get { return _maxAmount; }
			set { setMaxAmount(value); } 
		}
		/// <summary>
		/// A null entries list is refused before anything is written, because the count written
		/// below reads its length.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
            if (_goodsEntries == null) {
				throw new System.ArgumentException("goodsEntries cannot be null");
			}
			
			// Serialize all super types
			base.writeExternal(output);

			// Array _goodsEntries
			output.writeInt(_goodsEntries.length);
			// Each element is written as a null marker. For a non-null element the marker is
			// followed by its class id, then a component header when the factory marks that id as
			// a component, then the element's own fields. readExternal reads the same parts in the
			// same order.
			for (int _goodsEntries_i = 0; _goodsEntries_i < _goodsEntries.length; ++_goodsEntries_i) {
				if (writeNullableObject(_goodsEntries[_goodsEntries_i], output)) {
					short _goodsEntries_class_id = serializationFactory.getClassIdentifier(_goodsEntries[_goodsEntries_i]);
					output.writeShort(_goodsEntries_class_id);
					if (serializationFactory.isComponent(_goodsEntries_class_id)) {
						((component.ComponentVO)(object) _goodsEntries[_goodsEntries_i]).writeComponentHeader(output);
					}
					_goodsEntries[_goodsEntries_i].writeExternal(output);
				}
			}

			output.writeDouble(_maxAmount);
		}
		
		public override void readExternal(IDataInput input) {
			// Deserialize all super types
			base.readExternal(input);

			// Array _goodsEntries
			int _goodsEntries_length = input.readInt();
			// A negative count stops the read before any entry is built.
			if (_goodsEntries_length < 0) {
				throw new System.ArgumentException("Invalid goodsEntries length " + _goodsEntries_length);
			}
			System.Collections.Generic.List<GoodDebugEntry> _goodsEntries_list = new System.Collections.Generic.List<GoodDebugEntry>();
			for (int _goodsEntries_i = 0; _goodsEntries_i < _goodsEntries_length; ++_goodsEntries_i) {
				GoodDebugEntry _goodsEntries_entry = null;
				// A false null marker leaves the entry null. The null is still added, so positions
				// match the written list.
				if (readNullableObject(input)) {
					short _goodsEntries_class_id = input.readShort();
					// Component ids go through readComponent, which pairs with the component
					// header written by writeExternal. Other ids get a plain instance from
					// instantiate. Either way the entry then reads its own fields.
					if (serializationFactory.isComponent(_goodsEntries_class_id)) {
						_goodsEntries_entry = (GoodDebugEntry) serializationFactory.readComponent(input, _goodsEntries_class_id);
					} else {
						_goodsEntries_entry = (GoodDebugEntry) serializationFactory.instantiate(_goodsEntries_class_id);
					}
                    _goodsEntries_entry.readExternal(input);
				}
				_goodsEntries_list.Add(_goodsEntries_entry);
			}
			// Entries are gathered in a List first and then copied into a vector sized to exactly
			// the read count.
			_goodsEntries = new flash.Vector<GoodDebugEntry>(_goodsEntries_list.Count);
			for (int _goodsEntries_i = 0; _goodsEntries_i < _goodsEntries_list.Count; ++_goodsEntries_i) {
				_goodsEntries[_goodsEntries_i] = _goodsEntries_list[_goodsEntries_i];
			}

			// Property _maxAmount
			_maxAmount = input.readDouble();
		}

		public override string toString()
		{
			return "GoodsDebugContainerVO [super=" + base.toString() + ", goodsEntries=" + SerializationUtils.ToElementString(_goodsEntries) + ", maxAmount=" + _maxAmount + "]";
		}

		public override bool equals(object obj)
		{
			return Equals (obj);
		}

		public override bool Equals(object obj)
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// The base comparison runs before the type check, so fields held by the base class
			// must also match.
			if (!base.Equals(obj)) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseGoodsDebugContainerVO other = (BaseGoodsDebugContainerVO) obj;
			if(!SerializationUtils.ArrayElementEquals(_goodsEntries, other._goodsEntries)) {
				return false;
			}
			if(_maxAmount != other._maxAmount) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only the base hash is used, so objects that differ only in entries or maximum share a
		/// hash while Equals still tells them apart.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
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

		/// <summary>
		/// Copy order: mark the copy as duplicated, run the init hook, copy this level's fields,
		/// then let subclasses copy theirs through duplicateSubclassValues.
		/// </summary>
		public override VODynamicType duplicate()
		{
			GoodsDebugContainerVO duplicate = (GoodsDebugContainerVO) InstantiationUtil.Instantiate(typeof(GoodsDebugContainerVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}

		/// <summary>
		/// Deep copy: a new vector of the same length is filled with duplicates of each non-null
		/// entry, so the copy shares no entry objects with the original. Null entries stay null. If
		/// the list is null, the copy keeps whatever its fresh instance holds.
		/// </summary>
		protected void duplicateValues(GoodsDebugContainerVO duplicate) {
			base.duplicateValues(duplicate);
			
			if (_goodsEntries != null) {
				int _goodsEntries_size = _goodsEntries.length;
				flash.Vector<GoodDebugEntry> duplicate_goodsEntries = new flash.Vector<GoodDebugEntry>(_goodsEntries_size);
				for (int _goodsEntries_counter = 0; _goodsEntries_counter < _goodsEntries_size; ++_goodsEntries_counter) {
					GoodDebugEntry _goodsEntries_value = _goodsEntries[_goodsEntries_counter];
					if (_goodsEntries_value != null) {
						_goodsEntries_value = (GoodDebugEntry) _goodsEntries_value.duplicate();
					}
					duplicate_goodsEntries[_goodsEntries_counter] = _goodsEntries_value;
				}
				duplicate._goodsEntries = duplicate_goodsEntries;
			}
			
			duplicate._maxAmount = _maxAmount;
		}

		protected void initializeDuplicate(GoodsDebugContainerVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(GoodsDebugContainerVO duplicate)
		{
		}

		/// <summary>
		/// Reports the concrete type, not this abstract base, for serialization.
		/// </summary>
		public override System.Type serializationType()
		{
			return typeof(GoodsDebugContainerVO);
		}

		#region Duplicate Members

		public override bool isDuplicated()
		{
			return duplicated;
		}

		#endregion
	}
}
