/*
 * Adds a note, an officer note and a rank id to a player list entry, on top of the fields it
 * inherits. Serialization writes the inherited fields first and then these three in a fixed order
 * that readExternal mirrors. Equality adds them to the inherited comparison. duplicate() builds a
 * GuildPlayerListItemVO whose value step also runs the inherited copy steps.
 */
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.player
{
	abstract public class BaseGuildPlayerListItemVO : PlayerListItemVO, IExternalizable, Duplicable, VODynamicType
	{
		private string _note;
		private string _officerNote;
		private int _rankID;

		protected BaseGuildPlayerListItemVO()
		{
		}

		/// <summary>
		/// Rejects null; otherwise the field ends up holding the given string, with assignment
		/// skipped only when it already equals it, and the officer note setter works the same way.
		/// </summary>
		public GuildPlayerListItemVO setNote(string _note)
		{
			if (_note == null) {
				throw new System.ArgumentException("note cannot be null");
			}
			var writeNote = false;
			if (this._note == null) {
				if (_note != null) {
					this._note = _note;
				}
			}
			else if (writeNote || !this._note.Equals(_note)) {
				this._note = _note;
			}
			return (GuildPlayerListItemVO)this;
		}

		public string note {
			get { return _note; }
			set { setNote(value); }
		}

		public GuildPlayerListItemVO setOfficerNote(string _officerNote)
		{
			if (_officerNote == null) {
				throw new System.ArgumentException("officerNote cannot be null");
			}
			var writeOfficerNote = false;
			if (this._officerNote == null) {
				if (_officerNote != null) {
					this._officerNote = _officerNote;
				}
			}
			else if (writeOfficerNote || !this._officerNote.Equals(_officerNote)) {
				this._officerNote = _officerNote;
			}
			return (GuildPlayerListItemVO)this;
		}

		public string officerNote {
			get { return _officerNote; }
			set { setOfficerNote(value); }
		}

		public GuildPlayerListItemVO setRankID(int _rankID)
		{
			if (this._rankID != _rankID) {
				this._rankID = _rankID;
			}
			return (GuildPlayerListItemVO)this;
		}

		public int rankID {
			get { return _rankID; }
			set { setRankID(value); }
		}

		public override void writeExternal(IDataOutput output)
		{
			// Both notes are checked before base.writeExternal runs, so a missing note throws
			// before any byte reaches the output.
			if (_note == null) {
				throw new System.ArgumentException("note cannot be null");
			}
			if (_officerNote == null) {
				throw new System.ArgumentException("officerNote cannot be null");
			}
			base.writeExternal(output);
			output.writeUTF(_note);
			output.writeUTF(_officerNote);
			output.writeInt(_rankID);
		}

		/// <summary>
		/// Reads must follow the write order exactly: inherited fields, note, officer note, then
		/// rank id; any reordering shifts every later field.
		/// </summary>
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_note = input.readUTF();
			_officerNote = input.readUTF();
			_rankID = input.readInt();
		}

		public override string toString()
		{
			return "GuildPlayerListItemVO [super=" + base.toString() + ", note=" + _note + ", officerNote=" + _officerNote + ", rankID=" + _rankID + "]";
		}

		public override bool equals(object obj)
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
			// Inherited fields are compared by base.Equals before the three guild fields are
			// checked.
			if (!base.Equals(obj)) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			var other = (BaseGuildPlayerListItemVO)obj;
			if (_note == null) {
				if (other._note != null) {
					return false;
				}
			}
			else if (!_note.Equals(other._note)) {
				return false;
			}
			if (_officerNote == null) {
				if (other._officerNote != null) {
					return false;
				}
			}
			else if (!_officerNote.Equals(other._officerNote)) {
				return false;
			}
			if (_rankID != other._rankID) {
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Only the inherited hash is used, so entries that differ just in notes or rank share
			// a hash; equal entries still hash alike.
			return base.GetHashCode();
		}

		override public VODynamicType duplicate()
		{
			// Creates a GuildPlayerListItemVO rather than the inherited type, so copies of guild
			// entries keep their concrete type.
			var duplicate = (GuildPlayerListItemVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(GuildPlayerListItemVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(GuildPlayerListItemVO duplicate)
		{
			// duplicateValues is not virtual, so the inherited initialize, copy and subclass steps
			// are called here by hand to fill the inherited fields before the guild fields are
			// copied.
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._note         = _note;
			duplicate._officerNote  = _officerNote;
			duplicate._rankID       = _rankID;
		}

		protected void initializeDuplicate(GuildPlayerListItemVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(GuildPlayerListItemVO duplicate)
		{
		}

		override public Type serializationType()
		{
			return typeof(GuildPlayerListItemVO);
		}

		override public bool isDuplicated()
		{
			return duplicated;
		}
	}
}
