/*
 * Describes a good's static definition: category, id, logistic flag, maximum amount, name, need
 * price, production costs, production time and tax. It exchanges this over AMF3 with writeExternal
 * and readExternal in that same field order. Category, productionCosts and productionTime start at
 * NOT_SET until they are set or read. Name is the only field guarded against null: setName and
 * writeExternal reject it, so a definition must be given a name before it can be written. Equals
 * compares all nine fields, GetHashCode mixes only the int, bool and string ones, and duplicate
 * produces a GoodDefinitionVO copy marked as duplicated.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.good {
  public abstract class BaseGoodDefinitionVO : IExternalizable, Duplicable, VODynamicType {

    protected static SerializationFactory serializationFactory {
      get { return SerializationFactory.INSTANCE; }
    }

    #region Constants

    /// <summary>
    /// Sentinel -1 for fields that have no value yet; it is the initial value of category,
    /// productionCosts and productionTime.
    /// </summary>
    public const int NOT_SET = -1;

    #endregion

    #region Properties

    #region Category

    private int _category = NOT_SET;

    /// <summary>
    ///   Setter method for category.
    /// </summary>
    public GoodDefinitionVO setCategory(int _category) {
      if(this._category != _category) {
        this._category = _category;
      }

      return (GoodDefinitionVO)this;
    }

    /// <summary>
    ///   Getter method for category.
    /// </summary>
    public int category {
      get { return _category; }
      set { setCategory(value); }
    }

    #endregion

    #region Id

    private int _id;

    /// <summary>
    ///   Setter method for id.
    /// </summary>
    public GoodDefinitionVO setId(int _id) {
      if(this._id != _id) {
        this._id = _id;
      }

      return (GoodDefinitionVO)this;
    }

    /// <summary>
    ///   Getter method for id.
    /// </summary>
    public int id {
      get { return _id; }
      set { setId(value); }
    }

    #endregion

    #region Logistic

    private bool _logistic;

    /// <summary>
    ///   Setter method for logistic.
    /// </summary>
    public GoodDefinitionVO setLogistic(bool _logistic) {
      if(this._logistic != _logistic) {
        this._logistic = _logistic;
      }

      return (GoodDefinitionVO)this;
    }

    /// <summary>
    ///   Getter method for logistic.
    /// </summary>
    public bool logistic {
      get { return _logistic; }
      set { setLogistic(value); }
    }

    #endregion

    #region MaxAmount

    private double _maxAmount;

    /// <summary>
    ///   Setter method for maxAmount.
    /// </summary>
    public GoodDefinitionVO setMaxAmount(double _maxAmount) {
      if(this._maxAmount != _maxAmount) {
        this._maxAmount = _maxAmount;
      }

      return (GoodDefinitionVO)this;
    }

    /// <summary>
    ///   Getter method for maxAmount.
    /// </summary>
    public double maxAmount {
      get { return _maxAmount; }
      set { setMaxAmount(value); }
    }

    #endregion

    #region Name

    private string _name;

    /// <summary>
    ///   Setter method for name.
    /// </summary>
    public GoodDefinitionVO setName(string _name) {
      // Null is rejected before anything is stored, so the branches below only ever see a non-null
      // argument.
      if(_name == null) {
        throw new ArgumentException("name cannot be null");
      }

      // With no name held yet, the argument is stored directly. Otherwise it replaces the held
      // name only when the string values differ, because != on strings compares values; an equal
      // string leaves the held reference as it was.
      if(this._name == null) {
        if(_name != null) {
          this._name = _name;
        }
      } else if(this._name != _name || !this._name.Equals(_name)) {
        this._name = _name;
      }

      return (GoodDefinitionVO)this;
    }

    /// <summary>
    ///   Getter method for name.
    /// </summary>
    public string name {
      get { return _name; }
      set { setName(value); }
    }

    #endregion

    #region NeedPrice

    private double _needPrice;

    /// <summary>
    ///   Setter method for needPrice.
    /// </summary>
    public GoodDefinitionVO setNeedPrice(double _needPrice) {
      if(this._needPrice != _needPrice) {
        this._needPrice = _needPrice;
      }

      return (GoodDefinitionVO)this;
    }

    /// <summary>
    ///   Getter method for needPrice.
    /// </summary>
    public double needPrice {
      get { return _needPrice; }
      set { setNeedPrice(value); }
    }

    #endregion

    #region ProductionCosts

    private double _productionCosts = NOT_SET;

    /// <summary>
    ///   Setter method for productionCosts.
    /// </summary>
    public GoodDefinitionVO setProductionCosts(double _productionCosts) {
      if(this._productionCosts != _productionCosts) {
        this._productionCosts = _productionCosts;
      }

      return (GoodDefinitionVO)this;
    }

    /// <summary>
    ///   Getter method for productionCosts.
    /// </summary>
    public double productionCosts {
      get { return _productionCosts; }
      set { setProductionCosts(value); }
    }

    #endregion

    #region ProductionTime

    private int _productionTime = NOT_SET;

    /// <summary>
    ///   Setter method for productionTime.
    /// </summary>
    public GoodDefinitionVO setProductionTime(int _productionTime) {
      if(this._productionTime != _productionTime) {
        this._productionTime = _productionTime;
      }

      return (GoodDefinitionVO)this;
    }

    /// <summary>
    ///   Getter method for productionTime.
    /// </summary>
    public int productionTime {
      get { return _productionTime; }
      set { setProductionTime(value); }
    }

    #endregion

    #region Tax

    private double _tax;

    /// <summary>
    ///   Setter method for tax.
    /// </summary>
    public GoodDefinitionVO setTax(double _tax) {
      if(this._tax != _tax) {
        this._tax = _tax;
      }

      return (GoodDefinitionVO)this;
    }

    /// <summary>
    ///   Getter method for tax.
    /// </summary>
    public double tax {
      get { return _tax; }
      set { setTax(value); }
    }

    #endregion

    #endregion

    #region Serialization

    public virtual void writeExternal(IDataOutput output) {
      // The null check happens before any byte is written, so a definition without a name adds
      // nothing to the output before it throws.
      if(_name == null) {
        throw new ArgumentException("name cannot be null");
      }

      // Category travels as one byte, and the cast keeps only its low 8 bits. For example, NOT_SET
      // (-1) is written as 255 and read back as -1, but 200 is read back as -56, so only values
      // from -128 to 127 survive a round trip.
      output.writeByte((byte) _category);

      output.writeInt(_id);

      output.writeBoolean(_logistic);

      output.writeDouble(_maxAmount);

      // writeUTF puts a 16-bit length before the UTF-8 bytes, which is how readUTF knows where the
      // name ends and the need price begins.
      output.writeUTF(_name);

      output.writeDouble(_needPrice);

      output.writeDouble(_productionCosts);

      output.writeInt(_productionTime);

      output.writeDouble(_tax);
    }

    public virtual void readExternal(IDataInput input) {
      // Masking with 0xFF and then casting to sbyte reinterprets the byte as signed in C#'s
      // default unchecked context, e.g. 255 becomes -1, which restores NOT_SET.
      sbyte _categoryValue = (sbyte) (input.readByte() & 0xFF);
      _category = _categoryValue;

      _id = input.readInt();

      _logistic = input.readBoolean();

      _maxAmount = input.readDouble();

      _name = input.readUTF();

      _needPrice = input.readDouble();

      // productionCosts is written and read as a double even though its initial value is the int
      // constant NOT_SET, so an unset value arrives as -1.0.
      _productionCosts = input.readDouble();

      _productionTime = input.readInt();

      _tax = input.readDouble();
    }

    #endregion

    #region Standard functions

    public virtual string toString() {
      return "GoodDefinitionVO " + "[category=" + _category + ", id=" + _id + ", logistic=" + _logistic + ", maxAmount=" + _maxAmount + ", name=" + _name + ", needPrice=" + _needPrice + ", productionCosts=" + _productionCosts + ", productionTime=" + _productionTime + ", tax=" + _tax + "]";
    }

    public virtual bool equals(object obj) {
      return Equals(obj);
    }

    public override bool Equals(object obj) {
      if(ReferenceEquals(this, obj)) return true;
      if(obj == null) return false;
      if(GetType() != obj.GetType()) return false;

      BaseGoodDefinitionVO other = (BaseGoodDefinitionVO)obj;
      if(_category != other._category) return false;
      if(_id != other._id) return false;
      if(_logistic != other._logistic) return false;
      // Doubles compare with !=, so a NaN in maxAmount, needPrice, productionCosts or tax makes an
      // instance equal only to itself.
      if(_maxAmount != other._maxAmount) return false;
      // A fresh instance still has a null name, so the comparison is null-safe: two null names
      // match, and a null name never matches a non-null one.
      if(_name == null) {
        if(other._name != null) return false;
      } else if(!_name.Equals(other._name)) return false;
      if(_needPrice != other._needPrice) return false;
      if(_productionCosts != other._productionCosts) return false;
      if(_productionTime != other._productionTime) return false;
      if(_tax != other._tax) return false;

      return true;
    }

    /// <summary>
    /// Hash combines the integer, boolean and string fields compared by Equals, so value-equal
    /// definitions hash alike.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hash = 17;
        // The multiplications run unchecked, so overflow wraps instead of throwing. For a fresh
        // instance (category -1, id 0, logistic false, null name, productionTime -1), the steps
        // give 526, 16306, 505486, 15670066 and finally 485772045.
        hash = hash * 31 + _category;
        hash = hash * 31 + _id;
        hash = hash * 31 + (_logistic ? 1 : 0);
        hash = hash * 31 + (_name == null ? 0 : _name.GetHashCode());
        hash = hash * 31 + _productionTime;
        return hash;
      }
    }

    #endregion

    #region Serialization methods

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

    #endregion

    #region Duplication

    /// <summary>
    /// The steps follow the same order as in the other goods types: a new GoodDefinitionVO is
    /// created and flagged, base fields are copied, and the subclass hook runs last.
    /// </summary>
    public virtual VODynamicType duplicate() {
      GoodDefinitionVO duplicate = (GoodDefinitionVO)InstantiationUtil.Instantiate(typeof(GoodDefinitionVO));
      duplicate.duplicated = true;

      initializeDuplicate(duplicate);
      duplicateValues(duplicate);
      duplicateSubclassValues(duplicate);

      return duplicate;
    }

    protected void duplicateValues(GoodDefinitionVO duplicate) {
      duplicate._category = _category;

      duplicate._id = _id;

      duplicate._logistic = _logistic;

      duplicate._maxAmount = _maxAmount;

      // The name string is shared rather than copied, which is enough because .NET strings are
      // immutable.
      duplicate._name = _name;

      duplicate._needPrice = _needPrice;

      duplicate._productionCosts = _productionCosts;

      duplicate._productionTime = _productionTime;

      duplicate._tax = _tax;
    }

    protected void initializeDuplicate(GoodDefinitionVO duplicate) {
    }

    protected virtual void duplicateSubclassValues(GoodDefinitionVO duplicate) {
    }

    #endregion

    #region Conversion, querying methods and Duplicable implementation

    /// <summary>
    /// Reports GoodDefinitionVO for every subclass that does not override it.
    /// </summary>
    public virtual Type serializationType() {
      return typeof(GoodDefinitionVO);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

    protected bool duplicated = false;

    #endregion
  }
}
