/*
 * Holds a named trigger template with a list of TriggerValuesVO elements and serializes it through
 * IExternalizable. writeExternal rejects a null name or list, then writes the name and the element
 * count. For each element it writes a null marker, a class identifier from the shared
 * SerializationFactory, an optional component header and the element's own fields. readExternal
 * reverses that order and rebuilds each element from its class identifier. duplicate produces a
 * TriggerTemplateVO whose list holds duplicates of the original elements.
 */
using FluorineFx.AMF3;
using System;
using System.Collections.Generic;
using flash;

using com.alvoria.anno.serialization;

namespace com.alvoria.anno.trigger
{
	public abstract class BaseTriggerTemplateVO : IExternalizable, Duplicable, VODynamicType
	{

		protected bool duplicated;
		private string _name;
		private Vector<TriggerValuesVO> _values;

		protected BaseTriggerTemplateVO()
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
		/// Throws on null and otherwise assigns when the name is unset or differs. The cast to
		/// TriggerTemplateVO throws for any other subclass.
		/// </summary>
		public TriggerTemplateVO setName(string _name)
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
			return (TriggerTemplateVO) this;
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
		/// <summary>
		/// Null throws. A list that is equal element by element to the current one, in the same
		/// order, leaves the field unchanged.
		/// </summary>
		public TriggerTemplateVO setValues(Vector<TriggerValuesVO> _values)
		{
			if (_values == null)
			  throw new ArgumentException("values cannot be null");
			bool changed = false;
			if (this._values == null)
			{
				if (_values != null)
				  this._values = _values;
			}
			else if (changed || !SerializationUtils.ListElementEquals(this._values, _values))
			{
				this._values = _values;
			}
			return (TriggerTemplateVO) this;
		}

		public Vector<TriggerValuesVO> values
		{
			get
			{
				return _values;
			}
			set
			{
				setValues(value);
			}
		}

		/// <summary>
		/// Both checks run before anything is written, so a failure leaves the output untouched.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_name == null)
			  throw new ArgumentException("name cannot be null");
			if (_values == null)
			  throw new ArgumentException("values cannot be null");
			output.writeUTF(_name);
			output.writeInt(_values == null ? 0 : _values.length);
			if (_values != null)
			{
				// A null element is written as its marker alone, so it still counts toward the
				// size written above and returns as a null slot on read. A component id gets its
				// header written before the element's own fields.
				foreach (TriggerValuesVO value in _values)
				{
					if (writeNullableObject(value, output))
					{
						short classId = serializationFactory.getClassIdentifier(value);
						output.writeShort(classId);
						if (serializationFactory.isComponent(classId))
						{
							((com.alvoria.anno.component.ComponentVO) (object) value).writeComponentHeader(output);
						}
						value.writeExternal(output);
					}
				}
			}
		}

		public virtual void readExternal(IDataInput input)
		{
			_name = input.readUTF();
			// A negative count throws before any element is read, by which time _name is already
			// assigned.
			int values_size = input.readInt();
			if (values_size < 0)
			  throw new ArgumentException("values size cannot be negative");
			List<TriggerValuesVO> read_values = new List<TriggerValuesVO>();
			for (int i = 0; i < values_size; i++)
			{
				TriggerValuesVO tmp_values = default(TriggerValuesVO);
				if (readNullableObject(input))
				{
					// The class id chooses between readComponent and instantiate, matching the
					// header written only for component ids. readExternal on the element then
					// reads its own fields.
					short classId = input.readShort();
					if (serializationFactory.isComponent(classId))
					{
						tmp_values = (TriggerValuesVO) (object) serializationFactory.readComponent(input, classId);
					}
					else
					{
						tmp_values = (TriggerValuesVO) (object) serializationFactory.instantiate(classId);
					}
					((IExternalizable) tmp_values).readExternal(input);
				}
				read_values.Add(tmp_values);
			}
			// Elements gathered in a List are copied into a Vector sized to the exact count,
			// keeping null slots in their positions.
			_values = new Vector<TriggerValuesVO>(read_values.Count);
			for (int i = 0; i < read_values.Count; i++)
			{
				_values[i] = read_values[i];
			}
		}
				
		public virtual string toString()
		{
			return "TriggerTemplateVO [name=" + _name + ", values=" + _values + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Same-type check plus element-wise list comparison. GetHashCode below follows this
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
			BaseTriggerTemplateVO other = (BaseTriggerTemplateVO) obj;
			if (_name == null)
			{
				if (other._name != null)
				  return false;
			}
			else if (!_name.Equals(other._name))
			{
				return false;
			}
			if (_values == null)
			{
				if (other._values != null)
				  return false;
			}
			else if (!SerializationUtils.ListElementEquals(_values, other._values))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashes only the name. Instances that Equals treats as equal always share a name, so they
		/// hash alike, while templates that differ only in their values collide.
		/// </summary>
		public override int GetHashCode()
		{
			return _name == null ? 0 : _name.GetHashCode();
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
		/// Always instantiates TriggerTemplateVO. The virtual duplicateSubclassValues runs after
		/// the base fields are copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			TriggerTemplateVO duplicate = (TriggerTemplateVO) InstantiationUtil.Instantiate(typeof(TriggerTemplateVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(TriggerTemplateVO duplicate)
		{
			duplicate._name = _name;
			// Each non-null element is replaced by the result of its own duplicate() in a new
			// vector of the same length. Null slots remain null, and a null list leaves the copy's
			// field unassigned.
			if (_values != null)
			{
				int _values_length = _values.length;
				Vector<TriggerValuesVO> tmp_values = new Vector<TriggerValuesVO>(_values_length);
				for (int i = 0; i < _values_length; i++)
				{
					TriggerValuesVO triggerValues = _values[i];
					if (triggerValues != null)
					{
						triggerValues = (TriggerValuesVO) triggerValues.duplicate();
					}
					tmp_values[i] = triggerValues;
				}
				duplicate._values = tmp_values;
			}
		}

		protected void initializeDuplicate(TriggerTemplateVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(TriggerTemplateVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof(TriggerTemplateVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
