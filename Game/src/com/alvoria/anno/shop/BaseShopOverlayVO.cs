using System;

using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.shop
{
	/// <summary>
	/// Base of a value object that is serialized as three UTF strings, in the order id, position,
	/// source. Setters and duplicate() cast to the concrete ShopOverlayVO type.
	/// </summary>
	public abstract class BaseShopOverlayVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated = false;

		private string _id;

		private string _position;

		private string _source;

		/**
		 * Constructor.
		 */
		protected BaseShopOverlayVO() {}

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
		public ShopOverlayVO setId(string _id)
		{
			// Null is rejected here. readExternal and duplicateValues assign the field directly
			// and bypass this check.
			if (_id == null)
			{
				throw new ArgumentException("id cannot be null");
			}

			// sameCheck is always false. The field ends up equal to the argument in every non-null
			// case.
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
			return (ShopOverlayVO)this;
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
		public ShopOverlayVO setPosition(string _position)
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
			return (ShopOverlayVO)this;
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

		/**
		 * Set the value of this.source and return the object itself.
		 */
		public ShopOverlayVO setSource(string _source)
		{
			// The same null rule applies as for id and position. writeExternal also refuses to
			// write while source is unset.
			if (_source == null)
			{
				throw new ArgumentException("source cannot be null");
			}

			bool sameCheck = false;
			if (this._source == null)
			{
				if (_source != null)
				{
					this._source = _source;
				}
			}
			else if (sameCheck || !this._source.Equals(_source))
			{
				this._source = _source;
			}
			return (ShopOverlayVO)this;
		}

		public string source
		{
			get
			{
				return _source;
			}
			set
			{
				setSource(value);
			}
		}

		/// <summary>
		/// The write order id, position, source is the wire format, and readExternal must read in
		/// that same order. A missing field throws before anything is written.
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
			if (_source == null)
			{
				throw new ArgumentException("source cannot be null");
			}

			output.writeUTF(_id);
			output.writeUTF(_position);
			output.writeUTF(_source);
		}

		/// <summary>
		/// The order must stay identical to writeExternal, or the fields will be shifted on read.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			_id = input.readUTF();
			_position = input.readUTF();
			_source = input.readUTF();
		}

		/**
		 * A text representation of this. The returned text representation includes every field of the value object.
		 */
		public virtual string toString()
		{
			return "ShopOverlayVO" + " [" + "id" + "=" + _id + ", " + "position" + "=" + _position + ", " + "source" + "=" + _source + "]";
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
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Instances compare equal only when they share the exact runtime type and all three
			// fields match, with null equal to null.
			if (GetType() != obj.GetType())
			{
				return false;
			}
			BaseShopOverlayVO other = (BaseShopOverlayVO)obj;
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
			if (_source == null)
			{
				if (other._source != null)
				{
					return false;
				}
			}
			else if (!_source.Equals(other._source))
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
				result = 31 * result + (_source == null ? 0 : _source.GetHashCode());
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
			// The copy is always instantiated as ShopOverlayVO. Only the three base fields are
			// copied before the subclass hook runs.
			ShopOverlayVO duplicate = (ShopOverlayVO)InstantiationUtil.Instantiate(typeof(ShopOverlayVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/**
		 * Copies the field values of <code>this</code> to <code>duplicate</code>
		 */
		protected void duplicateValues(ShopOverlayVO duplicate)
		{
			duplicate._id = _id;
			duplicate._position = _position;
			duplicate._source = _source;
		}

		/**
		 * Initialize <code>duplicate</code> by calling its value change methods as needed.
		 */
		protected void initializeDuplicate(ShopOverlayVO duplicate) {}

		/**
		 * Closing gap to subclass. Taking over all field changes from this.
		 */
		protected virtual void duplicateSubclassValues(ShopOverlayVO duplicate) {}

		/**
		 * The serialization handle to use when serializing values as dynamic objects.
		 */
		public virtual Type serializationType()
		{
			return typeof(ShopOverlayVO);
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
