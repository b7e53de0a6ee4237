/*
 * Holds ascension-right counters, a civ level, residence counts and a per-upgradeable residence
 * vector on top of ComponentVO. Each setter stores a new value only when it differs, then calls
 * setDirtyFlagFor_MODIFIED and returns the object as PopulationVO for chaining. The linked
 * PopulationDefinitionVO is not serialized. Instead the abstract updatePopulationDefinitionVO runs
 * after every setCivLevel and at the end of readExternal, so a concrete subclass can rebuild it
 * from the restored fields. duplicate deep-copies the definition and the vector, and Equals
 * compares every field after ComponentVO's own check.
 */
namespace com.alvoria.anno.population {

	using FluorineFx.AMF3;
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;

	using ComponentVO = com.alvoria.anno.component.ComponentVO;

	public abstract class BasePopulationVO : ComponentVO, IExternalizable, Duplicable, VODynamicType, IUpdatePopulationVO {
		protected bool duplicated = false;

		private bool _ascensionEnabled;

		/// <summary>
		/// Only a real change marks the component modified; setting the current value again leaves
		/// the dirty flag alone. The instance is still returned cast to PopulationVO, which throws
		/// InvalidCastException if the runtime type is not PopulationVO or a subclass.
		/// </summary>
		public PopulationVO setAscensionEnabled( bool _ascensionEnabled) {

			bool statementExpr =
				false;
			if ( this._ascensionEnabled != _ascensionEnabled) {
				this._ascensionEnabled = _ascensionEnabled;
				setDirtyFlagFor_MODIFIED();
			}
			return (PopulationVO) this;
		}

		public bool ascensionEnabled {
			get {
				return _ascensionEnabled;
			}
			set {
				setAscensionEnabled(value);
			}
		}


		private int _boughtAscensionRights;

		public PopulationVO setBoughtAscensionRights( int _boughtAscensionRights) {

			bool statementExpr =
				false;
			if ( this._boughtAscensionRights !=  _boughtAscensionRights) {
				this._boughtAscensionRights =  _boughtAscensionRights;
				setDirtyFlagFor_MODIFIED();
			}
			return (PopulationVO) this;
		}

		public int boughtAscensionRights {
			get {
				return _boughtAscensionRights;
			}
			set {
				setBoughtAscensionRights(value);
			}
		}


		private int _calculatedAscensionRights;

		public PopulationVO setCalculatedAscensionRights( int _calculatedAscensionRights) {

			bool statementExpr =
				false;
			if ( this._calculatedAscensionRights !=  _calculatedAscensionRights) {
				this._calculatedAscensionRights =  _calculatedAscensionRights;
				setDirtyFlagFor_MODIFIED();
			}
			return (PopulationVO) this;
		}

		public int calculatedAscensionRights {
			get {
				return _calculatedAscensionRights;
			}
			set {
				setCalculatedAscensionRights(value);
			}
		}


		private int _civLevel;

		/// <summary>
		/// Unlike the other setters, this one runs updatePopulationDefinitionVO on every call, even
		/// when the level is unchanged, so the definition is refreshed whenever civLevel is set.
		/// The dirty flag is still set only on a real change.
		/// </summary>
		public PopulationVO setCivLevel( int _civLevel) {

			bool statementExpr =
				false;
			if ( this._civLevel !=  _civLevel) {
				this._civLevel =  _civLevel;
				setDirtyFlagFor_MODIFIED();
			}

			// update population definition on civ level change
			updatePopulationDefinitionVO();

			return (PopulationVO) this;
		}
		
		public int civLevel {
			get {
				return _civLevel;
			}
			set {
				setCivLevel(value);
			}
		}


		private int _numberOfResidences;

		public PopulationVO setNumberOfResidences( int _numberOfResidences) {

			bool statementExpr =
				false;
			if ( this._numberOfResidences !=  _numberOfResidences) {
				this._numberOfResidences =  _numberOfResidences;
				setDirtyFlagFor_MODIFIED();
			}
			return (PopulationVO) this;
		}

