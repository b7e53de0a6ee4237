/*
 * Describes a tree definition as an id, a name and an ordered vector of leaf definitions, and
 * carries it across an AMF3 stream. Setters return the instance cast to TreeDefinitionVO for
 * chaining, reject null for the leaves and the name, and keep the held value when the new one
 * matches. writeExternal emits the id, the leaf count, each leaf behind a null marker and a class
 * identifier, and then the name. readExternal reads the same sequence, so the two methods must
 * change together. duplicate produces a TreeDefinitionVO whose leaves are each replaced by that
 * leaf's own duplicate.
 */
namespace com.alvoria.anno.techtree
{
    public abstract class BaseTreeDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;
        private int _id;
        /// <summary>
        /// Starts null, and writeExternal throws until setLeaves or readExternal fills it. Entries
        /// may be null.
        /// </summary>
        private flash.Vector<LeafDefinitionVO> _leaves;
        private string _name;

        protected BaseTreeDefinitionVO() {
        }

        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
        {
            get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
        }

        /// <summary>
        /// Stores the id only when it changes, with no range check.
        /// </summary>
        public TreeDefinitionVO setId(int _id) {
            if (this._id != _id) {
                this._id = _id;
            }
            return (TreeDefinitionVO)(this);
        }

        public int id
        {
            get { return _id; }
            set { setId(value); }
        }

