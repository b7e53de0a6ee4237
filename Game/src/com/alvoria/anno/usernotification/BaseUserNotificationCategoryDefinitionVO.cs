/*
 * Describes a notification category by an integer id and a name. It serializes them over AMF3 in
 * that order and compares, hashes and duplicates on both fields. The name is meant never to be
 * null: the setter rejects null, and writeExternal refuses to write without a name. duplicate
 * creates a UserNotificationCategoryDefinitionVO, flags it, copies id and name, and then calls a
 * hook that subclasses override.
 */
namespace com.alvoria.anno.usernotification
{
	using FluorineFx.AMF3;

	using com.alvoria.anno.serialization;

	public abstract class BaseUserNotificationCategoryDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated = false;
	
		private int _id;
		/// <summary>
		/// The name stays null until setName or readExternal assigns it, so equality and hashing
		/// handle a null name.
		/// </summary>
		private string _name;

		protected BaseUserNotificationCategoryDefinitionVO() 
		{
		}
		
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}
		
		public UserNotificationCategoryDefinitionVO setId(int _id)
		{
			if (this._id != _id)
			{
				this._id = _id;
			}
			return (UserNotificationCategoryDefinitionVO)this;
		}

		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this.setId(value);
			}
		}

		/// <summary>
		/// A null argument throws before anything changes. After that check, the assignment only
		/// takes place when the stored name is null or differs by ordinal string comparison, and
		/// the end result is the same either way.
		/// </summary>
		public UserNotificationCategoryDefinitionVO setName(string _name)
		{
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}
			if (this._name == null) {
				if (_name != null)
				{
					this._name = _name;
				}
			}
			else if (!this._name.Equals(_name))
			{
				this._name = _name;
			}
			return (UserNotificationCategoryDefinitionVO)this;
		}

		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this.setName(value);
			}
		}

		/// <summary>
		/// The null check runs before any byte is written, so a failure leaves the stream
		/// untouched. The id is then written as an int and the name as a length-prefixed UTF
		/// string, in that order.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (this._name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}
			output.writeInt(this._id);
			output.writeUTF(this._name);
		}
		
		/// <summary>
		/// Reads the fields in the same order they are written: int first, then UTF string.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			this._id = input.readInt();
			this._name = input.readUTF();
		}
		
		public virtual string toString()
		{
			string result = "UserNotificationCategoryDefinitionVO [" + "id=" + this._id + ", " + "name=" + this._name + "]";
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
			
			if (this.GetType() != obj.GetType()) {
				return false;
			}
			
			BaseUserNotificationCategoryDefinitionVO other = (BaseUserNotificationCategoryDefinitionVO)obj;
			if (this._id != other._id) 
			{
				return false;
			}
			// Two null names count as equal, and a null name never equals a non-null one.
			if (this._name == null) {
				if (other._name != null)
					return false;
			} else if (!this._name.Equals(other._name))
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// Worked example: with id 5 and a null name, the result is 31 * 17 + 5 = 532, then
				// 31 * 532 + 0 = 16492. The unchecked block lets larger values wrap around instead
				// of throwing.
				int result = 17;
				result = 31 * result + _id;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				return result;
			}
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
		/// The copy shares the same string reference for the name. Strings are immutable, so this
		/// needs no deeper copy.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			UserNotificationCategoryDefinitionVO duplicate = (UserNotificationCategoryDefinitionVO)InstantiationUtil.Instantiate(typeof(UserNotificationCategoryDefinitionVO));
			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		protected void duplicateValues(UserNotificationCategoryDefinitionVO duplicate)
		{
			duplicate._id = this._id;
			duplicate._name = this._name;
		}

		protected void initializeDuplicate(UserNotificationCategoryDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Runs after the id and name are copied, so an override can read or replace them.
		/// </summary>
		protected virtual void duplicateSubclassValues(UserNotificationCategoryDefinitionVO duplicate)
		{
			// override in subclass.
		}
		
		public virtual System.Type serializationType()
		{
			return typeof(UserNotificationCategoryDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
