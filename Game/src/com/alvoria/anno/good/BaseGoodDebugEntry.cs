/*
 * Holds a good's debug record of amount, dirty flag, id and reserved value, and exchanges it over
 * AMF3 through writeExternal and readExternal, which must keep the same field order: amount,
 * dirty, id, reserved. Each setter stores a differing value and returns the instance cast to
 * GoodDebugEntry, so calls can chain, and each property's set accessor routes through its setter.
 * Equals and GetHashCode rest on the same four fields. duplicate builds a fresh GoodDebugEntry,
 * marks it duplicated and copies the fields before the subclass hook adds its own.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.good {
  /// <summary>
  /// Setters and duplicate cast to GoodDebugEntry, so every concrete instance must be that type or
  /// derive from it, or the cast throws InvalidCastException.
  /// </summary>
  public abstract class BaseGoodDebugEntry : IExternalizable, Duplicable, VODynamicType {

    protected static SerializationFactory serializationFactory {
      get { return SerializationFactory.INSTANCE; }
    }

    #region Properties

    #region petamount

    private double _amount;

    /// <summary>
    ///   Setter method for amount.
    /// </summary>
    public GoodDebugEntry setAmount(double _amount) {
      if(this._amount != _amount) {
        this._amount = _amount;
      }

      // Returning the cast instance lets calls chain, e.g. entry.setAmount(5).setId(2) sets both
      // fields on the same object.
      return (GoodDebugEntry)this;
    }

    /// <summary>
    ///   Getter method for amount.
    /// </summary>
    public double amount {
      get { return _amount; }
      set { setAmount(value); }
    }

    #endregion

    #region petdirty

    private bool _dirty;

    /// <summary>
    ///   Setter method for dirty.
    /// </summary>
    public GoodDebugEntry setDirty(bool _dirty) {
      if(this._dirty != _dirty) {
        this._dirty = _dirty;
      }

      return (GoodDebugEntry)this;
    }

    /// <summary>
    ///   Getter method for dirty.
    /// </summary>
    public bool dirty {
      get { return _dirty; }
      set { setDirty(value); }
    }

    #endregion

    #region petid

    private int _id;

    /// <summary>
    ///   Setter method for id.
    /// </summary>
    public GoodDebugEntry setId(int _id) {
      if(this._id != _id) {
        this._id = _id;
      }

      return (GoodDebugEntry)this;
    }

    /// <summary>
    ///   Getter method for id.
    /// </summary>
    public int id {
      get { return _id; }
      set { setId(value); }
    }

    #endregion

    #region petreserved

    private double _reserved;

    /// <summary>
    ///   Setter method for reserved.
    /// </summary>
    public GoodDebugEntry setReserved(double _reserved) {
      if(this._reserved != _reserved) {
        this._reserved = _reserved;
      }

      return (GoodDebugEntry)this;
    }

    /// <summary>
    ///   Getter method for reserved.
    /// </summary>
    public double reserved {
      get { return _reserved; }
      set { setReserved(value); }
    }

    #endregion

    #endregion

    #region Serialization

    /// <summary>
    /// The layout is an 8-byte double, a boolean, a 4-byte int and another 8-byte double;
    /// readExternal must read in exactly this order, or every later field is decoded from the wrong
    /// bytes.
    /// </summary>
    public virtual void writeExternal(IDataOutput output) {
      output.writeDouble(_amount);

      output.writeBoolean(_dirty);

      output.writeInt(_id);

      output.writeDouble(_reserved);
    }

    /// <summary>
    /// Fields are assigned directly rather than through the setters, so reading replaces all four
    /// values in one pass.
    /// </summary>
    public virtual void readExternal(IDataInput input) {
      _amount = input.readDouble();

      _dirty = input.readBoolean();

      _id = input.readInt();

      _reserved = input.readDouble();
    }

    #endregion

    #region Standard functions

    public virtual string toString() {
      return "GoodDebugEntry " + "[amount=" + _amount + ", dirty=" + _dirty + ", id=" + _id + ", reserved=" + _reserved + "]";
    }

    public virtual bool equals(object obj) {
      return Equals(obj);
    }

    public override bool Equals(object obj) {
      if(ReferenceEquals(this, obj)) return true;
      if(obj == null) return false;
      // Requiring the exact runtime type means a subclass instance never equals a plain
      // GoodDebugEntry, even when all four fields match.
      if(GetType() != obj.GetType()) return false;

      BaseGoodDebugEntry other = (BaseGoodDebugEntry)obj;
      // Doubles compare with !=, so an entry whose amount or reserved is NaN equals only itself,
      // through the reference check above.
      if(_amount != other._amount) return false;
      if(_dirty != other._dirty) return false;
      if(_id != other._id) return false;
      if(_reserved != other._reserved) return false;

      return true;
    }

    /// <summary>
    /// Hash is value-based like Equals, so two equal entries land in the same hash bucket.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hash = 17;
        // 0.0 and -0.0 are equal under == but can hash differently, so both are mapped to 0 to
        // keep the hash consistent with Equals; reserved gets the same treatment below.
        hash = hash * 31 + (_amount == 0 ? 0 : _amount.GetHashCode());
        hash = hash * 31 + _dirty.GetHashCode();
        hash = hash * 31 + _id;
        hash = hash * 31 + (_reserved == 0 ? 0 : _reserved.GetHashCode());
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
    /// The order matters: the flag is set first, base values are copied next, and the subclass hook
    /// runs last so it can rely on base fields already being present on the copy.
    /// </summary>
    public virtual VODynamicType duplicate() {
      GoodDebugEntry duplicate = (GoodDebugEntry)InstantiationUtil.Instantiate(typeof(GoodDebugEntry));
      duplicate.duplicated = true;

      initializeDuplicate(duplicate);
      duplicateValues(duplicate);
      duplicateSubclassValues(duplicate);

      return duplicate;
    }

    protected void duplicateValues(GoodDebugEntry duplicate) {
      duplicate._amount = _amount;

      duplicate._dirty = _dirty;

      duplicate._id = _id;

      duplicate._reserved = _reserved;
    }

    protected void initializeDuplicate(GoodDebugEntry duplicate) {
    }

    protected virtual void duplicateSubclassValues(GoodDebugEntry duplicate) {
    }

    #endregion

    #region Conversion, querying methods and Duplicable implementation

    /// <summary>
    /// Reports GoodDebugEntry no matter which subclass the instance is, unless a subclass overrides
    /// it.
    /// </summary>
    public virtual Type serializationType() {
      return typeof(GoodDebugEntry);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

    /// <summary>
    /// False on instances built normally, and true only on those produced by duplicate, which sets
    /// it on the new object.
    /// </summary>
    protected bool duplicated = false;

    #endregion
  }
}