		public int numberOfResidences {
			get {
				return _numberOfResidences;
			}
			set {
				setNumberOfResidences(value);
			}
		}


		private PopulationDefinitionVO _populationDefinitionVO;

		/// <summary>
		/// Null throws ArgumentException. When a definition is already held, the new one replaces
		/// it if it is not Equal, or if it is a different object that reports isDuplicated. For
		/// example, a duplicated copy that compares equal to the current definition still replaces
		/// it and marks the component modified. Each replacement sets the dirty flag.
		/// </summary>
		protected PopulationVO setPopulationDefinitionVO( PopulationDefinitionVO _populationDefinitionVO) {

			if ( _populationDefinitionVO == null) {
				throw new System.ArgumentException("populationDefinitionVO cannot be null");
			}
				bool statementExpr =
					_populationDefinitionVO != null && _populationDefinitionVO.isDuplicated() &&
					_populationDefinitionVO != this._populationDefinitionVO;
			if (this._populationDefinitionVO == null) {
				if (_populationDefinitionVO != null) {
					this._populationDefinitionVO = _populationDefinitionVO;
					setDirtyFlagFor_MODIFIED();
				}
			} else if (statementExpr ||
					!this._populationDefinitionVO.Equals(_populationDefinitionVO)) {
				this._populationDefinitionVO = _populationDefinitionVO;
				setDirtyFlagFor_MODIFIED();
			}
			return (PopulationVO) this;
		}

		public PopulationDefinitionVO populationDefinitionVO {
			get {
				return _populationDefinitionVO;
			}
			set {
				setPopulationDefinitionVO(value);
			}
		}


		private int _producedAscensionRights;

		public PopulationVO setProducedAscensionRights( int _producedAscensionRights) {

			bool statementExpr =
				false;
			if ( this._producedAscensionRights !=  _producedAscensionRights) {
				this._producedAscensionRights =  _producedAscensionRights;
				setDirtyFlagFor_MODIFIED();
			}
			return (PopulationVO) this;
		}

		public int producedAscensionRights {
			get {
				return _producedAscensionRights;
			}
			set {
				setProducedAscensionRights(value);
			}
		}


		private flash.Vector<int> _residencesByUpgradeable;

		/// <summary>
		/// Null throws ArgumentException. The new vector is compared with the stored one through
		/// SerializationUtils.ArrayElementEquals, and the stored reference is replaced and the
		/// dirty flag set only when that reports a difference.
		/// </summary>
		public PopulationVO setResidencesByUpgradeable( flash.Vector<int> _residencesByUpgradeable) {

			if ( _residencesByUpgradeable == null) {
				throw new System.ArgumentException("residencesByUpgradeable cannot be null");
			}
				bool statementExpr =
					!SerializationUtils.ArrayElementEquals(this._residencesByUpgradeable, _residencesByUpgradeable);
			if (statementExpr) {
				this._residencesByUpgradeable = _residencesByUpgradeable;
				setDirtyFlagFor_MODIFIED();
			}
			return (PopulationVO) this;
		}

		public flash.Vector<int> residencesByUpgradeable {
			get {
				return _residencesByUpgradeable;
			}
			set {
				setResidencesByUpgradeable(value);
			}
		}


		private int _usedAscensionRights;

		public PopulationVO setUsedAscensionRights( int _usedAscensionRights) {

			bool statementExpr =
				false;
			if ( this._usedAscensionRights !=  _usedAscensionRights) {
				this._usedAscensionRights =  _usedAscensionRights;
				setDirtyFlagFor_MODIFIED();
			}
			return (PopulationVO) this;
		}

		public int usedAscensionRights {
			get {
				return _usedAscensionRights;
			}
			set {
				setUsedAscensionRights(value);
			}
		}



