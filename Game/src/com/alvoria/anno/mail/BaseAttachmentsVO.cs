/*
 * Defines three abstract value-object bases for mail data: item attachments, stored mail content
 * with numeric receiver ids, and a new outgoing message with receiver names. Each class keeps
 * private fields behind fluent setters that reject null and return the concrete subclass. Each
 * writes and reads those fields in a fixed order over FluorineFx AMF3 streams and compares
 * instances by exact runtime type plus field content. Duplication creates the concrete subclass
 * through InstantiationUtil, marks it as duplicated, copies the fields, and then calls an
 * overridable hook so subclasses can copy their own state. writeExternal and readExternal of each
 * class must keep the same field order, because the stream carries no field names.
 */
using System;
using flash;
using String = System.String;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.item;
using com.alvoria.anno.mail;
namespace com.alvoria.anno.mail
{
    /// <summary>
    /// Holds the list of item descriptions for a mail. The concrete type is AttachmentsVO, which
    /// the setter, duplicate and serializationType all name directly.
    /// </summary>
    public abstract class BaseAttachmentsVO: FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Set to true on the copy made by duplicate and reported by isDuplicated. Neither
        /// writeExternal nor readExternal touches it, so it does not survive a round trip through a
        /// stream.
        /// </summary>
        protected bool duplicated;
        
        /// <summary>
        /// Starts as an empty vector, so a newly constructed instance passes the null check in
        /// writeExternal and writes a count of zero.
        /// </summary>
        private Vector<com.alvoria.anno.item.ItemDescriptionVO> _itemDescriptions = new Vector<com.alvoria.anno.item.ItemDescriptionVO>();
        
        protected BaseAttachmentsVO()
        {
        }
        
        /// <summary>
        /// Both writeExternal and readExternal use SerializationFactory.INSTANCE, so the class
        /// identifiers written are the same ones looked up when reading.
        /// </summary>
        protected static SerializationFactory serializationFactory
        {
            get
            {
                return SerializationFactory.INSTANCE;
            }
        }
        
        /// <summary>
        /// Rejects null with ArgumentException and otherwise stores the caller's vector itself, not
        /// a copy, so later changes to that vector show through this object. If a list is already
        /// held and ListElementEquals reports the same elements, the old vector is kept and the
        /// argument is dropped. Returns this cast to AttachmentsVO for chaining, and that cast
        /// throws InvalidCastException on any instance that is not an AttachmentsVO.
        /// </summary>
        public AttachmentsVO setItemDescriptions(Vector<com.alvoria.anno.item.ItemDescriptionVO> _itemDescriptions)
        {
            if (_itemDescriptions == null)
            {
                throw new System.ArgumentException("itemDescriptions cannot be null");
            }
            bool valueChanged = false;
            if (this._itemDescriptions == null)
            {
                if (_itemDescriptions != null)
                {
                    this._itemDescriptions = _itemDescriptions;
                }
            }
            else if (valueChanged || !SerializationUtils.ListElementEquals(this._itemDescriptions, _itemDescriptions))
            {
                this._itemDescriptions = _itemDescriptions;
            }
            return (AttachmentsVO) this;
        }
        
        /// <summary>
        /// Property form of setItemDescriptions. Assigning null throws the same ArgumentException,
        /// and the getter returns the held vector, not a copy.
        /// </summary>
        public Vector<com.alvoria.anno.item.ItemDescriptionVO> itemDescriptions
        {
            get
            {
                return _itemDescriptions;
            }
            set
            {
                setItemDescriptions(value);
            }
        }
        
