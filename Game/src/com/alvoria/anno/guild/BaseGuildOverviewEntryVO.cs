/*
 * Holds one guild's summary: a double id, a member count, a name and a tag. Each field has a
 * chained setter returning the instance as GuildOverviewEntryVO, and name and tag reject null.
 * writeExternal checks both strings, then writes the four fields in a fixed order that
 * readExternal reads back. Equals and GetHashCode use all four fields, and duplicate copies them
 * into a fresh GuildOverviewEntryVO marked as duplicated.
 */
using System;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.guild {
	public abstract class BaseGuildOverviewEntryVO : IExternalizable, Duplicable, VODynamicType {
	
		protected bool duplicated;
	
		protected BaseGuildOverviewEntryVO() {
	
		}
	
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
	
		/// <summary>
		/// The double id is compared with != and assigned only when it differs; the instance is
		/// returned for chaining.
		/// </summary>
		public GuildOverviewEntryVO setId(double _id) {
			if(this._id != _id) {
				this._id = _id;
			}
			return (GuildOverviewEntryVO)this;
		}
	
		public double id {
			get {
				return _id;
			}
			set {
				setId(value);
			}
		}
		private double _id;
	
		public GuildOverviewEntryVO setMemberCount(int _memberCount) {
			if(this._memberCount != _memberCount) {
				this._memberCount = _memberCount;
			}
			return (GuildOverviewEntryVO)this;
		}
	
		public int memberCount {
			get {
				return _memberCount;
			}
			set {
				setMemberCount(value);
			}
		}
		private int _memberCount;
	
		/// <summary>
		/// Null throws ArgumentException; an equal string keeps the stored reference.
		/// </summary>
		public GuildOverviewEntryVO setName(string _name) {
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			bool changed = false;
			if(this._name == null) {
				if(_name != null) {
					this._name = _name;
				}
			} else {
				if(changed || !this._name.Equals(_name)) {
					this._name = _name;
				}
			}
			return (GuildOverviewEntryVO)this;
		}
	
		public string name {
			get {
				return _name;
			}
			set {
				setName(value);
			}
		}
		private string _name;
	
		public GuildOverviewEntryVO setTag(string _tag) {
			if(_tag == null) {
				throw new System.ArgumentException("tag cannot be null");
			}
			bool changed = false;
			if(this._tag == null) {
				if(_tag != null) {
					this._tag = _tag;
				}
			} else {
				if(changed || !this._tag.Equals(_tag)) {
					this._tag = _tag;
				}
			}
			return (GuildOverviewEntryVO)this;
		}
	
		public string tag {
			get {
				return _tag;
			}
			set {
				setTag(value);
			}
		}
		private string _tag;
	
		/// <summary>
		/// Name and tag start null, so a new instance throws here until both setters have run, and
		/// nothing reaches the stream when a check fails. Order is id as an 8-byte double, member
		/// count as a 4-byte int, then name and tag; readExternal must match it.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			if(_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			if(_tag == null) {
				throw new System.ArgumentException("tag cannot be null");
			}
			output.writeDouble(_id);
			output.writeInt(_memberCount);
			output.writeUTF(_name);
			output.writeUTF(_tag);
		}

		/// <summary>
		/// Reads straight into the fields without the setters' null checks, in the same order
		/// writeExternal writes.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			_id = input.readDouble();
			_memberCount = input.readInt();
			_name = input.readUTF();
			_tag = input.readUTF();
		}
	
		public virtual string toString() {
			return string.Concat("GuildOverviewEntryVO [id=", _id, ", memberCount=", _memberCount, ", name=", _name, ", tag=", _tag, "]");
		}
	
		public virtual bool equals(object obj) {
			return Equals(obj);
		}
	
		/// <summary>
		/// Exact runtime type match is required. The id uses double !=, and the strings use string
		/// Equals, where null equals only null.
		/// </summary>
		public override bool Equals(object obj) {
			if(this == obj) {
				return true;
			}
			if(obj == null) {
				return false;
			}
			if(GetType() != obj.GetType()) {
				return false;
			}
			BaseGuildOverviewEntryVO other = (BaseGuildOverviewEntryVO)obj;
			if(_id != other._id) {
				return false;
			}
			if(_memberCount != other._memberCount) {
				return false;
			}
			if(_name == null) {
				if(other._name != null) {
					return false;
				}
			} else if(!_name.Equals(other._name)) {
				return false;
			}
			if(_tag == null) {
				if(other._tag != null) {
					return false;
				}
			} else if(!_tag.Equals(other._tag)) {
				return false;
			}
			return true;
		}
	
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + _id.GetHashCode();
				result = 31 * result + _memberCount;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_tag == null ? 0 : _tag.GetHashCode());
				return result;
			}
		}
	
		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
	
		/// <summary>
		/// Always produces a GuildOverviewEntryVO flagged duplicated, whatever subclass this is;
		/// duplicateSubclassValues runs last so it sees the copied base fields.
		/// </summary>
		public virtual VODynamicType duplicate() {
			GuildOverviewEntryVO duplicate = (GuildOverviewEntryVO)InstantiationUtil.Instantiate(typeof(GuildOverviewEntryVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
	
		/// <summary>
		/// All four fields are numbers or immutable strings, so plain assignment gives an
		/// independent copy.
		/// </summary>
		protected void duplicateValues(GuildOverviewEntryVO duplicate) {
			duplicate._id = _id;
			duplicate._memberCount = _memberCount;
			{
				duplicate._name = _name;
			}
			{
				duplicate._tag = _tag;
			}
		}
	
		protected void initializeDuplicate(GuildOverviewEntryVO duplicate) {
	
		}
	
		protected virtual void duplicateSubclassValues(GuildOverviewEntryVO duplicate) {
	
		}
		public virtual Type serializationType() {
			return typeof(GuildOverviewEntryVO);
		}
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
