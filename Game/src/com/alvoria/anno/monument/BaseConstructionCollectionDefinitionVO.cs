#region

using System;
using System.Collections.Generic;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

#endregion

namespace com.alvoria.anno.monument
{
	/*
	* Warning: This code is generated. Do not edit by hand.
	*/

	public abstract class BaseConstructionCollectionDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		private flash.Vector<CollectionSlotDefinitionVO> _slots;

		protected BaseConstructionCollectionDefinitionVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		#region attribute getter/setter

		/// <summary>
		/// <p>
		/// Sets the value of slots
		/// </p>
		/// </summary>
		/// <param name="_slots">
		/// </param>
		public ConstructionCollectionDefinitionVO setSlots(
			flash.Vector<CollectionSlotDefinitionVO> _slots)
		{
			if (null == _slots)
				throw new ArgumentException("slots cannot be null");

			var slotsDuplicated = false;

			if (null == this._slots) {
				if (null != _slots) {
					this._slots = _slots;
					return (ConstructionCollectionDefinitionVO) this;
				}
			} else if (slotsDuplicated || !SerializationUtils.ListElementEquals(this._slots, _slots)) {
				this._slots = _slots;
				return (ConstructionCollectionDefinitionVO) this;
			}

			return (ConstructionCollectionDefinitionVO) this;
		}

		/// <summary>
		/// <p>
		/// Returns the value of slots
		/// </p>
		/// </summary>
		public flash.Vector<CollectionSlotDefinitionVO> slots
		{
			get { return _slots; }
			set { setSlots(value); }
		}

		#endregion

		#region serialization

		#region EXTERNAL

		public virtual void writeExternal(IDataOutput output)
		{
			if (null == _slots)
				throw new ArgumentException("slots cannot be null");

			// property slots = ARRAY
			output.writeInt(null == _slots ? 0 : _slots.length);

			if (null != _slots)
				foreach (var _slots_element in _slots) {
					if (writeNullableObject(_slots_element, output)) {
						var _slots_elementClassId = serializationFactory.getClassIdentifier(_slots_element);
						output.writeShort(_slots_elementClassId);

						if (serializationFactory.isComponent(_slots_elementClassId))
							((ComponentVO) (object) _slots_element).writeComponentHeader(output);

						_slots_element.writeExternal(output);
					}
				}
		}

		public virtual void readExternal(IDataInput input)
		{
			// property slots = ARRAY
			var _slots_count = input.readInt();
			if (_slots_count < 0)
				throw new ArgumentException("slots count cannot be negative: " + _slots_count);

			var _slots_read = new List<CollectionSlotDefinitionVO>();

			for (var _slots_i = 0; _slots_i < _slots_count; _slots_i++) {
				CollectionSlotDefinitionVO _slots_element = null;
				if (readNullableObject(input)) {
					var _slots_elementClassId = input.readShort();

					if (serializationFactory.isComponent(_slots_elementClassId))
						_slots_element =
							(CollectionSlotDefinitionVO) serializationFactory.readComponent(input, _slots_elementClassId);
					else
						_slots_element =
							(CollectionSlotDefinitionVO) serializationFactory.instantiate(_slots_elementClassId);

					((IExternalizable) _slots_element).readExternal(input);
				}

				_slots_read.Add(_slots_element);
			}

			_slots = new flash.Vector<CollectionSlotDefinitionVO>(_slots_read.Count);

			for (var _slots_i = 0; _slots_i < _slots_read.Count; _slots_i++)
				_slots[_slots_i] = _slots_read[_slots_i];
		}

		#endregion

		#endregion

		#region toString

		#region STRING

		public virtual string toString()
		{
			return "ConstructionCollectionDefinitionVO [" + "slots=" + _slots + "]";
		}

		#endregion

		#endregion

		#region equals

		#region DYNAMIC

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		#endregion

		#region STATIC

		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			if (GetType() != obj.GetType())
				return false;

			var other = (BaseConstructionCollectionDefinitionVO) obj;

			if (_slots == null) {
				if (other._slots != null)
					return false;
			} else if (!SerializationUtils.ListElementEquals(_slots, other._slots))
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			return GetType().GetHashCode();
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

		public virtual VODynamicType duplicate()
		{
			var duplicate = (ConstructionCollectionDefinitionVO) InstantiationUtil.Instantiate(
			                                                     	typeof (ConstructionCollectionDefinitionVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);

			duplicateValues(duplicate);

			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		protected void duplicateValues(ConstructionCollectionDefinitionVO duplicate)
		{
			if (_slots != null) {
				var _slots_length = _slots.length;

				var _slots_values = new flash.Vector<CollectionSlotDefinitionVO>(_slots_length);

				for (var _slots_i = 0; _slots_i < _slots_length; _slots_i++) {
					var _slots_value = _slots[_slots_i];

					if (_slots_value != null)
						_slots_value = (CollectionSlotDefinitionVO) _slots_value.duplicate();

					_slots_values[_slots_i] = _slots_value;
				}

				duplicate._slots = _slots_values;
			}
		}

		protected void initializeDuplicate(ConstructionCollectionDefinitionVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(ConstructionCollectionDefinitionVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof (ConstructionCollectionDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}

		#endregion

		#endregion
	}
}
