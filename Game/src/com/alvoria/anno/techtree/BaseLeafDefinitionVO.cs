/*
 * Describes one leaf definition: its charges, dependency ids, effects, an optional achievement
 * string, an id, a name and the id of its tree, and carries all of them across an AMF3 stream.
 * Setters validate values and return the instance cast to LeafDefinitionVO for chaining. The list
 * setters compare element by element through SerializationUtils.ListElementEquals and keep the
 * held list when the contents match. writeExternal and readExternal share one fixed order: each
 * list is written as a count followed by its entries, and each object entry is preceded by a null
 * marker and a class identifier. duplicate deep-copies the charge and effect entries, so the copy
 * owns separate vectors and objects.
 */
namespace com.alvoria.anno.techtree
{
    public abstract class BaseLeafDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;
        /// <summary>
        /// Starts null and may stay null. writeExternal sends a null list as length 0, so it reads
        /// back as an empty vector rather than null.
        /// </summary>
        private flash.Vector<int> _dependsOn;
        /// <summary>
        /// Starts as an empty vector, unlike the other lists, so it is non-null before any setter
        /// or read runs.
        /// </summary>
        private flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _effects = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>();
        /// <summary>
        /// Starts null. writeExternal throws until setCharges or readExternal supplies a list.
        /// </summary>
        private flash.Vector<ChargeDefinitionVO> _charges;
        /// <summary>
        /// The only top-level field written behind a null marker, so it may be null when the leaf
        /// is written.
        /// </summary>
        private string _enableAchievement;
        private int _id;
        private string _name;
        private int _treeId;

        protected BaseLeafDefinitionVO() {
        }

        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
        {
            get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
        }

