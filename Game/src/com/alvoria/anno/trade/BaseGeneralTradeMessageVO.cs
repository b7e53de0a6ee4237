using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.trade;
using FluorineFx.AMF3;
using System;
using System.Runtime.InteropServices;

/**
 * THIS IS A GENERATED FILE!
 * DO NOT MODIFY, ALL CHANGES WILL BE LOST AFTER RE-GENERATION!
 */
namespace com.alvoria.anno.trade
{
	/// <summary>Abstract super class for value objects.
	/// <p>
	/// <b>DO NOT MODIFY</b> any content of this file as it is automatically produced from
	/// a template.
	/// </p></summary>
	public abstract class BaseGeneralTradeMessageVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary> Duplicate variable. </summary>
		protected bool duplicated;

		/// <summary> The amount of goods to buy or sell. </summary>
		private double _amount;

		/// <summary> The ID of the island on which the player wants to trade. </summary>
		private int _islandId = -1;

		/// <summary> The entity ID of the ship. </summary>
		private int _shipEntityId = -1;

		/// <summary> The entity ID of the warehouse. </summary>
		private int _warehouseEntityId = -1;

		/// <summary> Default constructor. </summary>
		protected BaseGeneralTradeMessageVO()
		{
		}

		/// <summary>
		/// Returns the class identifier provider.
		/// Not supposed to be overridden.
		/// </summary>
		/// <returns> the SerializationFactory for checking class identifiers </returns>
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		// ----------------------------------------------------------------
		// Generated typed copy-on-write setter methods.
		// ----------------------------------------------------------------

		/// <summary>
		/// Sets a new value for amount.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="amount">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public GeneralTradeMessageVO setAmount(double _amount)
		{
			bool reload = false;
			// Double comparison with !=, so NaN is never equal to itself and always gets
			// reassigned.
			if (this._amount != _amount)
			{
				this._amount = _amount;
			}
			return (GeneralTradeMessageVO)this;
		}

		/// <summary>
		/// Sets a new value for islandId.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="islandId">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public GeneralTradeMessageVO setIslandId(int _islandId)
		{
			bool reload = false;
			if (this._islandId != _islandId)
			{
				this._islandId = _islandId;
			}
			return (GeneralTradeMessageVO)this;
		}

		/// <summary>
		/// Sets a new value for shipEntityId.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="shipEntityId">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public GeneralTradeMessageVO setShipEntityId(int _shipEntityId)
		{
			bool reload = false;
			if (this._shipEntityId != _shipEntityId)
			{
				this._shipEntityId = _shipEntityId;
			}
			return (GeneralTradeMessageVO)this;
		}

		/// <summary>
		/// Sets a new value for warehouseEntityId.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="warehouseEntityId">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public GeneralTradeMessageVO setWarehouseEntityId(int _warehouseEntityId)
		{
			bool reload = false;
			if (this._warehouseEntityId != _warehouseEntityId)
			{
				this._warehouseEntityId = _warehouseEntityId;
			}
			return (GeneralTradeMessageVO)this;
		}

		// ----------------------------------------------------------------
		// Generated accessor methods.
		// ----------------------------------------------------------------

		/// <summary>
		/// Retrieves the value of amount.
		/// </summary>
		/// <returns>Returns the value of amount</returns>
		public double amount
		{
			get
			{
				return _amount;
			}
			set
			{
				setAmount(value);
			}
		}

		/// <summary>
		/// Retrieves the value of islandId.
		/// </summary>
		/// <returns>Returns the value of islandId</returns>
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

		/// <summary>
		/// Retrieves the value of shipEntityId.
		/// </summary>
		/// <returns>Returns the value of shipEntityId</returns>
		public int shipEntityId
		{
			get
			{
				return _shipEntityId;
			}
			set
			{
				setShipEntityId(value);
			}
		}

		/// <summary>
		/// Retrieves the value of warehouseEntityId.
		/// </summary>
		/// <returns>Returns the value of warehouseEntityId</returns>
		public int warehouseEntityId
		{
			get
			{
				return _warehouseEntityId;
			}
			set
			{
				setWarehouseEntityId(value);
			}
		}


		/// <summary>
		/// Extracts the values from this object and writes
		/// them to the given stream.
		/// </summary>
		/// <param name="output">the output destination.</param>
		public virtual void writeExternal(IDataOutput output)
		{

			// Wire order is amount as a 64-bit double, then islandId, shipEntityId and
			// warehouseEntityId as 32-bit ints; readExternal must match it exactly.
			output.writeDouble(_amount);
			output.writeInt(_islandId);
			output.writeInt(_shipEntityId);
			output.writeInt(_warehouseEntityId);
		}

		/// <summary>
		/// Extracts the values from the given stream and
		/// sets the corresponding fields in this object.
		/// </summary>
		/// <param name="input">the input.</param>
		public virtual void readExternal(IDataInput input)
		{
			// The fields are assigned directly, so the setters' compare-before-write logic does
			// not run while reading.
			double amountValue = input.readDouble();
			_amount = amountValue;
			_islandId = input.readInt();
			_shipEntityId = input.readInt();
			_warehouseEntityId = input.readInt();
		}

