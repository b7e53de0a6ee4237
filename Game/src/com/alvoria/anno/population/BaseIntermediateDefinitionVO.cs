/*
 * Holds four values (amount, baseCivLevel, intermediateLevelIndex, name) and moves them through
 * three paths: the chaining setters and properties, AMF3 externalization via writeExternal and
 * readExternal, and duplicate. Each setter returns the object cast to IntermediateDefinitionVO, so
 * the runtime instance must be of that type or a subclass of it, or the cast throws
 * InvalidCastException. Equals and GetHashCode use the same four fields. duplicate copies them
 * into a fresh IntermediateDefinitionVO before calling a subclass hook.
 */
namespace com.alvoria.anno.population {

	using FluorineFx.AMF3;
	using com.alvoria.anno.serialization;

	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;

	public abstract class BaseIntermediateDefinitionVO : IExternalizable, Duplicable, VODynamicType {
		protected bool duplicated = false;

		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		private int _amount;

		/// <summary>
		/// Stores the value only when it differs and returns the same instance, so calls can be
		/// chained, e.g. setAmount(3).setBaseCivLevel(1).
		/// </summary>
		public IntermediateDefinitionVO setAmount( int _amount) {

			bool statementExpr =
				false;
			if ( this._amount != _amount) {
				this._amount = _amount;
			}
			return (IntermediateDefinitionVO) this;
		}

		public int amount {
			get {
				return _amount;
			}
			set {
				setAmount(value);
			}
		}

		private int _baseCivLevel;

		public IntermediateDefinitionVO setBaseCivLevel( int _baseCivLevel) {

			bool statementExpr =
				false;
			if ( this._baseCivLevel != _baseCivLevel) {
				this._baseCivLevel = _baseCivLevel;
			}
			return (IntermediateDefinitionVO) this;
		}

		public int baseCivLevel {
			get {
				return _baseCivLevel;
			}
			set {
				setBaseCivLevel(value);
			}
		}

		private int _intermediateLevelIndex;

		public IntermediateDefinitionVO setIntermediateLevelIndex( int _intermediateLevelIndex) {

			bool statementExpr =
				false;
			if ( this._intermediateLevelIndex !=  _intermediateLevelIndex) {
				this._intermediateLevelIndex =  _intermediateLevelIndex;
			}
			return (IntermediateDefinitionVO) this;
		}

		public int intermediateLevelIndex {
			get {
				return _intermediateLevelIndex;
			}
			set {
				setIntermediateLevelIndex(value);
			}
		}

		private string _name;

		/// <summary>
		/// Rejects null with ArgumentException before any assignment, so through this setter and
		/// the name property the field can only become a non-null string. The stored value is
		/// replaced only when it differs by string Equals.
		/// </summary>
		public IntermediateDefinitionVO setName( string _name) {

			if ( _name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			bool statementExpr =
				false;
			if (this._name == null) {
				if (_name != null) {
					this._name = _name;
				}
			} else if (statementExpr ||
					!this._name.Equals(_name)) {
				this._name = _name;
			}
			return (IntermediateDefinitionVO) this;
		}

		public string name {
			get {
				return _name;
			}
			set {
				setName(value);
			}
		}




		/// <summary>
		/// Throws before writing anything if name was never set, as on a fresh instance. Otherwise
		/// it writes three ints and then the UTF string, in the exact order readExternal expects.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {

			if ( _name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			output.writeInt( _amount);
			output.writeInt( _baseCivLevel);
			output.writeInt( _intermediateLevelIndex);
			output.writeUTF( _name);
		}

		/// <summary>
		/// Reads the fields back in the order writeExternal wrote them. name is taken from readUTF
		/// as it comes, without the null check setName applies.
		/// </summary>
		public virtual void readExternal(IDataInput input) {

			_amount =  input.readInt();
			_baseCivLevel =  input.readInt();
			_intermediateLevelIndex =  input.readInt();
			_name =  input.readUTF();
		}

		public virtual string toString() {
			return "IntermediateDefinitionVO [" +
				  "amount=" +  _amount + ", "+
				  "baseCivLevel=" +  _baseCivLevel + ", "+
				  "intermediateLevelIndex=" +  _intermediateLevelIndex + ", "+
				  "name=" +  _name +
				 "]" ;
		}

		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}

		/// <summary>
		/// Two objects are equal only when their runtime types match exactly, so a subclass
		/// instance never equals a plain IntermediateDefinitionVO with the same fields. The four
		/// fields are then compared, with two null names counting as equal.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj) { //short cut
				return true;
			}

			if (obj == null) { // test if other is null
				return false;
			}

			if (this.GetType() != obj.GetType()) { // test if other is same class
				return false;
			}

			BaseIntermediateDefinitionVO other = (BaseIntermediateDefinitionVO) obj;


			if ( _amount !=  other._amount) {
				return false;
			}

			if ( _baseCivLevel !=  other._baseCivLevel) {
				return false;
			}

			if ( _intermediateLevelIndex !=  other._intermediateLevelIndex) {
				return false;
			}

			if ( _name == null) {
				if ( other._name != null) {
					return false;
				}
			} else if (!_name.Equals( other._name)) {
				return false;
			}
			return true;

		}

		/// <summary>
		/// Hash is computed from the same fields Equals compares, so equal instances land in the
		/// same hash bucket.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				// Example: amount 2, baseCivLevel 1, index 0 and a null name give 17, then 529,
				// 16400, 508400 and 15760400. unchecked lets large values wrap instead of
				// throwing.
				int result = 17;
				result = 31 * result + _amount;
				result = 31 * result + _baseCivLevel;
				result = 31 * result + _intermediateLevelIndex;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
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
		/// Asks InstantiationUtil for an IntermediateDefinitionVO and marks it duplicated. It then
		/// runs the initialize hook, the field copy and the virtual subclass hook in that order, so
		/// an override of duplicateSubclassValues sees the base fields already copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			IntermediateDefinitionVO duplicate = (IntermediateDefinitionVO) InstantiationUtil.Instantiate(typeof(IntermediateDefinitionVO));
			duplicate.duplicated = true;

			initializeDuplicate(duplicate);

			duplicateValues(duplicate);

			duplicateSubclassValues(duplicate);

			return duplicate;
		}

		protected void duplicateValues(IntermediateDefinitionVO duplicate)
		{
			duplicate._amount = _amount;

			duplicate._baseCivLevel = _baseCivLevel;

			duplicate._intermediateLevelIndex = _intermediateLevelIndex;

			duplicate._name = _name;

		}

		protected void initializeDuplicate(IntermediateDefinitionVO duplicate)
		{
		}
		/// <summary>
		/// Empty here; it is virtual so a subclass can copy fields of its own after duplicateValues
		/// has run.
		/// </summary>
		protected virtual void duplicateSubclassValues(IntermediateDefinitionVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			return typeof(IntermediateDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
