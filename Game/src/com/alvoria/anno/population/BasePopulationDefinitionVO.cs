/*
 * Holds a population definition (a conversion ratio, stack size, civ level, a list of need
 * definitions, two revolt timers and a list of revolt levels) and moves it through AMF3 binary
 * streams and in-memory copies. Setters assign only when the value differs and return the instance
 * cast to PopulationDefinitionVO for chaining. writeExternal and readExternal walk the fields in
 * one fixed order; needs are polymorphic, so each travels as a null marker, a short type id from
 * the shared SerializationFactory, an optional component header and a body, and is rebuilt through
 * the same factory on read. duplicate builds a fresh PopulationDefinitionVO, copies every field
 * and deep-copies both lists.
 */
namespace com.alvoria.anno.population {

	using FluorineFx.AMF3;
	using com.alvoria.anno.consumption;
	using com.alvoria.anno.serialization;

	using NeedDefinitionVO = com.alvoria.anno.consumption.NeedDefinitionVO;
	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;
	using SerializationUtils = com.alvoria.anno.serialization.SerializationUtils;

	/// <summary>
	/// Abstract base for a population definition; setters and duplicate() cast to
	/// PopulationDefinitionVO, which the concrete class must be.
	/// </summary>
	public abstract class BasePopulationDefinitionVO : IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// Set to true on the copy that duplicate() returns, before any values are copied into it;
		/// isDuplicated reports it.
		/// </summary>
		protected bool duplicated = false;

		/// <summary>
		/// Writer and reader share this one factory: ids produced by getClassIdentifier on write
		/// are turned back into objects by instantiate or readComponent on read.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		private double _ascensionConvertionRatio;

		/// <summary>
		/// Setters chain, for example setCivLevel(3).setRevoltTimer(60); the cast of this throws
		/// InvalidCastException if the runtime type is not PopulationDefinitionVO.
		/// </summary>
		public PopulationDefinitionVO setAscensionConvertionRatio( double _ascensionConvertionRatio) {

			bool statementExpr =
				false;
			// Compares through FloatToBinaryInt rather than ==, so the check follows the bit
			// pattern and not plain double equality.
			if (SerializationUtils.FloatToBinaryInt(this._ascensionConvertionRatio) != SerializationUtils.FloatToBinaryInt(_ascensionConvertionRatio)) {
				this._ascensionConvertionRatio = _ascensionConvertionRatio;
			}
			return (PopulationDefinitionVO) this;
		}

		public double ascensionConvertionRatio {
			get {
				return _ascensionConvertionRatio;
			}
			set {
				setAscensionConvertionRatio(value);
			}
		}


		private int _ascensionStacksize;

		/// <summary>
		/// Like the other int setters, it assigns only when the value changes, and the result is
		/// the same either way.
		/// </summary>
		public PopulationDefinitionVO setAscensionStacksize( int _ascensionStacksize) {

			bool statementExpr =
				false;
			if ( this._ascensionStacksize !=  _ascensionStacksize) {
				this._ascensionStacksize =  _ascensionStacksize;
			}
			return (PopulationDefinitionVO) this;
		}

		public int ascensionStacksize {
			get {
				return _ascensionStacksize;
			}
			set {
				setAscensionStacksize(value);
			}
		}


		private int _civLevel;

		public PopulationDefinitionVO setCivLevel( int _civLevel) {

			bool statementExpr =
				false;
			if ( this._civLevel !=  _civLevel) {
				this._civLevel =  _civLevel;
			}
			return (PopulationDefinitionVO) this;
		}

		public int civLevel {
			get {
				return _civLevel;
			}
			set {
				setCivLevel(value);
			}
		}


		/// <summary>
		/// Starts as an empty vector rather than null, so writeExternal works on a fresh instance.
		/// </summary>
		private flash.Vector<NeedDefinitionVO> _relativeNeedDefinitionVOs = new flash.Vector<NeedDefinitionVO>();

