/*
 * Holds a notification definition: an int category, icon and message strings, and the two-valued
 * unique and validity settings, exchanged over AMF3. The chained setters, and the properties that
 * call them, reject null for every reference field. writeExternal checks the same four fields
 * again, because a newly built object holds nulls until each one is set. readExternal fills the
 * fields straight from the stream in writeExternal's order and skips the setters. duplicate
 * creates a new UserNotificationDefinitionVO, marks it as a copy, then runs initializeDuplicate,
 * duplicateValues and duplicateSubclassValues in that order.
 */
namespace com.alvoria.anno.usernotification
{
	using FluorineFx.AMF3;

	using com.alvoria.anno.serialization;

	using VODynamicType = com.alvoria.anno.VODynamicType;
	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;

	using System;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Base for notification definitions. Each setter returns the concrete
	/// UserNotificationDefinitionVO, so any subclass that is not one makes every setter throw
	/// InvalidCastException.
	/// </summary>
	public abstract class BaseUserNotificationDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Reads the shared SerializationFactory.INSTANCE on every access; nothing is cached per
		/// object.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Set to true only on objects returned by duplicate; constructed and deserialized objects
		/// keep false, and isDuplicated reports it.
		/// </summary>
		protected bool duplicated = false;

		private int _categoryId;

		private string _icon;

		private string _messageId;

		private UserNotificationUnique _unique;

		private UserNotificationValidity _validity;

	
		/// <summary>
		/// Protected, so only subclasses construct directly; duplicate builds its copy through
		/// InstantiationUtil instead.
		/// </summary>
		protected BaseUserNotificationDefinitionVO() : base()
		{
		}

		/// <summary>
		/// Unlike the instance VO, these setters set no dirty flag; a change is only stored.
		/// </summary>
		public UserNotificationDefinitionVO setCategoryId(int _categoryId)
		{
			bool ensureDirty = false;

			if (this._categoryId != _categoryId)
			{
				this._categoryId = _categoryId;
			}

			return (UserNotificationDefinitionVO) this;
		}

		/// <param name="_icon"> icon cannot be null </param>
		public UserNotificationDefinitionVO setIcon(string _icon)
		{
			// The null check runs first, so a null argument throws before the stored value is
			// touched and the old value stays.
			if (_icon == null)
			{
				throw new System.ArgumentException("icon cannot be null");
			}
			bool ensureDirty = false;

			// When nothing is stored yet, the value is taken without comparison; otherwise string
			// Equals decides, which is ordinal and case-sensitive, so a value that differs only in
			// letter case counts as a change.
			if (this._icon == null)
			{
				if (_icon != null)
				{
					this._icon = _icon;
				}
			}
			else if (ensureDirty || !this._icon.Equals(_icon))
			{
				this._icon = _icon;
			}

			return (UserNotificationDefinitionVO) this;
		}

		/// <param name="_messageId"> messageId cannot be null </param>
		public UserNotificationDefinitionVO setMessageId(string _messageId)
		{
			if (_messageId == null)
			{
				throw new System.ArgumentException("messageId cannot be null");
			}
			bool ensureDirty = false;

			if (this._messageId == null)
			{
				if (_messageId != null)
				{
					this._messageId = _messageId;
				}
			}
			else if (ensureDirty || !this._messageId.Equals(_messageId))
			{
				this._messageId = _messageId;
			}

			return (UserNotificationDefinitionVO) this;
		}

		/// <param name="_unique"> unique cannot be null </param>
		public UserNotificationDefinitionVO setUnique(UserNotificationUnique _unique)
		{
			if (_unique == null)
			{
				throw new System.ArgumentException("unique cannot be null");
			}
			bool ensureDirty = false;

			if (this._unique == null)
			{
				if (_unique != null)
				{
					this._unique = _unique;
				}
			}
			else if (ensureDirty || !this._unique.Equals(_unique))
			{
				this._unique = _unique;
			}

			return (UserNotificationDefinitionVO) this;
		}

		/// <param name="_validity"> validity cannot be null </param>
		public UserNotificationDefinitionVO setValidity(UserNotificationValidity _validity)
		{
			if (_validity == null)
			{
				throw new System.ArgumentException("validity cannot be null");
			}
			bool ensureDirty = false;

			if (this._validity == null)
			{
				if (_validity != null)
				{
					this._validity = _validity;
				}
			}
			else if (ensureDirty || !this._validity.Equals(_validity))
			{
				this._validity = _validity;
			}

			return (UserNotificationDefinitionVO) this;
		}

		public int categoryId
		{
			get
			{
				return this._categoryId;
			}
			set
			{
				// Property assignment goes through setCategoryId and shares its behaviour; the
				// returned VO is discarded.
				this.setCategoryId(value);
			}
		}

		public string icon
		{
			get
			{
				return this._icon;
			}
			set
			{
				// Assigning null through this property throws ArgumentException from setIcon, the
				// same as the chained call.
				this.setIcon(value);
			}
		}

		public string messageId
		{
			get
			{
				return this._messageId;
			}
			set
			{
				this.setMessageId(value);
			}
		}

		public UserNotificationUnique unique
		{
			get
			{
				return this._unique;
			}
			set
			{
				this.setUnique(value);
			}
		}

