/*
 * Carries a single integer mask through AMF3 externalization as one int, with value equality,
 * hashing and duplication all built on that one field. The setter returns the instance cast to
 * ChangeUserNotificationFilterMessageVO so calls can be chained. duplicate creates that concrete
 * type, marks it as a duplicate, copies the mask and then runs a hook that subclasses override to
 * copy their own state.
 */
namespace com.alvoria.anno.usernotification
{
	using FluorineFx.AMF3;

	using com.alvoria.anno.serialization;

	public abstract class BaseChangeUserNotificationFilterMessageVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set to true only on objects produced by duplicate, and reported through isDuplicated.
		/// </summary>
		protected bool duplicated = false;
	
		private int _newMask;

		protected BaseChangeUserNotificationFilterMessageVO() 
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
		/// The assignment happens before the cast. The cast assumes the object is a
		/// ChangeUserNotificationFilterMessageVO or a subtype of it; any other subclass gets an
		/// InvalidCastException after the mask has already changed.
		/// </summary>
		public ChangeUserNotificationFilterMessageVO setNewMask(int _newMask)
		{
			if (this._newMask != _newMask)
			{
				this._newMask = _newMask;
			}
			return (ChangeUserNotificationFilterMessageVO)this;
		}

		public int newMask
		{
			get
			{
				return this._newMask;
			}
			set
			{
				this.setNewMask(value);
			}
		}

		/// <summary>
		/// Writes exactly one 32-bit int. readExternal must read that same single int, or the rest
		/// of the stream is misread.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			output.writeInt(this._newMask);
		}
		
		public virtual void readExternal(IDataInput input)
		{
			this._newMask = input.readInt();
		}
		
		public virtual string toString()
		{
			string result = "ChangeUserNotificationFilterMessageVO [" + "newMask=" + this._newMask + "]";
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
			
			// Exact runtime types are compared, so a subclass instance never equals a base-typed
			// one, even when both hold the same mask.
			if (this.GetType() != obj.GetType()) {
				return false;
			}
			
			BaseChangeUserNotificationFilterMessageVO other = (BaseChangeUserNotificationFilterMessageVO)obj;
			if (this._newMask != other._newMask) 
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
			return _newMask;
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
		/// The order matters. Initialization runs first, then the base field copy, then
		/// duplicateSubclassValues, so a subclass override runs last and can replace any value
		/// already copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			ChangeUserNotificationFilterMessageVO duplicate = (ChangeUserNotificationFilterMessageVO)InstantiationUtil.Instantiate(typeof(ChangeUserNotificationFilterMessageVO));
			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		protected void duplicateValues(ChangeUserNotificationFilterMessageVO duplicate)
		{
			duplicate._newMask = this._newMask;
		}

		protected void initializeDuplicate(ChangeUserNotificationFilterMessageVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(ChangeUserNotificationFilterMessageVO duplicate)
		{
			// override in subclass.
		}
		
		public virtual System.Type serializationType()
		{
			return typeof(ChangeUserNotificationFilterMessageVO);
		}

		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