        /// <summary>
        /// Writes the element count. Each element then gets a marker from writeNullableObject, and
        /// only non-null elements go on to a short class identifier, an optional component header
        /// and their own fields. Example: a list holding one item followed by a null writes count
        /// 2; then the first item's marker, class id and body; then only the marker for the null.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
        {
            // The check runs before anything is written, so failing here leaves no partial record
            // in the stream.
            if (_itemDescriptions == null)
            {
                throw new System.ArgumentException("itemDescriptions cannot be null");
            }
            // The count includes null elements, because each of them still gets a marker in the
            // loop below.
            output.writeInt(this._itemDescriptions == null ? 0 : this._itemDescriptions.length);
            if (this._itemDescriptions != null)
            {
                foreach (var itemDescription in this._itemDescriptions)
                {
                    if (writeNullableObject(itemDescription, output))
                    {
                        // The identifier tells readExternal which concrete ItemDescriptionVO to
                        // create, so subtypes keep their type across the round trip.
                        short classId = serializationFactory.getClassIdentifier(itemDescription);
                        output.writeShort(classId);
                        // Component classes carry an extra header ahead of their fields. On the
                        // reading side readComponent handles this case, so the isComponent
                        // decision must come out the same on both sides.
                        if (serializationFactory.isComponent(classId))
                        {
                            itemDescription.writeComponentHeader(output);
                        }
                        itemDescription.writeExternal(output);
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirrors writeExternal step by step and replaces the held list with a new vector built
        /// from the count just read. If the field order differs from the writer's in any way, every
        /// later read is shifted.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
        {
            int length = input.readInt();
            _itemDescriptions = new Vector<com.alvoria.anno.item.ItemDescriptionVO>(length);
            for (int i = 0; i < length; i++)
            {
                com.alvoria.anno.item.ItemDescriptionVO itemDescription = null;
                if (readNullableObject(input))
                {
                    short classId = input.readShort();
                    // Components are created through readComponent and other classes through
                    // instantiate. Both paths then fill the object's fields through its own
                    // readExternal.
                    if (serializationFactory.isComponent(classId))
                    {
                        itemDescription = (com.alvoria.anno.item.ItemDescriptionVO) serializationFactory.readComponent(input, classId);
                    }
                    else
                    {
                        itemDescription = (com.alvoria.anno.item.ItemDescriptionVO) serializationFactory.instantiate(classId);
                    }
                    ((FluorineFx.AMF3.IExternalizable) itemDescription).readExternal(input);
                }
                // Null entries are stored as well, so each position matches the element the writer
                // sent at that position.
                this._itemDescriptions[i] = itemDescription;
            }
        }
        
        /// <summary>
        /// Builds debugging text; the list part comes from the vector's own string conversion.
        /// </summary>
        public virtual string toString()
        {
            return "AttachmentsVO [itemDescriptions=" + _itemDescriptions + "]";
        }
                
        /// <summary>
        /// Lower-case alias that forwards to Equals, so both names give the same answer.
        /// </summary>
        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }
        
        /// <summary>
        /// Returns false unless the runtime types match exactly, so an AttachmentsVO never equals
        /// an instance of a further subclass. The lists are then compared element by element
        /// through SerializationUtils.ListElementEquals, not by reference.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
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
            BaseAttachmentsVO other = (BaseAttachmentsVO) obj;
            if (_itemDescriptions == null)
            {
                if (other._itemDescriptions != null)
                {
                    return false;
                }
            }
            else if (!SerializationUtils.ListElementEquals(_itemDescriptions, other._itemDescriptions))
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hash follows the runtime type, which Equals also compares; the lists and nested objects
        /// it compares are left out, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }
        
        /// <summary>
        /// Writes the marker for value and returns true when the caller should go on to write the
        /// value's body, which is how the loops above use it.
        /// </summary>
        protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
        {
            return SerializationUtils.writeNullableObject(value, output);
        }

        /// <summary>
        /// Reads the marker written by writeNullableObject. True means a body follows and must be
        /// read next.
        /// </summary>
        protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
        {
            return SerializationUtils.readNullableObject(input);
        }
        
        /// <summary>
        /// Hands a dynamically typed value to SerializationUtils. readDynamicObject is the matching
        /// read and returns the value as VODynamicType.
        /// </summary>
        protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
        {
            SerializationUtils.writeDynamicObject(value, output);
        }
        
        protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
        {
            return SerializationUtils.readDynamicObject(input);
        }
        
        /// <summary>
        /// Creates an AttachmentsVO through InstantiationUtil and flags it as duplicated. It then
        /// runs initializeDuplicate, duplicateValues and the subclass hook in that order, so the
        /// hook sees the base fields already copied.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            AttachmentsVO duplicated = (AttachmentsVO) InstantiationUtil.Instantiate(typeof(AttachmentsVO));
            duplicated.duplicated = true;
            initializeDuplicate(duplicated);
            duplicateValues(duplicated);
            duplicateSubclassValues(duplicated);
            return duplicated;
        }
        
        /// <summary>
        /// Gives the copy its own vector and calls duplicate on each non-null item, so changing the
        /// copy's items does not reach the source; null slots stay null. When the source list is
        /// null, the copy's list is left as it was created.
        /// </summary>
        protected void duplicateValues(AttachmentsVO duplicate)
        {
            if (this._itemDescriptions != null)
            {
                int length = this._itemDescriptions.length;
                Vector<com.alvoria.anno.item.ItemDescriptionVO> duplicateArray = new Vector<com.alvoria.anno.item.ItemDescriptionVO>(length);
                for (int i = 0; i < length; i++)
                {
                    com.alvoria.anno.item.ItemDescriptionVO duplicateValue = this._itemDescriptions[i];
                    if (duplicateValue != null)
                    {
                        duplicateValue = (com.alvoria.anno.item.ItemDescriptionVO) duplicateValue.duplicate();
                    }
                    duplicateArray[i] = duplicateValue;
                }
                duplicate._itemDescriptions = duplicateArray;
            }
        }
        
        /// <summary>
        /// Runs before any field is copied and does nothing here. It is not virtual, so duplicate
        /// always calls this version.
        /// </summary>
        protected void initializeDuplicate(AttachmentsVO duplicate)
        {
        }
        
        /// <summary>
        /// Virtual hook, called last in duplicate, where subclasses copy fields this base does not
        /// know about.
        /// </summary>
        protected virtual void duplicateSubclassValues(AttachmentsVO duplicate)
        {
        }
        
        /// <summary>
        /// Returns AttachmentsVO whatever the runtime type of this instance is.
        /// </summary>
        public virtual System.Type serializationType()
        {
            return typeof(AttachmentsVO);
        }
        
        public virtual bool isDuplicated()
        {
            return duplicated;
        }
        
        
    }
}

namespace com.alvoria.anno.mail
{
    /// <summary>
    /// Stored mail content: the body, the subject and the numeric ids of the receivers. The
    /// concrete type is MailContentVO, named by the setters, duplicate and serializationType.
    /// </summary>
    public abstract class BaseMailContentVO: FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;
        
