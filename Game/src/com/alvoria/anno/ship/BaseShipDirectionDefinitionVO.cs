/*
 * Pairs an IslandDirection with an ordered vector of ShipLayerEntryDefinitionVO entries and moves
 * both through an AMF3 IExternalizable stream. The setters reject null and return the object cast
 * to ShipDirectionDefinitionVO for chaining. writeExternal sends the direction ordinal, the entry
 * count, and then each entry behind a nullable marker and a SerializationFactory class identifier.
 * readExternal consumes that same sequence and keeps null entries at their positions. duplicate
 * builds a ShipDirectionDefinitionVO whose vector holds duplicated copies of each entry.
 */
using System;
using String = System.String;
using Object = System.Object;
using System.Collections.Generic;
using com.alvoria.anno.component;
using com.alvoria.anno.island;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.ship {
    public abstract class BaseShipDirectionDefinitionVO : IExternalizable, Duplicable, VODynamicType {
        protected bool duplicated;
        private IslandDirection _direction;
        /// <summary>
        /// Starts as an empty vector, so a new object passes the layer null check in writeExternal
        /// and writes a count of 0.
        /// </summary>
        private Vector<ShipLayerEntryDefinitionVO> _layer = new Vector<ShipLayerEntryDefinitionVO>();
        protected BaseShipDirectionDefinitionVO() {
        }

        protected static SerializationFactory serializationFactory {
            get { return SerializationFactory.INSTANCE; }
        }
        #region direction

        protected ShipDirectionDefinitionVO setDirection(IslandDirection _direction) {
            if ((_direction == null)) {
                throw new ArgumentException("direction cannot be null");
            }
            bool updateRequired = false;
            if ((this._direction == null)) {
                if ((_direction != null)) {
                    this._direction = _direction;
                }
            } else if (updateRequired || (!this._direction.Equals(_direction))) {
                this._direction = _direction;
            }
            return (ShipDirectionDefinitionVO) this;
        }

        /**
	 * Property direction (IslandDirection) default = null
	 */
        public IslandDirection direction {
            get { return _direction; }
            set { setDirection(value); }
        }

        #endregion
        #region layer

        /// <summary>
        /// When ListElementEquals finds the incoming vector equal to the current one, the existing
        /// vector stays and the caller's vector is not stored. Later changes to the caller's vector
        /// then do not reach this object. Otherwise the caller's vector itself is stored, not
        /// copied.
        /// </summary>
        protected ShipDirectionDefinitionVO setLayer(Vector<ShipLayerEntryDefinitionVO> _layer) {
            if ((_layer == null)) {
                throw new ArgumentException("layer cannot be null");
            }
            bool updateRequired = false;
            if ((this._layer == null)) {
                if ((_layer != null)) {
                    this._layer = _layer;
                }
            } else if (updateRequired || (!SerializationUtils.ListElementEquals(this._layer, _layer))) {
                this._layer = _layer;
            }
            return (ShipDirectionDefinitionVO) this;
        }

        /**
	 * Property layer (Vector.&lt;ShipLayerEntryDefinitionVO&gt;) default = empty vector
	 */
        public Vector<ShipLayerEntryDefinitionVO> layer {
            get { return _layer; }
            set { setLayer(value); }
        }

        #endregion
        /// <summary>
        /// Both fields are checked before any write. The stream layout is the direction ordinal,
        /// the entry count, then one record per entry, and readExternal reads it back in exactly
        /// that order.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            if ((_direction == null)) {
                throw new ArgumentException("direction cannot be null");
            }
            if ((_layer == null)) {
                throw new ArgumentException("layer cannot be null");
            }
            output.writeInt(_direction.ordinal);
            output.writeInt(_layer == null?0:_layer.length);
            if (_layer != null) {
                foreach (ShipLayerEntryDefinitionVO _currentVectorInLayer in _layer) {
                    // The body, made of class identifier, optional component header and fields,
                    // follows only when writeNullableObject returns true. readExternal mirrors
                    // this with readNullableObject.
                    if (writeNullableObject(_currentVectorInLayer, output)) {
                        short _currentVectorInLayerClassIdentifier = serializationFactory.getClassIdentifier(_currentVectorInLayer);
                        output.writeShort(_currentVectorInLayerClassIdentifier);
                        if (serializationFactory.isComponent(_currentVectorInLayerClassIdentifier)) {
                            ((ComponentVO) (object) _currentVectorInLayer).writeComponentHeader(output);
                        }
                        _currentVectorInLayer.writeExternal(output);
                    }
                }
            }
        }

        public virtual void readExternal(IDataInput input) {
            _direction = IslandDirection.byOrdinal(input.readInt());
            int _layerVectorCount = input.readInt();
            // A negative count is rejected before any entry is read. A count of 0 yields an empty
            // vector.
            if ((_layerVectorCount < 0)) {
                throw new ArgumentException("layer count cannot be negative");
            }
            // Entries are gathered in a List first, then copied by index into a Vector sized to
            // the count. Nulls keep their slots: a count of 3 with the middle marker false gives
            // [a, null, c].
            List<ShipLayerEntryDefinitionVO> _layerRead = new List<ShipLayerEntryDefinitionVO>();
            for (int i = 0;(i < _layerVectorCount);(i)++) {
                ShipLayerEntryDefinitionVO _currentVectorInLayer = null;
                if (readNullableObject(input)) {
                    short _currentVectorInLayerClassIdentifier = input.readShort();
                    if (serializationFactory.isComponent(_currentVectorInLayerClassIdentifier)) {
                        _currentVectorInLayer = (ShipLayerEntryDefinitionVO) serializationFactory.readComponent(input, _currentVectorInLayerClassIdentifier);
                    } else {
                        _currentVectorInLayer = (ShipLayerEntryDefinitionVO) serializationFactory.instantiate(_currentVectorInLayerClassIdentifier);
                    }
                    _currentVectorInLayer.readExternal(input);
                }
                _layerRead.Add(_currentVectorInLayer);
            }
            _layer = new Vector<ShipLayerEntryDefinitionVO>(_layerRead.Count);
            for (int i = 0;(i < _layerRead.Count);(i)++) {
                this._layer[i] = _layerRead[i];
            }
        }

        public virtual String toString() {
            return "ShipDirectionDefinitionVO [" + "direction=" + _direction + ", " + "layer=" + _layer + "]";
        }

        public virtual bool equals(Object obj) {
            return Equals(obj);
        }

        /// <summary>
        /// Requires the same runtime type. Direction is compared with its Equals, and layer with
        /// SerializationUtils.ListElementEquals.
        /// </summary>
        public override bool Equals(Object obj) {
            if ((this == obj)) {
                return true;
            }
            if ((obj == null)) {
                return false;
            }
            if ((this.GetType() != obj.GetType())) {
                return false;
            }
            BaseShipDirectionDefinitionVO that = (BaseShipDirectionDefinitionVO) obj;
            if ((_direction == null)) {
                if ((that._direction != null)) {
                    return false;
                }
            } else if (!_direction.Equals(that._direction)) {
                return false;
            }
            if ((_layer == null)) {
                if ((that._layer != null)) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_layer, that._layer)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses only direction. Equal objects share a direction, so their hashes agree, while
        /// objects that differ only in layer collide.
        /// </summary>
        public override int GetHashCode() {
            return _direction == null ? 0 : _direction.GetHashCode();
        }

        protected bool writeNullableObject(Object value, IDataOutput output) {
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
            // Always creates a ShipDirectionDefinitionVO and flags it as duplicated. It then runs
            // initializeDuplicate, duplicateValues and duplicateSubclassValues in that order.
            ShipDirectionDefinitionVO duplicate = (ShipDirectionDefinitionVO) InstantiationUtil.Instantiate(typeof (ShipDirectionDefinitionVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Direction is shared by reference. Each non-null layer entry is replaced by its own
        /// duplicate() in a new vector of the same length, and null entries stay null at their
        /// index.
        /// </summary>
        protected void duplicateValues(ShipDirectionDefinitionVO duplicate) {
            duplicate._direction = _direction;
            if ((_layer != null)) {
                int _layerEntriesCount = _layer.length;
                Vector<ShipLayerEntryDefinitionVO> _layerEntries = new Vector<ShipLayerEntryDefinitionVO>(_layerEntriesCount);
                for (int i = 0;(i < _layerEntriesCount);(i)++) {
                    ShipLayerEntryDefinitionVO _currentEntryInLayer = this._layer[i];
                    if ((_currentEntryInLayer != null)) {
                        _currentEntryInLayer = (ShipLayerEntryDefinitionVO) _currentEntryInLayer.duplicate();
                    }
                    _layerEntries[i] = _currentEntryInLayer;
                }
                duplicate._layer = _layerEntries;
            }
        }

        protected void initializeDuplicate(ShipDirectionDefinitionVO duplicate) {
        }

        /// <summary>
        /// Override point for subclass fields. It is called after the base fields and the layer
        /// vector are copied.
        /// </summary>
        protected virtual void duplicateSubclassValues(ShipDirectionDefinitionVO duplicate) {
        }

        public virtual Type serializationType() {
            return typeof (ShipDirectionDefinitionVO);
        }

        /// <summary>
        /// True only on objects built by duplicate(). readExternal does not change it.
        /// </summary>
        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