		public UserNotificationValidity validity
		{
			get
			{
				return this._validity;
			}
			set
			{
				this.setValidity(value);
			}
		}

		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
			// All four checks run before the first write, so a missing field throws with nothing
			// written to output.
			if (_icon == null)
			{
				throw new System.ArgumentException("icon cannot be null");
			}
			if (_messageId == null)
			{
				throw new System.ArgumentException("messageId cannot be null");
			}
			if (_unique == null)
			{
				throw new System.ArgumentException("unique cannot be null");
			}
			if (_validity == null)
			{
				throw new System.ArgumentException("validity cannot be null");
			}
			// The field order is the wire format and must match readExternal exactly. The enums
			// travel as their ordinals, not their names.
			output.writeInt(_categoryId);
			output.writeUTF(_icon);
			output.writeUTF(_messageId);
			output.writeInt(_unique.ordinal);
			output.writeInt(_validity.ordinal);
		}

		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			// Assigns the fields directly, so the setters' null checks do not apply to data read
			// from the stream.
			_categoryId = input.readInt();
			_icon = input.readUTF();
			_messageId = input.readUTF();
			// An ordinal other than 0 or 1 throws ArgumentException from byOrdinal, leaving this
			// object partly filled.
			_unique = UserNotificationUnique.byOrdinal(input.readInt());
			_validity = UserNotificationValidity.byOrdinal(input.readInt());
		}

		public virtual string toString()
		{
			// Null fields print as empty text, because C# string concatenation treats null as
			// empty.
			return "UserNotificationDefinitionVO [categoryId=" + _categoryId + ", icon=" + _icon + ", messageId=" + _messageId + ", unique=" + _unique + ", validity=" + _validity + "]";
		}

		public virtual bool equals(object obj)
		{
			// Lower-case alias that forwards to the Equals override.
			return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			// Reference shortcut: the same object is equal without any field being compared.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// An exact type match is required, so a subclass instance never equals a base instance
			// with the same values.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			// The cast cannot fail once the runtime types match.
			BaseUserNotificationDefinitionVO other = (BaseUserNotificationDefinitionVO)obj;
			if (_categoryId != other._categoryId)
			{
				return false;
			}
			// Two null strings count as equal, so two unset objects of the same type with the same
			// category compare equal.
			if (_icon == null)
			{
				if (other._icon != null)
				{
					return false;
				}
			}
			else if (!_icon.Equals(other._icon))
			{
				return false;
			}
			if (_messageId == null)
			{
				if (other._messageId != null)
				{
					return false;
				}
			}
			else if (!_messageId.Equals(other._messageId))
			{
				return false;
			}
			if (_unique == null)
			{
				if (other._unique != null)
				{
					return false;
				}
			}
			else if (!_unique.Equals(other._unique))
			{
				return false;
			}
			if (_validity == null)
			{
				if (other._validity != null)
				{
					return false;
				}
			}
			else if (!_validity.Equals(other._validity))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Seeds 17 and folds in each field with multiplier 31, counting null as 0, inside
				// unchecked so overflow wraps instead of throwing. Example: categoryId 3 with all
				// four references null gives 17*31+3=530, then 16430, 509330, 15789230 and finally
				// 489466130.
				int result = 17;
				result = 31 * result + _categoryId;
				result = 31 * result + (_icon == null ? 0 : _icon.GetHashCode());
				result = 31 * result + (_messageId == null ? 0 : _messageId.GetHashCode());
				result = 31 * result + (_unique == null ? 0 : _unique.GetHashCode());
				result = 31 * result + (_validity == null ? 0 : _validity.GetHashCode());
				return result;
			}
		}

		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			// Forwards to SerializationUtils; the boolean tells the caller whether a value follows
			// the marker, which is how the instance VO's writeExternal handles params.
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(com.alvoria.anno.VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected com.alvoria.anno.VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}

		public virtual com.alvoria.anno.VODynamicType duplicate()
		{
			// The copy is always the concrete UserNotificationDefinitionVO, whatever the runtime
			// type of this object, and it is marked duplicated before any values are copied.
			UserNotificationDefinitionVO copy = (UserNotificationDefinitionVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(UserNotificationDefinitionVO));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			// duplicateSubclassValues runs last, so an override sees the base fields already
			// copied and may overwrite them.
			duplicateSubclassValues(copy);
			return copy;
		}

		protected void duplicateValues(UserNotificationDefinitionVO duplicate)
		{
			// A shallow copy: the strings and enum instances are shared, which holds because
			// neither is mutated here.
			duplicate._categoryId = _categoryId;
			duplicate._icon = _icon;
			duplicate._messageId = _messageId;
			duplicate._unique = _unique;
			duplicate._validity = _validity;
		}

		/// <summary>
		/// Empty hook called before any values are copied; it is not virtual, so a subclass can
		/// only hide it.
		/// </summary>
		protected void initializeDuplicate(UserNotificationDefinitionVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(UserNotificationDefinitionVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			// Every instance reports UserNotificationDefinitionVO as its serialization type unless
			// a subclass overrides this.
			return typeof(UserNotificationDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
