/*
 * Holds one island generation item, a content string and a priority, and lets it be written to and
 * read from an AMF3 stream, compared, hashed and duplicated. The setters return the instance cast
 * to IslandGenerationItemVO so calls can be chained. writeExternal and readExternal must keep the
 * same field order. duplicate builds a new IslandGenerationItemVO, marks it duplicated, copies
 * both fields and then calls duplicateSubclassValues for whatever a subclass adds.
 */
using System;
using System.Collections.Generic;

using FluorineFx.AMF3;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.zone;

namespace com.alvoria.anno.island
{
    public abstract class BaseIslandGenerationItemVO : IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;

        private string _content;
		private int _prio;
		
		protected BaseIslandGenerationItemVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}
		
		/// <summary>
		/// Null throws, so once this setter or the content property has run, the field is non-null;
		/// the field is only reassigned when the text differs. The cast assumes the concrete
		/// instance is an IslandGenerationItemVO and throws InvalidCastException otherwise.
		/// </summary>
		public IslandGenerationItemVO setContent(string _content)
		{
			if (_content == null)
			{
				throw new System.ArgumentException("content cannot be null");
			}
			bool valueChanged = false;
			if (this._content == null)
			{
				if (_content != null) { this._content = _content; }
			}
			else if (valueChanged || !this._content.Equals(_content))
			{
				this._content = _content;
			}
			return (IslandGenerationItemVO) this;
		}

		public string content
		{
			get { return _content; }
			set { setContent(value); }
		}
		
		public IslandGenerationItemVO setPrio(int _prio)
		{
			bool valueChanged = false;
			if (this._prio != _prio)
			{
				this._prio = _prio;
			}
			return (IslandGenerationItemVO) this;
		}

		public int prio
		{
			get { return _prio; }
			set { setPrio(value); }
		}

		/// <summary>
		/// The wire order is content as UTF, then prio as a 32-bit int. readExternal reads in the
		/// same order, so the two methods must change together.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_content == null)
			{
				throw new System.ArgumentException("content cannot be null");
			}
			output.writeUTF(_content);
			output.writeInt(_prio);
		}

		public virtual void readExternal(IDataInput input)
		{
			_content = input.readUTF();
			_prio = input.readInt();
		}

		public virtual System.String toString()
		{
			return "IslandGenerationItemVO [content=" + this._content + ", prio=" + this._prio + "]";
		}

		public virtual bool equals(System.Object obj)
		{
			return Equals(obj);
		}

		public override bool Equals(System.Object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The runtime types must match exactly, so an instance of a further subclass never
			// equals a plain one, even with the same fields.
			if (GetType() != obj.GetType())
			{
				return false;
			}
			BaseIslandGenerationItemVO other = (BaseIslandGenerationItemVO) obj;
			if (_content == null)
			{
				if (other._content != null) { return false; }
			}
			else if (!_content.Equals(other._content)) { return false; }
			if (_prio != other._prio)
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
				// For example, null content and prio 3 give 17*31 + 0 = 527, then 527*31 + 3 =
				// 16340. unchecked lets larger values wrap around instead of throwing.
				int result = 17;
				result = 31 * result + (_content == null ? 0 : _content.GetHashCode());
				result = 31 * result + _prio;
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
		/// This duplicate implementation additionally calls "duplicateSubclassValues( Duplicate duplicate )",   
		/// in order to allow sub-classes to add duplication functionality before it is returned and used.     
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			var duplicate = (IslandGenerationItemVO) InstantiationUtil.Instantiate(typeof(IslandGenerationItemVO));
			// The flag is set before the hooks run, so initializeDuplicate and
			// duplicateSubclassValues can check isDuplicated on the object they receive.
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			// This runs last, after both base fields are copied, so an override may read or
			// overwrite them.
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(IslandGenerationItemVO duplicate)
		{
			duplicate._content = _content;
			duplicate._prio = _prio;
		}

		protected void initializeDuplicate(IslandGenerationItemVO duplicate)
		{
		}

		/// <summary>
		/// This method allows to add own functionality to the duplication of an object.
		/// Insted of overwriting the "duplicate()" method, "duplicateSubclassValues( Duplicate duplicate )"
		/// can be used, since it will be called by "duplicate()".
		/// </summary>
		protected virtual void duplicateSubclassValues(IslandGenerationItemVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			return typeof(IslandGenerationItemVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
