/*
 * Carries a requested new description, name and tag, plus a premium flag, for a guild change. It
 * serializes these to AMF3 and back, compares instances by value and makes copies. Each string
 * setter and each property setter returns the instance cast to ChangeGuildInfoVO for chaining.
 * writeExternal and readExternal must agree on field order: description, name, tag, then premium.
 * duplicate builds a ChangeGuildInfoVO, marks it duplicated, then runs initialize, value copy and
 * the subclass hook in sequence.
 */
namespace com.alvoria.anno.guild {
	
	using Duplicable = com.alvoria.anno.Duplicable;
	using System;
	public abstract class BaseChangeGuildInfoVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated = false;
		
		private string _newDescription;
		
		private string _newName;
		
		private string _newTag;
		
		private bool _premium;
		
		protected BaseChangeGuildInfoVO() {
		}
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		public ChangeGuildInfoVO setNewDescription(string _newDescription) {
			bool isDifferent = false;
			// The value is assigned when the old value is null and the new one is not, or when the
			// old one is non-null and not Equals the new one. For example, null to null is
			// skipped, "a" to "a" is skipped, and "a" to null assigns null because
			// "a".Equals(null) is false.
			if (this._newDescription==null && _newDescription!=null || this._newDescription!=null && (isDifferent || !this._newDescription.Equals(_newDescription)))
			{
				this._newDescription = _newDescription;
			}
			return (ChangeGuildInfoVO) this;
		}
		public string newDescription {
			get {
				return _newDescription;
			}
			set {
				this.setNewDescription( value );
			}
		}
		public ChangeGuildInfoVO setNewName(string _newName) {
			bool isDifferent = false;
			if (this._newName==null && _newName!=null || this._newName!=null && (isDifferent || !this._newName.Equals(_newName)))
			{
				this._newName = _newName;
			}
			return (ChangeGuildInfoVO) this;
		}
		public string newName {
			get {
				return _newName;
			}
			set {
				this.setNewName( value );
			}
		}
		public ChangeGuildInfoVO setNewTag(string _newTag) {
			bool isDifferent = false;
			if (this._newTag==null && _newTag!=null || this._newTag!=null && (isDifferent || !this._newTag.Equals(_newTag)))
			{
				this._newTag = _newTag;
			}
			return (ChangeGuildInfoVO) this;
		}
		public string newTag {
			get {
				return _newTag;
			}
			set {
				this.setNewTag( value );
			}
		}
		public ChangeGuildInfoVO setPremium(bool _premium) {
			bool isDifferent = false;
			if (this._premium!=_premium) 
			{
				this._premium = _premium;
			}
			return (ChangeGuildInfoVO) this;
		}
		public bool premium {
			get {
				return _premium;
			}
			set {
				this.setPremium( value );
			}
		}
		/// <summary>
		/// writeNullableObject writes a presence marker for each string. The UTF text follows only
		/// when it returns true, so a null string costs just the marker. The premium boolean always
		/// comes last.
		/// </summary>
		public virtual void writeExternal( FluorineFx.AMF3.IDataOutput output ) {
			
			if (writeNullableObject(_newDescription,output)) 
			{
				output.writeUTF(_newDescription);	
			}
			
			if (writeNullableObject(_newName,output)) 
			{
				output.writeUTF(_newName);	
			}
			
			if (writeNullableObject(_newTag,output)) 
			{
				output.writeUTF(_newTag);	
			}
			output.writeBoolean(_premium);
		}
		
		public virtual void readExternal( FluorineFx.AMF3.IDataInput input ) {
			// When the marker reports absent, the field is not assigned and keeps whatever value
			// the instance already held.
			if (readNullableObject(input)) 
			{
				_newDescription = input.readUTF();
		}
			if (readNullableObject(input)) 
			{
				_newName = input.readUTF();
		}
			if (readNullableObject(input)) 
			{
				_newTag = input.readUTF();
		}
			_premium = input.readBoolean();
		}
		
		public virtual string toString() {
			return "ChangeGuildInfoVO [" + "newDescription=" + _newDescription + ", " + "newName=" + _newName + ", " + "newTag=" + _newTag + ", " + "premium=" + _premium + "]";
		}
		
		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}
		public override bool Equals(object obj) {
			if (this == obj) 
			{
				return true;
			}
			if (obj == null) 
			{
				return false;
			}
			if (GetType() != obj.GetType()) 
			{
				return false;
			}
			BaseChangeGuildInfoVO other = (BaseChangeGuildInfoVO) obj;
			// Two null strings count as equal; a null on only one side makes the instances
			// unequal.
			if (_newDescription==null) 
			{
				if (other._newDescription!=null) 
				{
					return false;
				}
			}
			else if (!_newDescription.Equals(other._newDescription))
			{
				return false;
			}
			if (_newName==null) 
			{
				if (other._newName!=null) 
				{
					return false;
				}
			}
			else if (!_newName.Equals(other._newName))
			{
				return false;
			}
			if (_newTag==null) 
			{
				if (other._newTag!=null) 
				{
					return false;
				}
			}
			else if (!_newTag.Equals(other._newTag))
			{
				return false;
			}
			if (_premium != other._premium) 
			{
				return false;
			}
			return true;
		}
		public override int GetHashCode() {
			// Seed 17 and multiplier 31 mix each field in order, and unchecked lets overflow wrap
			// silently. With all strings null and premium false, the result is ((17·31)·31)·31·31
			// + 1237 = 15701094.
			unchecked {
				int result = 17;
				result = 31 * result + (_newDescription == null ? 0 : _newDescription.GetHashCode());
				result = 31 * result + (_newName == null ? 0 : _newName.GetHashCode());
				result = 31 * result + (_newTag == null ? 0 : _newTag.GetHashCode());
				result = 31 * result + (_premium ? 1231 : 1237);
				return result;
			}
		}
		
		protected bool writeNullableObject( object value, FluorineFx.AMF3.IDataOutput output ) {
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value,output);
		}
		
		protected bool readNullableObject( FluorineFx.AMF3.IDataInput input ) {
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output ) {
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value,output);
		}
		protected VODynamicType readDynamicObject( FluorineFx.AMF3.IDataInput input ) {
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		public virtual VODynamicType duplicate() {
			ChangeGuildInfoVO duplicate = (ChangeGuildInfoVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ChangeGuildInfoVO));
			duplicate.duplicated = true;
			this.initializeDuplicate(duplicate);
			this.duplicateValues(duplicate);
			this.duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Strings are copied by reference, which is enough because .NET strings are immutable.
		/// </summary>
		protected void duplicateValues(ChangeGuildInfoVO duplicate) {
			duplicate._newDescription = _newDescription;
			duplicate._newName = _newName;
			duplicate._newTag = _newTag;
			duplicate._premium = _premium;
		}
		
		protected void initializeDuplicate(ChangeGuildInfoVO duplicate) {
		}
		protected virtual void duplicateSubclassValues(ChangeGuildInfoVO duplicate) {
		}
		
		/// <summary>
		/// Returns the concrete ChangeGuildInfoVO type even when called on a further subclass that
		/// does not override it.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(ChangeGuildInfoVO);
		}
		
		public virtual bool isDuplicated() {
			return this.duplicated;
		}
	}
}
