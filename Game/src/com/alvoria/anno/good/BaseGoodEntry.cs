/*
 * Wraps a single amount of a good; it is the element type of a goods container's entry list, and
 * it is exchanged over AMF3 as one double. setAmount is protected, but the public amount property
 * calls it, so outside code changes the amount through the property, while chaining through
 * setAmount is open only to subclasses. Equality rests on the amount alone, and duplicate yields a
 * GoodEntry copy flagged as duplicated.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.good {
  public abstract class BaseGoodEntry : IExternalizable, Duplicable, VODynamicType {

    protected static SerializationFactory serializationFactory {
      get { return SerializationFactory.INSTANCE; }
    }

    #region Properties

    #region petamount

    private double _amount;

    /// <summary>
    ///   Setter method for amount.
    /// </summary>
    protected GoodEntry setAmount(double _amount) {
      if(this._amount != _amount) {
        this._amount = _amount;
      }

      return (GoodEntry)this;
    }

    /// <summary>
    ///   Getter method for amount.
    /// </summary>
    public double amount {
      get { return _amount; }
      set { setAmount(value); }
    }

    #endregion

    #endregion

    #region Serialization

    /// <summary>
    /// The single double is the whole payload, so readExternal must read exactly one double to
    /// leave the input positioned at whatever a container writes next.
    /// </summary>
    public virtual void writeExternal(IDataOutput output) {
      output.writeDouble(_amount);
    }

    public virtual void readExternal(IDataInput input) {
      _amount = input.readDouble();
    }

    #endregion

    #region Standard functions

    public virtual string toString() {
      return "GoodEntry " + "[amount=" + _amount + "]";
    }

    public virtual bool equals(object obj) {
      return Equals(obj);
    }

    public override bool Equals(object obj) {
      if(ReferenceEquals(this, obj)) return true;
      if(obj == null) return false;
      // The exact runtime type must match, so a subclass of GoodEntry never equals a plain
      // GoodEntry with the same amount.
      if(GetType() != obj.GetType()) return false;

      BaseGoodEntry other = (BaseGoodEntry)obj;
      if(_amount != other._amount) return false;

      return true;
    }

    /// <summary>
    /// Hash built from the same fields Equals compares, so equal instances hash alike.
    /// </summary>
    public override int GetHashCode() {
      return _amount.GetHashCode();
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
    /// A new GoodEntry is flagged as duplicated, receives the amount, and then the subclass hook
    /// runs last.
    /// </summary>
    public virtual VODynamicType duplicate() {
      GoodEntry duplicate = (GoodEntry)InstantiationUtil.Instantiate(typeof(GoodEntry));
      duplicate.duplicated = true;

      initializeDuplicate(duplicate);
      duplicateValues(duplicate);
      duplicateSubclassValues(duplicate);

      return duplicate;
    }

    protected void duplicateValues(GoodEntry duplicate) {
      duplicate._amount = _amount;
    }

    protected void initializeDuplicate(GoodEntry duplicate) {
    }

    protected virtual void duplicateSubclassValues(GoodEntry duplicate) {
    }

    #endregion

    #region Conversion, querying methods and Duplicable implementation

    /// <summary>
    /// Reports GoodEntry regardless of the runtime subclass unless overridden.
    /// </summary>
    public virtual Type serializationType() {
      return typeof(GoodEntry);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

    protected bool duplicated = false;

    #endregion
  }
}
