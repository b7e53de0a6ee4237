/*
 * Carries one client guild member together with the UpdateGuildOperation to apply to it, and moves
 * both through the AMF3 stream, equality checks and deep copies. Both setters refuse null and
 * return the object cast to UpdateClientGuildMember so calls can be chained. On the wire the
 * member comes first as a short class identifier, an optional component header and its own fields,
 * followed by the operation's ordinal as an int, and readExternal reads them back in that same
 * order. duplicate deep-copies the member but shares the operation instance.
 */
namespace com.alvoria.anno.guild
{
	using System;
	using ComponentVO = com.alvoria.anno.component.ComponentVO;
	using SerializationUtils = com.alvoria.anno.serialization.SerializationUtils;
	using InstantiationUtil = com.alvoria.anno.serialization.InstantiationUtil;
	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;
	using FluorineFx.AMF3;

	public abstract class BaseUpdateClientGuildMember : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		/// <summary>
		/// Starts null; writeExternal throws until a member has been set or read.
		/// </summary>
		private ClientGuildMemberVO _guildMember;

		/// <summary>
		/// Starts null; writeExternal throws until an operation has been set or read.
		/// </summary>
		private UpdateGuildOperation _operation;

		protected BaseUpdateClientGuildMember()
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
		/// A member marked as duplicated that is a different reference from the stored one is
		/// always stored, even when Equals reports the two as equal. Any other member is stored
		/// only when the current field is null or Equals reports a difference.
		/// </summary>
		public UpdateClientGuildMember setGuildMember(ClientGuildMemberVO _guildMember)
		{
			if (_guildMember == null)
			{
				throw new System.ArgumentException("guildMember cannot be null");
			}
			bool notifyChanged = false;
			if (_guildMember.isDuplicated() && _guildMember != this._guildMember)
			{
				notifyChanged = true;
			}
			if (this._guildMember == null)
			{
				if (_guildMember != null)
				{
					this._guildMember = _guildMember;
				}
			}
			else if (notifyChanged || !this._guildMember.Equals(_guildMember))
			{
				this._guildMember = _guildMember;
			}
			return (UpdateClientGuildMember) this;
		}

		public ClientGuildMemberVO guildMember
		{
			get
			{
				return _guildMember;
			}
			set
			{
				setGuildMember(value);
			}
		}

		/// <summary>
		/// Throws ArgumentException on null; otherwise it stores the value when the field is empty
		/// or Equals reports a difference.
		/// </summary>
		public UpdateClientGuildMember setOperation(UpdateGuildOperation _operation)
		{
			if (_operation == null)
			{
				throw new System.ArgumentException("operation cannot be null");
			}
			bool notifyChanged = false;
			if (this._operation == null)
			{
				if (_operation != null)
				{
					this._operation = _operation;
				}
			}
			else if (notifyChanged || !this._operation.Equals(_operation))
			{
				this._operation = _operation;
			}
			return (UpdateClientGuildMember) this;
		}

		public UpdateGuildOperation operation
		{
			get
			{
				return _operation;
			}
			set
			{
				setOperation(value);
			}
		}

		/// <summary>
		/// Both fields must be set; the member is written without a null marker, so readExternal
		/// always expects a member to follow.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_guildMember == null)
			{
				throw new System.ArgumentException("guildMember cannot be null");
			}
			if (_operation == null)
			{
				throw new System.ArgumentException("operation cannot be null");
			}
			short _guildMemberClassID = serializationFactory.getClassIdentifier(_guildMember);
			output.writeShort(_guildMemberClassID);
			if (serializationFactory.isComponent(_guildMemberClassID))
			{
				_guildMember.writeComponentHeader(output);
			}
			_guildMember.writeExternal(output);
			// The operation goes out as its ordinal int, such as 1 for Add, and is mapped back by
			// byOrdinal.
			output.writeInt(_operation.ordinal);
		}

		/// <summary>
		/// Mirrors writeExternal: class id, member built through readComponent or instantiate, the
		/// member's fields, then the ordinal. An unknown ordinal such as 3 makes byOrdinal throw
		/// ArgumentException after the member has already been replaced.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			short _guildMemberClassID = input.readShort();
			if (serializationFactory.isComponent(_guildMemberClassID))
			{
				_guildMember = (ClientGuildMemberVO) serializationFactory.readComponent(input, _guildMemberClassID);
			}
			else
			{
				_guildMember = (ClientGuildMemberVO) serializationFactory.instantiate(_guildMemberClassID);
			}
			_guildMember.readExternal(input);
			_operation = UpdateGuildOperation.byOrdinal(input.readInt());
		}

		public virtual string toString()
		{
			return "UpdateClientGuildMember [guildMember=" + _guildMember + ", operation=" + _operation + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Equal only for the same runtime type with Equals-equal members and operations, where
		/// null matches only null.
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
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			BaseUpdateClientGuildMember other = (BaseUpdateClientGuildMember) obj;
			if (_guildMember == null)
			{
				if (other._guildMember != null)
				{
					return false;
				}
			}
			else if (!_guildMember.Equals(other._guildMember))
			{
				return false;
			}
			if (_operation == null)
			{
				if (other._operation != null)
				{
					return false;
				}
			}
			else if (!_operation.Equals(other._operation))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return _operation == null ? 0 : _operation.GetHashCode();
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
		/// Builds an UpdateClientGuildMember, marks it duplicated, and runs the hooks in order,
		/// with the subclass hook last.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			UpdateClientGuildMember duplicate = (UpdateClientGuildMember) InstantiationUtil.Instantiate(typeof(UpdateClientGuildMember));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// The member is copied through its own duplicate, while the operation reference is shared,
		/// since UpdateGuildOperation.duplicate returns the same instance anyway.
		/// </summary>
		protected void duplicateValues(UpdateClientGuildMember duplicate)
		{
			if (_guildMember != null)
			{
				duplicate._guildMember = (ClientGuildMemberVO) _guildMember.duplicate();
			}
			duplicate._operation = _operation;
		}

		protected void initializeDuplicate(UpdateClientGuildMember duplicate)
		{
		}

		/// <summary>
		/// Override point for subclasses to copy fields they add, called after the base values are
		/// copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(UpdateClientGuildMember duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof(UpdateClientGuildMember);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
