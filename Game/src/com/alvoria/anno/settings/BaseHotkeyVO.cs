/*
 * Stores one hotkey entry with chaining setters, value equality and a copy method. The entry holds
 * an island id, a key value and x and y coordinates, all ints. The wire format is these four ints
 * in the order islandId, key, x, y, and readExternal must read them back in that same order.
 */
using System;
using String = System.String;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using flash;
namespace com.alvoria.anno.settings
{
	// Value-Object class for hotkeys
	public abstract class BaseHotkeyVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		
		private int _islandId;
		/// <summary>
		/// Stores the value only when it differs and returns the instance cast to HotkeyVO. The
		/// cast throws if this object is not a HotkeyVO.
		/// </summary>
		public HotkeyVO setIslandId(int _islandId)
		{
			bool isChanged = false;
			if (this._islandId != _islandId) {
				this._islandId = _islandId;
			}
			return (HotkeyVO) this;
		}
		public int islandId
		{
			get
			{
				return _islandId;
			}
			set
			{
				setIslandId(value);
			}
		}

		private int _key;
		public HotkeyVO setKey(int _key)
		{
			bool isChanged = false;
			if (this._key != _key) {
				this._key = _key;
			}
			return (HotkeyVO) this;
		}
		public int key
		{
			get
			{
				return _key;
			}
			set
			{
				setKey(value);
			}
		}

		private int _x;
		public HotkeyVO setX(int _x)
		{
			bool isChanged = false;
			if (this._x != _x) {
				this._x = _x;
			}
			return (HotkeyVO) this;
		}
		public int x
		{
			get
			{
				return _x;
			}
			set
			{
				setX(value);
			}
		}

		private int _y;
		public HotkeyVO setY(int _y)
		{
			bool isChanged = false;
			if (this._y != _y) {
				this._y = _y;
			}
			return (HotkeyVO) this;
		}
		public int y
		{
			get
			{
				return _y;
			}
			set
			{
				setY(value);
			}
		}

		// Constructs HotkeyVO instances
		protected BaseHotkeyVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		#region Externalization
		/// <summary>
		/// Writes exactly four ints with no count or class id, so the reader and writer must stay
		/// in step field for field.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			output.writeInt(_islandId);
			output.writeInt(_key);
			output.writeInt(_x);
			output.writeInt(_y);
		}

		public virtual void readExternal(IDataInput input)
		{
			_islandId = input.readInt();
			_key = input.readInt();
			_x = input.readInt();
			_y = input.readInt();
		}

		#endregion

		#region Object methods
		public virtual String toString()
		{
			return "HotkeyVO [islandId=" + _islandId + ", key=" + _key + ", x=" + _x + ", y=" + _y + "]";
		}
		public virtual bool equals(System.Object obj)
		{
			return Equals(obj);
		}
		/// <summary>
		/// Requires the same exact runtime type, then compares the four ints in turn.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (ReferenceEquals(this, obj)) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseHotkeyVO other = (BaseHotkeyVO) obj;
			if (_islandId != other._islandId) {
				return false;
			}
			if (_key != other._key) {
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
		/// <summary>
		/// Hash built from the same four fields that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked {
				// Seeds the hash with islandId and folds in the rest with a factor of 31, wrapping
				// on overflow. For islandId 1, key 2, x 3 and y 4, the steps give 1, 33, 1026 and
				// finally 31810.
				int hash = _islandId;
				hash = hash * 31 + _key;
				hash = hash * 31 + _x;
				hash = hash * 31 + _y;
				return hash;
			}
		}
		#endregion

		#region Serialization utility methods
		protected bool writeNullableObject(System.Object value, IDataOutput output)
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

		#region Duplication
		/// <summary>
		/// Creates a HotkeyVO whatever the runtime type is, flags it as duplicated, then copies the
		/// four ints. Subclass fields are copied only if duplicateSubclassValues is overridden.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			HotkeyVO duplicate = (HotkeyVO)InstantiationUtil.Instantiate(typeof(HotkeyVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(HotkeyVO duplicate)
		{
			duplicate._islandId = _islandId;
			duplicate._key = _key;
			duplicate._x = _x;
			duplicate._y = _y;
		}

		protected void initializeDuplicate(HotkeyVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(HotkeyVO duplicate)
		{
		}
		#endregion

		// Provides the Type for reflection
		public virtual System.Type serializationType()
		{
			// Returns HotkeyVO even for subclasses, unless overridden.
			return typeof(HotkeyVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
