/*
 * Pairs a quest island with a location and serializes each of them polymorphically over AMF3. For
 * each field the stream holds a null marker, then a short class identifier, then an optional
 * component header, then the object's own externalized body. readExternal walks the same sequence
 * to choose between a component read and plain instantiation. The setters treat duplicated
 * arguments specially, and duplicate deep-copies both parts through their own duplicate methods.
 * Equality compares both parts, and the hash depends only on the runtime type.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest {
  public abstract class BaseQuestPlaceVO: IExternalizable, Duplicable, VODynamicType {

    protected bool duplicated;

    protected BaseQuestPlaceVO() {
    }

    protected static SerializationFactory serializationFactory {
      get {
        return SerializationFactory.INSTANCE;
      }
    }

    private QuestIslandVO _island;

    public QuestPlaceVO setIsland(QuestIslandVO _island) {
      bool notEquals = false;
      // notEquals forces a replace when the argument is null or is a duplicated object other than
      // the one already held. Example: A is stored and B equals A. If B is not duplicated, A is
      // kept. If B is duplicated, B replaces it.
      notEquals = _island == null || (_island.isDuplicated() && !object.ReferenceEquals(_island, this._island));
      // When nothing is stored yet, only a non-null argument is assigned. When something is
      // stored, passing null clears the field through notEquals.
      if(this._island == null) {
        if(_island != null) {
          this._island = _island;
        }
      } else if(notEquals || !this._island.Equals(_island)) {
        this._island = _island;
      }
      return (QuestPlaceVO)this;
    }

    public QuestIslandVO island {
      get {
        return _island;
      }
      set {
        setIsland(value);
      }
    }

    private QuestLocationInfoVO _location;

    public QuestPlaceVO setLocation(QuestLocationInfoVO _location) {
      bool notEquals = false;
      // Follows the same rule as setIsland: a null or duplicated, not identical argument always
      // replaces the stored location, and an equal argument that is not duplicated leaves the
      // stored reference in place.
      notEquals = _location == null || (_location.isDuplicated() && !object.ReferenceEquals(_location, this._location));
      if(this._location == null) {
        if(_location != null) {
          this._location = _location;
        }
      } else if(notEquals || !this._location.Equals(_location)) {
        this._location = _location;
      }
      return (QuestPlaceVO)this;
    }

    public QuestLocationInfoVO location {
      get {
        return _location;
      }
      set {
        setLocation(value);
      }
    }

    public virtual void  writeExternal(IDataOutput output) {
      // writeNullableObject writes the presence marker, and the island body follows only when it
      // returns true, so readExternal must check the same marker before reading more.
      if(writeNullableObject(_island, output)) {
        // The class identifier lets the reader rebuild the exact subtype instead of assuming
        // QuestIslandVO itself.
        short islandClassIdentifier = serializationFactory.getClassIdentifier(_island);
        output.writeShort(islandClassIdentifier);
        // Component types also carry a header written by ComponentVO, and the reader consumes it
        // through readComponent before the body is read.
        if(serializationFactory.isComponent(islandClassIdentifier)) {
          ((ComponentVO)(object)_island).writeComponentHeader(output);
        }
        _island.writeExternal(output);
      }
      if(writeNullableObject(_location, output)) {
        short locationClassIdentifier = serializationFactory.getClassIdentifier(_location);
        output.writeShort(locationClassIdentifier);
        if(serializationFactory.isComponent(locationClassIdentifier)) {
          ((ComponentVO)(object)_location).writeComponentHeader(output);
        }
        _location.writeExternal(output);
      }
    }

    public virtual void  readExternal(IDataInput input) {
      // Mirrors writeExternal in the same order, island then location. When the marker says
      // absent, the field is not assigned and keeps whatever it held before.
      if(readNullableObject(input)) {
        short classIdentifier = input.readShort();
        if(serializationFactory.isComponent(classIdentifier)) {
          _island = (QuestIslandVO)serializationFactory.readComponent(input, classIdentifier);
        } else {
          _island = (QuestIslandVO)serializationFactory.instantiate(classIdentifier);
        }
        // Whether the object came from readComponent or from plain instantiation, its own fields
        // are filled by readExternal next.
        _island.readExternal(input);
      }
      if(readNullableObject(input)) {
        short classIdentifier = input.readShort();
        if(serializationFactory.isComponent(classIdentifier)) {
          _location = (QuestLocationInfoVO)serializationFactory.readComponent(input, classIdentifier);
        } else {
          _location = (QuestLocationInfoVO)serializationFactory.instantiate(classIdentifier);
        }
        _location.readExternal(input);
      }
    }

    public virtual string toString() {
      return "QuestPlaceVO [island=" + _island + ", location=" + _location + "]";
    }

    public virtual bool equals(object obj) {
      return this.Equals(obj);
    }

    public override bool Equals(object obj) {
      if (this == obj) {
        return true;
      }
      if (obj == null) {
        return false;
      }
      if (this.GetType() != obj.GetType()) {
        return false;
      }
      BaseQuestPlaceVO other = (BaseQuestPlaceVO)obj;
      if(_island == null) {
        if(other._island != null) {
          return false;
        }
      } else if(!_island.Equals(other._island)) {
        return false;
      }
      if(_location == null) {
        if(other._location != null) {
          return false;
        }
      } else if(!_location.Equals(other._location)) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      // Only the runtime type goes into the hash, so objects that Equals treats as equal, which
      // always share a type, hash alike whatever their parts.
      return GetType().GetHashCode();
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

    public virtual VODynamicType duplicate() {
      QuestPlaceVO obj = (QuestPlaceVO)InstantiationUtil.Instantiate(typeof(QuestPlaceVO));
      obj.duplicated = true;
      initializeDuplicate(obj);
      duplicateValues(obj);
      duplicateSubclassValues(obj);
      return obj;
    }

    /// <summary>
    /// Duplicates each part that is present, so the copy shares no island or location object with
    /// the source, and the new parts report isDuplicated as true.
    /// </summary>
    protected void duplicateValues(QuestPlaceVO duplicate) {
      if(_island != null) {
        duplicate._island = (QuestIslandVO)_island.duplicate();
      }
      if(_location != null) {
        duplicate._location = (QuestLocationInfoVO)_location.duplicate();
      }
    }
    
    protected void initializeDuplicate(QuestPlaceVO duplicate) {
    }
    
    protected virtual void duplicateSubclassValues(QuestPlaceVO duplicate) {
    }

    public virtual System.Type serializationType() {
      return typeof(QuestPlaceVO);
    }

    public virtual bool isDuplicated() {
      return duplicated;
    }

  }
}