		/// <summary>
		/// The null check comes before base.writeExternal, so a missing vector aborts before this
		/// method writes any bytes. After the inherited fields come the flag, five ints, the vector
		/// length and its elements, then usedAscensionRights; populationDefinitionVO is not
		/// written. Example: a vector of 3, 0, 1 writes 3 followed by 3, 0 and 1.
		/// </summary>
		public override void writeExternal(IDataOutput output) {

			if ( _residencesByUpgradeable == null) {
				throw new System.ArgumentException("residencesByUpgradeable cannot be null");
			}
			base.writeExternal(output);
			output.writeBoolean( _ascensionEnabled);
			output.writeInt( _boughtAscensionRights);
			output.writeInt( _calculatedAscensionRights);
			output.writeInt( _civLevel);
			output.writeInt( _numberOfResidences);
			output.writeInt( _producedAscensionRights);
			output.writeInt( _residencesByUpgradeable.length);
			for (int _residencesByUpgradeable_Index = 0; _residencesByUpgradeable_Index < _residencesByUpgradeable.length; _residencesByUpgradeable_Index++) {
				output.writeInt( _residencesByUpgradeable[_residencesByUpgradeable_Index]);
			}
			output.writeInt( _usedAscensionRights);
		}

		public override void readExternal(IDataInput input) {

			base.readExternal(input);
			_ascensionEnabled =  input.readBoolean();
			_boughtAscensionRights =  input.readInt();
			_calculatedAscensionRights =  input.readInt();
			_civLevel =  input.readInt();
			_numberOfResidences =  input.readInt();
			_producedAscensionRights =  input.readInt();
			// A negative count from the stream is rejected before any element is read; a count of
			// zero yields an empty vector.
			int _residencesByUpgradeable_Count =  input.readInt();
			if (_residencesByUpgradeable_Count < 0) {
				throw new System.ArgumentException("residencesByUpgradeable count cannot be negative");
			}
			System.Collections.Generic.List<int> _residencesByUpgradeable_Items = new System.Collections.Generic.List<int>();
			for (int _residencesByUpgradeable_Index = 0; _residencesByUpgradeable_Index < _residencesByUpgradeable_Count; _residencesByUpgradeable_Index++) {
				_residencesByUpgradeable_Items.Add(input.readInt());
			}
			// Elements are gathered in a List first and then copied into a vector sized to the
			// list's count.
			_residencesByUpgradeable = new flash.Vector<int>(_residencesByUpgradeable_Items.Count);
			for (int _residencesByUpgradeable_Index = 0; _residencesByUpgradeable_Index < _residencesByUpgradeable_Items.Count; _residencesByUpgradeable_Index++) {
				_residencesByUpgradeable[_residencesByUpgradeable_Index] = _residencesByUpgradeable_Items[_residencesByUpgradeable_Index];
			}
			// usedAscensionRights is the last field written, so it is read last. Only after it
			// does the definition refresh run, so the refresh sees every restored value, civLevel
			// included.
			_usedAscensionRights =  input.readInt();
			// update population definition on serialization
			updatePopulationDefinitionVO();
		}

		// to be implemented  in concrete implementations
		public abstract void updatePopulationDefinitionVO();

		public override string toString() {
			return "PopulationVO [" + "super=" + base.toString() + ", "+
				  "ascensionEnabled=" +  _ascensionEnabled + ", "+
				  "boughtAscensionRights=" +  _boughtAscensionRights + ", "+
				  "calculatedAscensionRights=" +  _calculatedAscensionRights + ", "+
				  "civLevel=" +  _civLevel + ", "+
				  "numberOfResidences=" +  _numberOfResidences + ", "+
				  "populationDefinitionVO=" +  _populationDefinitionVO + ", "+
				  "producedAscensionRights=" +  _producedAscensionRights + ", "+
				  "residencesByUpgradeable=" +  SerializationUtils.ToElementString(_residencesByUpgradeable) + ", "+
				  "usedAscensionRights=" +  _usedAscensionRights +
				 "]" ;
		}

		public override bool equals(object obj) {
			return this.Equals(obj);
		}

		/// <summary>
		/// ComponentVO's Equals is checked before the exact-type test, and both must pass.
		/// populationDefinitionVO is compared with its own Equals, with null matching only null,
		/// and the residence vectors are compared through SerializationUtils.ArrayElementEquals.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj) { //short cut
				return true;
			}

