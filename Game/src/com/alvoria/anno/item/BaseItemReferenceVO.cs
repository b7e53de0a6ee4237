/*
 * Extends ComponentVO with a reference to another entity: an entity number, an island id and a
 * ReferencePurpose. Each setter changes its field only when the new value differs and then calls
 * setDirtyFlagFor_MODIFIED, so unchanged assignments leave the dirty state alone. Serialization
 * writes the ComponentVO part first, then the two ints and the purpose's ordinal; readExternal
 * consumes them in the same order and turns the ordinal back into a ReferencePurpose. duplicate
 * creates an ItemReferenceVO and copies fields through ComponentVO's duplicateValues before its
 * own.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.item
{
	public abstract class BaseItemReferenceVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		/// <summary>
		/// -1 is the starting value for both reference ids until a setter or readExternal replaces
		/// it.
		/// </summary>
		private int _referenceEntityNr = -1;

		public ItemReferenceVO setReferenceEntityNr(
			int _referenceEntityNr) {
			if (this._referenceEntityNr != _referenceEntityNr) {
				this._referenceEntityNr = _referenceEntityNr;
				setDirtyFlagFor_MODIFIED();
			}
			// Returns this cast to ItemReferenceVO for chaining, so the instance must be one or
			// the cast throws.
			return (ItemReferenceVO)this;
		}

		public int referenceEntityNr {
			get {
				return _referenceEntityNr;
			}
			set {
				setReferenceEntityNr(value);
			}
		}

		private int _referenceIslandId = -1;

		public ItemReferenceVO setReferenceIslandId(
			int _referenceIslandId) {
			if (this._referenceIslandId != _referenceIslandId) {
				this._referenceIslandId = _referenceIslandId;
				setDirtyFlagFor_MODIFIED();
			}
			return (ItemReferenceVO)this;
		}

		public int referenceIslandId {
			get {
				return _referenceIslandId;
			}
			set {
				setReferenceIslandId(value);
			}
		}

		private ReferencePurpose _referencePurpose;

		public ItemReferenceVO setReferencePurpose(
			ReferencePurpose _referencePurpose) {
			// Null is rejected up front, so after this call the purpose is non-null; the field
			// itself starts out null until the first call or readExternal.
			if (_referencePurpose == null) {
				throw new ArgumentException("referencePurpose cannot be null");
			}
			bool valueChanged = false;
			if (this._referencePurpose == null) {
				// recognize a change from undefined to the default value null
				if (_referencePurpose != null) {
					this._referencePurpose = _referencePurpose;
					setDirtyFlagFor_MODIFIED();
				}
			} else {
				// !this._referencePurpose is null
				if (valueChanged
					|| (!this._referencePurpose.Equals(_referencePurpose))) {
					this._referencePurpose = _referencePurpose;
					setDirtyFlagFor_MODIFIED();
				}
			}
			return (ItemReferenceVO)this;
		}

		public ReferencePurpose referencePurpose {
			get {
				return _referencePurpose;
			}
			set {
				setReferencePurpose(value);
			}
		}

		/// Default constructor.
		protected BaseItemReferenceVO()
		{
		}

		public override void writeExternal(IDataOutput output)
		{
			// Checked before base.writeExternal, so a missing purpose fails without writing any
			// bytes of this object.
			if (_referencePurpose == null) {
				throw new ArgumentException("referencePurpose cannot be null");
			}
			base.writeExternal(output);
			output.writeInt(_referenceEntityNr);
			output.writeInt(_referenceIslandId);
			// Only the ordinal goes on the wire; readExternal relies on ReferencePurpose.byOrdinal
			// mapping it back, so each purpose's ordinal must match between writer and reader.
			output.writeInt(_referencePurpose.ordinal);
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_referenceEntityNr = input.readInt();
			_referenceIslandId = input.readInt();
			_referencePurpose = ReferencePurpose.byOrdinal(input.readInt());
		}


		/* @inheritDoc */
		public override string toString() {
			return "ItemReferenceVO [super=" + base.toString()
					+ ", referenceEntityNr=" + _referenceEntityNr
					+ ", referenceIslandId=" + _referenceIslandId
					+ ", referencePurpose=" + _referencePurpose
					+ "]";
		}

		/* @inheritDoc */
		public override bool equals(object obj) {
			return Equals(obj);
		}

		/* @inheritDoc */
		public override bool Equals(object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			// The ComponentVO part must match before the fields here are compared; the type check
			// then keeps instances of different runtime types apart.
			if (!base.Equals(obj))
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseItemReferenceVO other = (BaseItemReferenceVO)obj;
			if (_referenceEntityNr != other._referenceEntityNr)
				return false;
			if (_referenceIslandId != other._referenceIslandId)
				return false;
			if (_referencePurpose == null) {
				if (other._referencePurpose != null)
					return false;
			} else if (!_referencePurpose.Equals(other._referencePurpose))
				return false;
			return true;
		}

		/* @inheritDoc */
		public override int GetHashCode() {
			// The hash is taken from ComponentVO alone, so the three reference fields here do not
			// affect it.
			return base.GetHashCode();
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

		// ------------------------------------------- begin of duplication code

		public override VODynamicType duplicate() {
			ItemReferenceVO duplicate = (ItemReferenceVO)InstantiationUtil.Instantiate(typeof(ItemReferenceVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(ItemReferenceVO duplicate) {
			// ComponentVO's fields are copied first; the purpose is assigned directly rather than
			// duplicated.
			base.duplicateValues(duplicate);
			duplicate._referenceEntityNr = _referenceEntityNr;
			duplicate._referenceIslandId = _referenceIslandId;
			duplicate._referencePurpose = _referencePurpose;
		}

		protected void initializeDuplicate(ItemReferenceVO duplicate) {
			// nothing to do.
		}

		protected virtual void duplicateSubclassValues(ItemReferenceVO duplicate) {
			// nothing to do. should be overridden by subclasses.
		}

		/* @inheritDoc */
		public override Type serializationType()
		{
			return typeof(ItemReferenceVO);
		}

		/* @inheritDoc */
		public override bool isDuplicated()
		{
			return duplicated;
		}

		// ------------- end -- of duplication code

	}
}
