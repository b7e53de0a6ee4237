/*
 * Adds no fields to GenericTaskVO: reading, writing, equality and hashing all defer to the base,
 * so its byte layout is the same as GenericTaskVO's. duplicate creates a GenericShipTaskVO, flags
 * it as duplicated and runs this class's three steps. This class's duplicateValues in turn runs
 * the base class's initialize, copy and subclass steps on the same object.
 */
using System;

using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.task
{
	public abstract class BaseGenericShipTaskVO : GenericTaskVO, IExternalizable, Duplicable, VODynamicType
	{
		protected BaseGenericShipTaskVO () 
		{
		}
		
		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
		}
		
		public override string toString() {
		    return "GenericShipTaskVO [super=" + base.toString() + ", ]";
		}
		
		public override bool equals(object obj) {
			return this.Equals(obj);
		}
		
		/// <summary>
		/// Base Equals must hold and the runtime types must match; no further fields are compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(ReferenceEquals(this, obj))
				return true;
			if(obj == null)
				return false;
			if (!base.Equals(obj))
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseGenericShipTaskVO target_ = (BaseGenericShipTaskVO) obj;
			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}


		public override VODynamicType duplicate()
		{
			GenericShipTaskVO duplicate = (GenericShipTaskVO) InstantiationUtil.Instantiate(typeof(GenericShipTaskVO));
			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		/// <summary>
		/// The base's three duplication steps run here in their own order, inside this class's copy
		/// step, so GenericTaskVO's fields are set before this class's duplicateSubclassValues hook
		/// runs.
		/// </summary>
		protected void duplicateValues(GenericShipTaskVO duplicate)
		{
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
		}
		
		protected void initializeDuplicate(GenericShipTaskVO duplicate)
		{
			// Deep copies should be created in duplicateValues.
		}
		
		protected virtual void duplicateSubclassValues(GenericShipTaskVO duplicate)
		{
			// Override in subclass GenericShipTaskVO to provide custom duplication.
		}
		
		/// <summary>
		/// Reports GenericShipTaskVO as the type used for serialization, not this abstract base.
		/// </summary>
		public override Type serializationType() {
		    return typeof(GenericShipTaskVO);
		}

		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}
