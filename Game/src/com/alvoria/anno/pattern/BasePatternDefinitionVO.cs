/*
 * Holds a pattern definition made of an integer directions value, a required name and a required
 * list of pattern elements. It serializes directions, then the element count and the elements,
 * then the name, and readExternal reads them back in that same order. Setters return the object
 * cast to PatternDefinitionVO so calls can be chained, and the property setters route through
 * them. duplicate makes a PatternDefinitionVO, copies the int and the name, duplicates each
 * element into a new vector and then runs the subclass hook.
 */
using System;
namespace com.alvoria.anno.pattern
{
	using FluorineFx.AMF3;
	using flash;
	using com.alvoria.anno.component;

	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;
	using com.alvoria.anno.serialization;

	public abstract class BasePatternDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		private int _directions;

		private string _name;

		/// <summary>
		/// The list starts empty, so a new object writes a zero count instead of failing the null
		/// check in writeExternal.
		/// </summary>
		private Vector<PatternElementVO> _elements = new Vector<PatternElementVO>();

		protected BasePatternDefinitionVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		public PatternDefinitionVO setDirections(int _directions)
		{
			bool modified = false;
			if (this._directions != _directions)
			{
				this._directions = _directions;
			}
			return (PatternDefinitionVO)this;
		}

		/// <seealso cref="directions" />
		public int directions
		{
			get
			{
				return _directions;
			}
			set
			{
				this.setDirections(value);
			}
		}

		/// <summary>
		/// Null throws. When SerializationUtils.ListElementEquals reports that the new list matches
		/// the current one, the existing vector stays and the argument is not stored.
		/// </summary>
		public PatternDefinitionVO setElements(Vector<PatternElementVO> _elements)
		{
			if (_elements == null)
			{
				throw new System.ArgumentException("elements cannot be null");
			}

			bool modified = false;
			if (this._elements == null)
			{
				if (_elements != null)
				{
					this._elements = _elements;
				}
			}
			else if (modified || !SerializationUtils.ListElementEquals(this._elements, _elements))
			{
					this._elements = _elements;
			}
			return (PatternDefinitionVO)this;
		}

		/// <seealso cref="elements" />
		public Vector<PatternElementVO> elements
		{
			get
			{
				return _elements;
			}
			set
			{
				this.setElements(value);
			}
		}

		/// <summary>
		/// Null is rejected because writeExternal writes name with no presence flag.
		/// </summary>
		public PatternDefinitionVO setName(string _name)
		{
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}

			bool modified = false;
			if (this._name == null)
			{
				if (_name != null)
				{
					this._name = _name;
				}
			}
			else if (modified || !this._name.Equals(_name))
			{
					this._name = _name;
			}
			return (PatternDefinitionVO)this;
		}

		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				this.setName(value);
			}
		}

		/// <summary>
		/// Both checks run before any write, so an object missing a required value writes nothing
		/// to output. The name comes last, after the elements, and readExternal must read it from
		/// that position.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_elements == null)
			{
				throw new System.ArgumentException("elements cannot be null");
			}

			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}

			output.writeInt(_directions);
			output.writeInt(_elements == null ? 0 : _elements.length);
			if (_elements != null)
			{
				 foreach (PatternElementVO o1 in _elements)
				{
					// For each element the stream gets a presence flag. A non-null entry then gets
					// its class identifier, a component header if it is a component, and its own
					// data. For example, the list [a, null] writes a count of 2, then a's flag, id
					// and data, then a flag alone for the null.
					if (writeNullableObject(o1, output))
					{
						short typeId = serializationFactory.getClassIdentifier(o1);
						output.writeShort(typeId);
						if (serializationFactory.isComponent(typeId))
						{
							((ComponentVO)(object)o1).writeComponentHeader(output);
						}
						o1.writeExternal(output);
					}
				}
			}
			output.writeUTF(_name);
		}

		public virtual void readExternal(IDataInput input)
		{
			_directions = input.readInt();
			// The count sizes the vector, and a slot whose flag shows no object is left null.
			int elementsCount = input.readInt();
			_elements = new Vector<PatternElementVO>(elementsCount);
			for (int i = 0; i < elementsCount; ++i)
			{
				PatternElementVO o1 = null;
				if (readNullableObject(input))
				{
					short typeId = input.readShort();
					if (serializationFactory.isComponent(typeId))
					{
						o1 = (PatternElementVO)serializationFactory.readComponent(input, typeId);
					}
					else
					{
						o1 = (PatternElementVO)serializationFactory.instantiate(typeId);
					}
					((IExternalizable)o1).readExternal(input);
				}
				_elements[i] = o1;
			}
			_name = input.readUTF();
		}

		public virtual string toString()
		{
			return "PatternDefinitionVO [directions=" + _directions + ", elements=" + _elements + ", name=" + _name + "]";
		}

		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

		/// <summary>
		/// The runtime types must match exactly. The elements are compared through
		/// SerializationUtils.ListElementEquals, and the name is compared by value, with null
		/// matching only null.
		/// </summary>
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

			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			BasePatternDefinitionVO other = (BasePatternDefinitionVO)obj;
			if (_directions != other._directions)
			{
				return false;
			}
			if (_elements == null)
			{
				if (other._elements != null)
				{
					return false;
				}
			}
			else if (!SerializationUtils.ListElementEquals(_elements, other._elements))
			{
				return false;
			}
			if (_name == null)
			{
				if (other._name != null)
				{
					return false;
				}
			}
			else if (!_name.Equals(other._name))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares element
		/// by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// For example, directions 4 with a null name gives 31*17+4 = 531, and then
				// 31*531+0 = 16461.
				int result = 17;
				result = 31 * result + _directions;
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

		public virtual VODynamicType duplicate()
		{
			PatternDefinitionVO duplicate = (PatternDefinitionVO)InstantiationUtil.Instantiate(typeof(PatternDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Each non-null element is duplicated, so the copy's list shares no element objects with
		/// this one. The name string reference is shared.
		/// </summary>
		protected void duplicateValues(PatternDefinitionVO duplicate)
		{
			duplicate._directions = this._directions;
			if (_elements != null)
			{
				int duplicateListSize = _elements.length;
				@Vector<PatternElementVO> duplicateListOfElements = new Vector<PatternElementVO>(duplicateListSize);
				for (int i = 0; i < duplicateListSize; ++i)
				{
					PatternElementVO duplicateValueOfElements = _elements[i];
					if (duplicateValueOfElements != null)
					{
						duplicateValueOfElements = (PatternElementVO)duplicateValueOfElements.duplicate();
					}
					duplicateListOfElements[i] = duplicateValueOfElements;
				}
				duplicate._elements = duplicateListOfElements;
			}
			duplicate._name = this._name;
		}

		protected void initializeDuplicate(PatternDefinitionVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(PatternDefinitionVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			return typeof(PatternDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
