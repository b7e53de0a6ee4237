/*
 * Pairs a goods container with an island id for an AMF3 notification. writeExternal writes the
 * container's 16-bit class identifier from the serialization factory, then a component header when
 * the factory classes that identifier as a component, then the container's own fields, and finally
 * the island id. readExternal reads the identifier first and uses it to choose between
 * readComponent and instantiate before the container reads its fields. A container is required for
 * setting and writing but is null on a fresh instance. duplicate copies the island id and
 * deep-copies the container through the container's own duplicate.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.good {
  public abstract class BaseGoodsContainerForIslandNotificationVO : IExternalizable, Duplicable, VODynamicType {

    protected static SerializationFactory serializationFactory {
      get { return SerializationFactory.INSTANCE; }
    }

    #region Properties

    #region Container

    private GoodsContainerVO _container;

    /// <summary>
    ///   Setter method for container.
    /// </summary>
    public GoodsContainerForIslandNotificationVO setContainer(GoodsContainerVO _container) {
      // Null is refused here, so once a container is set, this setter can never clear it.
      if(_container == null) {
        throw new ArgumentException("container cannot be null");
      }

      /* Optimized condition for:
       *  if(this._container != _container || (_container.isDuplicated() && _container !== this._container) || !this._container.Equals((object)_container))
       */
      bool _optimized = false;
      // True when the incoming container is a duplicate and a different object from the one held.
      // The container is replaced when none is held, when this is true, or when Equals reports a
      // difference. For example, passing held.duplicate() replaces the held container even though
      // it is equal by value.
      _optimized = _container.isDuplicated() && !ReferenceEquals(_container, this._container);
      if(this._container == null) {
        if(_container != null) {
          this._container = _container;
        }
      } else if(_optimized || !this._container.Equals(_container)) {
        this._container = _container;
      }

      return (GoodsContainerForIslandNotificationVO)this;
    }

    /// <summary>
    ///   Getter method for container.
    /// </summary>
    public GoodsContainerVO container {
      get { return _container; }
      set { setContainer(value); }
    }

    #endregion

    #region IslandId

    private int _islandId;

    /// <summary>
    ///   Setter method for islandId.
    /// </summary>
    public GoodsContainerForIslandNotificationVO setIslandId(int _islandId) {
      if(this._islandId != _islandId) {
        this._islandId = _islandId;
      }

      return (GoodsContainerForIslandNotificationVO)this;
    }

    /// <summary>
    ///   Getter method for islandId.
    /// </summary>
    public int islandId {
      get { return _islandId; }
      set { setIslandId(value); }
    }

    #endregion

    #endregion

    #region Serialization

    public virtual void writeExternal(IDataOutput output) {
      if(_container == null) {
        throw new ArgumentException("container cannot be null");
      }
      // The identifier goes first because readExternal needs it to know which type to build before
      // any container field can be read.
      short _containerClassIdentifier = serializationFactory.getClassIdentifier(_container);
      output.writeShort(_containerClassIdentifier);
      // The header is written only for identifiers the factory reports as components, and the read
      // side checks the same condition, so both sides agree on whether header bytes are present.
      if(serializationFactory.isComponent(_containerClassIdentifier)) {
        _container.writeComponentHeader(output);
      }
      _container.writeExternal(output);

      output.writeInt(_islandId);
    }

    public virtual void readExternal(IDataInput input) {
      // readComponent receives the input at the exact point where writeExternal placed the
      // component header; in both branches the container's own fields are read next.
      short _containerClassIdentifier = input.readShort();
      if(serializationFactory.isComponent(_containerClassIdentifier)) {
        _container = (GoodsContainerVO) serializationFactory.readComponent(input, _containerClassIdentifier);
      } else {
        _container = (GoodsContainerVO) serializationFactory.instantiate(_containerClassIdentifier);
      }
      ((IExternalizable)_container).readExternal(input);

      // The island id comes last because it was written after the container's variable-length
      // data.
      _islandId = input.readInt();
    }

    #endregion

    #region Standard functions

    public virtual string toString() {
      return "GoodsContainerForIslandNotificationVO " + "[container=" + _container + ", islandId=" + _islandId + "]";
    }

    public virtual bool equals(object obj) {
      return Equals(obj);
    }

    public override bool Equals(object obj) {
      if(ReferenceEquals(this, obj)) return true;
      if(obj == null) return false;
      if(GetType() != obj.GetType()) return false;

      BaseGoodsContainerForIslandNotificationVO other = (BaseGoodsContainerForIslandNotificationVO)obj;
      // Null-safe because a fresh instance has no container yet: two null containers match, and a
      // null container never matches a non-null one.
      if(_container == null) {
        if(other._container != null) return false;
      } else if(!_container.Equals(other._container)) return false;
      if(_islandId != other._islandId) return false;

      return true;
    }

    public override int GetHashCode() {
      // Only the island id feeds the hash. That stays consistent with Equals, which also requires
      // equal island ids, while the container does not affect the hash at all.
      return _islandId;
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

    public virtual VODynamicType duplicate() {
      GoodsContainerForIslandNotificationVO duplicate = (GoodsContainerForIslandNotificationVO)InstantiationUtil.Instantiate(typeof(GoodsContainerForIslandNotificationVO));
      duplicate.duplicated = true;

      initializeDuplicate(duplicate);
      duplicateValues(duplicate);
      duplicateSubclassValues(duplicate);

      return duplicate;
    }

    protected void duplicateValues(GoodsContainerForIslandNotificationVO duplicate) {
      // A null container stays null in the copy. Otherwise the copy gets the container's own
      // duplicate, which is a separate object flagged as duplicated, so later changes to one
      // side's container do not reach the other.
      if(_container != null) {
        duplicate._container = (GoodsContainerVO)_container.duplicate();
      }

      duplicate._islandId = _islandId;
    }

    protected void initializeDuplicate(GoodsContainerForIslandNotificationVO duplicate) {
    }

    protected virtual void duplicateSubclassValues(GoodsContainerForIslandNotificationVO duplicate) {
    }

    #endregion

    #region Conversion, querying methods and Duplicable implementation

    /// <summary>
    /// Reports GoodsContainerForIslandNotificationVO unless a subclass overrides it.
    /// </summary>
    public virtual Type serializationType() {
      return typeof(GoodsContainerForIslandNotificationVO);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

    protected bool duplicated = false;

    #endregion
  }
}