        /// <summary>
        /// None of the three fields has an initializer, so each must be set, or read from a stream,
        /// before writeExternal will succeed.
        /// </summary>
        private String _body;
        private Vector<int> _receiverIds;
        private String _subject;
        
        protected BaseMailContentVO()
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
        /// Rejects null. If the held body is equal by value to the argument, the held reference
        /// stays; otherwise the argument replaces it. The returned cast requires the instance to be
        /// a MailContentVO.
        /// </summary>
        public MailContentVO setBody(String _body)
        {
            if (_body == null)
            {
                throw new System.ArgumentException("body cannot be null");
            }
            bool valueChanged = false;
            if (this._body == null)
            {
                if (_body != null)
                {
                    this._body = _body;
                }
            }
            else if (valueChanged || !this._body.Equals(_body))
            {
                this._body = _body;
            }
            return (MailContentVO) this;
        }
        
        public String body
        {
            get
            {
                return _body;
            }
            set
            {
                setBody(value);
            }
        }
        
        /// <summary>
        /// Keeps the caller's vector, not a copy, unless ListElementEquals finds the same ids
        /// already held. For example, setting [3, 7] over a held [3, 7] keeps the old vector.
        /// </summary>
        public MailContentVO setReceiverIds(Vector<int> _receiverIds)
        {
            if (_receiverIds == null)
            {
                throw new System.ArgumentException("receiverIds cannot be null");
            }
            bool valueChanged = false;
            if (this._receiverIds == null)
            {
                if (_receiverIds != null)
                {
                    this._receiverIds = _receiverIds;
                }
            }
            else if (valueChanged || !SerializationUtils.ListElementEquals(this._receiverIds, _receiverIds))
            {
                this._receiverIds = _receiverIds;
            }
            return (MailContentVO) this;
        }
        
