using System;

using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.shop
{
	/// <summary>
	/// Base of a value object that is written to and read from the wire as two UTF strings, id then
	/// position. The concrete type is ShopOverlayRefVO, which every setter and duplicate() casts
	/// to, so any other subclass would fail those casts.
	/// </summary>
	public abstract class BaseShopOverlayRefVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated = false;

		private string _id;

		private string _position;

		/**
		 * Constructor.
		 */
		protected BaseShopOverlayRefVO() {}

		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		/**
		 * Set the value of this.id and return the object itself.
		 */
		public ShopOverlayRefVO setId(string _id)
		{
			// Null is rejected here, so a field can only become non-null through this setter.
			// readExternal and duplicateValues assign the field directly and skip this check.
			if (_id == null)
			{
				throw new ArgumentException("id cannot be null");
			}

			// sameCheck is always false, so the field is written only when it was null or the new
			// value differs. Either way the result equals the argument.
			bool sameCheck = false;
			if (this._id == null)
			{
				if (_id != null)
				{
					this._id = _id;
				}
			}
			else if (sameCheck || !this._id.Equals(_id))
			{
				this._id = _id;
			}
			return (ShopOverlayRefVO)this;
		}

		public string id
		{
			get
			{
				return _id;
			}
			set
			{
				setId(value);
			}
		}

		/**
		 * Set the value of this.position and return the object itself.
		 */
		public ShopOverlayRefVO setPosition(string _position)
		{
			if (_position == null)
			{
				throw new ArgumentException("position cannot be null");
			}

			bool sameCheck = false;
			if (this._position == null)
			{
				if (_position != null)
				{
					this._position = _position;
				}
			}
			else if (sameCheck || !this._position.Equals(_position))
			{
				this._position = _position;
			}
			return (ShopOverlayRefVO)this;
		}

		public string position
		{
			get
			{
				return _position;
			}
			set
			{
				setPosition(value);
			}
		}

		/// <summary>
		/// The order of the writeUTF calls is the wire format and must match readExternal exactly.
		/// Unset fields throw here rather than writing a partial record.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_id == null)
			{
				throw new ArgumentException("id cannot be null");
			}
			if (_position == null)
			{
				throw new ArgumentException("position cannot be null");
			}

			output.writeUTF(_id);
			output.writeUTF(_position);
		}

		/// <summary>
		/// Fields are read in the same order writeExternal writes them. Null checks are not
		/// repeated because readUTF yields a string.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			_id = input.readUTF();
			_position = input.readUTF();
		}

		/**
		 * A text representation of this. The returned text representation includes every field of the value object.
		 */
		public virtual string toString()
		{
			return "ShopOverlayRefVO" + " [" + "id" + "=" + _id + ", " + "position" + "=" + _position + "]";
		}

		/**
		 * Returns true if and only if <code>this</code> and <code>obj</code> are value objects of the same type and both have no different fields.
		 * 
		 * @return true, if both value objects are equal else false
		 * @param obj The value object to be compared.
		 */
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/**
		 * Returns true if <code>this</code> and <code>obj</code> are equal.
		 * <p>
		 * The equal method returns true if and only if the given object is a value object of the same type with the same values.
		 */
		public override bool Equals(object obj)
		{
			// Equality requires the exact same runtime type, so two subclasses with equal fields
			// still compare unequal.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (GetType() != obj.GetType())
			{
				return false;
			}
			BaseShopOverlayRefVO other = (BaseShopOverlayRefVO)obj;
			if (_id == null)
			{
				if (other._id != null)
				{
					return false;
				}
			}
			else if (!_id.Equals(other._id))
			{
				return false;
			}
			if (_position == null)
			{
				if (other._position != null)
				{
					return false;
				}
			}
			else if (!_position.Equals(other._position))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int result = 17;
				result = 31 * result + (_id == null ? 0 : _id.GetHashCode());
				result = 31 * result + (_position == null ? 0 : _position.GetHashCode());
				return result;
			}
		}

		/**
		 * Writes <code>value</code> or a null marker to the output stream.
		 * 
		 * @param value The object to write or null.
		 * @param output The output stream to write to.
		 */
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		/**
		 * Reads a null marker or an object from the input stream.
		 * 
		 * @param input The input stream to read from.
		 */
		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		/**
		 * Writes a dynamically typed value object to the output stream.
		 *
		 * @param value The object to write or null.
		 * @param output The output stream to write to.
		 */
		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		/**
		 * Reads a dynamically typed value object from the input stream.
		 *
		 * @param input The input stream to read from.
		 */
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}

		/**
		 * Returns a copy of this which is marked as duplicated and holds the field values of this.
		 */
		public virtual VODynamicType duplicate()
		{
			// The copy is always created as ShopOverlayRefVO through InstantiationUtil, whatever
			// the runtime type of this. Subclass fields are carried over only by
			// duplicateSubclassValues.
			ShopOverlayRefVO duplicate = (ShopOverlayRefVO)InstantiationUtil.Instantiate(typeof(ShopOverlayRefVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			// Runs last, so a subclass sees the base fields already copied.
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/**
		 * Copies the field values of <code>this</code> to <code>duplicate</code>
		 */
		protected void duplicateValues(ShopOverlayRefVO duplicate)
		{
			duplicate._id = _id;
			duplicate._position = _position;
		}

		/**
		 * Initialize <code>duplicate</code> by calling its value change methods as needed.
		 */
		protected void initializeDuplicate(ShopOverlayRefVO duplicate) {}

		/**
		 * Closing gap to subclass. Taking over all field changes from this.
		 */
		protected virtual void duplicateSubclassValues(ShopOverlayRefVO duplicate) {}

		/**
		 * The serialization handle to use when serializing values as dynamic objects.
		 */
		public virtual Type serializationType()
		{
			return typeof(ShopOverlayRefVO);
		}

		/**
		 * Returns {@link #duplicated}
		 */
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
