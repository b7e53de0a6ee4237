#region

using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

#endregion

namespace com.alvoria.anno.monument
{
	/*
	* Warning: This code is generated. Do not edit by hand.
	*/

	public abstract class BaseCollectionSlotDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		private int _itemDefinitionId = 0;
		private int _itemQuantity = 0;
		private int _posX = 0;
		private int _posY = 0;

		protected BaseCollectionSlotDefinitionVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		#region attribute getter/setter

		/// <summary>
		/// <p>
		/// Sets the value of itemDefinitionId
		/// </p>
		/// </summary>
		/// <param name="_itemDefinitionId">
		/// </param>
		public CollectionSlotDefinitionVO setItemDefinitionId(int _itemDefinitionId)
		{
			if (this._itemDefinitionId != _itemDefinitionId) {
				this._itemDefinitionId = _itemDefinitionId;
				return (CollectionSlotDefinitionVO) this;
			} else
				return (CollectionSlotDefinitionVO) this;
		}

		/// <summary>
		/// <p>
		/// Returns the value of itemDefinitionId
		/// </p>
		/// </summary>
		public int itemDefinitionId
		{
			get { return _itemDefinitionId; }
			set { setItemDefinitionId(value); }
		}

		/// <summary>
		/// <p>
		/// Sets the value of itemQuantity
		/// </p>
		/// </summary>
		/// <param name="_itemQuantity">
		/// </param>
		public CollectionSlotDefinitionVO setItemQuantity(int _itemQuantity)
		{
			if (this._itemQuantity != _itemQuantity) {
				this._itemQuantity = _itemQuantity;
				return (CollectionSlotDefinitionVO) this;
			} else
				return (CollectionSlotDefinitionVO) this;
		}

		/// <summary>
		/// <p>
		/// Returns the value of itemQuantity
		/// </p>
		/// </summary>
		public int itemQuantity
		{
			get { return _itemQuantity; }
			set { setItemQuantity(value); }
		}

		/// <summary>
		/// <p>
		/// Sets the value of posX
		/// </p>
		/// </summary>
		/// <param name="_posX">
		/// </param>
		public CollectionSlotDefinitionVO setPosX(int _posX)
		{
			if (this._posX != _posX) {
				this._posX = _posX;
				return (CollectionSlotDefinitionVO) this;
			} else
				return (CollectionSlotDefinitionVO) this;
		}

		/// <summary>
		/// <p>
		/// Returns the value of posX
		/// </p>
		/// </summary>
		public int posX
		{
			get { return _posX; }
			set { setPosX(value); }
		}

		/// <summary>
		/// <p>
		/// Sets the value of posY
		/// </p>
		/// </summary>
		/// <param name="_posY">
		/// </param>
		public CollectionSlotDefinitionVO setPosY(int _posY)
		{
			if (this._posY != _posY) {
				this._posY = _posY;
				return (CollectionSlotDefinitionVO) this;
			} else
				return (CollectionSlotDefinitionVO) this;
		}

		/// <summary>
		/// <p>
		/// Returns the value of posY
		/// </p>
		/// </summary>
		public int posY
		{
			get { return _posY; }
			set { setPosY(value); }
		}

		#endregion

		#region serialization

		#region EXTERNAL

		public virtual void writeExternal(IDataOutput output)
		{
			// property itemDefinitionId = TYPE_INT
			output.writeInt(this._itemDefinitionId);

			// property itemQuantity = TYPE_INT
			output.writeInt(this._itemQuantity);

			// property posX = TYPE_INT
			output.writeInt(this._posX);

			// property posY = TYPE_INT
			output.writeInt(this._posY);
		}

		public virtual void readExternal(IDataInput input)
		{
			// property itemDefinitionId = TYPE_INT
			this._itemDefinitionId = input.readInt();

			// property itemQuantity = TYPE_INT
			this._itemQuantity = input.readInt();

			// property posX = TYPE_INT
			this._posX = input.readInt();

			// property posY = TYPE_INT
			this._posY = input.readInt();
		}

		#endregion

		#endregion

		#region toString

		#region STRING

		public virtual string toString()
		{
			return "CollectionSlotDefinitionVO [" + "itemDefinitionId=" + _itemDefinitionId + ", " + "itemQuantity=" +
			       _itemQuantity + ", " + "posX=" + _posX + ", " + "posY=" + _posY + "]";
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

			var other = (BaseCollectionSlotDefinitionVO) obj;

			if (_itemDefinitionId != other._itemDefinitionId)
				return false;

			if (_itemQuantity != other._itemQuantity)
				return false;

			if (_posX != other._posX)
				return false;

			if (_posY != other._posY)
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			unchecked {
				int hash = _itemDefinitionId;
				hash = hash * 31 + _itemQuantity;
				hash = hash * 31 + _posX;
				hash = hash * 31 + _posY;
				return hash;
			}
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
			var duplicate = (CollectionSlotDefinitionVO) InstantiationUtil.Instantiate(typeof (CollectionSlotDefinitionVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);

			duplicateValues(duplicate);

			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		protected void duplicateValues(CollectionSlotDefinitionVO duplicate)
		{
			duplicate._itemDefinitionId = _itemDefinitionId;
			duplicate._itemQuantity = _itemQuantity;
			duplicate._posX = _posX;
			duplicate._posY = _posY;
		}

		protected void initializeDuplicate(CollectionSlotDefinitionVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(CollectionSlotDefinitionVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof (CollectionSlotDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}

		#endregion

		#endregion
	}
}