		/// <summary>
		/// A null argument throws ArgumentException before the field changes; otherwise the field
		/// is replaced by the argument only when ListElementEquals finds a difference, and a vector
		/// with equal elements keeps the existing one.
		/// </summary>
		public PopulationDefinitionVO setRelativeNeedDefinitionVOs(
			flash.Vector<NeedDefinitionVO> _relativeNeedDefinitionVOs) {

			if ( _relativeNeedDefinitionVOs == null) {
				throw new System.ArgumentException("relativeNeedDefinitionVOs cannot be null");
			}
			bool statementExpr =
				false;
			if (this._relativeNeedDefinitionVOs == null) {
				if (_relativeNeedDefinitionVOs != null) {
					this._relativeNeedDefinitionVOs = _relativeNeedDefinitionVOs;
				}
			} else if (statementExpr ||
					!SerializationUtils.ListElementEquals<NeedDefinitionVO>(this._relativeNeedDefinitionVOs,
						_relativeNeedDefinitionVOs)) {
				this._relativeNeedDefinitionVOs = _relativeNeedDefinitionVOs;
			}
			return (PopulationDefinitionVO) this;
		}

		public flash.Vector<NeedDefinitionVO> relativeNeedDefinitionVOs {
			get {
				return _relativeNeedDefinitionVOs;
			}
			set {
				setRelativeNeedDefinitionVOs(value);
			}
		}


		private int _revoltFixTimer;

		public PopulationDefinitionVO setRevoltFixTimer( int _revoltFixTimer) {

			bool statementExpr =
				false;
			if ( this._revoltFixTimer !=  _revoltFixTimer) {
				this._revoltFixTimer =  _revoltFixTimer;
			}
			return (PopulationDefinitionVO) this;
		}

		public int revoltFixTimer {
			get {
				return _revoltFixTimer;
			}
			set {
				setRevoltFixTimer(value);
			}
		}


		private flash.Vector<int> _revoltLevel = new flash.Vector<int>();

		/// <summary>
		/// Follows the same null and element-comparison rules as setRelativeNeedDefinitionVOs,
		/// comparing with ListElementEquals&lt;int&gt;.
		/// </summary>
		public PopulationDefinitionVO setRevoltLevel(
			flash.Vector<int> _revoltLevel) {

			if ( _revoltLevel == null) {
				throw new System.ArgumentException("revoltLevel cannot be null");
			}
			bool statementExpr =
				false;
			if (this._revoltLevel == null) {
				if (_revoltLevel != null) {
					this._revoltLevel = _revoltLevel;
				}
			} else if (statementExpr ||
					!SerializationUtils.ListElementEquals<int>(this._revoltLevel, _revoltLevel)) {
				this._revoltLevel = _revoltLevel;
			}
			return (PopulationDefinitionVO) this;
		}

		public flash.Vector<int> revoltLevel {
			get {
				return _revoltLevel;
			}
			set {
				setRevoltLevel(value);
			}
		}


		private int _revoltTimer;

		public PopulationDefinitionVO setRevoltTimer( int _revoltTimer) {

			bool statementExpr =
				false;
			if ( this._revoltTimer !=  _revoltTimer) {
				this._revoltTimer =  _revoltTimer;
			}
			return (PopulationDefinitionVO) this;
		}

		public int revoltTimer {
			get {
				return _revoltTimer;
			}
			set {
				setRevoltTimer(value);
			}
		}




		/// <summary>
		/// Field order is the wire format and must match readExternal: ratio, stack size, civ
		/// level, needs, fix timer, revolt levels, timer.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {

