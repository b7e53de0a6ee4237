/*
 * Holds no fields beyond the duplicated flag: writeExternal and readExternal move no bytes, Equals
 * depends only on the runtime type, and toString returns fixed text. duplicate() builds a new
 * AccountStatus, marks it duplicated, then runs the initialize, value-copy and subclass hooks in
 * that order. The nullable and dynamic helpers forward unchanged to SerializationUtils.
 */
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.player
{
	abstract public class BaseAccountStatus : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// NOTHING is zero and the other four are distinct powers of two, so they combine without
		/// overlap: CAN_CHEAT | SUPERVISOR is 2 | 8 = 10, and 10 &amp; SUPPORT is 0.
		/// </summary>
		public const int CAN_CHEAT = 2;
		public const int DEVELOPMENT_CLIENT = 1;
		public const int NOTHING = 0;
		public const int SUPERVISOR = 8;
		public const int SUPPORT = 4;
		/// <summary>
		/// Set to true by duplicate() on the copy it returns and never cleared.
		/// </summary>
		protected bool duplicated = false;
		
		protected BaseAccountStatus()
		{
		}
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory { get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; } }
		
		public virtual void writeExternal(IDataOutput output)
		{
		}
		
		public virtual void readExternal(IDataInput input)
		{
		}
		
		public virtual string toString()
		{
			return "AccountStatus []";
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
			if (GetType() != obj.GetType()) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash follows the runtime type, the only thing Equals compares, so equal instances
		/// hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return GetType().GetHashCode();
		}

		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(com.alvoria.anno.VODynamicType value, IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected com.alvoria.anno.VODynamicType readDynamicObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}

		public virtual com.alvoria.anno.VODynamicType duplicate()
		{
			// Always instantiates AccountStatus whatever the runtime type, so a subclass wanting
			// copies of its own type has to override this method.
			var duplicate = (AccountStatus)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(AccountStatus));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(AccountStatus duplicate)
		{
		}

		protected void initializeDuplicate(AccountStatus duplicate)
		{
		}

		/// <summary>
		/// The only virtual hook in the copy sequence, and it runs last, so an override sees the
		/// copy after the other steps.
		/// </summary>
		protected virtual void duplicateSubclassValues(AccountStatus duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof(AccountStatus);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
