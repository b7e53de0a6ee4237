/*
 * Holds one deposit entry of a pending island, a required type string and a looted flag, and gives
 * it fluent setters, AMF3 externalization, value equality and duplication. The setters return this
 * cast to PendingIslandDepositVO, so the runtime object is expected to be that subclass. duplicate
 * builds such an instance and copies fields through initializeDuplicate, duplicateValues and the
 * overridable duplicateSubclassValues, in that order. writeExternal and readExternal must keep the
 * same field order, because the stream carries no field names.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;
namespace com.alvoria.anno.island
{
	public abstract class BasePendingIslandDepositVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		private string _depositType;

		private bool _looted;

		protected BasePendingIslandDepositVO()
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
		/// Null is rejected before any change. A new value replaces the stored one only when it
		/// differs by string equality, and no dirty marking happens here.
		/// </summary>
		public PendingIslandDepositVO setDepositType(string _depositType)
		{
			if (_depositType == null)
			{
				throw new ArgumentException("depositType cannot be null");
			}
			bool flag = false;
			if (this._depositType == null)
			{
				if (_depositType != null)
				{
					this._depositType = _depositType;
				}
			}
			else if (flag || !this._depositType.Equals(_depositType))
			{
				this._depositType = _depositType;
			}
			return (PendingIslandDepositVO)this;
		}

		public string depositType
		{
			get
			{
				return this._depositType;
			}
			set
			{
				this.setDepositType(value);
			}
		}

		public PendingIslandDepositVO setLooted(bool _looted)
		{
			if (this._looted != _looted)
			{
				this._looted = _looted;
			}
			return (PendingIslandDepositVO)this;
		}

		public bool looted
		{
			get
			{
				return this._looted;
			}
			set
			{
				this.setLooted(value);
			}
		}

		/// <summary>
		/// A record without a type is refused, so readExternal, which reads a UTF string
		/// unconditionally, always finds one; the order is the type, then the looted flag.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (this._depositType == null)
			{
				throw new ArgumentException("depositType cannot be null");
			}
			output.writeUTF(this._depositType);
			output.writeBoolean(this._looted);
		}

		public virtual void readExternal(IDataInput input)
		{
			this._depositType = input.readUTF();
			this._looted = input.readBoolean();
		}

		public virtual string toString()
		{
			return string.Concat(new object[]
			{
				"PendingIslandDepositVO [depositType=",
				this._depositType,
				", looted=",
				this._looted,
				"]"
			});
		}

		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

		/// <summary>
		/// The runtime types must match exactly, so a subclass instance never equals a base one.
		/// Types compare by string equality, and null equals only null.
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
			BasePendingIslandDepositVO basePendingIslandDepositVO = (BasePendingIslandDepositVO)obj;
			if (this._depositType == null)
			{
				if (basePendingIslandDepositVO._depositType != null)
				{
					return false;
				}
			}
			else if (!this._depositType.Equals(basePendingIslandDepositVO._depositType))
			{
				return false;
			}
			return this._looted == basePendingIslandDepositVO._looted;
		}

		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// Example: a null type with looted true gives 17*31+0 = 527, then 527*31+1231 =
				// 17568; false would add 1237 instead.
				int result = 17;
				result = 31 * result + (_depositType == null ? 0 : _depositType.GetHashCode());
				result = 31 * result + (_looted ? 1231 : 1237);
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
			PendingIslandDepositVO pendingIslandDepositVO = (PendingIslandDepositVO)InstantiationUtil.Instantiate(typeof(PendingIslandDepositVO));
			// The flag is set before the copy hooks run, so isDuplicated already returns true
			// inside them.
			pendingIslandDepositVO.duplicated = true;
			this.initializeDuplicate(pendingIslandDepositVO);
			this.duplicateValues(pendingIslandDepositVO);
			this.duplicateSubclassValues(pendingIslandDepositVO);
			return pendingIslandDepositVO;
		}

		protected void duplicateValues(PendingIslandDepositVO duplicate)
		{
			duplicate._depositType = this._depositType;
			duplicate._looted = this._looted;
		}

		protected void initializeDuplicate(PendingIslandDepositVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(PendingIslandDepositVO duplicate)
		{
		}

		/// <summary>
		/// Reports PendingIslandDepositVO even when called on another subclass, unless overridden.
		/// </summary>
		public virtual Type serializationType()
		{
			return typeof(PendingIslandDepositVO);
		}

		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
