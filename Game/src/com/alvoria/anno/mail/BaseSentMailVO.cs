/*
 * Holds one sent mail message as a change-tracked value object. Setters store a value and raise
 * the modified dirty flag only when it differs, using Equals for strings and MailType,
 * element-wise ListElementEquals for the receiver vectors, and != for numbers. writeExternal and
 * readExternal share one fixed field order with no field names on the stream, so the two must
 * change together. duplicate builds a separate SentMailVO, and readExternal and duplicateValues
 * set fields directly without raising the dirty flag.
 */
using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.mail
{
	/// <summary>
	/// Setters cast this to SentMailVO for chaining, so a runtime type outside SentMailVO and its
	/// subclasses throws InvalidCastException on the first setter call.
	/// </summary>
	public abstract class BaseSentMailVO : com.alvoria.anno.component.ComponentVO, IExternalizable, Duplicable
	{
		/// <summary>
		/// Set to true only on copies made by duplicate(), and reported by isDuplicated.
		/// </summary>
		protected bool duplicated;
		private string _senderName;
		private string _body;
		private Vector<int> _receiverIDs;
		private Vector<string> _receiverNames;
		private int _senderID;
		private double _sent;
		private string _subject;
		private MailType _type;
		/// <summary>
		/// Assigns nothing, so reference fields stay null until a setter or readExternal sets them.
		/// </summary>
		protected BaseSentMailVO()
		{
		}
		public SentMailVO setSenderName(string _SenderName)
		{
			// A null name throws ArgumentException, and so do the other string, vector and type
			// setters. Once set, these fields cannot go back to null through a setter.
			if (_SenderName == null) throw new System.ArgumentException("SenderName cannot be null");
			// Never set to true here, so replacing the name depends only on Equals, and an equal
			// name changes nothing.
			bool valueHasNeverBeenDuplicated = false;
			if (this._senderName == null)
			{
				if (_SenderName != null)
				{
					this._senderName = _SenderName;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueHasNeverBeenDuplicated || this._senderName.Equals(_SenderName) == false)
			{
				this._senderName = _SenderName;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (SentMailVO)this;
		}
		public string senderName { get { return _senderName; } set { setSenderName(value); } }
		public SentMailVO setBody(string _body)
		{
			if (_body == null) throw new System.ArgumentException("body cannot be null");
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
			return (SentMailVO)this;
		}
		public string body { get { return _body; } set { setBody(value); } }
		/// <summary>
		/// The vector is kept by reference. Edits the caller later makes to it show up here without
		/// raising the dirty flag.
		/// </summary>
		public SentMailVO setReceiverIDs(Vector<int> _receiverIDs)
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
			return (SentMailVO)this;
		}
		public Vector<int> receiverIDs { get { return _receiverIDs; } set { setReceiverIDs(value); } }
		public SentMailVO setReceiverNames(Vector<string> _receiverNames)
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
			return (SentMailVO)this;
		}
		public Vector<string> receiverNames { get { return _receiverNames; } set { setReceiverNames(value); } }
		public SentMailVO setSenderID(int _senderID)
		{
			if (this._senderID != _senderID)
			{
				this._senderID = _senderID;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (SentMailVO)this;
		}
		public int senderID { get { return _senderID; } set { setSenderID(value); } }
		/// <summary>
		/// Compared with !=, so NaN never equals itself and setting it again raises the flag each
		/// time.
		/// </summary>
		public SentMailVO setSent(double _sent)
		{
			if (this._sent != _sent)
			{
				this._sent = _sent;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (SentMailVO)this;
		}
		public double sent { get { return _sent; } set { setSent(value); } }
		public SentMailVO setSubject(string _subject)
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
			return (SentMailVO)this;
		}
		public string subject { get { return _subject; } set { setSubject(value); } }
		public SentMailVO setType(MailType _type)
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
			return (SentMailVO)this;
		}
		public MailType type { get { return _type; } set { setType(value); } }
		/// <summary>
		/// Validation runs before base.writeExternal, so a field that was never set throws before
		/// any bytes from this object are written.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			if (_senderName == null) throw new System.ArgumentException("SenderName cannot be null");
			if (_body == null) throw new System.ArgumentException("body cannot be null");
			if (_receiverIDs == null) throw new System.ArgumentException("receiverIDs cannot be null");
			if (_receiverNames == null) throw new System.ArgumentException("receiverNames cannot be null");
			if (_subject == null) throw new System.ArgumentException("subject cannot be null");
			if (_type == null) throw new System.ArgumentException("type cannot be null");
			base.writeExternal(output);
			// Sender name is first on the stream, ahead of the body. readExternal reads them in
			// the same order.
			output.writeUTF(_senderName);
			output.writeUTF(_body);
			// Count first, then the ints. Example: [3, 5] writes 2, 3 and 5.
			output.writeInt(((_receiverIDs == null) ? 0 : _receiverIDs.length));
			if (_receiverIDs != null)
			{
				foreach (int element in _receiverIDs)
				{
					output.writeInt(element);
				}
			}
			// Each name has its own nullable marker. Example: [null, "b"] writes 2, a lone marker,
			// then a marker and "b".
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
			output.writeDouble(_sent);
			output.writeUTF(_subject);
			// The type travels as its ordinal and returns through MailType.byOrdinal.
			output.writeInt(_type.ordinal);
		}
		/// <summary>
		/// Mirrors writeExternal field for field and bypasses the setters, so no null checks run
		/// and no dirty flag is raised.
		/// </summary>
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_senderName = input.readUTF();
			_body = input.readUTF();
			int receiverIDsLength = input.readInt();
			// A negative count throws ArgumentException. Zero produces an empty vector.
			if (receiverIDsLength < 0) throw new System.ArgumentException("receiverIDs length cannot be negative");
			// Values go into a List first and are then copied into a Vector of exactly the counted
			// length.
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
				// Without a marker the element stays null, preserving nulls written by
				// writeExternal.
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
			_sent = input.readDouble();
			_subject = input.readUTF();
			_type = MailType.byOrdinal(input.readInt());
		}
		public override string toString()
		{
			// Labels the text SentMailVO, matching serializationType.
			return "SentMailVO [super=" + base.toString() +
				", SenderName=" + _senderName +
				", body=" + _body +
				", receiverIDs=" + _receiverIDs +
				", receiverNames=" + _receiverNames +
				", senderID=" + _senderID +
				", sent=" + _sent +
				", subject=" + _subject +
				", type=" + _type +
		"]";
		}		public override bool equals(object obj)
		{
			
			return this.Equals(obj);
		}
		public override bool Equals(object obj)
		{
			// Checks same reference, null, base state, exact runtime type, then each field in
			// turn; null matches only null. Because the runtime types must be identical, a
			// subclass instance is never equal to a SentMailVO.
			if (this == obj) return true;
			if (obj == null) return false;
			if (base.Equals(obj) == false) return false;
			if (base.GetType() != obj.GetType()) return false;
			BaseSentMailVO other = (BaseSentMailVO) obj; 
			if (_senderName == null)
			{
				if (other._senderName != null) return false;
			}
			else if (_senderName.Equals(other._senderName) == false)
				return false;
			if (_body == null)
			{
				if (other._body != null) return false;
			}
			else if (_body.Equals(other._body) == false)
				return false;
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
			if (_sent != other._sent) return false;
			if (_subject == null)
			{
				if (other._subject != null) return false;
			}
			else if (_subject.Equals(other._subject) == false)
				return false;
			if (_type == null)
			{
				if (other._type != null) return false;
			}
			else if (_type.Equals(other._type) == false)
				return false;
			return true;
		}		public override int GetHashCode()
		{
			// The hash uses base state only, so mail fields never change it.
			return base.GetHashCode();
		}protected bool writeNullableObject(object value, IDataOutput output)
		{
			// A true result tells the caller to write the value itself next.
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		protected bool readNullableObject(IDataInput input)
		{
			// A true result tells the caller a value follows on the stream.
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
			// The copy is always a SentMailVO and is flagged as duplicated before its fields are
			// filled. duplicateSubclassValues runs last so overrides can build on the copied base
			// values.
			SentMailVO dup = (SentMailVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(SentMailVO));
			dup.duplicated = true;
			initializeDuplicate(dup);
			duplicateValues(dup);
			duplicateSubclassValues(dup);
			return dup;
		}
		protected void duplicateValues(SentMailVO duplicate)
		{
			base.duplicateValues(duplicate);
			// Strings and MailType are shared. Only the vectors get new storage.
			duplicate._senderName = _senderName;
			duplicate._body = _body;
			if (_receiverIDs != null)
			{
				// Copies element by element into a new vector, so edits to the copy's receivers
				// never reach the original.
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
			duplicate._sent = _sent;
			duplicate._subject = _subject;
			duplicate._type = _type;
		}
		protected void initializeDuplicate(SentMailVO duplicate)
		{
		}
		/// <summary>
		/// Empty by default; subclasses override it to copy their own fields.
		/// </summary>
		protected virtual void duplicateSubclassValues(SentMailVO duplicate)
		{
		}
		public override System.Type serializationType()
		{
			return typeof(SentMailVO);
		}
		public override bool isDuplicated()
		{
			return duplicated;
		}	}
}