			if (obj == null) { // test if other is null
				return false;
			}
			if (!base.Equals(obj)) { // test inherited properties
				return false;
			}
			if (this.GetType() != obj.GetType()) { // test if other is same class
				return false;
			}

			BasePopulationVO other = (BasePopulationVO) obj;
			if ( _ascensionEnabled !=  other._ascensionEnabled) {
				return false;
			}

			if ( _boughtAscensionRights !=  other._boughtAscensionRights) {
				return false;
			}

			if ( _calculatedAscensionRights !=  other._calculatedAscensionRights) {
				return false;
			}

			if ( _civLevel !=  other._civLevel) {
				return false;
			}

			if ( _numberOfResidences !=  other._numberOfResidences) {
				return false;
			}
			if ( _populationDefinitionVO == null) {
				if ( other._populationDefinitionVO != null) {
					return false;
				}
			} else if (!_populationDefinitionVO.Equals( other._populationDefinitionVO)) {
				return false;
			}

			if ( _producedAscensionRights !=  other._producedAscensionRights) {
				return false;
			}
			if (!SerializationUtils.ArrayElementEquals( _residencesByUpgradeable,   other._residencesByUpgradeable)) {
				return false;
			}

			if ( _usedAscensionRights !=  other._usedAscensionRights) {
				return false;
			}
			return true;

		}

		/// <summary>
		/// Returns the inherited hash unchanged, ignoring the fields this class adds. Because
		/// Equals here also requires base.Equals, equal instances share a hash as long as the base
		/// class keeps its own Equals and GetHashCode consistent.
		/// </summary>
		public override int GetHashCode() {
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

		/// <summary>
		/// Asks InstantiationUtil for a PopulationVO and flags it duplicated. It then runs the
		/// initialize hook, the field copy and the virtual subclass hook in that order.
		/// </summary>
		public override VODynamicType duplicate()
		{
			PopulationVO duplicate = (PopulationVO) InstantiationUtil.Instantiate(typeof(PopulationVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);

			duplicateValues(duplicate);

			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		/// <summary>
		/// base.duplicateValues copies the inherited fields first. The definition is copied through
		/// its own duplicate(), and the vector goes into a new vector of the same length, so later
		/// element changes in either copy's vector do not reach the other. A null definition or
		/// vector is not assigned on the duplicate.
		/// </summary>
		protected void duplicateValues(PopulationVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._ascensionEnabled = _ascensionEnabled;

			duplicate._boughtAscensionRights = _boughtAscensionRights;

			duplicate._calculatedAscensionRights = _calculatedAscensionRights;

			duplicate._civLevel = _civLevel;

			duplicate._numberOfResidences = _numberOfResidences;
			if (_populationDefinitionVO != null) {
				duplicate._populationDefinitionVO = (PopulationDefinitionVO) _populationDefinitionVO.duplicate();
			}

			duplicate._producedAscensionRights = _producedAscensionRights;
			if (_residencesByUpgradeable != null) {
				int _residencesByUpgradeable_Length = _residencesByUpgradeable.length;
				flash.Vector<int> _residencesByUpgradeableDuplicate = new flash.Vector<int>(_residencesByUpgradeable_Length);
				for (int i = 0; i < _residencesByUpgradeable_Length; i++)
				{
					int _residencesByUpgradeableItem = _residencesByUpgradeable[i];
					_residencesByUpgradeableDuplicate[i] = _residencesByUpgradeableItem;
				}
				duplicate._residencesByUpgradeable = _residencesByUpgradeableDuplicate;
			}

			duplicate._usedAscensionRights = _usedAscensionRights;

		}

		protected void initializeDuplicate(PopulationVO duplicate)
		{
		}
		protected virtual void duplicateSubclassValues(PopulationVO duplicate)
		{
		}

		/// <summary>
		/// Reports PopulationVO as the serialization type whatever the instance's subclass, unless
		/// a subclass overrides this.
		/// </summary>
		public override System.Type serializationType()
		{
			return typeof(PopulationVO);
		}

		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}
