/*
 * Holds a list of good entries and a maximum amount on top of ComponentVO, raising the modified
 * dirty flag when either changes through its setter. writeExternal writes the base fields first,
 * then the entry count, then for each entry a null marker followed, for non-null entries, by a
 * class identifier, an optional component header and the entry's fields, and finally maxAmount.
 * readExternal consumes the same sequence and rebuilds the vector, keeping null slots. Equals
 * requires base equality plus element-wise equal entries, while GetHashCode defers to the base
 * alone. duplicate deep-copies every non-null entry.
 */
using System;
using System.Collections.Generic;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.good {
  public abstract class BaseGoodsContainerVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {

    #region Properties

    #region GoodsEntries

    private flash.Vector<GoodEntry> _goodsEntries;

    /// <summary>
    ///   Setter method for goodsEntries.
    /// </summary>
    public GoodsContainerVO setGoodsEntries(flash.Vector<GoodEntry> _goodsEntries) {
      // A null vector is refused, so the setter can replace the list but never clear it.
      if(_goodsEntries == null) {
        throw new ArgumentException("goodsEntries cannot be null");
      }

      /* Optimized condition for:
       *  if(this._goodsEntries != _goodsEntries || !SerializationUtils.ArrayElementEquals(<T>this._goodsEntries, _goodsEntries))
       */
      bool _optimized = false;

      // The vector is replaced and the flag raised only when ArrayElementEquals reports that the
      // stored and incoming vectors differ. An incoming vector with equal elements leaves the
      // stored reference and the flag unchanged.
      if(_optimized || !SerializationUtils.ArrayElementEquals<GoodEntry>(this._goodsEntries, _goodsEntries)) {
        this._goodsEntries = _goodsEntries;
        setDirtyFlagFor_MODIFIED();
      }

      return (GoodsContainerVO)this;
    }

    /// <summary>
    ///   Getter method for goodsEntries.
    /// </summary>
    public flash.Vector<GoodEntry> goodsEntries {
      get { return _goodsEntries; }
      set { setGoodsEntries(value); }
    }

    #endregion

    #region MaxAmount

    private double _maxAmount;

    /// <summary>
    ///   Setter method for maxAmount.
    /// </summary>
    public GoodsContainerVO setMaxAmount(double _maxAmount) {
      if(this._maxAmount != _maxAmount) {
        this._maxAmount = _maxAmount;
        setDirtyFlagFor_MODIFIED();
      }

      return (GoodsContainerVO)this;
    }

    /// <summary>
    ///   Getter method for maxAmount.
    /// </summary>
    public double maxAmount {
      get { return _maxAmount; }
      set { setMaxAmount(value); }
    }

    #endregion

    #endregion

    #region Serialization

    public override void writeExternal(IDataOutput output) {
      if(_goodsEntries == null) {
        throw new ArgumentException("goodsEntries cannot be null");
      }
      // Base fields go first, so readExternal must call base.readExternal before reading the
      // count, or every entry is decoded from the wrong bytes.
      base.writeExternal(output);
      // The count is written up front so the reader knows how many null markers and entries
      // follow.
      output.writeInt(_goodsEntries.length);
      for(int i = 0; i < _goodsEntries.length; i++) {
        // The identifier and the entry's fields follow only when writeNullableObject returns true;
        // otherwise the marker alone stands for the slot.
        if(writeNullableObject(_goodsEntries[i], output)) {
          short _goodsEntriesClassIdentifier = serializationFactory.getClassIdentifier(_goodsEntries[i]);
          output.writeShort(_goodsEntriesClassIdentifier);
          if(serializationFactory.isComponent(_goodsEntriesClassIdentifier)) {
            ((ComponentVO)(object)_goodsEntries[i]).writeComponentHeader(output);
          }
          _goodsEntries[i].writeExternal(output);
        }
      }

      output.writeDouble(_maxAmount);
    }

    public override void readExternal(IDataInput input) {
      base.readExternal(input);
      int _goodsEntriesLength = input.readInt();
      // A negative count is refused before any entry is read, so malformed input fails immediately
      // instead of producing an empty or partial list.
      if(_goodsEntriesLength < 0) {
        throw new ArgumentException("goodsEntries length cannot be negative");
      }
      // Entries are collected in a List first and then copied into a Vector sized to the final
      // count.
      List<GoodEntry> _goodsEntriesList = new List<GoodEntry>();
      for(int i = 0; i < _goodsEntriesLength; i++) {
        GoodEntry _element = null;
        // The null marker decides whether this slot has an identifier and fields to read,
        // mirroring the writeNullableObject check on the write side.
        if(readNullableObject(input)) {
          short _goodsEntriesClassIdentifier = input.readShort();
          if(serializationFactory.isComponent(_goodsEntriesClassIdentifier)) {
            _element = (GoodEntry) serializationFactory.readComponent(input, _goodsEntriesClassIdentifier);
          } else {
            _element = (GoodEntry) serializationFactory.instantiate(_goodsEntriesClassIdentifier);
          }
                    // The entry reads its own fields, which for a plain GoodEntry is a single
                    // double.
                    _element.readExternal(input);
        }
        // Null slots are added as null, so the rebuilt vector keeps the same length and positions
        // as the one that was written.
        _goodsEntriesList.Add(_element);
      }
      _goodsEntries = new flash.Vector<GoodEntry>(_goodsEntriesList.Count);
      for(int i = 0; i < _goodsEntriesList.Count; i++) {
        _goodsEntries[i] = _goodsEntriesList[i];
      }

      // maxAmount is read last, matching its place after all entries on the write side.
      _maxAmount = input.readDouble();
    }

    #endregion

    #region Standard functions

    public override string toString() {
      return "GoodsContainerVO " + "[super=" + base.toString() + ", goodsEntries=" + SerializationUtils.ToElementString(_goodsEntries) + ", maxAmount=" + _maxAmount + "]";
    }

    public override bool equals(object obj) {
      return Equals(obj);
    }

    public override bool Equals(object obj) {
      if(ReferenceEquals(this, obj)) return true;
      if(obj == null) return false;
      // The base comparison runs before the type and field checks, so an object that differs in
      // its ComponentVO part is rejected without looking at entries or maxAmount.
      if(!base.Equals(obj)) return false;
      if(GetType() != obj.GetType()) return false;

      BaseGoodsContainerVO other = (BaseGoodsContainerVO)obj;
      if(!SerializationUtils.ArrayElementEquals<GoodEntry>(_goodsEntries, other._goodsEntries)) return false;
      if(_maxAmount != other._maxAmount) return false;

      return true;
    }

    public override int GetHashCode() {
      // Entries and maxAmount do not enter the hash; it rests only on the base part, which Equals
      // also requires to match.
      return base.GetHashCode();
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

    public override VODynamicType duplicate() {
      GoodsContainerVO duplicate = (GoodsContainerVO)InstantiationUtil.Instantiate(typeof(GoodsContainerVO));
      duplicate.duplicated = true;

      initializeDuplicate(duplicate);
      duplicateValues(duplicate);
      duplicateSubclassValues(duplicate);

      return duplicate;
    }

    protected void duplicateValues(GoodsContainerVO duplicate) {
      // Base values are copied first, and then the entries are rebuilt into a new vector of the
      // same length.
      base.duplicateValues(duplicate);

      // A null vector stays null in the copy, and null elements stay null. Each other element is
      // replaced by its own duplicate, so [e1, null] becomes [e1', null], where e1' is a new
      // GoodEntry flagged as duplicated.
      if(_goodsEntries != null) {
        int _length = _goodsEntries.length;
        flash.Vector<GoodEntry> _value = new flash.Vector<GoodEntry>(_length);
        for(int i = 0; i < _length; i++) {
          GoodEntry _element = _goodsEntries[i];
          if(_element != null) {
            _element = (GoodEntry)_element.duplicate();
          }
          _value[i] = _element;
        }
        duplicate._goodsEntries = _value;
      }

      duplicate._maxAmount = _maxAmount;
    }

    protected void initializeDuplicate(GoodsContainerVO duplicate) {
    }

    protected virtual void duplicateSubclassValues(GoodsContainerVO duplicate) {
    }

    #endregion

    #region Conversion, querying methods and Duplicable implementation

    /// <summary>
    /// Reports GoodsContainerVO for any subclass that does not override it.
    /// </summary>
    public override Type serializationType() {
      return typeof(GoodsContainerVO);
    }

    public override bool isDuplicated() {
      return duplicated;
    }

    protected bool duplicated = false;

    #endregion
  }
}
