/*
 * Wraps one integer notification entity id for AMF3 transfer, along with value equality, hashing
 * and duplication based on that id. The setter and duplicate both work with the concrete
 * DeleteUserNotificationMessageVO type. duplicate builds a fresh instance of that type, flags it
 * as a duplicate, copies the id and then calls a hook for subclass state.
 */
namespace com.alvoria.anno.usernotification
{
	using FluorineFx.AMF3;

	using com.alvoria.anno.serialization;

	public abstract class BaseDeleteUserNotificationMessageVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// True only on copies made by duplicate; isDuplicated exposes it.
		/// </summary>
		protected bool duplicated = false;
	
		private int _notificationEntityId;

		protected BaseDeleteUserNotificationMessageVO() 
		{
		}
		
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Returns this cast to DeleteUserNotificationMessageVO for chaining. An instance of
		/// another subclass would throw InvalidCastException after the id has been stored.
		/// </summary>
		public DeleteUserNotificationMessageVO setNotificationEntityId(int _notificationEntityId)
		{
			if (this._notificationEntityId != _notificationEntityId)
			{
				this._notificationEntityId = _notificationEntityId;
			}
			return (DeleteUserNotificationMessageVO)this;
		}

		public int notificationEntityId
		{
			get
			{
				return this._notificationEntityId;
			}
			set
			{
				this.setNotificationEntityId(value);
			}
		}

		/// <summary>
		/// The wire form is the id alone, as one int. Reading and writing must stay in step if more
		/// fields are added.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			output.writeInt(this._notificationEntityId);
		}
		
		public virtual void readExternal(IDataInput input)
		{
			this._notificationEntityId = input.readInt();
		}
		
		public virtual string toString()
		{
			string result = "DeleteUserNotificationMessageVO [" + "notificationEntityId=" + this._notificationEntityId + "]";
			return result;
		}
		
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			if (this == obj) {
				return true;
			}
			
			if (obj == null) {
				return false;
			}
			
			// Requires identical runtime types, so equality never crosses subclasses. Two
			// instances of the same type with id 42 are equal, and both hash to 42.
			if (this.GetType() != obj.GetType()) {
				return false;
			}
			
			BaseDeleteUserNotificationMessageVO other = (BaseDeleteUserNotificationMessageVO)obj;
			if (this._notificationEntityId != other._notificationEntityId) 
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
			// The id itself serves as the hash, so distinct ids give distinct hashes.
			return _notificationEntityId;
		}
		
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
		
		/// <summary>
		/// The fresh object is flagged before any values are copied. duplicateSubclassValues runs
		/// after the base copy, so subclass overrides see the id already set.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			DeleteUserNotificationMessageVO duplicate = (DeleteUserNotificationMessageVO)InstantiationUtil.Instantiate(typeof(DeleteUserNotificationMessageVO));
			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		protected void duplicateValues(DeleteUserNotificationMessageVO duplicate)
		{
			duplicate._notificationEntityId = this._notificationEntityId;
		}

		/// <summary>
		/// Does nothing here. It is called before any value is copied.
		/// </summary>
		protected void initializeDuplicate(DeleteUserNotificationMessageVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(DeleteUserNotificationMessageVO duplicate)
		{
			// override in subclass.
		}
		
		public virtual System.Type serializationType()
		{
			return typeof(DeleteUserNotificationMessageVO);
		}

		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