        /// <summary>
        /// Null throws ArgumentException. The vector is adopted when none is held or when
        /// ListElementEquals finds a difference. An element-equal vector leaves the current one in
        /// place, and an adopted vector is kept as the caller's object, not copied.
        /// </summary>
        public TreeDefinitionVO setLeaves(flash.Vector<LeafDefinitionVO> _leaves) {
            if (_leaves == null) {
                throw new System.ArgumentException("leaves cannot be null");
            }
            bool dirtyFlag = false;
            if (this._leaves == null) {
                if (_leaves != null) {
                    this._leaves = _leaves;
                }
            } else if (dirtyFlag || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._leaves, _leaves)) {
                this._leaves = _leaves;
            }
            return (TreeDefinitionVO)(this);
        }

        public flash.Vector<LeafDefinitionVO> leaves
        {
            get { return _leaves; }
            set { setLeaves(value); }
        }

        /// <summary>
        /// Null throws. An ordinal-equal string keeps the held reference.
        /// </summary>
        public TreeDefinitionVO setName(string _name) {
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
            return (TreeDefinitionVO)(this);
        }

        public string name
        {
            get { return _name; }
            set { setName(value); }
        }

        /// <summary>
        /// Both checks run before the first write, so a tree missing its leaves or its name throws
        /// without emitting partial data. The id is written before the leaves, which differs from
        /// the field declaration order, and readExternal expects the id first.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
            if (_leaves == null) {
                throw new System.ArgumentException("leaves cannot be null");
            }
            if (_name == null) {
                throw new System.ArgumentException("name cannot be null");
            }
            output.writeInt(_id);
            output.writeInt(_leaves == null ? 0 : _leaves.length);
            if (_leaves != null) {
                foreach (LeafDefinitionVO _item in _leaves) {
                    // When writeNullableObject returns false for a null leaf, no identifier or
                    // body follows, and the reader leaves that slot null.
                    if (writeNullableObject(_item, output)) {
                        short _identifier = serializationFactory.getClassIdentifier(_item);
                        output.writeShort(_identifier);
                        if (serializationFactory.isComponent(_identifier)) {
                            ((com.alvoria.anno.component.ComponentVO)(object)_item).writeComponentHeader(output);
                        }
                        _item.writeExternal(output);
                    }
                }
            }
            output.writeUTF(_name);
        }

        /// <summary>
        /// Reads the id, then the count. A negative count throws before any entry is read, and a
        /// count of 0 gives an empty vector. Fields are assigned directly, without the setters'
        /// null checks.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
            _id = input.readInt();
            int leavesLength = input.readInt();
            if (leavesLength < 0) {
                throw new System.ArgumentException("leaves length cannot be negative");
            }
            System.Collections.Generic.List<LeafDefinitionVO> leavesItems = new System.Collections.Generic.List<LeafDefinitionVO>();
            for (int i = 0; i < leavesLength; i++) {
                LeafDefinitionVO _item = null;
                // A null marker adds a null entry, so the slots keep their written positions.
                if (readNullableObject(input)) {
                    short _identifier = input.readShort();
                    if (serializationFactory.isComponent(_identifier)) {
                        _item = (LeafDefinitionVO)serializationFactory.readComponent(input, _identifier);
                    } else {
                        _item = (LeafDefinitionVO)serializationFactory.instantiate(_identifier);
                    }
                    ((FluorineFx.AMF3.IExternalizable)_item).readExternal(input);
                }
                leavesItems.Add(_item);
            }
            _leaves = toVector(leavesItems);
            _name = input.readUTF();
        }

        /// <summary>
        /// Copies the list into a Vector created with the same length, filling each slot by index.
        /// </summary>
        private static flash.Vector<T> toVector<T>(System.Collections.Generic.List<T> items) {
            flash.Vector<T> values = new flash.Vector<T>(items.Count);
            for (int i = 0; i < items.Count; i++) {
                values[i] = items[i];
            }
            return values;
        }

        public virtual string toString() {
            return "TreeDefinitionVO [id=" + _id + ", leaves=" + _leaves + ", name=" + _name + "]";
        }

        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        /// <summary>
        /// Runtime types must match exactly. The id is compared directly, the leaves element by
        /// element through ListElementEquals, and the name by string Equals, with null equal only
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
            BaseTreeDefinitionVO other = (BaseTreeDefinitionVO)obj;
            if (_id != other._id) {
                return false;
            }
            if (_leaves == null) {
                if (other._leaves != null) {
                    return false;
                }
            } else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_leaves, other._leaves)) {
                return false;
            }
            if (_name == null) {
                if (other._name != null) {
                    return false;
                }
            } else if (!_name.Equals(other._name)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hash built from the fields Equals compares, leaving out the lists it compares
        /// element by element, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                // Example with id 4 and a null name: 31*17+4=531, then 31*531+0=16461. A non-null
                // name adds its string hash in place of 0.
                int result = 17;
                result = 31 * result + _id;
                result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
                return result;
            }
        }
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
        /// Always builds a TreeDefinitionVO marked duplicated, then runs initializeDuplicate,
        /// duplicateValues and duplicateSubclassValues in that order.
        /// </summary>
        public virtual VODynamicType duplicate() {
            TreeDefinitionVO duplicate = (TreeDefinitionVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(TreeDefinitionVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Builds a new leaves vector in which each non-null leaf is replaced by its own duplicate
        /// and null slots are kept. The id and name are copied as they are, and a null leaves field
        /// leaves the copy's field null.
        /// </summary>
        protected void duplicateValues(TreeDefinitionVO duplicate) {
            duplicate._id = _id;
            if (_leaves != null) {
                int count = _leaves.length;
                flash.Vector<LeafDefinitionVO> values = new flash.Vector<LeafDefinitionVO>(count);
                for (int i = 0; i < count; i++) {
                    LeafDefinitionVO temp = _leaves[i];
                    if (temp != null) {
                        temp = (LeafDefinitionVO)temp.duplicate();
                    }
                    values[i] = temp;
                }
                duplicate._leaves = values;
            }
            duplicate._name = _name;
        }

        protected void initializeDuplicate(TreeDefinitionVO duplicate) {}

        protected virtual void duplicateSubclassValues(TreeDefinitionVO duplicate) {}

        /// <summary>
        /// Reports TreeDefinitionVO for every subclass unless a subclass overrides it.
        /// </summary>
        public virtual System.Type serializationType() {
            return typeof(TreeDefinitionVO);
        }

        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
