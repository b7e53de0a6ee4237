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
	public abstract class BaseFlushTradeContainerVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary> Duplicate variable. </summary>
		protected bool duplicated;

		/// <summary> The entity ID of the container. </summary>
		private int _containerEntityId = -1;

		/// <summary> The island id. </summary>
		private int _islandId = -1;

		/// <summary> Default constructor. </summary>
		protected BaseFlushTradeContainerVO()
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
		/// Sets a new value for containerEntityId.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="containerEntityId">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public FlushTradeContainerVO setContainerEntityId(int _containerEntityId)
		{
			// The reload flag is unused for value types; the value is only compared and
			// overwritten.
			bool reload = false;
			if (this._containerEntityId != _containerEntityId)
			{
				this._containerEntityId = _containerEntityId;
			}
			return (FlushTradeContainerVO)this;
		}

		/// <summary>
		/// Sets a new value for islandId.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="islandId">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public FlushTradeContainerVO setIslandId(int _islandId)
		{
			bool reload = false;
			if (this._islandId != _islandId)
			{
				this._islandId = _islandId;
			}
			return (FlushTradeContainerVO)this;
		}

		// ----------------------------------------------------------------
		// Generated accessor methods.
		// ----------------------------------------------------------------

		/// <summary>
		/// Retrieves the value of containerEntityId.
		/// </summary>
		/// <returns>Returns the value of containerEntityId</returns>
		public int containerEntityId
		{
			get
			{
				return _containerEntityId;
			}
			set
			{
				setContainerEntityId(value);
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
		/// Extracts the values from this object and writes
		/// them to the given stream.
		/// </summary>
		/// <param name="output">the output destination.</param>
		public virtual void writeExternal(IDataOutput output)
		{

			// Field order on the wire is containerEntityId then islandId, each a 32-bit int;
			// readExternal must read in the same order.
			output.writeInt(_containerEntityId);
			output.writeInt(_islandId);
		}

		/// <summary>
		/// Extracts the values from the given stream and
		/// sets the corresponding fields in this object.
		/// </summary>
		/// <param name="input">the input.</param>
		public virtual void readExternal(IDataInput input)
		{
			// Reads overwrite the -1 defaults directly, bypassing the setters.
			_containerEntityId = input.readInt();
			_islandId = input.readInt();
		}

		/// <summary>
		/// Generates a readable listing of the content of a value object.
		/// </summary>
		/// <returns>the string representation of this object</returns>
		public virtual string toString()
		{
			return "FlushTradeContainerVO" + " [" + "containerEntityId=" + _containerEntityId + ", " + "islandId=" + _islandId + "]";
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
			// Reference equality on the operator, so the same instance short-circuits first.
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
			BaseFlushTradeContainerVO other = (BaseFlushTradeContainerVO)obj;
			if (_containerEntityId != other._containerEntityId)
			{
				return false;
			}
			if (_islandId != other._islandId)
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
				result = 31 * result + _containerEntityId;
				result = 31 * result + _islandId;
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
			// The copy is always a FlushTradeContainerVO, whatever the runtime type of this
			// instance.
			FlushTradeContainerVO copy = (FlushTradeContainerVO)InstantiationUtil.Instantiate(typeof(FlushTradeContainerVO));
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
		protected void duplicateValues(FlushTradeContainerVO duplicate)
		{
			// Both fields are plain ints, so a value copy is a full copy.
			duplicate._containerEntityId = _containerEntityId;
			duplicate._islandId = _islandId;
		}

		/// <summary>
		/// Initializes all variables with sensible defaults to ensure
		/// that each object is in a save, well defined state.
		/// </summary>
		protected void initializeDuplicate(FlushTradeContainerVO duplicate)
		{
		}
		/// <summary>
		/// Copies the values of subclasses to the duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues(FlushTradeContainerVO duplicate)
		{
		}

		/// <summary>
		/// Returns the type to create for serialization.
		/// </summary>
		/// <returns>the serialization type</returns>
		public virtual System.Type serializationType()
		{
			return typeof(FlushTradeContainerVO);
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
