/*
 * Holds a trigger parameter as two strings, name and value, and serializes them through
 * IExternalizable as two UTF strings in that order. Both setters reject null and return the
 * instance cast to TriggerParameterVO for chaining. writeExternal rejects null fields before
 * writing either one. duplicate creates a new TriggerParameterVO, copies both strings and then
 * runs the duplicateSubclassValues hook.
 */
using FluorineFx.AMF3;
using System;

using com.alvoria.anno.serialization;

namespace com.alvoria.anno.trigger
{
	public abstract class BaseTriggerParameterVO : IExternalizable, Duplicable, VODynamicType
	{

		protected bool duplicated;
		private string _name;
		private string _value;

		protected BaseTriggerParameterVO()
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
		/// Public here, unlike the set methods of the definition class. Throws on null; otherwise
		/// assigns when the field is unset or differs. The cast to TriggerParameterVO throws for
		/// any other subclass.
		/// </summary>
		public TriggerParameterVO setName(string _name)
		{
			if (_name == null)
			  throw new ArgumentException("name cannot be null");
			bool changed = false;
			if (this._name == null)
			{
				if (_name != null)
				  this._name = _name;
			}
			else if (changed || !this._name.Equals(_name))
			{
				this._name = _name;
			}
			return (TriggerParameterVO) this;
		}

		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				setName(value);
			}
		}
		public TriggerParameterVO setValue(string _value)
		{
			if (_value == null)
			  throw new ArgumentException("value cannot be null");
			bool changed = false;
			if (this._value == null)
			{
				if (_value != null)
				  this._value = _value;
			}
			else if (changed || !this._value.Equals(_value))
			{
				this._value = _value;
			}
			return (TriggerParameterVO) this;
		}

		public string value
		{
			get
			{
				return _value;
			}
			set
			{
				setValue(value);
			}
		}

		/// <summary>
		/// Both fields are checked before either is written. readExternal reads them back in the
		/// same order, name first, and does no null checks of its own.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_name == null)
			  throw new ArgumentException("name cannot be null");
			if (_value == null)
			  throw new ArgumentException("value cannot be null");
			output.writeUTF(_name);
			output.writeUTF(_value);
		}

		public virtual void readExternal(IDataInput input)
		{
			_name = input.readUTF();
			_value = input.readUTF();
		}
				
		public virtual string toString()
		{
			return "TriggerParameterVO [name=" + _name + ", value=" + _value + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Requires the exact same runtime type, then compares name and value with null-safe string
		/// equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
			  return true;
			if (obj == null)
			  return false;
			if (GetType() != obj.GetType())
			  return false;
			BaseTriggerParameterVO other = (BaseTriggerParameterVO) obj;
			if (_name == null)
			{
				if (other._name != null)
				  return false;
			}
			else if (!_name.Equals(other._name))
			{
				return false;
			}
			if (_value == null)
			{
				if (other._value != null)
				  return false;
			}
			else if (!_value.Equals(other._value))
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
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_value == null ? 0 : _value.GetHashCode());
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
		/// Always instantiates TriggerParameterVO. Copying the two string references is enough
		/// because strings are immutable, and duplicated marks the result as a copy.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			TriggerParameterVO duplicate = (TriggerParameterVO) InstantiationUtil.Instantiate(typeof(TriggerParameterVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(TriggerParameterVO duplicate)
		{
			duplicate._name = _name;
			duplicate._value = _value;
		}

		protected void initializeDuplicate(TriggerParameterVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(TriggerParameterVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof(TriggerParameterVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