        public Vector<int> receiverIds
        {
            get
            {
                return _receiverIds;
            }
            set
            {
                setReceiverIds(value);
            }
        }
        
        public MailContentVO setSubject(String _subject)
        {
            if (_subject == null)
            {
                throw new System.ArgumentException("subject cannot be null");
            }
            bool valueChanged = false;
            if (this._subject == null)
            {
                if (_subject != null)
                {
                    this._subject = _subject;
                }
            }
            else if (valueChanged || !this._subject.Equals(_subject))
            {
                this._subject = _subject;
            }
            return (MailContentVO) this;
        }
        
        public String subject
        {
            get
            {
                return _subject;
            }
            set
            {
                setSubject(value);
            }
        }
        
        /// <summary>
        /// Checks all three fields before writing anything, then writes the body, the receiver
        /// count, each id as an int, and the subject. Example: body Hi, ids [5, 9] and subject S
        /// produce writeUTF(Hi), writeInt(2), writeInt(5), writeInt(9), writeUTF(S).
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
        {
            if (_body == null)
            {
                throw new System.ArgumentException("body cannot be null");
            }
            if (_receiverIds == null)
            {
                throw new System.ArgumentException("receiverIds cannot be null");
            }
            if (_subject == null)
            {
                throw new System.ArgumentException("subject cannot be null");
            }
            output.writeUTF(_body);
            output.writeInt(this._receiverIds == null ? 0 : this._receiverIds.length);
            if (this._receiverIds != null)
            {
                foreach (var receiverId in this._receiverIds)
                {
                    output.writeInt(receiverId);
                }
            }
            output.writeUTF(_subject);
        }
        
        /// <summary>
        /// Reads in the writer's order: body, count, that many ints, then subject. Ids carry no
        /// null markers, unlike the receiver strings in BaseNewMailMessageVO.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
        {
            _body = input.readUTF();
            int length = input.readInt();
            _receiverIds = new Vector<int>(length);
            for (int i = 0; i < length; i++)
            {
                int receiverId = 0;
                receiverId = input.readInt();
                this._receiverIds[i] = receiverId;
            }
            _subject = input.readUTF();
        }
        
        public virtual string toString()
        {
            return "MailContentVO [body=" + _body + ", receiverIds=" + _receiverIds + ", subject=" + _subject + "]";
        }
                
        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }
        
        /// <summary>
        /// After requiring the exact same runtime type, compares body and subject with string
        /// Equals and receiverIds element by element. Null matches only null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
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
            BaseMailContentVO other = (BaseMailContentVO) obj;
            if (_body == null)
            {
                if (other._body != null)
                {
                    return false;
                }
            }
            else if (!_body.Equals(other._body))
            {
                return false;
            }
            if (_receiverIds == null)
            {
                if (other._receiverIds != null)
                {
                    return false;
                }
            }
            else if (!SerializationUtils.ListElementEquals(_receiverIds, other._receiverIds))
            {
                return false;
            }
            if (_subject == null)
            {
                if (other._subject != null)
                {
                    return false;
                }
            }
            else if (!_subject.Equals(other._subject))
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Starts from 17 and, for body and then subject, multiplies by 31 and adds the field's
        /// hash, with null counting as 0. receiverIds is left out, and equal instances still hash
        /// alike because Equals also requires equal body and subject. With both strings null the
        /// result is 31 * (31 * 17) = 16337. unchecked lets the multiplications wrap instead of
        /// throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = 17;
                result = 31 * result + (_body == null ? 0 : _body.GetHashCode());
                result = 31 * result + (_subject == null ? 0 : _subject.GetHashCode());
                return result;
            }
        }
        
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
        
        /// <summary>
        /// Same sequence as the attachments copy, producing a MailContentVO flagged as duplicated.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            MailContentVO duplicated = (MailContentVO) InstantiationUtil.Instantiate(typeof(MailContentVO));
            duplicated.duplicated = true;
            initializeDuplicate(duplicated);
            duplicateValues(duplicated);
            duplicateSubclassValues(duplicated);
            return duplicated;
        }
        
        /// <summary>
        /// Strings are immutable, so the copy can share body and subject. The ids go one by one
        /// into a new vector, so later changes to either list do not affect the other.
        /// </summary>
        protected void duplicateValues(MailContentVO duplicate)
        {
            duplicate._body = this._body;
            if (this._receiverIds != null)
            {
                int length = this._receiverIds.length;
                Vector<int> duplicateArray = new Vector<int>(length);
                for (int i = 0; i < length; i++)
                {
                    int duplicateValue = this._receiverIds[i];
                    duplicateArray[i] = duplicateValue;
                }
                duplicate._receiverIds = duplicateArray;
            }
            duplicate._subject = this._subject;
        }
        
        protected void initializeDuplicate(MailContentVO duplicate)
        {
        }
        
        /// <summary>
        /// Virtual hook, called last in duplicate, for fields added by subclasses.
        /// </summary>
        protected virtual void duplicateSubclassValues(MailContentVO duplicate)
        {
        }
        
        /// <summary>
        /// Returns MailContentVO whatever the runtime type of this instance is.
        /// </summary>
        public virtual System.Type serializationType()
        {
            return typeof(MailContentVO);
        }
        
        public virtual bool isDuplicated()
        {
            return duplicated;
        }
        
        
    }
}

