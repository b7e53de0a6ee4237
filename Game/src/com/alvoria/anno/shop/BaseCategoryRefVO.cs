/*
 * Abstract value object that holds a category reference's name and sort index, with chainable
 * setters, AMF3 externalization, value equality and duplication. The setters cast the instance to
 * CategoryRefVO, and duplicate() creates a CategoryRefVO, so those calls work only when the
 * concrete object is of that type. writeExternal emits the name and then the sort index, and
 * readExternal reads them back in the same order, so the two must change together. duplicate()
 * builds a fresh CategoryRefVO, marks it as duplicated, copies both fields and then runs the
 * overridable hook.
 */
using System;
using flash;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.shop
{
	public abstract class BaseCategoryRefVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated ;

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get 
			{
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}


		//
		// name
		//
		
		private System.String _name;

	    /// <summary>
	    /// Null is rejected with ArgumentException. Otherwise the stored name ends up equal to the
	    /// argument, and the instance is returned as CategoryRefVO for chaining.
	    /// </summary>
	    public CategoryRefVO setName(System.String _name)
        {
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			
		    bool modified = false;
			if (this._name == null)
			{
				if (_name != null)
					this._name = _name;
			}
			else if (modified || !this._name.Equals(_name))
			{
				this._name = _name;
			}

		    return (CategoryRefVO)this;
        }
	    public System.String name { get { return _name; } set { setName(value); } }
	    
		//
		// sortIndex
		//
		
		private System.Int32 _sortIndex;

	    /// <summary>
	    /// Any int, including negative values, is accepted, with no range check.
	    /// </summary>
	    public CategoryRefVO setSortIndex(System.Int32 _sortIndex)
        {

		    bool modified = false;
				if (this._sortIndex != _sortIndex)
			{
				this._sortIndex = _sortIndex;
			}

		    return (CategoryRefVO)this;
        }
	    public System.Int32 sortIndex { get { return _sortIndex; } set { setSortIndex(value); } }
	    
	
		

	    //
		// serialization
		//
	    public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) 
		{
			// Checked before anything is written, so a missing name throws without leaving a
			// half-written record in the output.
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
									
			output.writeUTF(_name);

						output.writeInt(_sortIndex);

			
		}

		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			// Reads in exactly the write order: UTF name, then int sortIndex.
			_name = input.readUTF();

			_sortIndex = input.readInt();
		}

		//
		// object code
		//
				

		public virtual System.String toString()
		{

			return "CategoryRefVO [name=" + _name + ", sortIndex=" + _sortIndex + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			if (obj == null) return false;
			// Runtime types must match exactly, so an instance is never equal to an object of
			// another class, even one with the same field values.
			if (this.GetType () != obj.GetType ()) return false;
			BaseCategoryRefVO other = (BaseCategoryRefVO) obj;
				if (_name == null) {
					if (other._name != null)
						return false;
				} else if (!_name.Equals(other._name))
					return false;
						if (_sortIndex != other._sortIndex)
					return false;
			
			return true;
		}

		/// <summary>
		/// The hash is built from the same fields that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// For example, a null name with sortIndex 5 hashes to 5. unchecked lets the
				// multiplication wrap instead of throwing on overflow.
				return ((_name == null ? 0 : _name.GetHashCode()) * 31) + _sortIndex;
			}
		}

		

		//
		// protected serialization helper
		//

		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{			
			return SerializationUtils.readDynamicObject(input);
		}
		

		public virtual VODynamicType duplicate()
	    {
			 // The copy is always a CategoryRefVO, whatever the runtime type of this.
			 CategoryRefVO result = (CategoryRefVO)InstantiationUtil.Instantiate(typeof(CategoryRefVO));
			result.duplicated = true;

			initializeDuplicate(result);
			duplicateValues(result);
			// The subclass hook runs last, so an override sees the base fields already copied.
			duplicateSubclassValues(result);

			return result;
	    }

		protected void duplicateValues(CategoryRefVO duplicate)
		{
			// Strings are immutable, so sharing the reference has the same effect as copying the
			// text.
			duplicate._name = this._name;

			duplicate._sortIndex = this._sortIndex;
		}
		
		protected void initializeDuplicate(CategoryRefVO duplicate)
		{

		}

		protected virtual void duplicateSubclassValues(CategoryRefVO duplicate)
		{

		}
		
		public virtual System.Type serializationType()
		{
			return typeof(CategoryRefVO);
		}

		public virtual bool isDuplicated()
		{
			// True only on objects created by duplicate().
			return duplicated;
		}
	}
}
