/*
 * Holds a player's response to a trigger as two ints and carries it over AMF3 through
 * IExternalizable. Setters write a field only when the value differs and return the object typed
 * as UserTriggerResponseVO for chaining. Equals and GetHashCode rest on the same two fields.
 * duplicate builds a fresh UserTriggerResponseVO, flags it, copies both fields, then runs a
 * subclass hook.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;
using com.alvoria.anno.quest;
namespace com.alvoria.anno.quest
{
	/// <summary>
	/// A player's answer to a trigger, made of two ints. Unlike running triggers, its setters set
	/// no dirty flag.
	/// </summary>
	public abstract class BaseUserTriggerResponseVO : IExternalizable, com.alvoria.anno.serialization.Duplicable, com.alvoria.anno.serialization.VODynamicType
	{
		/// <summary>
		/// Set to true only on objects made by duplicate(); the constructor leaves it false.
		/// </summary>
		protected bool duplicated = false;
		private int _triggerEntityId;
		private int _value;
		protected BaseUserTriggerResponseVO()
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
		/// The cast on return succeeds only when this instance is a UserTriggerResponseVO;
		/// otherwise it throws InvalidCastException.
		/// </summary>
		public UserTriggerResponseVO setTriggerEntityId(int _triggerEntityId)
		{
			bool changed = false;
			if ((this._triggerEntityId != _triggerEntityId))
			{
				this._triggerEntityId = _triggerEntityId;
			}
			return (UserTriggerResponseVO)this;
		}
		public int triggerEntityId
		{
			get {return _triggerEntityId; }
			set {setTriggerEntityId(value); }
		}
		public UserTriggerResponseVO setValue(int _value)
		{
			bool changed = false;
			if ((this._value != _value))
			{
				this._value = _value;
			}
			return (UserTriggerResponseVO)this;
		}
		public int value
		{
			get {return _value; }
			set {setValue(value); }
		}
		/// <summary>
		/// Writes two 4-byte ints, 8 bytes in all with no header; readExternal reads them back in
		/// the same order.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			output.writeInt(_triggerEntityId);
			output.writeInt(_value);
		}
		public virtual void readExternal(IDataInput input)
		{
			// Reads must follow the write order in writeExternal; swapping them would exchange the
			// entity id and the value.
			_triggerEntityId = input.readInt();
			_value = input.readInt();
		}
		public virtual string toString()
		{
			return "UserTriggerResponseVO [triggerEntityId=" + _triggerEntityId + ", value=" + _value + "]";
		}
		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}
		public override bool Equals(System.Object obj)
		{
			if ((this == obj))
			{
				return true;
			}
			if ((obj == null))
			{
				return false;
			}
			// The exact type test means an instance of a further subclass never equals one of
			// another type, even with identical fields.
			if ((this.GetType() != obj.GetType()))
			{
				return false;
			}
			BaseUserTriggerResponseVO other = (BaseUserTriggerResponseVO) obj;
			if ((_triggerEntityId != other._triggerEntityId))
			{
				return false;
			}
			if ((_value != other._value))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Built from the same two fields that Equals compares, so equal responses share a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// For example, triggerEntityId 2 and value 5 give 31 * 2 + 5 = 67. The unchecked
				// block lets large ids wrap around instead of throwing.
				return (31 * _triggerEntityId) + _value;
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
		/// Both fields are ints, so the copy holds no shared references.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			// The copy is a UserTriggerResponseVO whatever the runtime type of this object. Base
			// fields are copied before duplicateSubclassValues, so an override sees them already
			// set.
			UserTriggerResponseVO duplicate = (UserTriggerResponseVO) InstantiationUtil.Instantiate((typeof (UserTriggerResponseVO)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		protected void duplicateValues(UserTriggerResponseVO duplicate)
		{
			duplicate._triggerEntityId = _triggerEntityId;
			duplicate._value = _value;
		}
		protected void initializeDuplicate(UserTriggerResponseVO duplicate)
		{
		}
		protected virtual void duplicateSubclassValues(UserTriggerResponseVO duplicate)
		{
		}
		/// <summary>
		/// Reports UserTriggerResponseVO even when called on a subclass instance.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return typeof(UserTriggerResponseVO);
		}
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