namespace com.alvoria.anno.mail
{
    /// <summary>
    /// Outgoing message: body, subject and receivers identified by strings. The concrete type is
    /// NewMailMessageVO, named by the setters, duplicate and serializationType.
    /// </summary>
    public abstract class BaseNewMailMessageVO: FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;
        
        private String _body;
        /// <summary>
        /// Unlike BaseMailContentVO, receivers here are strings, and each entry carries its own
        /// null marker in the stream.
        /// </summary>
        private Vector<String> _receiverList;
        private String _subject;
        
        protected BaseNewMailMessageVO()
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
        /// Rejects null and keeps the held reference when the new body is equal by value. The
        /// returned cast requires a NewMailMessageVO.
        /// </summary>
        public NewMailMessageVO setBody(String _body)
        {
            if (_body == null)
            {
                throw new System.ArgumentException("body cannot be null");
            }
            bool valueChanged = false;
            if (this._body == null)
            {
                if (_body != null)
                {
                    this._body = _body;
                }
            }
            else if (valueChanged || !this._body.Equals(_body))
            {
                this._body = _body;
            }
            return (NewMailMessageVO) this;
        }
        
        public String body
        {
            get
            {
                return _body;
            }
            set
            {
                setBody(value);
            }
        }
        
        /// <summary>
        /// Stores the caller's vector, not a copy, unless ListElementEquals finds the same names
        /// already held, in which case the old vector stays.
        /// </summary>
        public NewMailMessageVO setReceiverList(Vector<String> _receiverList)
        {
            if (_receiverList == null)
            {
                throw new System.ArgumentException("receiverList cannot be null");
            }
            bool valueChanged = false;
            if (this._receiverList == null)
            {
                if (_receiverList != null)
                {
                    this._receiverList = _receiverList;
                }
            }
            else if (valueChanged || !SerializationUtils.ListElementEquals(this._receiverList, _receiverList))
            {
                this._receiverList = _receiverList;
            }
            return (NewMailMessageVO) this;
        }
        
        public Vector<String> receiverList
        {
            get
            {
                return _receiverList;
            }
            set
            {
                setReceiverList(value);
            }
        }
        
        public NewMailMessageVO setSubject(String _subject)
        {
            if (_subject == null)
            {
                throw new System.ArgumentException("subject cannot be null");
            }
            bool valueChanged = false;
            if (this._subject == null)
            {
                if (_subject != null)
                {
                    this._subject = _subject;
                }
            }
            else if (valueChanged || !this._subject.Equals(_subject))
            {
                this._subject = _subject;
            }
            return (NewMailMessageVO) this;
        }
        
        public String subject
        {
            get
            {
                return _subject;
            }
            set
            {
                setSubject(value);
            }
        }
        