		/// <summary>
		/// Generates a readable listing of the content of a value object.
		/// </summary>
		/// <returns>the string representation of this object</returns>
		public virtual string toString()
		{
			return "GeneralTradeMessageVO" + " [" + "amount=" + _amount + ", " + "islandId=" + _islandId + ", " + "shipEntityId=" + _shipEntityId + ", " + "warehouseEntityId=" + _warehouseEntityId + "]";
		}

		/// <summary>
		/// Determines whether the specified object is equal to this instance.
		/// </summary>
		/// <param name="obj">The object to compare with this instance.</param>
		/// <returns>Returns <c>true</c> if both objects are <c>equal</c>.</returns>
		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

		/// <summary>
		/// Determines whether the specified object is equal to this instance.
		/// </summary>
		/// <param name="obj">The object to compare with this instance.</param>
		/// <returns>Returns <c>true</c> if both objects are <c>equal</c>.</returns>
		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Exact type match, so a subclass never equals its base even with the same fields.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			BaseGeneralTradeMessageVO other = (BaseGeneralTradeMessageVO)obj;
			// Exact double comparison: amounts that differ only by rounding are unequal, and a NaN
			// amount makes an instance unequal to its own copy.
			if (_amount != other._amount)
			{
				return false;
			}
			if (_islandId != other._islandId)
			{
				return false;
			}
			if (_shipEntityId != other._shipEntityId)
			{
				return false;
			}
			if (_warehouseEntityId != other._warehouseEntityId)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the hash code of this instance.
		/// </summary>
		/// <returns>the hash code</returns>
		public override int GetHashCode()
		{
			// Hash built from the same fields Equals compares, so equal instances hash alike.
			unchecked
			{
				int result = 17;
				result = 31 * result + _amount.GetHashCode();
				result = 31 * result + _islandId;
				result = 31 * result + _shipEntityId;
				result = 31 * result + _warehouseEntityId;
				return result;
			}
		}

		// ----------------------------------------------------------------
		// Generated serialization helper methods.
		// ----------------------------------------------------------------

		/// <summary>
		/// Generated writer support for nullable types.
		/// </summary>
		/// <param name="value">the value to test.</param>
		/// <param name="output">the output destination.</param>
		/// <returns>
		/// <code>true</code> if the object was a not null value and needs to be written,
		/// <code>false</code> otherwise.
		/// </returns>
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		/// <summary>
		/// Generated reader support for nullable types.
		/// </summary>
		/// <param name="input">the value to test.</param>
		/// <returns>
		/// 	<code>true</code> if the object is not null and has to be read, <code>false</code> otherwise.
		/// </returns>
		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		/// <summary>
		/// Generated writer support for dynamic types.
		/// </summary>
		/// <param name="value">the value to write.</param>
		/// <param name="output">the output destination.</param>
		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		/// <summary>
		/// Generated reader support for dynamic types.
		/// </summary>
		/// <param name="input">the input source.</param>
		/// <returns>the value that was read</returns>
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns>the new instance</returns>
		public virtual VODynamicType duplicate()
		{
			// The copy is always a GeneralTradeMessageVO, whatever the runtime type of this
			// instance.
			GeneralTradeMessageVO copy = (GeneralTradeMessageVO)InstantiationUtil.Instantiate(typeof(GeneralTradeMessageVO));
			// The copy is marked duplicated so that holders of it can tell it from the original.
			copy.duplicated = true;
			// initialize to correct values
			initializeDuplicate(copy);
			// copy values
			duplicateValues(copy);
			// copy values, only for subclasses
			duplicateSubclassValues(copy);
			return copy;
		}

		/// <summary>
		/// Copies the values of this object to the duplicate.
		/// </summary>
		protected void duplicateValues(GeneralTradeMessageVO duplicate)
		{
			// Every field is a value type, so a value copy is a full copy.
			duplicate._amount = _amount;
			duplicate._islandId = _islandId;
			duplicate._shipEntityId = _shipEntityId;
			duplicate._warehouseEntityId = _warehouseEntityId;
		}

		/// <summary>
		/// Initializes all variables with sensible defaults to ensure
		/// that each object is in a save, well defined state.
		/// </summary>
		protected void initializeDuplicate(GeneralTradeMessageVO duplicate)
		{
		}
		/// <summary>
		/// Copies the values of subclasses to the duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues(GeneralTradeMessageVO duplicate)
		{
		}

		/// <summary>
		/// Returns the type to create for serialization.
		/// </summary>
		/// <returns>the serialization type</returns>
		public virtual System.Type serializationType()
		{
			return typeof(GeneralTradeMessageVO);
		}

		/// <summary>
		/// Checks if the object has been duplicated.
		/// Used for setter methods to determine if it is safe to modify the instance.
		/// In case of a setter method this method should return <code>true</code> to protect
		/// the object instance
		/// </summary>
		/// <returns>
		/// <code>true</code> if this is a duplicate, <code>false</code> otherwise.
		/// </returns>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