        /// <summary>
        /// Null throws ArgumentException. The vector is stored when none is held or when
        /// ListElementEquals reports a difference. An element-equal vector leaves the current one
        /// in place. No copy is made, so a stored vector is the caller's object and later changes
        /// to it show up here.
        /// </summary>
        public LeafDefinitionVO setCharges(flash.Vector<ChargeDefinitionVO> _charges) {
            if (_charges == null) {
                throw new System.ArgumentException("charges cannot be null");
            }
            bool dirtyFlag = false;
            if (this._charges == null) {
                if (_charges != null) {
                    this._charges = _charges;
                }
            } else if (dirtyFlag || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._charges, _charges)) {
                this._charges = _charges;
            }
            return (LeafDefinitionVO)(this);
        }

        public flash.Vector<ChargeDefinitionVO> charges
        {
            get { return _charges; }
            set { setCharges(value); }
        }

        /// <summary>
        /// Unlike setCharges, this setter does not reject null. While nothing is held, passing null
        /// keeps the field null; otherwise the same element-wise rule as setCharges decides whether
        /// to replace it.
        /// </summary>
        public LeafDefinitionVO setDependsOn(flash.Vector<int> _dependsOn) {
            bool dirtyFlag = false;
            if (this._dependsOn == null) {
                if (_dependsOn != null) {
                    this._dependsOn = _dependsOn;
                }
            } else if (dirtyFlag || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._dependsOn, _dependsOn)) {
                this._dependsOn = _dependsOn;
            }
            return (LeafDefinitionVO)(this);
        }

        public flash.Vector<int> dependsOn
        {
            get { return _dependsOn; }
            set { setDependsOn(value); }
        }

        /// <summary>
        /// Follows the same rule as setCharges. Because null is rejected, this setter can never
        /// make the field null, which starts as an empty vector.
        /// </summary>
        public LeafDefinitionVO setEffects(flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> _effects) {
            if (_effects == null) {
                throw new System.ArgumentException("effects cannot be null");
            }
            bool dirtyFlag = false;
            if (this._effects == null) {
                if (_effects != null) {
                    this._effects = _effects;
                }
            } else if (dirtyFlag || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._effects, _effects)) {
                this._effects = _effects;
            }
            return (LeafDefinitionVO)(this);
        }

        public flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> effects
        {
            get { return _effects; }
            set { setEffects(value); }
        }

        /// <summary>
        /// Accepts null. When a value is held, string Equals returns false for null, so passing
        /// null clears it. When nothing is held, null changes nothing.
        /// </summary>
        public LeafDefinitionVO setEnableAchievement(string _enableAchievement) {
            bool dirtyFlag = false;
            if (this._enableAchievement == null) {
                if (_enableAchievement != null) {
                    this._enableAchievement = _enableAchievement;
                }
            } else if (dirtyFlag || !this._enableAchievement.Equals(_enableAchievement)) {
                this._enableAchievement = _enableAchievement;
            }
            return (LeafDefinitionVO)(this);
        }

        public string enableAchievement
        {
            get { return _enableAchievement; }
            set { setEnableAchievement(value); }
        }

        public LeafDefinitionVO setId(int _id) {
            if (this._id != _id) {
                this._id = _id;
            }
            return (LeafDefinitionVO)(this);
        }

        public int id
        {
            get { return _id; }
            set { setId(value); }
        }

        /// <summary>
        /// Null throws. An ordinal-equal string keeps the held reference.
        /// </summary>
        public LeafDefinitionVO setName(string _name) {
            if (_name == null) {
                throw new System.ArgumentException("name cannot be null");
            }
            bool dirtyFlag = false;
            if (this._name == null) {
                if (_name != null) {
                    this._name = _name;
                }
            } else if (dirtyFlag || !this._name.Equals(_name)) {
                this._name = _name;
            }
            return (LeafDefinitionVO)(this);
        }

        public string name
        {
            get { return _name; }
            set { setName(value); }
        }

        public LeafDefinitionVO setTreeId(int _treeId) {
            if (this._treeId != _treeId) {
                this._treeId = _treeId;
            }
            return (LeafDefinitionVO)(this);
        }

        public int treeId
        {
            get { return _treeId; }
            set { setTreeId(value); }
        }

        /// <summary>
        /// Checks charges, effects and name for null before any output, so an invalid leaf throws
        /// without writing. The written order is: charges count and entries, dependsOn count and
        /// ints, effects count and entries, achievement marker and string, id, name, treeId.
        /// readExternal expects exactly this order.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
            if (_charges == null) {
                throw new System.ArgumentException("charges cannot be null");
            }
            if (_effects == null) {
                throw new System.ArgumentException("effects cannot be null");
            }
            if (_name == null) {
                throw new System.ArgumentException("name cannot be null");
            }
            output.writeInt(_charges == null ? 0 : _charges.length);
            if (_charges != null) {
                foreach (ChargeDefinitionVO _item in _charges) {
                    // writeNullableObject decides from the entry whether a body follows. When it
                    // returns false, no identifier or body is written for that slot, and on the
                    // reading side readNullableObject leaves the slot null, so the written count
                    // still matches the number of slots.
                    if (writeNullableObject(_item, output)) {
                        short _identifier = serializationFactory.getClassIdentifier(_item);
                        output.writeShort(_identifier);
                        // The component header is written only when the factory flags the
                        // identifier. readExternal tests the same flag to choose readComponent
                        // over instantiate.
                        if (serializationFactory.isComponent(_identifier)) {
                            ((com.alvoria.anno.component.ComponentVO)(object)_item).writeComponentHeader(output);
                        }
                        _item.writeExternal(output);
                    }
                }
            }
            // Integer ids need no markers or identifiers, so each entry is a bare int after the
            // count.
            output.writeInt(_dependsOn == null ? 0 : _dependsOn.length);
            if (_dependsOn != null) {
                foreach (int _item in _dependsOn) {
                    output.writeInt(_item);
                }
            }
            output.writeInt(_effects == null ? 0 : _effects.length);
            if (_effects != null) {
                foreach (com.alvoria.anno.item.ItemDescriptionVO _item in _effects) {
                    if (writeNullableObject(_item, output)) {
                        short _identifier = serializationFactory.getClassIdentifier(_item);
                        output.writeShort(_identifier);
                        if (serializationFactory.isComponent(_identifier)) {
                            _item.writeComponentHeader(output);
                        }
                        _item.writeExternal(output);
                    }
                }
            }
            // When the string is absent, only the marker is written and the UTF value is skipped.
            if (writeNullableObject(_enableAchievement, output)) {
                output.writeUTF(_enableAchievement);
            }
            output.writeInt(_id);
            output.writeUTF(_name);
            output.writeInt(_treeId);
        }

        /// <summary>
        /// Reads the fields in write order. A negative list count throws ArgumentException before
        /// any entry is read, and a count of 0 gives an empty vector, never null. Fields are
        /// assigned directly, without the setters' checks.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
            int chargesLength = input.readInt();
            if (chargesLength < 0) {
                throw new System.ArgumentException("charges length cannot be negative");
            }
            System.Collections.Generic.List<ChargeDefinitionVO> chargesItems = new System.Collections.Generic.List<ChargeDefinitionVO>();
            for (int i = 0; i < chargesLength; i++) {
                ChargeDefinitionVO _item = null;
                // A null marker leaves the item null and still adds it, so null slots keep their
                // positions. For example, a count of 3 with the middle marker null gives [charge,
                // null, charge].
                if (readNullableObject(input)) {
                    short _identifier = input.readShort();
                    if (serializationFactory.isComponent(_identifier)) {
                        _item = (ChargeDefinitionVO)serializationFactory.readComponent(input, _identifier);
                    } else {
                        _item = (ChargeDefinitionVO)serializationFactory.instantiate(_identifier);
                    }
                    ((FluorineFx.AMF3.IExternalizable)_item).readExternal(input);
                }
                chargesItems.Add(_item);
            }
            _charges = toVector(chargesItems);
            int dependsOnLength = input.readInt();
            if (dependsOnLength < 0) {
                throw new System.ArgumentException("dependsOn length cannot be negative");
            }
            System.Collections.Generic.List<int> dependsOnItems = new System.Collections.Generic.List<int>();
            for (int i = 0; i < dependsOnLength; i++) {
                int _item = 0;
                _item = input.readInt();
                dependsOnItems.Add(_item);
            }
            _dependsOn = toVector(dependsOnItems);
            int effectsLength = input.readInt();
            if (effectsLength < 0) {
                throw new System.ArgumentException("effects length cannot be negative");
            }
            System.Collections.Generic.List<com.alvoria.anno.item.ItemDescriptionVO> effectsItems = new System.Collections.Generic.List<com.alvoria.anno.item.ItemDescriptionVO>();
            for (int i = 0; i < effectsLength; i++) {
                com.alvoria.anno.item.ItemDescriptionVO _item = null;
                if (readNullableObject(input)) {
                    short _identifier = input.readShort();
                    if (serializationFactory.isComponent(_identifier)) {
                        _item = (com.alvoria.anno.item.ItemDescriptionVO)serializationFactory.readComponent(input, _identifier);
                    } else {
                        _item = (com.alvoria.anno.item.ItemDescriptionVO)serializationFactory.instantiate(_identifier);
                    }
                    ((FluorineFx.AMF3.IExternalizable)_item).readExternal(input);
                }
                effectsItems.Add(_item);
            }
            _effects = toVector(effectsItems);
            // When the marker reports null, the field is not assigned and keeps its earlier value,
            // which is null on a newly created instance.
            if (readNullableObject(input)) {
                _enableAchievement = input.readUTF();
            }
            _id = input.readInt();
            _name = input.readUTF();
            _treeId = input.readInt();
        }

        /// <summary>
        /// Copies the list into a Vector created with the same length, filling each slot by index.
        /// An empty list gives an empty vector.
        /// </summary>
        private static flash.Vector<T> toVector<T>(System.Collections.Generic.List<T> items) {
            flash.Vector<T> values = new flash.Vector<T>(items.Count);
            for (int i = 0; i < items.Count; i++) {
                values[i] = items[i];
            }
            return values;
        }

        public virtual string toString() {
            return "LeafDefinitionVO [charges=" + _charges + ", dependsOn=" + _dependsOn + ", effects=" + _effects + ", enableAchievement=" + _enableAchievement + ", id=" + _id + ", name=" + _name + ", treeId=" + _treeId + "]";
        }

        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        /// <summary>
        /// Runtime types must match exactly. All seven fields take part: lists through
        /// ListElementEquals, strings through string Equals and ints directly, with null equal only
        /// to null.
        /// </summary>
        public override bool Equals(object obj) {
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            if (GetType() != obj.GetType()) {
                return false;
            }
            BaseLeafDefinitionVO other = (BaseLeafDefinitionVO)obj;
            if (_charges == null) {
                if (other._charges != null) {
                    return false;
                }
            } else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_charges, other._charges)) {
                return false;
            }
            if (_dependsOn == null) {
                if (other._dependsOn != null) {
                    return false;
                }
            } else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_dependsOn, other._dependsOn)) {
                return false;
            }
            if (_effects == null) {
                if (other._effects != null) {
                    return false;
                }
            } else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_effects, other._effects)) {
                return false;
            }
            if (_enableAchievement == null) {
                if (other._enableAchievement != null) {
                    return false;
                }
            } else if (!_enableAchievement.Equals(other._enableAchievement)) {
                return false;
            }
            if (_id != other._id) {
                return false;
            }
            if (_name == null) {
                if (other._name != null) {
                    return false;
                }
            } else if (!_name.Equals(other._name)) {
                return false;
            }
            if (_treeId != other._treeId) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            unchecked {
                // Uses only id, treeId, name and enableAchievement, all of which Equals also
                // compares, so equal leaves hash alike; the lists add nothing. Example with id 2,
                // treeId 3 and both strings null: 31*2+3=65, then 31*65=2015, then 31*2015=62465.
                int result = 31 * _id + _treeId;
                result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
                return 31 * result + (_enableAchievement == null ? 0 : _enableAchievement.GetHashCode());
            }
        }
        /// <summary>
        /// Thin wrappers over SerializationUtils, so subclasses frame nullable and dynamic values
        /// the same way this class does.
        /// </summary>
        protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
            return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
        }

        protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
        }

        protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
            com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
        }

        protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
        }

        /// <summary>
        /// Always builds a LeafDefinitionVO and marks it duplicated. That flag lets setDefinition
        /// on a leaf accept this copy even though it equals the original. Then initializeDuplicate,
        /// duplicateValues and duplicateSubclassValues run in that order.
        /// </summary>
        public virtual VODynamicType duplicate() {
            LeafDefinitionVO duplicate = (LeafDefinitionVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(LeafDefinitionVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Creates fresh vectors for all three lists, so edits to one object's lists never reach
        /// the other. Charge and effect entries are duplicated one by one, with null entries kept
        /// as null. dependsOn ints are copied by value, and strings are shared because they are
        /// immutable. A null list on the source leaves the copy's field as it was: null for charges
        /// and dependsOn, and the empty starting vector for effects.
        /// </summary>
        protected void duplicateValues(LeafDefinitionVO duplicate) {
            if (_charges != null) {
                int count = _charges.length;
                flash.Vector<ChargeDefinitionVO> values = new flash.Vector<ChargeDefinitionVO>(count);
                for (int i = 0; i < count; i++) {
                    ChargeDefinitionVO temp = _charges[i];
                    if (temp != null) {
                        temp = (ChargeDefinitionVO)temp.duplicate();
                    }
                    values[i] = temp;
                }
                duplicate._charges = values;
            }
            if (_dependsOn != null) {
                int count = _dependsOn.length;
                flash.Vector<int> values = new flash.Vector<int>(count);
                for (int i = 0; i < count; i++) {
                    int temp = _dependsOn[i];
                    values[i] = temp;
                }
                duplicate._dependsOn = values;
            }
            if (_effects != null) {
                int count = _effects.length;
                flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> values = new flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>(count);
                for (int i = 0; i < count; i++) {
                    com.alvoria.anno.item.ItemDescriptionVO temp = _effects[i];
                    if (temp != null) {
                        temp = (com.alvoria.anno.item.ItemDescriptionVO)temp.duplicate();
                    }
                    values[i] = temp;
                }
                duplicate._effects = values;
            }
            duplicate._enableAchievement = _enableAchievement;
            duplicate._id = _id;
            duplicate._name = _name;
            duplicate._treeId = _treeId;
        }

        protected void initializeDuplicate(LeafDefinitionVO duplicate) {}

        protected virtual void duplicateSubclassValues(LeafDefinitionVO duplicate) {}

        /// <summary>
        /// Reports LeafDefinitionVO for every subclass unless a subclass overrides it.
        /// </summary>
        public virtual System.Type serializationType() {
            return typeof(LeafDefinitionVO);
        }

        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
