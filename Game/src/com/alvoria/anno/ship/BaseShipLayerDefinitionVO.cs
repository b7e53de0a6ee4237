/*
 * Holds a ship's graphic layers as a vector of per-direction records and moves them to and from a
 * binary stream or into deep copies. writeExternal emits a count and then each direction, which in
 * turn writes its own entries, and readExternal rebuilds the same tree in the same order into a
 * new vector. Equals compares the directions in order, while GetHashCode looks only at the runtime
 * type. duplicate builds a fresh record, marks it duplicated, copies the tree and then calls the
 * subclass hook.
 */
using System;
using String = System.String;
using Object = System.Object;
using System.Collections.Generic;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.ship {
    /// <summary>
    /// The list of per-direction definitions that makes up a ship's graphic layers; the setters and
    /// duplicate cast to ShipLayerDefinitionVO.
    /// </summary>
    public abstract class BaseShipLayerDefinitionVO : IExternalizable, Duplicable, VODynamicType {
        /// <summary>
        /// Set only on copies made by duplicate; BaseShipDefinitionVO.setLayerInfos reads it
        /// through isDuplicated to force a reference swap.
        /// </summary>
        protected bool duplicated;
        /// <summary>
        /// An empty vector rather than null, so a record that was never assigned still writes a
        /// count of 0.
        /// </summary>
        private Vector<ShipDirectionDefinitionVO> _list = new Vector<ShipDirectionDefinitionVO>();
        protected BaseShipLayerDefinitionVO() {
        }

        /// <summary>
        /// The one factory instance that maps class identifiers to types and says which identifiers
        /// need a component header.
        /// </summary>
        protected static SerializationFactory serializationFactory {
            get { return SerializationFactory.INSTANCE; }
        }
        #region list

        /// <summary>
        /// Element-equal lists leave the existing vector in place, as with layer in the direction
        /// record.
        /// </summary>
        protected ShipLayerDefinitionVO setList(Vector<ShipDirectionDefinitionVO> _list) {
            // Null is refused before any comparison, so the setter can never store null.
            if ((_list == null)) {
                throw new ArgumentException("list cannot be null");
            }
            bool updateRequired = false;
            if ((this._list == null)) {
                if ((_list != null)) {
                    this._list = _list;
                }
            } else if (updateRequired || (!SerializationUtils.ListElementEquals(this._list, _list))) {
                this._list = _list;
            }
            // Throws an invalid cast if the runtime type is not ShipLayerDefinitionVO or a
            // subclass of it.
            return (ShipLayerDefinitionVO) this;
        }

        /**
	 * Property list (Vector.&lt;ShipDirectionDefinitionVO&gt;) default = empty vector
	 */
        public Vector<ShipDirectionDefinitionVO> list {
            get { return _list; }
            set { setList(value); }
        }

        #endregion
        /// <summary>
        /// Each direction is written as a nullable marker, then class identifier, optional
        /// component header and body; a null direction writes only its marker.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            // Checked before anything is written, so a failure emits no bytes.
            if ((_list == null)) {
                throw new ArgumentException("list cannot be null");
            }
            // The count includes null slots, because each slot writes at least a marker; [A, null,
            // B] writes 3, then marker and A, a lone marker, then marker and B.
            output.writeInt(_list == null?0:_list.length);
            if (_list != null) {
                foreach (ShipDirectionDefinitionVO _currentVectorInList in _list) {
                    // Its result decides whether an identifier and body follow; readExternal
                    // mirrors this with readNullableObject.
                    if (writeNullableObject(_currentVectorInList, output)) {
                        // The identifier comes from the runtime type, so a subclass of
                        // ShipDirectionDefinitionVO is read back as that subclass.
                        short _currentVectorInListClassIdentifier = serializationFactory.getClassIdentifier(_currentVectorInList);
                        output.writeShort(_currentVectorInListClassIdentifier);
                        // The header sits between the identifier and the body, which is where
                        // readComponent in readExternal expects it.
                        if (serializationFactory.isComponent(_currentVectorInListClassIdentifier)) {
                            ((ComponentVO) (object) _currentVectorInList).writeComponentHeader(output);
                        }
                        // Each direction then writes its ordinal, its entry count and its own
                        // entries.
                        _currentVectorInList.writeExternal(output);
                    }
                }
            }
        }

        public virtual void readExternal(IDataInput input) {
            // A count below zero throws before anything is allocated.
            int _listVectorCount = input.readInt();
            if ((_listVectorCount < 0)) {
                throw new ArgumentException("list count cannot be negative");
            }
            // The list grows only as entries are actually read; the count from the stream is not
            // used to size it.
            List<ShipDirectionDefinitionVO> _listRead = new List<ShipDirectionDefinitionVO>();
            for (int i = 0;(i < _listVectorCount);(i)++) {
                ShipDirectionDefinitionVO _currentVectorInList = null;
                if (readNullableObject(input)) {
                    short _currentVectorInListClassIdentifier = input.readShort();
                    // Mirrors the writer's isComponent branch: components come from readComponent
                    // with their header consumed, other types from a bare instantiate.
                    if (serializationFactory.isComponent(_currentVectorInListClassIdentifier)) {
                        _currentVectorInList = (ShipDirectionDefinitionVO) serializationFactory.readComponent(input, _currentVectorInListClassIdentifier);
                    } else {
                        _currentVectorInList = (ShipDirectionDefinitionVO) serializationFactory.instantiate(_currentVectorInListClassIdentifier);
                    }
                    // Fills the new direction, including its layer entries, from the stream.
                    _currentVectorInList.readExternal(input);
                }
                // Null directions are added too, so the list keeps the written length and order.
                _listRead.Add(_currentVectorInList);
            }
            // A new vector replaces the field, so any vector that a caller took from the list
            // getter before the read stays unchanged.
            _list = new Vector<ShipDirectionDefinitionVO>(_listRead.Count);
            for (int i = 0;(i < _listRead.Count);(i)++) {
                this._list[i] = _listRead[i];
            }
        }

        public virtual String toString() {
            return "ShipLayerDefinitionVO [list=" + _list + "]";
        }

        public virtual bool equals(Object obj) {
            return Equals(obj);
        }

        /// <summary>
        /// Equality depends on the same runtime type and element-wise equality of the lists in
        /// order.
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
            BaseShipLayerDefinitionVO that = (BaseShipLayerDefinitionVO) obj;
            if ((_list == null)) {
                if ((that._list != null)) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_list, that._list)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every instance of one type gets the same hash; this still agrees with Equals, which
        /// requires the same type, but hash lookups rely on Equals to tell records apart.
        /// </summary>
        public override int GetHashCode() {
            return GetType().GetHashCode();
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

        /// <summary>
        /// Always creates a ShipLayerDefinitionVO, whatever the runtime type, and marks it
        /// duplicated before any values are copied.
        /// </summary>
        public virtual VODynamicType duplicate() {
            ShipLayerDefinitionVO duplicate = (ShipLayerDefinitionVO) InstantiationUtil.Instantiate(typeof (ShipLayerDefinitionVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            // Base values are copied after the empty initializeDuplicate hook and before
            // duplicateSubclassValues, so subclass code sees a filled list.
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Deep copy of the direction list; each direction duplicates its own entries, so the whole
        /// tree is new apart from the enumeration values and strings.
        /// </summary>
        protected void duplicateValues(ShipLayerDefinitionVO duplicate) {
            if ((_list != null)) {
                int _listDirectionsCount = _list.length;
                // The new vector has the same length, and any null slot stays null in the copy.
                Vector<ShipDirectionDefinitionVO> _listDirections = new Vector<ShipDirectionDefinitionVO>(_listDirectionsCount);
                for (int i = 0;(i < _listDirectionsCount);(i)++) {
                    ShipDirectionDefinitionVO _currentDirectionInList = this._list[i];
                    if ((_currentDirectionInList != null)) {
                        _currentDirectionInList = (ShipDirectionDefinitionVO) _currentDirectionInList.duplicate();
                    }
                    _listDirections[i] = _currentDirectionInList;
                }
                duplicate._list = _listDirections;
            }
        }

        protected void initializeDuplicate(ShipLayerDefinitionVO duplicate) {
        }

        protected virtual void duplicateSubclassValues(ShipLayerDefinitionVO duplicate) {
        }

        /// <summary>
        /// Reports ShipLayerDefinitionVO to serialization even when the runtime type is a subclass.
        /// </summary>
        public virtual Type serializationType() {
            return typeof (ShipLayerDefinitionVO);
        }

        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
