/*
 * Carries a vector of integers as a message and stores them one byte per element when serialized.
 * It does not extend the component base, so it supplies its own access to the serialization
 * factory, its own hash code and its own duplicate flag. The setter refuses null and keeps the
 * stored vector when the elements are equal. Unlike the container classes, it sets no dirty flag.
 * duplicate creates the concrete type and copies the vector element by element.
 */
using FluorineFx.AMF3;
using flash;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.good
{
	public abstract class BaseUpdateGoodsContainerMessageVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		
		private flash.Vector<int> _data;
		
		/// <summary>
		/// The default constructor (auto-generated).
		/// </summary>
		protected BaseUpdateGoodsContainerMessageVO() {
		}
		
        /// <summary>
        /// Returns the single shared SerializationFactory instance.
        /// </summary>
        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}

		public UpdateGoodsContainerMessageVO setData(flash.Vector<int> _data)
		{
			if (_data == null) {
				throw new System.ArgumentException("data cannot be null");
			}

			bool __ignoreDirtyFlags = false;
			if (__ignoreDirtyFlags || !SerializationUtils.ArrayElementEquals(this._data, _data)) {
				this._data = _data;
			}
			return (UpdateGoodsContainerMessageVO) this;
		}

		public flash.Vector<int> data {
			get { return _data; }
			set { setData(value); } 
		}
		/// <summary>
		/// Layout is a 32-bit count followed by one byte per element, so each value is cut to its
		/// low eight bits on the way out.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
            if (_data == null) {
				throw new System.ArgumentException("data cannot be null");
			}
			

			// Array _data
			output.writeInt(_data.length);
			for (int _data_i = 0; _data_i < _data.length; ++_data_i) {
				output.writeByte((byte) _data[_data_i]);
			}
		}
		
		public virtual void readExternal(IDataInput input) {

			// Array _data
			int _data_length = input.readInt();
			if (_data_length < 0) {
				throw new System.ArgumentException("Invalid data length " + _data_length);
			}
			System.Collections.Generic.List<int> _data_list = new System.Collections.Generic.List<int>();
			for (int _data_i = 0; _data_i < _data_length; ++_data_i) {
				// Masking and casting to sbyte turns each byte back into a signed value, so only
				// -128 to 127 survive a round trip. For example, -56 goes out as byte 200 and
				// comes back as -56, positive 200 comes back as -56, and 300 goes out as 44 and
				// comes back as 44.
				_data_list.Add((sbyte)(input.readByte() & 0xFF));
			}
			_data = new flash.Vector<int>(_data_list.Count);
			for (int _data_i = 0; _data_i < _data_list.Count; ++_data_i) {
				_data[_data_i] = _data_list[_data_i];
			}
		}

		public virtual string toString()
		{
			return "UpdateGoodsContainerMessageVO [data=" + SerializationUtils.ToElementString(_data) + "]";
		}

		public virtual bool equals(object obj)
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
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseUpdateGoodsContainerMessageVO other = (BaseUpdateGoodsContainerMessageVO) obj;
			if(!SerializationUtils.ArrayElementEquals(_data, other._data)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// The hash depends only on the runtime type, so all instances of one type share a hash
		/// while Equals still compares the data.
		/// </summary>
		public override int GetHashCode()
		{
			return GetType().GetHashCode();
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

		public virtual VODynamicType duplicate()
		{
			UpdateGoodsContainerMessageVO duplicate = (UpdateGoodsContainerMessageVO) InstantiationUtil.Instantiate(typeof(UpdateGoodsContainerMessageVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}

		/// <summary>
		/// Integers are values, so copying each element gives the copy its own vector, independent
		/// of the original's.
		/// </summary>
		protected void duplicateValues(UpdateGoodsContainerMessageVO duplicate) {

			if (_data != null) {
				int _data_size = _data.length;
				flash.Vector<int> duplicate_data = new flash.Vector<int>(_data_size);
				for (int _data_counter = 0; _data_counter < _data_size; ++_data_counter) {
					int _data_value = _data[_data_counter];
					duplicate_data[_data_counter] = _data_value;
				}
				duplicate._data = duplicate_data;
			}

		}

		protected void initializeDuplicate(UpdateGoodsContainerMessageVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(UpdateGoodsContainerMessageVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			return typeof(UpdateGoodsContainerMessageVO);
		}

		#region Duplicate Members

		public virtual bool isDuplicated()
		{
			return duplicated;
		}

		#endregion
	}
}