			// Both lists are checked before the first write, so a null list throws without leaving
			// a partial record in the output.
			if ( _relativeNeedDefinitionVOs == null) {
				throw new System.ArgumentException("relativeNeedDefinitionVOs cannot be null");
			}
			if ( _revoltLevel == null) {
				throw new System.ArgumentException("revoltLevel cannot be null");
			}
			// The ratio is written as a 32-bit float, so precision beyond float is lost on a round
			// trip; Equals can then differ from the sender's value.
			output.writeFloat((float) _ascensionConvertionRatio);
			output.writeInt( _ascensionStacksize);
			output.writeInt( _civLevel);
			// Each list is prefixed with its element count; readExternal rejects a negative count.
			output.writeInt( _relativeNeedDefinitionVOs == null ?
				0 : _relativeNeedDefinitionVOs.length);
			if ( _relativeNeedDefinitionVOs != null) {
				foreach (NeedDefinitionVO _relativeNeedDefinitionVO in  _relativeNeedDefinitionVOs) {
					// Each element carries a null marker; only non-null elements get a type id and
					// body, and nulls come back as null entries.
					if (writeNullableObject(_relativeNeedDefinitionVO, output)) {
						// The id is taken from the element's runtime type, so the reader can
						// rebuild the same concrete NeedDefinitionVO type rather than the declared
						// one.
						short typeIdentifier = serializationFactory.getClassIdentifier(
							_relativeNeedDefinitionVO);
						output.writeShort( typeIdentifier);
						// Component types also write a component header before the body, and the
						// reader checks the same id to read it back.
						if (serializationFactory.isComponent( typeIdentifier)) {
							((com.alvoria.anno.component.ComponentVO) (object) _relativeNeedDefinitionVO).writeComponentHeader(output);
						}
						_relativeNeedDefinitionVO.writeExternal(output);
					}
				}
			}
			// Revolt levels are written as a count and then one int each; for example [2, 5, 9]
			// becomes 3, 2, 5, 9.
			output.writeInt( _revoltFixTimer);
			output.writeInt( _revoltLevel == null ?
				0 : _revoltLevel.length);
			if ( _revoltLevel != null) {
				foreach (int _revoltLevelItem in  _revoltLevel) {
					output.writeInt( _revoltLevelItem);
				}
			}
			output.writeInt( _revoltTimer);
		}

		/// <summary>
		/// Fields are assigned as they are read, so an exception partway, such as a negative count,
		/// leaves the earlier fields already overwritten by the stream's values.
		/// </summary>
		public virtual void readExternal(IDataInput input) {

			// The float read here is widened back to double.
			_ascensionConvertionRatio =  input.readFloat();
			_ascensionStacksize =  input.readInt();
			_civLevel =  input.readInt();
			// The count written by writeExternal decides how many elements follow; a zero count
			// produces an empty vector, not null.
			int _relativeNeedDefinitionVOs_Count =  input.readInt();
			if (_relativeNeedDefinitionVOs_Count < 0) {
				throw new System.ArgumentException("relativeNeedDefinitionVOs count cannot be negative");
			}
			System.Collections.Generic.List<NeedDefinitionVO> _relativeNeedDefinitionVOs_Items = new System.Collections.Generic.List<NeedDefinitionVO>();
			for (int _relativeNeedDefinitionVOs_Index = 0; _relativeNeedDefinitionVOs_Index < _relativeNeedDefinitionVOs_Count; _relativeNeedDefinitionVOs_Index++) {
				NeedDefinitionVO _relativeNeedDefinitionVOs__item = null;
				// A false result means the writer stored a null element; the item stays null and
				// no type id or body is read for it.
				if (readNullableObject(input)) {
					short typeIdentifier = input.readShort();
					if (serializationFactory.isComponent(typeIdentifier)) {
						// Component types are built through readComponent, which consumes the
						// header; other types are instantiated bare, then every element reads its
						// own body.
						_relativeNeedDefinitionVOs__item = (NeedDefinitionVO) (object) serializationFactory.readComponent(input,
							typeIdentifier);
					} else {
						// Non-component ids are created empty through instantiate, and their body
						// is filled by the readExternal call that follows.
						_relativeNeedDefinitionVOs__item = (NeedDefinitionVO) (object) serializationFactory
							.instantiate(typeIdentifier);
					}
					((IExternalizable) _relativeNeedDefinitionVOs__item).readExternal(input);
				}
				// Null entries are added too, so the rebuilt list keeps the writer's length and
				// element positions.
				_relativeNeedDefinitionVOs_Items.Add(_relativeNeedDefinitionVOs__item);
			}
			// Items are gathered in a List first, then copied into a vector of exactly that size.
			_relativeNeedDefinitionVOs = new flash.Vector<NeedDefinitionVO>(_relativeNeedDefinitionVOs_Items.Count);
			for (int _relativeNeedDefinitionVOs_Index = 0; _relativeNeedDefinitionVOs_Index < _relativeNeedDefinitionVOs_Items.Count; _relativeNeedDefinitionVOs_Index++) {
				_relativeNeedDefinitionVOs[_relativeNeedDefinitionVOs_Index] = _relativeNeedDefinitionVOs_Items[_relativeNeedDefinitionVOs_Index];
			}
			_revoltFixTimer =  input.readInt();
			// Same count-then-items layout as the needs list, but plain ints carry no null marker
			// or type id.
			int _revoltLevel_Count =  input.readInt();
			if (_revoltLevel_Count < 0) {
				throw new System.ArgumentException("revoltLevel count cannot be negative");
			}
			System.Collections.Generic.List<int> _revoltLevel_Items = new System.Collections.Generic.List<int>();
			for (int _revoltLevel_Index = 0; _revoltLevel_Index < _revoltLevel_Count; _revoltLevel_Index++) {
				int _revoltLevel__item = 0;
				_revoltLevel__item = input.readInt();
				_revoltLevel_Items.Add(_revoltLevel__item);
			}
			_revoltLevel = new flash.Vector<int>(_revoltLevel_Items.Count);
			for (int _revoltLevel_Index = 0; _revoltLevel_Index < _revoltLevel_Items.Count; _revoltLevel_Index++) {
				_revoltLevel[_revoltLevel_Index] = _revoltLevel_Items[_revoltLevel_Index];
			}
			// Last field of the record; reading it leaves the input positioned just after this
			// object's data.
			_revoltTimer =  input.readInt();
		}

		public virtual string toString() {
			// The two vectors are concatenated through their own string conversion, so their
			// element output depends on the vector type.
			return "PopulationDefinitionVO [" +
				  "ascensionConvertionRatio=" +  _ascensionConvertionRatio + ", "+
				  "ascensionStacksize=" +  _ascensionStacksize + ", "+
				  "civLevel=" +  _civLevel + ", "+
				  "relativeNeedDefinitionVOs=" +  _relativeNeedDefinitionVOs + ", "+
				  "revoltFixTimer=" +  _revoltFixTimer + ", "+
				  "revoltLevel=" +  _revoltLevel + ", "+
				  "revoltTimer=" +  _revoltTimer +
				 "]" ;
		}

		/// <summary>
		/// Lowercase alias that delegates to Equals.
		/// </summary>
		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}

		/// <summary>
		/// Two instances are equal when their runtime types match, the ratio's bit values match,
		/// every scalar matches and both lists match element by element.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj) { //short cut
				return true;
			}

			if (obj == null) { // test if other is null
				return false;
			}

			// Exact type comparison means an instance of a further subclass never equals a
			// PopulationDefinitionVO holding the same values.
			if (this.GetType() != obj.GetType()) { // test if other is same class
				return false;
			}

			BasePopulationDefinitionVO other = (BasePopulationDefinitionVO) obj;


			// The ratio is compared bitwise, consistent with the setter.
			if (SerializationUtils.FloatToBinaryInt( _ascensionConvertionRatio) !=
				SerializationUtils.FloatToBinaryInt( other._ascensionConvertionRatio)) {
				return false;
			}

			if ( _ascensionStacksize !=  other._ascensionStacksize) {
				return false;
			}

			if ( _civLevel !=  other._civLevel) {
				return false;
			}
			// A null list equals only another null list; otherwise ListElementEquals decides.
			if ( _relativeNeedDefinitionVOs == null) {
				if ( other._relativeNeedDefinitionVOs != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_relativeNeedDefinitionVOs,
					other._relativeNeedDefinitionVOs)) {
				return false;
			}

			if ( _revoltFixTimer !=  other._revoltFixTimer) {
				return false;
			}
			if ( _revoltLevel == null) {
				if ( other._revoltLevel != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_revoltLevel,   other._revoltLevel)) {
				return false;
			}

			if ( _revoltTimer !=  other._revoltTimer) {
				return false;
			}
			return true;

		}

		/// <summary>
		/// Only the scalar fields are hashed; equal instances still hash alike because Equals
		/// requires equal scalars, while instances that differ only in their lists share a hash.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int hash = 17;
				// Hashes the same FloatToBinaryInt value that Equals compares, keeping hash and
				// equality consistent for the ratio.
				hash = hash * 31 + SerializationUtils.FloatToBinaryInt(_ascensionConvertionRatio).GetHashCode();
				hash = hash * 31 + _ascensionStacksize;
				hash = hash * 31 + _civLevel;
				hash = hash * 31 + _revoltFixTimer;
				hash = hash * 31 + _revoltTimer;
				return hash;
			}
		}

		/// <summary>
		/// A true result tells the caller a non-null object follows, and the caller then writes its
		/// type id and body.
		/// </summary>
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
		/// The copy is always created as PopulationDefinitionVO whatever the runtime type; further
		/// fields reach it only through an override of duplicateSubclassValues, which runs last so
		/// the base fields are already copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			PopulationDefinitionVO duplicate = (PopulationDefinitionVO) InstantiationUtil.Instantiate(typeof(PopulationDefinitionVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);

			duplicateValues(duplicate);

			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		/// <summary>
		/// Scalars are assigned straight into the copy's fields, bypassing the setters and their
		/// change checks.
		/// </summary>
		protected void duplicateValues(PopulationDefinitionVO duplicate)
		{
			duplicate._ascensionConvertionRatio = _ascensionConvertionRatio;

			duplicate._ascensionStacksize = _ascensionStacksize;

			duplicate._civLevel = _civLevel;
			if (_relativeNeedDefinitionVOs != null) {
				int _relativeNeedDefinitionVOs_Length = _relativeNeedDefinitionVOs.length;
				// Each non-null need is deep-copied through duplicate(); null entries stay null,
				// so the copy shares no need objects with the original.
				flash.Vector<NeedDefinitionVO> _relativeNeedDefinitionVOsDuplicate = new flash.Vector<NeedDefinitionVO>(_relativeNeedDefinitionVOs_Length);
				for (int i = 0; i < _relativeNeedDefinitionVOs_Length; i++)
				{
					NeedDefinitionVO _relativeNeedDefinitionVOsItem = _relativeNeedDefinitionVOs[i];
					if (_relativeNeedDefinitionVOsItem != null) {
						_relativeNeedDefinitionVOsItem = (NeedDefinitionVO) _relativeNeedDefinitionVOsItem.duplicate();
					}
					_relativeNeedDefinitionVOsDuplicate[i] = _relativeNeedDefinitionVOsItem;
				}
				duplicate._relativeNeedDefinitionVOs = _relativeNeedDefinitionVOsDuplicate;
			}

			duplicate._revoltFixTimer = _revoltFixTimer;
			// Revolt levels are copied element by element into a new vector of the same length, so
			// later changes to one instance's vector do not reach the other.
			if (_revoltLevel != null) {
				int _revoltLevel_Length = _revoltLevel.length;
				flash.Vector<int> _revoltLevelDuplicate = new flash.Vector<int>(_revoltLevel_Length);
				for (int i = 0; i < _revoltLevel_Length; i++)
				{
					int _revoltLevelItem = _revoltLevel[i];
					_revoltLevelDuplicate[i] = _revoltLevelItem;
				}
				duplicate._revoltLevel = _revoltLevelDuplicate;
			}

			duplicate._revoltTimer = _revoltTimer;

		}

		/// <summary>
		/// Runs before any values are copied; it does nothing here.
		/// </summary>
		protected void initializeDuplicate(PopulationDefinitionVO duplicate)
		{
		}
		/// <summary>
		/// Override point for a subclass to copy its own fields after the base fields are set.
		/// </summary>
		protected virtual void duplicateSubclassValues(PopulationDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Reports PopulationDefinitionVO regardless of the runtime subtype.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return typeof(PopulationDefinitionVO);
		}

		/// <summary>
		/// True for copies produced by duplicate(), false for instances built any other way in this
		/// code.
		/// </summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
