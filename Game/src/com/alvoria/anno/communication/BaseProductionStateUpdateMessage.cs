/*
 * Carries a single entity number for a production state update and moves it to and from an AMF3
 * stream as one int. The setter stores the value and returns the instance cast to
 * ProductionStateUpdateMessage, so calls chain on that subclass. duplicate creates a
 * ProductionStateUpdateMessage, flags it as a copy, copies entityNr and then calls an overridable
 * hook for subclass data. Equality needs the same runtime type and the same entity number.
 */
using System;

namespace com.alvoria.anno.communication
{
	public abstract class BaseProductionStateUpdateMessage : global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType
	{
		
		protected BaseProductionStateUpdateMessage()
		{
		}
		
		protected static global::com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get
			{
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		protected bool duplicated;
		
		private int _entityNr;
		
		/// <summary>
		/// The return cast throws InvalidCastException unless this instance is a
		/// ProductionStateUpdateMessage.
		/// </summary>
		public ProductionStateUpdateMessage setEntityNr(int _entityNr)
		{
			if (this._entityNr != _entityNr)
			{
				this._entityNr = _entityNr;
			}
			return (ProductionStateUpdateMessage)this;
		}
		
		public int entityNr
		{
			get
			{
				return _entityNr;
			}
			set
			{
				setEntityNr(value);
			}
		}
		
		
		/// <summary>
		/// This one int is all readExternal reads back. Adding a field means extending both methods
		/// in the same order.
		/// </summary>
		public virtual void writeExternal(global::FluorineFx.AMF3.IDataOutput output)
		{
			output.writeInt(_entityNr);
		}
		
		public virtual void readExternal(global::FluorineFx.AMF3.IDataInput input)
		{
			_entityNr = input.readInt();
		}
		
		public virtual string toString()
		{
			return "ProductionStateUpdateMessage [entityNr=" + _entityNr + "]";
		}
		
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			// obj is typed as object, so this checks reference identity.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Exact runtime type match, so instances of different subclasses are never equal.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			var other = (BaseProductionStateUpdateMessage)obj;
			if (_entityNr != other._entityNr)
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
			// The hash is the entity number itself, which stays consistent with Equals because
			// Equals compares only that field. For example, entityNr 42 hashes to 42.
			return _entityNr;
		}
		
		protected bool writeNullableObject(object value, global::FluorineFx.AMF3.IDataOutput output)
		{
			return global::com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(global::FluorineFx.AMF3.IDataInput input)
		{
			return global::com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(global::com.alvoria.anno.VODynamicType value, global::FluorineFx.AMF3.IDataOutput output)
		{
			global::com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected global::com.alvoria.anno.VODynamicType readDynamicObject(global::FluorineFx.AMF3.IDataInput input)
		{
			return global::com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		public virtual global::com.alvoria.anno.VODynamicType duplicate()
		{
			// Fixed type argument, so any further-derived instance is copied as a plain
			// ProductionStateUpdateMessage.
			var duplicate = (ProductionStateUpdateMessage)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ProductionStateUpdateMessage));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			// Runs after duplicateValues, so an override sees entityNr already copied.
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(ProductionStateUpdateMessage duplicate)
		{
			duplicate._entityNr = _entityNr;
		}
		
		protected void initializeDuplicate(ProductionStateUpdateMessage duplicate)
		{
		}
		
		protected virtual void duplicateSubclassValues(ProductionStateUpdateMessage duplicate)
		{
		}
		
		public virtual Type serializationType()
		{
			return typeof(ProductionStateUpdateMessage);
		}
		
		/// <summary>
		/// Set only by duplicate and false on every other instance.
		/// </summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
