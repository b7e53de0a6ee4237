/*
 * Base for additional-location-info value objects that carries no fields of its own: it serializes
 * nothing, treats any two instances of the same runtime type as equal, and builds duplicates as
 * AdditionalLocationInfoVO through overridable hooks.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
	public abstract class BaseAdditionalLocationInfoVO: FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		#region Protected properties
		protected bool duplicated;
		/// <summary>
		/// Gives subclasses the shared SerializationFactory.INSTANCE on every access.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return (SerializationFactory.INSTANCE);
			}
		}
		#endregion
		protected BaseAdditionalLocationInfoVO() 
		{
		}
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) 
		{
		}

		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) 
		{
		}

		public virtual string toString() 
		{
			return "AdditionalLocationInfoVO []";
		}

		public virtual bool equals(System.Object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// With no fields to compare, equality reduces to an exact runtime type match, so two
		/// separate instances of the same subclass are equal unless that subclass overrides this
		/// method.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseAdditionalLocationInfoVO other = (BaseAdditionalLocationInfoVO) obj;
			return true;
		}

		/// <summary>
		/// The hash is derived from the exact runtime type, matching Equals.
		/// </summary>
		public override int GetHashCode() {
			return GetType().GetHashCode();
		}
			 
		#region Serialization methods
		protected bool writeNullableObject(System.Object  value, FluorineFx.AMF3.IDataOutput output)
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
		#endregion

		#region Duplicate methods
		/// <summary>
		/// Always instantiates AdditionalLocationInfoVO, marks it duplicated, then runs
		/// initializeDuplicate, duplicateValues and duplicateSubclassValues in that order; only the
		/// last is virtual, so a subclass copies its own fields there.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			AdditionalLocationInfoVO copy = (AdditionalLocationInfoVO) InstantiationUtil.Instantiate(typeof(AdditionalLocationInfoVO));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

		protected void duplicateValues(AdditionalLocationInfoVO duplicate)
		{
		}
		protected void initializeDuplicate(AdditionalLocationInfoVO duplicate)
		{
		}
		protected virtual void duplicateSubclassValues(AdditionalLocationInfoVO duplicate)
		{
		}
		#endregion
		/// <summary>
		/// Reports AdditionalLocationInfoVO for every instance unless a subclass overrides it.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return (typeof(AdditionalLocationInfoVO));
		}
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
