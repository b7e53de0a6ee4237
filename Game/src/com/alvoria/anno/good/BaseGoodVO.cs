/*
 * Carries a good's id and amount and tracks changes through DirtyFlagBase. Each setter stores a
 * differing value and then raises the modified dirty flag, while an equal value leaves both the
 * field and the flag unchanged. Serialization, toString, serializationType, isDuplicated and
 * duplicate override base members, and the wire layout is amount then id. duplicate copies both
 * fields into a new GoodVO and, as its last step, hands the copy to duplicateDirtyFlag.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.good {
  public abstract class BaseGoodVO : DirtyFlagBase, IExternalizable, Duplicable, VODynamicType {

    protected static SerializationFactory serializationFactory {
      get { return SerializationFactory.INSTANCE; }
    }

    #region Properties

    #region petamount

    private double _amount;

    /// <summary>
    ///   Setter method for amount.
    /// </summary>
    public GoodVO setAmount(double _amount) {
      // The flag is raised only on a real change. Setting amount to 3 twice raises it once, and
      // the second call changes nothing.
      if(this._amount != _amount) {
        this._amount = _amount;
        setDirtyFlagFor_MODIFIED();
      }

      return (GoodVO)this;
    }

    /// <summary>
    ///   Getter method for amount.
    /// </summary>
    public double amount {
      get { return _amount; }
      set { setAmount(value); }
    }

    #endregion

    #region petid

    private int _id;

    /// <summary>
    ///   Setter method for id.
    /// </summary>
    public GoodVO setId(int _id) {
      if(this._id != _id) {
        this._id = _id;
        setDirtyFlagFor_MODIFIED();
      }

      return (GoodVO)this;
    }

    /// <summary>
    ///   Getter method for id.
    /// </summary>
    public int id {
      get { return _id; }
      set { setId(value); }
    }

    #endregion

    #endregion

    #region Serialization

    /// <summary>
    /// Only this class's two fields are written; no base fields are written first.
    /// </summary>
    public override void writeExternal(IDataOutput output) {
      output.writeDouble(_amount);

      output.writeInt(_id);
    }

    /// <summary>
    /// Fields are assigned directly, so reading does not pass through the setters and does not
    /// raise the modified flag through them.
    /// </summary>
    public override void readExternal(IDataInput input) {
      _amount = input.readDouble();

      _id = input.readInt();
    }

    #endregion

    #region Standard functions

    public override string toString() {
      return "GoodVO " + "[amount=" + _amount + ", id=" + _id + "]";
    }

    public virtual bool equals(object obj) {
      return Equals(obj);
    }

    public override bool Equals(object obj) {
      if(ReferenceEquals(this, obj)) return true;
      if(obj == null) return false;
      if(GetType() != obj.GetType()) return false;

      BaseGoodVO other = (BaseGoodVO)obj;
      if(_amount != other._amount) return false;
      if(_id != other._id) return false;

      return true;
    }

    /// <summary>
    /// Combines amount and id with the 17/31 scheme inside unchecked so overflow wraps. For an
    /// amount hashing to h and an id of 4, the result is (17*31 + h)*31 + 4.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int result = 17;
        result = 31 * result + _amount.GetHashCode();
        result = 31 * result + _id;
        return result;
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
    /// duplicateDirtyFlag runs after the values and the subclass hook, so flag handling sees a copy
    /// whose fields are already filled.
    /// </summary>
    public override VODynamicType duplicate() {
      GoodVO duplicate = (GoodVO)InstantiationUtil.Instantiate(typeof(GoodVO));
      duplicate.duplicated = true;

      initializeDuplicate(duplicate);
      duplicateValues(duplicate);
      duplicateSubclassValues(duplicate);
      duplicateDirtyFlag(duplicate);

      return duplicate;
    }

    protected void duplicateValues(GoodVO duplicate) {
      duplicate._amount = _amount;

      duplicate._id = _id;
    }

    protected void initializeDuplicate(GoodVO duplicate) {
    }

    protected virtual void duplicateSubclassValues(GoodVO duplicate) {
    }

    #endregion

    #region Conversion, querying methods and Duplicable implementation

    /// <summary>
    /// Reports GoodVO for any subclass that does not override it.
    /// </summary>
    public override Type serializationType() {
      return typeof(GoodVO);
    }

    public override bool isDuplicated() {
      return duplicated;
    }

    protected bool duplicated = false;

    #endregion
  }
}
