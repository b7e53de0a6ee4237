/*
 * Carries a single nullable tag string as a message, with binary serialization, equality, hash and
 * copying. The setter, writeExternal and readExternal all accept null. On the wire a null marker
 * comes first, and the text follows only when a tag is present. duplicate creates the concrete
 * type and copies the string reference.
 */
using FluorineFx.AMF3;
using flash;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.guild
{
	public abstract class BaseBuyGuildTagVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		
		private string _newTag;
		protected BaseBuyGuildTagVO() {
		}
		
        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Null-aware change check: with no stored tag, only a non-null value is stored. With a
		/// stored tag, any unequal value replaces it, null included.
		/// </summary>
		public BuyGuildTagVO setNewTag(string _newTag)
		{
			bool __ignoreDirtyFlags = false;
			if (this._newTag == null) {
				if (_newTag != null) {
					this._newTag = _newTag;
				}
			} else if (__ignoreDirtyFlags || !this._newTag.Equals(_newTag)) {
				this._newTag = _newTag;
			}
			return (BuyGuildTagVO) this;
		}

		public string newTag {
			get { return _newTag; }
			set { setNewTag(value); } 
		}
		/// <summary>
		/// Writes the null marker first, then the UTF text only when the tag exists. readExternal
		/// must read the same two steps in the same order.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			// Property _newTag
			if (writeNullableObject(_newTag, output)) {
				output.writeUTF(_newTag);
			}

		}
		
		/// <summary>
		/// When the marker says null, the field is left as it was rather than cleared.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			// Property _newTag
			if (readNullableObject(input)) {
				_newTag = input.readUTF();
			}

		}

		public virtual string toString()
		{
			return "BuyGuildTagVO [newTag=" + _newTag + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals (obj);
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
			BaseBuyGuildTagVO other = (BaseBuyGuildTagVO) obj;
			// Two null tags count as equal, while a null and a non-null tag do not.
			if (_newTag == null) {
				if (other._newTag != null) {
					return false;
				}
			} else if(!_newTag.Equals(other._newTag)) {
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// A null tag hashes to 0, which keeps the hash consistent with the null handling in
			// Equals.
			return _newTag == null ? 0 : _newTag.GetHashCode();
		}

		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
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
			BuyGuildTagVO duplicate = (BuyGuildTagVO) InstantiationUtil.Instantiate(typeof(BuyGuildTagVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}

		protected void duplicateValues(BuyGuildTagVO duplicate) {

			// Strings are immutable, so sharing the reference is enough for an independent copy.
			duplicate._newTag = _newTag;

		}

		protected void initializeDuplicate(BuyGuildTagVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(BuyGuildTagVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			return typeof(BuyGuildTagVO);
		}

		#region Duplicate Members

		public virtual bool isDuplicated()
		{
			return duplicated;
		}

		#endregion
	}
}
