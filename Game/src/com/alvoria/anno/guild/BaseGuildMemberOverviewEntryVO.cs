/*
 * Carries one guild member's state and int id, with chained setters that return the instance as
 * GuildMemberOverviewEntryVO and reject a null state. The state goes over the stream as its
 * ordinal int and is rebuilt with AnnoGuildMemberState.byOrdinal, so ordinal order must agree on
 * both ends; the id follows as an int. Equals, GetHashCode and duplicate all work on these same
 * two fields.
 */
using System;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.guild {
	public abstract class BaseGuildMemberOverviewEntryVO : IExternalizable, Duplicable, VODynamicType {
	
		/// <summary>
		/// True only on copies made by duplicate.
		/// </summary>
		protected bool duplicated;
	
		protected BaseGuildMemberOverviewEntryVO() {
	
		}
	
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
	
		/// <summary>
		/// Null throws ArgumentException; a state equal by Equals leaves the stored reference in
		/// place.
		/// </summary>
		public GuildMemberOverviewEntryVO setGuildMemberState(AnnoGuildMemberState _guildMemberState) {
			if(_guildMemberState == null) {
				throw new System.ArgumentException("guildMemberState cannot be null");
			}
			bool changed = false;
			if(this._guildMemberState == null) {
				if(_guildMemberState != null) {
					this._guildMemberState = _guildMemberState;
				}
			} else {
				if(changed || !this._guildMemberState.Equals(_guildMemberState)) {
					this._guildMemberState = _guildMemberState;
				}
			}
			return (GuildMemberOverviewEntryVO)this;
		}
	
		public AnnoGuildMemberState guildMemberState {
			get {
				return _guildMemberState;
			}
			set {
				setGuildMemberState(value);
			}
		}
		private AnnoGuildMemberState _guildMemberState;
	
		public GuildMemberOverviewEntryVO setId(int _id) {
			if(this._id != _id) {
				this._id = _id;
			}
			return (GuildMemberOverviewEntryVO)this;
		}
	
		public int id {
			get {
				return _id;
			}
			set {
				setId(value);
			}
		}
		private int _id;
	
		/// <summary>
		/// The state field starts null, so a new instance throws here until the state is set, and
		/// nothing reaches the stream in that case.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			if(_guildMemberState == null) {
				throw new System.ArgumentException("guildMemberState cannot be null");
			}
			output.writeInt(_guildMemberState.ordinal);
			output.writeInt(_id);
		}

		/// <summary>
		/// No null check on read: the state is whatever byOrdinal returns for the int read.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			{
				AnnoGuildMemberState value = AnnoGuildMemberState.byOrdinal(input.readInt());
				_guildMemberState = value;
			}
			_id = input.readInt();
		}
	
		public virtual string toString() {
			return string.Concat("GuildMemberOverviewEntryVO [guildMemberState=", _guildMemberState, ", id=", _id, "]");
		}
	
		public virtual bool equals(object obj) {
			return Equals(obj);
		}
	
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
			BaseGuildMemberOverviewEntryVO other = (BaseGuildMemberOverviewEntryVO)obj;
			if(_guildMemberState == null) {
				if(other._guildMemberState != null) {
					return false;
				}
			} else if(!_guildMemberState.Equals(other._guildMemberState)) {
				return false;
			}
			if(_id != other._id) {
				return false;
			}
			return true;
		}
	
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// Example: with a null state and id 5, result goes 17, then 31*17+0 = 527, then
			// 31*527+5 = 16342.
			unchecked {
				int result = 17;
				result = 31 * result + (_guildMemberState == null ? 0 : _guildMemberState.GetHashCode());
				result = 31 * result + _id;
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
		/// The copy is always a GuildMemberOverviewEntryVO flagged duplicated; steps run as
		/// initializeDuplicate, duplicateValues, then the subclass hook.
		/// </summary>
		public virtual VODynamicType duplicate() {
			GuildMemberOverviewEntryVO duplicate = (GuildMemberOverviewEntryVO)InstantiationUtil.Instantiate(typeof(GuildMemberOverviewEntryVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
	
		protected void duplicateValues(GuildMemberOverviewEntryVO duplicate) {
			// The state object is shared, not duplicated.
			duplicate._guildMemberState = _guildMemberState;
			duplicate._id = _id;
		}
	
		protected void initializeDuplicate(GuildMemberOverviewEntryVO duplicate) {
	
		}
	
		protected virtual void duplicateSubclassValues(GuildMemberOverviewEntryVO duplicate) {
	
		}
		public virtual Type serializationType() {
			return typeof(GuildMemberOverviewEntryVO);
		}
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