        /// <summary>
        /// Same layout as BaseMailContentVO, except that each receiver is preceded by a null marker
        /// and is written with writeUTF only when non-null. Example: receivers [a, null] write
        /// count 2, then a marker and a, then a lone marker.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
        {
            if (_body == null)
            {
                throw new System.ArgumentException("body cannot be null");
            }
            if (_receiverList == null)
            {
                throw new System.ArgumentException("receiverList cannot be null");
            }
            if (_subject == null)
            {
                throw new System.ArgumentException("subject cannot be null");
            }
            output.writeUTF(_body);
            output.writeInt(this._receiverList == null ? 0 : this._receiverList.length);
            if (this._receiverList != null)
            {
                foreach (var receiver in this._receiverList)
                {
                    if (writeNullableObject(receiver, output))
                    {
                        output.writeUTF(receiver);
                    }
                }
            }
            output.writeUTF(_subject);
        }
        
        /// <summary>
        /// Rebuilds the receiver list from the markers, restoring null entries as null. Body and
        /// subject are read without markers, matching the writer.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
        {
            _body = input.readUTF();
            int length = input.readInt();
            _receiverList = new Vector<String>(length);
            for (int i = 0; i < length; i++)
            {
                String receiver = null;
                if (readNullableObject(input))
                {
                    receiver = input.readUTF();
                }
                this._receiverList[i] = receiver;
            }
            _subject = input.readUTF();
        }
        
        public virtual string toString()
        {
            return "NewMailMessageVO [body=" + _body + ", receiverList=" + _receiverList + ", subject=" + _subject + "]";
        }
                
        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }
        
        /// <summary>
        /// Requires the exact same runtime type, then compares body, receiverList element by
        /// element, and subject. Any mismatch returns false at once.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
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
            BaseNewMailMessageVO other = (BaseNewMailMessageVO) obj;
            if (_body == null)
            {
                if (other._body != null)
                {
                    return false;
                }
            }
            else if (!_body.Equals(other._body))
            {
                return false;
            }
            if (_receiverList == null)
            {
                if (other._receiverList != null)
                {
                    return false;
                }
            }
            else if (!SerializationUtils.ListElementEquals(_receiverList, other._receiverList))
            {
                return false;
            }
            if (_subject == null)
            {
                if (other._subject != null)
                {
                    return false;
                }
            }
            else if (!_subject.Equals(other._subject))
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Same scheme as BaseMailContentVO, using only body and subject with seed 17 and
        /// multiplier 31; for example, both null give 16337.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = 17;
                result = 31 * result + (_body == null ? 0 : _body.GetHashCode());
                result = 31 * result + (_subject == null ? 0 : _subject.GetHashCode());
                return result;
            }
        }
        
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
        
        /// <summary>
        /// Produces a NewMailMessageVO flagged as duplicated, using the same step order as the
        /// other two classes.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            NewMailMessageVO duplicated = (NewMailMessageVO) InstantiationUtil.Instantiate(typeof(NewMailMessageVO));
            duplicated.duplicated = true;
            initializeDuplicate(duplicated);
            duplicateValues(duplicated);
            duplicateSubclassValues(duplicated);
            return duplicated;
        }
        
        /// <summary>
        /// Copies the receiver strings into a new vector, including null entries. The strings
        /// themselves are shared, which is enough because strings are immutable.
        /// </summary>
        protected void duplicateValues(NewMailMessageVO duplicate)
        {
            duplicate._body = this._body;
            if (this._receiverList != null)
            {
                int length = this._receiverList.length;
                Vector<String> duplicateArray = new Vector<String>(length);
                for (int i = 0; i < length; i++)
                {
                    String duplicateValue = this._receiverList[i];
                    duplicateArray[i] = duplicateValue;
                }
                duplicate._receiverList = duplicateArray;
            }
            duplicate._subject = this._subject;
        }
        
        protected void initializeDuplicate(NewMailMessageVO duplicate)
        {
        }
        
        /// <summary>
        /// Virtual hook, called last in duplicate, for fields added by subclasses.
        /// </summary>
        protected virtual void duplicateSubclassValues(NewMailMessageVO duplicate)
        {
        }
        
        /// <summary>
        /// Returns NewMailMessageVO whatever the runtime type of this instance is.
        /// </summary>
        public virtual System.Type serializationType()
        {
            return typeof(NewMailMessageVO);
        }
        
        public virtual bool isDuplicated()
        {
            return duplicated;
        }
        
        
    }
}
