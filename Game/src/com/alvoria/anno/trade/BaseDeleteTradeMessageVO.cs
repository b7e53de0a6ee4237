using com.alvoria.anno.component;
using com.alvoria.anno.interserver.data.vo;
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
	public abstract class BaseDeleteTradeMessageVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary> Duplicate variable. </summary>
		protected bool duplicated;

		/// <summary> key </summary>
		private InterServerDataID _interserverId;

		/// <summary> Default constructor. </summary>
		protected BaseDeleteTradeMessageVO()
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
		/// Sets a new value for interserverId.
		/// Only updates the value if it is different!
		/// </summary>
		/// <param name="interserverId">the value.</param>
		/// <returns>this object to allow a builder pattern</returns>
		public DeleteTradeMessageVO setInterserverId(InterServerDataID _interserverId)
		{
			if (_interserverId == null)
			{
				throw new ArgumentException("interserverId cannot be null");
			}
			bool reload = false;
			// A duplicated value that is a different instance is stored even when it compares
			// equal, so the new copy replaces the old reference.
			reload = _interserverId.isDuplicated() && !ReferenceEquals(_interserverId, this._interserverId);
			if (this._interserverId == null)
			{
				if (_interserverId != null)
				{
					this._interserverId = _interserverId;
				}
			}
			else
			{
				// Equal values that are neither duplicated nor a new instance keep the existing
				// reference.
				if (reload || !this._interserverId.Equals(_interserverId))
				{
					this._interserverId = _interserverId;
				}
			}
			// The cast assumes every instance is a DeleteTradeMessageVO; any other subclass would
			// throw InvalidCastException here.
			return (DeleteTradeMessageVO)this;
		}

		// ----------------------------------------------------------------
		// Generated accessor methods.
		// ----------------------------------------------------------------

		/// <summary>
		/// Retrieves the value of interserverId.
		/// </summary>
		/// <returns>Returns the value of interserverId</returns>
		public InterServerDataID interserverId
		{
			get
			{
				return _interserverId;
			}
			set
			{
				setInterserverId(value);
			}
		}


		/// <summary>
		/// Extracts the values from this object and writes
		/// them to the given stream.
		/// </summary>
		/// <param name="output">the output destination.</param>
		public virtual void writeExternal(IDataOutput output)
		{

			// The field is never null after construction through the setter, but readExternal or a
			// fresh instance can leave it unset, so the write stops before putting anything on the
			// stream.
			if (_interserverId == null)
			{
				throw new ArgumentException("interserverId cannot be null");
			}
			// The class identifier is written first so the reader can pick the concrete type
			// before reading the body.
			short classId = serializationFactory.getClassIdentifier(_interserverId);
			output.writeShort(classId);
			// Component types carry an extra header between the class id and the body;
			// readComponent on the other side expects it.
			if (serializationFactory.isComponent(classId))
			{
				((ComponentVO)(object)_interserverId).writeComponentHeader(output);
			}
			_interserverId.writeExternal(output);
		}

		/// <summary>
		/// Extracts the values from the given stream and
		/// sets the corresponding fields in this object.
		/// </summary>
		/// <param name="input">the input.</param>
		public virtual void readExternal(IDataInput input)
		{
			// This must stay in step with writeExternal: class id first, then the optional
			// component header, then the body.
			var interserverIdClassId =  input.readShort();
			if (serializationFactory.isComponent(interserverIdClassId))
			{
				_interserverId =  (InterServerDataID)  serializationFactory.readComponent(input, interserverIdClassId);
			}
			else
			{
				// Non-component types are only created here; their fields come from the
				// readExternal call below.
				_interserverId =  (InterServerDataID)  serializationFactory.instantiate(interserverIdClassId);
			}
			
			((IExternalizable)_interserverId).readExternal(input);
			
		}

		/// <summary>
		/// Generates a readable listing of the content of a value object.
		/// </summary>
		/// <returns>the string representation of this object</returns>
		public virtual string toString()
		{
			return "DeleteTradeMessageVO" + " [" + "interserverId=" + _interserverId + "]";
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
			// Reference equality on the operator, so the same instance short-circuits before any
			// field is compared.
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
			BaseDeleteTradeMessageVO other = (BaseDeleteTradeMessageVO)obj;
			if (_interserverId == null)
			{
				if (other._interserverId != null)
				{
					return false;
				}
			}
			else if (!_interserverId.Equals(other._interserverId))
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
			// Hash follows the runtime type, which Equals also compares; the lists and nested
			// objects it compares are left out, so equal instances hash alike.
			return GetType().GetHashCode();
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
			// The copy is always a DeleteTradeMessageVO, whatever the runtime type of this
			// instance.
			DeleteTradeMessageVO copy = (DeleteTradeMessageVO)InstantiationUtil.Instantiate(typeof(DeleteTradeMessageVO));
			// Marking the copy as duplicated lets setters on objects that hold it detect a fresh
			// copy by reference.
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
		protected void duplicateValues(DeleteTradeMessageVO duplicate)
		{
			if (_interserverId != null)
			{
				// The nested id is duplicated too, so the copy shares no mutable state with the
				// original; a null id stays null in the copy.
				duplicate._interserverId =  (InterServerDataID)  _interserverId.duplicate();
			}
		}

		/// <summary>
		/// Initializes all variables with sensible defaults to ensure
		/// that each object is in a save, well defined state.
		/// </summary>
		protected void initializeDuplicate(DeleteTradeMessageVO duplicate)
		{
		}
		/// <summary>
		/// Copies the values of subclasses to the duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues(DeleteTradeMessageVO duplicate)
		{
		}

		/// <summary>
		/// Returns the type to create for serialization.
		/// </summary>
		/// <returns>the serialization type</returns>
		public virtual System.Type serializationType()
		{
			return typeof(DeleteTradeMessageVO);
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
