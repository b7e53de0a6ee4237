/*
 * Holds one received mail message as a change-tracked value object. Each setter stores a new value
 * and raises the modified dirty flag only when the value differs from the stored one. Strings and
 * MailType are compared with Equals, the two receiver vectors element by element through
 * SerializationUtils.ListElementEquals, and numbers with !=; Equals applies the same comparisons.
 * writeExternal and readExternal must list the fields in the same order, because the stream holds
 * no field names. readExternal and duplicateValues assign fields directly, so neither raises the
 * dirty flag.
 */
using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.mail
{
	/// <summary>
	/// Every setter returns this cast to ReceivedMailVO so calls can be chained. An instance whose
	/// runtime type is not ReceivedMailVO, or a subclass of it, therefore throws
	/// InvalidCastException on its first setter call.
	/// </summary>
	public abstract class BaseReceivedMailVO : com.alvoria.anno.component.ComponentVO, IExternalizable, Duplicable
	{
		/// <summary>
		/// Set to true only by duplicate(), and only on the new copy. isDuplicated exposes it, and
		/// setAttachmentsVO reads that result from the incoming attachments object.
		/// </summary>
		protected bool duplicated;
		private AttachmentsVO _attachmentsVO;
		private string _body;
		private double _read;
		private Vector<int> _receiverIDs;
		private Vector<string> _receiverNames;
		private int _senderID;
		private string _senderName;
		private double _sent;
		private string _subject;
		private int _targetEntityId;
		private int _targetIslandId;
		private MailType _type;
		/// <summary>
		/// Assigns nothing, so every reference field starts null until a setter or readExternal
		/// fills it.
		/// </summary>
		protected BaseReceivedMailVO()
		{
		}
		/// <summary>
		/// This is the only setter here that accepts null.
		/// </summary>
		public ReceivedMailVO setAttachmentsVO(AttachmentsVO _attachmentsVO)
		{
			bool valueHasNeverBeenDuplicated = false;
			// The flag is true when the argument is null, or when it is a duplicated object that
			// is not the one already stored; a stored value is then replaced even if Equals would
			// call the two equal. Example: stored A, argument null gives flag true, so the field
			// is cleared and the dirty flag raised. Stored A, argument a duplicate of A gives flag
			// true, so it is replaced.
			valueHasNeverBeenDuplicated = (_attachmentsVO == null || (_attachmentsVO.isDuplicated() && (this._attachmentsVO != _attachmentsVO)));
			// With nothing stored, a non-null argument is taken without comparison, and null onto
			// null changes nothing.
			if (this._attachmentsVO == null)
			{
				if (_attachmentsVO != null)
				{
					this._attachmentsVO = _attachmentsVO;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueHasNeverBeenDuplicated || this._attachmentsVO.Equals(_attachmentsVO) == false)
			{
				this._attachmentsVO = _attachmentsVO;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public AttachmentsVO attachmentsVO { get { return _attachmentsVO; } set { setAttachmentsVO(value); } }
		public ReceivedMailVO setBody(string _body)
		{
			// Required strings reject null with ArgumentException, so once set these fields cannot
			// return to null through a setter.
			if (_body == null) throw new System.ArgumentException("body cannot be null");
			// The flag stays false here, so a replacement depends only on Equals: an equal string
			// leaves the field and the dirty flag untouched.
			bool valueHasNeverBeenDuplicated = false;
			if (this._body == null)
			{
				if (_body != null)
				{
					this._body = _body;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueHasNeverBeenDuplicated || this._body.Equals(_body) == false)
			{
				this._body = _body;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public string body { get { return _body; } set { setBody(value); } }
		/// <summary>
		/// Plain != on a double: since NaN != NaN is true, setting NaN again raises the dirty flag
		/// every time.
		/// </summary>
		public ReceivedMailVO setRead(double _read)
		{
			if (this._read != _read)
			{
				this._read = _read;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public double read { get { return _read; } set { setRead(value); } }
		/// <summary>
		/// The vector is stored by reference. Later edits the caller makes to that same vector
		/// change this object without raising the dirty flag.
		/// </summary>
		public ReceivedMailVO setReceiverIDs(Vector<int> _receiverIDs)
		{
			if (_receiverIDs == null) throw new System.ArgumentException("receiverIDs cannot be null");
			bool valueHasNeverBeenDuplicated = false;
			if (this._receiverIDs == null)
			{
				if (_receiverIDs != null)
				{
					this._receiverIDs = _receiverIDs;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueHasNeverBeenDuplicated || com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._receiverIDs,_receiverIDs) == false)
			{
				this._receiverIDs = _receiverIDs;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public Vector<int> receiverIDs { get { return _receiverIDs; } set { setReceiverIDs(value); } }
		public ReceivedMailVO setReceiverNames(Vector<string> _receiverNames)
		{
			if (_receiverNames == null) throw new System.ArgumentException("receiverNames cannot be null");
			bool valueHasNeverBeenDuplicated = false;
			if (this._receiverNames == null)
			{
				if (_receiverNames != null)
				{
					this._receiverNames = _receiverNames;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueHasNeverBeenDuplicated || com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._receiverNames,_receiverNames) == false)
			{
				this._receiverNames = _receiverNames;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public Vector<string> receiverNames { get { return _receiverNames; } set { setReceiverNames(value); } }
		public ReceivedMailVO setSenderID(int _senderID)
		{
			if (this._senderID != _senderID)
			{
				this._senderID = _senderID;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public int senderID { get { return _senderID; } set { setSenderID(value); } }
		public ReceivedMailVO setSenderName(string _senderName)
		{
			if (_senderName == null) throw new System.ArgumentException("senderName cannot be null");
			bool valueHasNeverBeenDuplicated = false;
			if (this._senderName == null)
			{
				if (_senderName != null)
				{
					this._senderName = _senderName;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueHasNeverBeenDuplicated || this._senderName.Equals(_senderName) == false)
			{
				this._senderName = _senderName;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public string senderName { get { return _senderName; } set { setSenderName(value); } }
		public ReceivedMailVO setSent(double _sent)
		{
			if (this._sent != _sent)
			{
				this._sent = _sent;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public double sent { get { return _sent; } set { setSent(value); } }
		public ReceivedMailVO setSubject(string _subject)
		{
			if (_subject == null) throw new System.ArgumentException("subject cannot be null");
			bool valueHasNeverBeenDuplicated = false;
			if (this._subject == null)
			{
				if (_subject != null)
				{
					this._subject = _subject;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueHasNeverBeenDuplicated || this._subject.Equals(_subject) == false)
			{
				this._subject = _subject;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public string subject { get { return _subject; } set { setSubject(value); } }
		public ReceivedMailVO setTargetEntityId(int _targetEntityId)
		{
			if (this._targetEntityId != _targetEntityId)
			{
				this._targetEntityId = _targetEntityId;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public int targetEntityId { get { return _targetEntityId; } set { setTargetEntityId(value); } }
		public ReceivedMailVO setTargetIslandId(int _targetIslandId)
		{
			if (this._targetIslandId != _targetIslandId)
			{
				this._targetIslandId = _targetIslandId;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public int targetIslandId { get { return _targetIslandId; } set { setTargetIslandId(value); } }
		/// <summary>
		/// MailType is compared with Equals here, but on the stream it travels as its ordinal.
		/// </summary>
		public ReceivedMailVO setType(MailType _type)
		{
			if (_type == null) throw new System.ArgumentException("type cannot be null");
			bool valueHasNeverBeenDuplicated = false;
			if (this._type == null)
			{
				if (_type != null)
				{
					this._type = _type;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueHasNeverBeenDuplicated || this._type.Equals(_type) == false)
			{
				this._type = _type;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (ReceivedMailVO)this;
		}
		public MailType type { get { return _type; } set { setType(value); } }
		/// <summary>
		/// The checks run before base.writeExternal, so a required field that was never set throws
		/// before this object writes anything to the stream.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			if (_body == null) throw new System.ArgumentException("body cannot be null");
			if (_receiverIDs == null) throw new System.ArgumentException("receiverIDs cannot be null");
			if (_receiverNames == null) throw new System.ArgumentException("receiverNames cannot be null");
			if (_senderName == null) throw new System.ArgumentException("senderName cannot be null");
			if (_subject == null) throw new System.ArgumentException("subject cannot be null");
			if (_type == null) throw new System.ArgumentException("type cannot be null");
			base.writeExternal(output);
			// Attachments are encoded as a nullable marker; only when a value follows come a short
			// class id, a component header if the factory says that id is a component, and then
			// the attachment's own fields.
			if (this.writeNullableObject(_attachmentsVO, output))
			{
				short attachmentsVO_typeIdentifier = com.alvoria.anno.component.ComponentVO.serializationFactory.getClassIdentifier(_attachmentsVO);
				output.writeShort(attachmentsVO_typeIdentifier);
				if (com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent(attachmentsVO_typeIdentifier))
				{
					((com.alvoria.anno.component.ComponentVO)(object)_attachmentsVO).writeComponentHeader(output);
				}
				_attachmentsVO.writeExternal(output);
			}
			output.writeUTF(_body);
			output.writeDouble(_read);
			// The count comes first, then the elements. Example: [7, 9] writes the ints 2, 7 and
			// 9.
			output.writeInt(((_receiverIDs == null) ? 0 : _receiverIDs.length));
			if (_receiverIDs != null)
			{
				foreach (int element in _receiverIDs)
				{
					output.writeInt(element);
				}
			}
			// Each name carries its own nullable marker, so null entries inside the vector
			// survive. Example: ["a", null] writes 2, then a marker and the UTF string "a", then a
			// marker alone.
			output.writeInt(((_receiverNames == null) ? 0 : _receiverNames.length));
			if (_receiverNames != null)
			{
				foreach (string element in _receiverNames)
				{
					if (this.writeNullableObject(element, output))
					{
						output.writeUTF(element);
					}
				}
			}
			output.writeInt(_senderID);
			output.writeUTF(_senderName);
			output.writeDouble(_sent);
			output.writeUTF(_subject);
			output.writeInt(_targetEntityId);
			output.writeInt(_targetIslandId);
			// Only the ordinal is written, and readExternal turns it back through
			// MailType.byOrdinal, so stored data depends on MailType ordinals staying as they are.
			output.writeInt(_type.ordinal);
		}
		/// <summary>
		/// Reads in exactly the order writeExternal wrote and assigns fields directly, skipping the
		/// setters' null checks and dirty flags.
		/// </summary>
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			if (this.readNullableObject(input))
			{
				short attachmentsVO_typeIdentifier = input.readShort();
				
				// Mirrors the header branch in writeExternal. Component ids go through
				// readComponent, others through instantiate, and either way the attachment then
				// reads its own fields.
				if (com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent(attachmentsVO_typeIdentifier))
				{
					_attachmentsVO = (AttachmentsVO) com.alvoria.anno.component.ComponentVO.serializationFactory.readComponent(input, attachmentsVO_typeIdentifier);
				}
				else
				{
					_attachmentsVO = (AttachmentsVO) com.alvoria.anno.component.ComponentVO.serializationFactory.instantiate(attachmentsVO_typeIdentifier);
				}
				_attachmentsVO.readExternal(input);
			}
			_body = input.readUTF();
			_read = input.readDouble();
			int receiverIDsLength = input.readInt();
			// A negative count throws ArgumentException. Zero yields an empty vector.
			if (receiverIDsLength < 0) throw new System.ArgumentException("receiverIDs length cannot be negative");
			// Elements are gathered in a List and then copied into a Vector sized from the final
			// count.
			System.Collections.Generic.List<int> receiverIDsRead = new System.Collections.Generic.List<int>();
			for (int receiverIDsIndex = 0; receiverIDsIndex < receiverIDsLength; receiverIDsIndex++)
			{
				int _receiverIDsElement;
				_receiverIDsElement = 0;
				_receiverIDsElement = input.readInt();
				receiverIDsRead.Add(_receiverIDsElement);
			}
			_receiverIDs = new Vector<int>(receiverIDsRead.Count);
			for (int receiverIDsIndex = 0; receiverIDsIndex < receiverIDsRead.Count; receiverIDsIndex++)
			{
				_receiverIDs[receiverIDsIndex] = receiverIDsRead[receiverIDsIndex];
			}
			int receiverNamesLength = input.readInt();
			if (receiverNamesLength < 0) throw new System.ArgumentException("receiverNames length cannot be negative");
			System.Collections.Generic.List<string> receiverNamesRead = new System.Collections.Generic.List<string>();
			for (int receiverNamesIndex = 0; receiverNamesIndex < receiverNamesLength; receiverNamesIndex++)
			{
				string _receiverNamesElement;
				_receiverNamesElement = null;
				// A false marker leaves the element null, so nulls written by writeExternal come
				// back as nulls.
				if (this.readNullableObject(input))
				{
					_receiverNamesElement = input.readUTF();
				}
				receiverNamesRead.Add(_receiverNamesElement);
			}
			_receiverNames = new Vector<string>(receiverNamesRead.Count);
			for (int receiverNamesIndex = 0; receiverNamesIndex < receiverNamesRead.Count; receiverNamesIndex++)
			{
				_receiverNames[receiverNamesIndex] = receiverNamesRead[receiverNamesIndex];
			}
			_senderID = input.readInt();
			_senderName = input.readUTF();
			_sent = input.readDouble();
			_subject = input.readUTF();
			_targetEntityId = input.readInt();
			_targetIslandId = input.readInt();
			_type = MailType.byOrdinal(input.readInt());
		}
		public override string toString()
		{
			// Labels the output ReceivedMailVO, the concrete type duplicate and serializationType
			// use.
			return "ReceivedMailVO [super=" + base.toString() +
				", attachmentsVO=" + _attachmentsVO +
				", body=" + _body +
				", read=" + _read +
				", receiverIDs=" + _receiverIDs +
				", receiverNames=" + _receiverNames +
				", senderID=" + _senderID +
				", senderName=" + _senderName +
				", sent=" + _sent +
				", subject=" + _subject +
				", targetEntityId=" + _targetEntityId +
				", targetIslandId=" + _targetIslandId +
				", type=" + _type +
		"]";
		}		public override bool equals(object obj)
		{
			
			// The lowercase variant only forwards to Equals, so both give the same answer.
			return this.Equals(obj);
		}
		public override bool Equals(object obj)
		{
			// Order: same reference, then null, then base state, then exact runtime type, then
			// each field. Because of the exact type check, a ReceivedMailVO and an instance of a
			// subclass never compare equal.
			if (this == obj) return true;
			if (obj == null) return false;
			if (base.Equals(obj) == false) return false;
			if (base.GetType() != obj.GetType()) return false;
			BaseReceivedMailVO other = (BaseReceivedMailVO) obj; 
			// For each reference field, null equals only null, and otherwise the field's own
			// comparison decides.
			if (_attachmentsVO == null)
			{
				if (other._attachmentsVO != null) return false;
			}
			else if (_attachmentsVO.Equals(other._attachmentsVO) == false)
				return false;
			if (_body == null)
			{
				if (other._body != null) return false;
			}
			else if (_body.Equals(other._body) == false)
				return false;
			if (_read != other._read) return false;
			if (_receiverIDs == null)
			{
				if (other._receiverIDs != null) return false;
			}
			else if (com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_receiverIDs, other._receiverIDs) == false)
				return false;
			if (_receiverNames == null)
			{
				if (other._receiverNames != null) return false;
			}
			else if (com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_receiverNames, other._receiverNames) == false)
				return false;
			if (_senderID != other._senderID) return false;
			if (_senderName == null)
			{
				if (other._senderName != null) return false;
			}
			else if (_senderName.Equals(other._senderName) == false)
				return false;
			if (_sent != other._sent) return false;
			if (_subject == null)
			{
				if (other._subject != null) return false;
			}
			else if (_subject.Equals(other._subject) == false)
				return false;
			if (_targetEntityId != other._targetEntityId) return false;
			if (_targetIslandId != other._targetIslandId) return false;
			if (_type == null)
			{
				if (other._type != null) return false;
			}
			else if (_type.Equals(other._type) == false)
				return false;
			return true;
		}		public override int GetHashCode()
		{
			// Only base state feeds the hash, so changing any mail field leaves the hash code
			// unchanged.
			return base.GetHashCode();
		}protected bool writeNullableObject(object value, IDataOutput output)
		{
			// Callers write the value after the marker only when this returns true.
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		protected bool readNullableObject(IDataInput input)
		{
			// Callers read a value only when this returns true, mirroring writeNullableObject.
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}public override VODynamicType duplicate()
		{
			// Always creates a ReceivedMailVO. It marks the copy as duplicated before any values
			// are copied, then runs the empty initializeDuplicate hook, then copies the fields,
			// and last calls the virtual duplicateSubclassValues so subclasses can add or
			// overwrite values.
			ReceivedMailVO dup = (ReceivedMailVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ReceivedMailVO));
			dup.duplicated = true;
			initializeDuplicate(dup);
			duplicateValues(dup);
			duplicateSubclassValues(dup);
			return dup;
		}
		protected void duplicateValues(ReceivedMailVO duplicate)
		{
			base.duplicateValues(duplicate);
			// Attachments are deep copied through their own duplicate(). A null attachment leaves
			// the copy's field as the new instance has it.
			if (_attachmentsVO != null)
			{
				duplicate._attachmentsVO = (AttachmentsVO) _attachmentsVO.duplicate();
			}
			duplicate._body = _body;
			duplicate._read = _read;
			// Each receiver vector is rebuilt element by element, so the copy and the original
			// never share a vector. Example: [7, 9] becomes a new length-2 vector [7, 9].
			if (_receiverIDs != null)
			{
				int receiverIDsLength  = _receiverIDs.length; 
				Vector<int> receiverIDsTmp = new Vector<int>(receiverIDsLength);
				for (int receiverIDsIndex = 0; receiverIDsIndex < receiverIDsLength; receiverIDsIndex++)
				{
					int  _receiverIDsElement = _receiverIDs[receiverIDsIndex];
					receiverIDsTmp[receiverIDsIndex] = _receiverIDsElement;
				}
				duplicate._receiverIDs = receiverIDsTmp;
			}
			if (_receiverNames != null)
			{
				int receiverNamesLength  = _receiverNames.length; 
				Vector<string> receiverNamesTmp = new Vector<string>(receiverNamesLength);
				for (int receiverNamesIndex = 0; receiverNamesIndex < receiverNamesLength; receiverNamesIndex++)
				{
					string _receiverNamesElement = _receiverNames[receiverNamesIndex];
					receiverNamesTmp[receiverNamesIndex] = _receiverNamesElement;
				}
				duplicate._receiverNames = receiverNamesTmp;
			}
			duplicate._senderID = _senderID;
			// Strings and MailType are shared by reference, not cloned.
			duplicate._senderName = _senderName;
			duplicate._sent = _sent;
			duplicate._subject = _subject;
			duplicate._targetEntityId = _targetEntityId;
			duplicate._targetIslandId = _targetIslandId;
			duplicate._type = _type;
		}
		protected void initializeDuplicate(ReceivedMailVO duplicate)
		{
		}
		/// <summary>
		/// Empty here. Subclasses override it to copy their own fields after the base values are in
		/// place.
		/// </summary>
		protected virtual void duplicateSubclassValues(ReceivedMailVO duplicate)
		{
		}
		public override System.Type serializationType()
		{
			// Reports ReceivedMailVO rather than this abstract base as the type to serialize as.
			return typeof(ReceivedMailVO);
		}
		public override bool isDuplicated()
		{
			return duplicated;
		}	}
}
