/*
 * Holds one production definition as a value object: scalar settings, an input goods list with
 * matching storage capacities, an output good and NOT_SET defaults, and moves it through a fixed
 * AMF3 binary layout. Each fluent setter stores a value only when it differs from the current one
 * and returns the instance cast to ProductionDefinitionVO, so chains such as setId(5).setName(n)
 * rely on that subclass. writeExternal and readExternal must handle the same fields in the same
 * order and encodings, because the stream carries no field names. duplicate builds a
 * ProductionDefinitionVO, gives it its own lists and duplicated goods through duplicateValues,
 * then runs the subclass hook.
 */
using System;
using flash;
using com.alvoria.anno.good;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.production
{
	/// <summary>
	/// Class BaseProductionDefinitionVO.
	/// </summary>
	public abstract class BaseProductionDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
	
		/// <summary>
		/// Set only on copies made by duplicate and returned by isDuplicated; it is neither
		/// serialized nor compared in Equals.
		/// </summary>
		protected bool duplicated;
	
		/// <summary>
		/// Shared SerializationFactory instance that turns each nested good into a short class id
		/// on write and a class id back into an instance on read.
		/// </summary>
		protected static SerializationFactory serializationFactory { get { return SerializationFactory.INSTANCE; } }
	
		private int _externalResourcePercentageCount;
		
		/// <summary>
		/// Starts at -1, the same value as NOT_SET; Equals and the hash both include it.
		/// </summary>
		private int _id = -1;
		
		private int _inputExternalResourceTags;
		
		/// <summary>
		/// The only scalar field writeExternal accepts as null: it is written behind a nullable
		/// marker, and its setter accepts null.
		/// </summary>
		private string _inputFieldOrDeposit;
		
		/// <summary>
		/// Both lists start empty rather than null, so a freshly built definition passes the list
		/// checks in writeExternal; _name and _outputGood still have to be set before writing.
		/// </summary>
		private Vector<GoodVO> _inputGoodList = new Vector<GoodVO>();
		
		private Vector<double> _inputStorageCapacityList = new Vector<double>();
		
		/// <summary>
		/// Starts at NOT_SET (-1), which matches none of the INPUTTYP_ constants 0 to 4, so an
		/// unset type stays distinct from INPUTTYP_NONE.
		/// </summary>
		private int _inputType = NOT_SET;
		
		private string _name;
		
		private GoodVO _outputGood;
		
		/// <summary>
		/// Values meant for inputType; setInputType does not check against them, so any int is
		/// stored and serialized as given.
		/// </summary>
		public const int INPUTTYP_DEPOSIT = 2;
		
		public const int INPUTTYP_EXTERNAL = 4;
		
		public const int INPUTTYP_FIELD = 3;
		
		public const int INPUTTYP_GOOD = 1;
		
		public const int INPUTTYP_NONE = 0;
		
		/// <summary>
		/// NOT_SET marks capacity, time and collectability as not yet set.
		/// </summary>
		private double _outputStorageCapacity = NOT_SET;
		
		private int _productionTime = NOT_SET;
		
		private int _userCollectable = NOT_SET;
		
		/// <summary>
		/// Shared -1 sentinel; _outputStorageCapacity holds it as the double -1.0.
		/// </summary>
		public const int NOT_SET = -1;
		
		
		
		/// <summary>Constructor for BaseProductionDefinitionVO</summary>
		protected BaseProductionDefinitionVO()
		{
		}
		
			
		/// <summary>Setter for the member externalResourcePercentageCount</summary>
		/// <param name="_externalResourcePercentageCount">(int) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setExternalResourcePercentageCount(int _externalResourcePercentageCount)
		{
			bool hasChanged = false;
			
			// Same pattern as every int setter below: assign when different, then return this; no
			// change notification is raised, so callers cannot tell whether the value moved.
			if (this._externalResourcePercentageCount != _externalResourcePercentageCount)
			{
				this._externalResourcePercentageCount = _externalResourcePercentageCount;
			}
			
			// The cast throws InvalidCastException when this instance is not a
			// ProductionDefinitionVO or a type derived from it.
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member externalResourcePercentageCount</summary>
		/// <returns>(int) value for the member</returns>
		public int externalResourcePercentageCount { 
			get { return _externalResourcePercentageCount; }
			set { setExternalResourcePercentageCount(value); }
		}
				
		/// <summary>Setter for the member id</summary>
		/// <param name="_id">(int) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setId(int _id)
		{
			bool hasChanged = false;
			
			if (this._id != _id)
			{
				this._id = _id;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member id</summary>
		/// <returns>(int) value for the member</returns>
		public int id { 
			get { return _id; }
			set { setId(value); }
		}
				
		/// <summary>Setter for the member inputExternalResourceTags</summary>
		/// <param name="_inputExternalResourceTags">(int) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setInputExternalResourceTags(int _inputExternalResourceTags)
		{
			bool hasChanged = false;
			
			if (this._inputExternalResourceTags != _inputExternalResourceTags)
			{
				this._inputExternalResourceTags = _inputExternalResourceTags;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member inputExternalResourceTags</summary>
		/// <returns>(int) value for the member</returns>
		public int inputExternalResourceTags { 
			get { return _inputExternalResourceTags; }
			set { setInputExternalResourceTags(value); }
		}
				
		/// <summary>Setter for the member inputFieldOrDeposit</summary>
		/// <param name="_inputFieldOrDeposit">(string) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setInputFieldOrDeposit(string _inputFieldOrDeposit)
		{
			bool hasChanged = false;
			
			// Null is handled on both sides: starting from null, only a non-null argument is
			// stored; starting from a value, a null argument is not Equal and so clears the field.
			// Example: setting "x" and then null leaves null.
			if (this._inputFieldOrDeposit == null)
			{
				if (_inputFieldOrDeposit != null)
				{
					this._inputFieldOrDeposit = _inputFieldOrDeposit;
				}
			}
			else if (hasChanged || !this._inputFieldOrDeposit.Equals(_inputFieldOrDeposit))
			{
				this._inputFieldOrDeposit = _inputFieldOrDeposit;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member inputFieldOrDeposit</summary>
		/// <returns>(string) value for the member</returns>
		public string inputFieldOrDeposit { 
			get { return _inputFieldOrDeposit; }
			set { setInputFieldOrDeposit(value); }
		}
				
		/// <summary>Setter for the member inputGoodList</summary>
		/// <param name="_inputGoodList">(Vector.&lt;GoodVO&gt;) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setInputGoodList(Vector<GoodVO> _inputGoodList)
		{
			// Null is rejected before the comparison, so this setter never leaves the list null.
			if (_inputGoodList == null)
			{
				throw new ArgumentException("inputGoodList cannot be null");
			}
			
			bool hasChanged = false;
			
			// When the stored list compares element-equal to the argument, the old Vector is kept
			// and the argument is not adopted; later changes to the caller's Vector then do not
			// reach this object.
			if (this._inputGoodList == null)
			{
				if (_inputGoodList != null)
				{
					this._inputGoodList = _inputGoodList;
				}
			}
			else if (hasChanged || !SerializationUtils.ListElementEquals<GoodVO>(this._inputGoodList, _inputGoodList))
			{
				this._inputGoodList = _inputGoodList;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member inputGoodList</summary>
		/// <returns>(Vector.&lt;GoodVO&gt;) value for the member</returns>
		public Vector<GoodVO> inputGoodList { 
			get { return _inputGoodList; }
			set { setInputGoodList(value); }
		}
				
		/// <summary>Setter for the member inputStorageCapacityList</summary>
		/// <param name="_inputStorageCapacityList">(Vector.&lt;double&gt;) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setInputStorageCapacityList(Vector<double> _inputStorageCapacityList)
		{
			// Same rules as setInputGoodList: null throws, and an element-equal list keeps the
			// existing Vector. Nothing here ties its length to inputGoodList.
			if (_inputStorageCapacityList == null)
			{
				throw new ArgumentException("inputStorageCapacityList cannot be null");
			}
			
			bool hasChanged = false;
			
			if (this._inputStorageCapacityList == null)
			{
				if (_inputStorageCapacityList != null)
				{
					this._inputStorageCapacityList = _inputStorageCapacityList;
				}
			}
			else if (hasChanged || !SerializationUtils.ListElementEquals<double>(this._inputStorageCapacityList, _inputStorageCapacityList))
			{
				this._inputStorageCapacityList = _inputStorageCapacityList;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member inputStorageCapacityList</summary>
		/// <returns>(Vector.&lt;double&gt;) value for the member</returns>
		public Vector<double> inputStorageCapacityList { 
			get { return _inputStorageCapacityList; }
			set { setInputStorageCapacityList(value); }
		}
				
		/// <summary>Setter for the member inputType</summary>
		/// <param name="_inputType">(int) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setInputType(int _inputType)
		{
			bool hasChanged = false;
			
			if (this._inputType != _inputType)
			{
				this._inputType = _inputType;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member inputType</summary>
		/// <returns>(int) value for the member</returns>
		public int inputType { 
			get { return _inputType; }
			set { setInputType(value); }
		}
				
		/// <summary>Setter for the member name</summary>
		/// <param name="_name">(string) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setName(string _name)
		{
			// A null name throws here and again in writeExternal; an equal string keeps the
			// current reference.
			if (_name == null)
			{
				throw new ArgumentException("name cannot be null");
			}
			
			bool hasChanged = false;
			
			if (this._name == null)
			{
				if (_name != null)
				{
					this._name = _name;
				}
			}
			else if (hasChanged || !this._name.Equals(_name))
			{
				this._name = _name;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member name</summary>
		/// <returns>(string) value for the member</returns>
		public string name { 
			get { return _name; }
			set { setName(value); }
		}
				
		/// <summary>Setter for the member outputGood</summary>
		/// <param name="_outputGood">(GoodVO) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setOutputGood(GoodVO _outputGood)
		{
			if (_outputGood == null)
			{
				throw new ArgumentException("outputGood cannot be null");
			}
			
			bool hasChanged = false;
			
			// A duplicated good that is a different reference replaces the stored one even when
			// Equals reports them equal; a non-duplicated good replaces it only when not Equal, so
			// an equal but distinct original leaves the old reference in place.
			hasChanged = _outputGood.isDuplicated() && (_outputGood != this._outputGood);
			if (this._outputGood == null)
			{
				if (_outputGood != null)
				{
					this._outputGood = _outputGood;
				}
			}
			else if (hasChanged || !this._outputGood.Equals(_outputGood))
			{
				this._outputGood = _outputGood;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member outputGood</summary>
		/// <returns>(GoodVO) value for the member</returns>
		public GoodVO outputGood { 
			get { return _outputGood; }
			set { setOutputGood(value); }
		}
				
		/// <summary>Setter for the member outputStorageCapacity</summary>
		/// <param name="_outputStorageCapacity">(double) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setOutputStorageCapacity(double _outputStorageCapacity)
		{
			bool hasChanged = false;
			
			// Exact double comparison, so 0.1 + 0.2 and 0.3 differ and that pair counts as a
			// change.
			if (this._outputStorageCapacity != _outputStorageCapacity)
			{
				this._outputStorageCapacity = _outputStorageCapacity;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member outputStorageCapacity</summary>
		/// <returns>(double) value for the member</returns>
		public double outputStorageCapacity { 
			get { return _outputStorageCapacity; }
			set { setOutputStorageCapacity(value); }
		}
				
		/// <summary>Setter for the member productionTime</summary>
		/// <param name="_productionTime">(int) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setProductionTime(int _productionTime)
		{
			bool hasChanged = false;
			
			if (this._productionTime != _productionTime)
			{
				this._productionTime = _productionTime;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member productionTime</summary>
		/// <returns>(int) value for the member</returns>
		public int productionTime { 
			get { return _productionTime; }
			set { setProductionTime(value); }
		}
				
		/// <summary>Setter for the member userCollectable</summary>
		/// <param name="_userCollectable">(int) value for the member</param>
		/// <returns>productionDefinitionVO instance</returns>
		public ProductionDefinitionVO setUserCollectable(int _userCollectable)
		{
			bool hasChanged = false;
			
			if (this._userCollectable != _userCollectable)
			{
				this._userCollectable = _userCollectable;
			}
			
			return (ProductionDefinitionVO)this;
		}
				
		/// <summary>Getter for the member userCollectable</summary>
		/// <returns>(int) value for the member</returns>
		public int userCollectable { 
			get { return _userCollectable; }
			set { setUserCollectable(value); }
		}
				
		/// <summary>Called by serialization stub</summary>
		/// <param name="output">output to write to</param>
		/// <returns>void</returns>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
			// All checks run before anything is written, so a failing instance writes nothing
			// here; a freshly built instance fails until name and outputGood are set.
			if (_inputGoodList == null)
			{
				throw new ArgumentException("inputGoodList cannot be null");
			}
			if (_inputStorageCapacityList == null)
			{
				throw new ArgumentException("inputStorageCapacityList cannot be null");
			}
			if (_name == null)
			{
				throw new ArgumentException("name cannot be null");
			}
			if (_outputGood == null)
			{
				throw new ArgumentException("outputGood cannot be null");
			}
			
			// Layout order: three ints, nullable inputFieldOrDeposit, good list, capacity list,
			// inputType, name, output good, outputStorageCapacity as a double, then productionTime
			// and userCollectable; readExternal mirrors it exactly.
			output.writeInt(_externalResourcePercentageCount);
			
			output.writeInt(_id);
			
			output.writeInt(_inputExternalResourceTags);
			
			// The string follows only when writeNullableObject returns true; readExternal tests
			// readNullableObject at the same position to decide whether to read it.
			if (writeNullableObject(_inputFieldOrDeposit, output))
			{
				output.writeUTF(_inputFieldOrDeposit);
			}
			
			// The element count comes first as an int, then that many entries. Example: two goods
			// with the second null write 2, then a full entry for the first and only the
			// writeNullableObject output for the second.
			output.writeInt(_inputGoodList == null ? 0 : _inputGoodList.length);
			if (_inputGoodList != null)
			{
				foreach (GoodVO entry in _inputGoodList)
				{
					if (writeNullableObject(entry, output))
					{
						// Each non-null good carries its class id so the reader can create the
						// right type; component classes add their header between the id and the
						// body.
						short entryClassId = serializationFactory.getClassIdentifier(entry);
						output.writeShort(entryClassId);
						if (serializationFactory.isComponent(entryClassId))
						{
							((ComponentVO)(object)entry).writeComponentHeader(output);
						}
						entry.writeExternal(output);
					}
				}
			}
			
			// Capacities go out as raw doubles, one per element, with no null markers.
			output.writeInt(_inputStorageCapacityList == null ? 0 : _inputStorageCapacityList.length);
			if (_inputStorageCapacityList != null)
			{
				foreach (double entry in _inputStorageCapacityList)
				{
					output.writeDouble(entry);
				}
			}
			
			output.writeInt(_inputType);
			
			// name goes out with no null marker, so readExternal always reads a string at this
			// position.
			output.writeUTF(_name);
			
			// The output good uses the same sequence as list entries (id, optional component
			// header, body) but with no nullable marker, because it is required.
			short outputGoodClassId = serializationFactory.getClassIdentifier(_outputGood);
			output.writeShort(outputGoodClassId);
			if (serializationFactory.isComponent(outputGoodClassId))
			{
				((ComponentVO)(object)_outputGood).writeComponentHeader(output);
			}
			_outputGood.writeExternal(output);
			
			// Written as a double even while it still holds NOT_SET, so -1 round-trips unchanged.
			output.writeDouble(_outputStorageCapacity);
			
			output.writeInt(_productionTime);
			
			output.writeInt(_userCollectable);
		}
		
		/// <summary>Called by serialization stub</summary>
		/// <param name="input">input to read from</param>
		/// <returns>void</returns>
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			// Reads straight into the fields and bypasses the setters, so their null checks and
			// equality tests do not apply to incoming data.
			_externalResourcePercentageCount = input.readInt();
			
			_id = input.readInt();
			
			_inputExternalResourceTags = input.readInt();
			
			// When the marker reads false, _inputFieldOrDeposit keeps whatever value it had before
			// this call.
			if(readNullableObject(input))
			{
				_inputFieldOrDeposit = input.readUTF();
			}
			
			// A negative count throws ArgumentException; a zero count yields an empty Vector, not
			// null.
			int inputGoodListLength = input.readInt();
			if (inputGoodListLength < 0)
			{
				throw new ArgumentException("inputGoodList length cannot be negative");
			}
			System.Collections.Generic.List<GoodVO> inputGoodListEntries = new System.Collections.Generic.List<GoodVO>();
			for (int i = 0; i < inputGoodListLength; i++)
			{
				// An entry whose marker reads false stays null in the list, matching the entries
				// writeExternal wrote without a body.
				GoodVO value = null;
				if (readNullableObject(input))
				{
					// Component ids are built through readComponent and others through
					// instantiate; either way, the new object's readExternal then reads its body.
					short classId = input.readShort();
					if (serializationFactory.isComponent(classId))
					{
						value = (GoodVO)serializationFactory.readComponent(input, classId);
					}
					else
					{
						value = (GoodVO)serializationFactory.instantiate(classId);
					}
					((FluorineFx.AMF3.IExternalizable)value).readExternal(input);
				}
				inputGoodListEntries.Add(value);
			}
			// Entries are read into a temporary List and then copied into a Vector of exactly that
			// size, so the field is replaced only after the whole list has been read.
			_inputGoodList = new Vector<GoodVO>(inputGoodListEntries.Count - 0);
			for (int i = 0; i < inputGoodListEntries.Count; i++)
			{
				_inputGoodList[i] = inputGoodListEntries[i];
			}
			
			// Same count rules as the good list: a negative count throws, and zero gives an empty
			// Vector.
			int inputStorageCapacityListLength = input.readInt();
			if (inputStorageCapacityListLength < 0)
			{
				throw new ArgumentException("inputStorageCapacityList length cannot be negative");
			}
			System.Collections.Generic.List<double> inputStorageCapacityListEntries = new System.Collections.Generic.List<double>();
			for (int i = 0; i < inputStorageCapacityListLength; i++)
			{
				double value = default(double);
				value = input.readDouble();
				inputStorageCapacityListEntries.Add(value);
			}
			_inputStorageCapacityList = new Vector<double>(inputStorageCapacityListEntries.Count - 0);
			for (int i = 0; i < inputStorageCapacityListEntries.Count; i++)
			{
				_inputStorageCapacityList[i] = inputStorageCapacityListEntries[i];
			}
			
			_inputType = input.readInt();
			
			// name and the output good are read unconditionally, mirroring the required fields on
			// the write side.
			_name = input.readUTF();
			
			short outputGoodClassId = input.readShort();
			if (serializationFactory.isComponent(outputGoodClassId))
			{
				_outputGood = (GoodVO)serializationFactory.readComponent(input, outputGoodClassId);
			}
			else
			{
				_outputGood = (GoodVO)serializationFactory.instantiate(outputGoodClassId);
			}
			((FluorineFx.AMF3.IExternalizable)_outputGood).readExternal(input);
			
			_outputStorageCapacity = input.readDouble();
			
			_productionTime = input.readInt();
			
			_userCollectable = input.readInt();
		}
		
		/// <summary>toString implementation for BaseProductionDefinitionVO</summary>
		/// <returns>string value for instance</returns>
		public virtual string toString()
		{
			return "ProductionDefinitionVO [externalResourcePercentageCount=" + _externalResourcePercentageCount + ", id=" + _id + ", inputExternalResourceTags=" + _inputExternalResourceTags + ", inputFieldOrDeposit=" + _inputFieldOrDeposit + ", inputGoodList=" + _inputGoodList + ", inputStorageCapacityList=" + _inputStorageCapacityList + ", inputType=" + _inputType + ", name=" + _name + ", outputGood=" + _outputGood + ", outputStorageCapacity=" + _outputStorageCapacity + ", productionTime=" + _productionTime + ", userCollectable=" + _userCollectable + "]";
		}
		
		/// <summary>equals implementation for BaseProductionDefinitionVO</summary>
		public virtual bool equals(object obj) 
		{
			return Equals(obj);
		}

		/// <summary>equals implementation for BaseProductionDefinitionVO</summary>
		public override bool Equals(object obj) 
		{	
			// Reference equality returns early; runtime types must match exactly, so instances of
			// two different subclasses never compare equal even with the same fields.
			if (this == obj) { return true; }
			if (obj == null) { return false; }
			if (this.GetType() != obj.GetType()) { return false; }
			BaseProductionDefinitionVO other = (BaseProductionDefinitionVO)obj;
			if (_externalResourcePercentageCount != other._externalResourcePercentageCount) { return false; }
			if (_id != other._id) { return false; }
			if (_inputExternalResourceTags != other._inputExternalResourceTags) { return false; }
			if (_inputFieldOrDeposit == null) {
			if (other._inputFieldOrDeposit != null) { return false; }
			} else if (!_inputFieldOrDeposit.Equals(other._inputFieldOrDeposit)) { return false; }
			// Lists are compared through ListElementEquals rather than by reference, so two
			// distinct Vectors can count as equal.
			if (_inputGoodList == null) {
			if (other._inputGoodList != null) { return false; }
			} else if (!SerializationUtils.ListElementEquals<GoodVO>(_inputGoodList, other._inputGoodList)) { return false; }
			if (_inputStorageCapacityList == null) {
			if (other._inputStorageCapacityList != null) { return false; }
			} else if (!SerializationUtils.ListElementEquals<double>(_inputStorageCapacityList, other._inputStorageCapacityList)) { return false; }
			if (_inputType != other._inputType) { return false; }
			if (_name == null) {
			if (other._name != null) { return false; }
			} else if (!_name.Equals(other._name)) { return false; }
			if (_outputGood == null) {
			if (other._outputGood != null) { return false; }
			} else if (!_outputGood.Equals(other._outputGood)) { return false; }
			if (_outputStorageCapacity != other._outputStorageCapacity) { return false; }
			if (_productionTime != other._productionTime) { return false; }
			if (_userCollectable != other._userCollectable) { return false; }
			return true;			
		}

		public override int GetHashCode()
		{
			// Hash built from the simple fields Equals compares (not its lists or nested
			// objects), so equal instances hash alike.
			unchecked
			{
				// Example: externalResourcePercentageCount 2 and id 5 give 17 * 31 + 2 = 529, then
				// 529 * 31 + 5 = 16404; unchecked lets later steps wrap instead of throwing.
				int result = 17;
				result = 31 * result + _externalResourcePercentageCount;
				result = 31 * result + _id;
				result = 31 * result + _inputExternalResourceTags;
				result = 31 * result + (_inputFieldOrDeposit == null ? 0 : _inputFieldOrDeposit.GetHashCode());
				result = 31 * result + _inputType;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + _outputStorageCapacity.GetHashCode();
				result = 31 * result + _productionTime;
				result = 31 * result + _userCollectable;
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
		
		/// <summary>Memberwise-duplicate the object</summary>
		public virtual VODynamicType duplicate()
		{
			// Always creates a ProductionDefinitionVO whatever the runtime type of this, so
			// subclass state reaches the copy only through duplicateSubclassValues.
			ProductionDefinitionVO duplicate = (ProductionDefinitionVO)InstantiationUtil.Instantiate(typeof(ProductionDefinitionVO));
			// The copy is flagged before its values are filled in; the original keeps its own
			// flag.
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Scalars and strings are assigned directly, while lists get fresh Vectors and each good
		/// is duplicated, so editing the copy's lists or goods does not touch the original.
		/// </summary>
		protected void duplicateValues(ProductionDefinitionVO duplicate)
		{
			duplicate._externalResourcePercentageCount = _externalResourcePercentageCount;
			duplicate._id = _id;
			duplicate._inputExternalResourceTags = _inputExternalResourceTags;
			duplicate._inputFieldOrDeposit = _inputFieldOrDeposit;
			// A null entry stays null in the copy, and each non-null good goes through its own
			// duplicate.
			if (_inputGoodList != null)
			{
				int __inputGoodListCount = _inputGoodList.length;
				Vector<GoodVO> __inputGoodList = new Vector<GoodVO>(__inputGoodListCount);
				for (int __inputGoodListCreator = 0; __inputGoodListCreator < __inputGoodListCount; __inputGoodListCreator++)
				{
					GoodVO _inputGoodListEntry = _inputGoodList[__inputGoodListCreator];
					if (_inputGoodListEntry != null)
						_inputGoodListEntry = (GoodVO)_inputGoodListEntry.duplicate();
					__inputGoodList[__inputGoodListCreator] = _inputGoodListEntry;
				}
				duplicate._inputGoodList = __inputGoodList;
			}
			// The doubles are copied value by value into a new Vector, so the two instances never
			// share this list.
			if (_inputStorageCapacityList != null)
			{
				int __inputStorageCapacityListCount = _inputStorageCapacityList.length;
				Vector<double> __inputStorageCapacityList = new Vector<double>(__inputStorageCapacityListCount);
				for (int __inputStorageCapacityListCreator = 0; __inputStorageCapacityListCreator < __inputStorageCapacityListCount; __inputStorageCapacityListCreator++)
				{
					double _inputStorageCapacityListEntry = _inputStorageCapacityList[__inputStorageCapacityListCreator];
					__inputStorageCapacityList[__inputStorageCapacityListCreator] = _inputStorageCapacityListEntry;
				}
				duplicate._inputStorageCapacityList = __inputStorageCapacityList;
			}
			duplicate._inputType = _inputType;
			duplicate._name = _name;
			// When _outputGood is null, the copy keeps the value that instantiation gave that
			// field.
			if (_outputGood != null)
				duplicate._outputGood = (GoodVO)_outputGood.duplicate();
			duplicate._outputStorageCapacity = _outputStorageCapacity;
			duplicate._productionTime = _productionTime;
			duplicate._userCollectable = _userCollectable;
		}
		
		
		protected void initializeDuplicate(ProductionDefinitionVO duplicate)
		{
		}
		
		/// <summary>Memberwise-duplicate the subclass part of the object. Should only be called after the base class has duplicated its part.</summary>
		protected virtual void duplicateSubclassValues(ProductionDefinitionVO duplicate)
		{
		}

		/// <summary>Returns the type used for serialization</summary>
		public virtual Type serializationType() 
		{
			// Reports ProductionDefinitionVO rather than the abstract base, matching the type
			// duplicate creates.
			return typeof(ProductionDefinitionVO);
		}
		
		/// <summary>Returns wether the object has been duplicated before</summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
