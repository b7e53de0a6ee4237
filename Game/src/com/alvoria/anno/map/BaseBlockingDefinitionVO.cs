/*
 * Stores a named list of BlockVO entries and supports AMF3 serialization, equality, hashing and
 * deep copying of that list. The setters and property setters reject null and return the object
 * cast to BlockingDefinitionVO, so calls can be chained. writeExternal writes the block count,
 * then for each block the writeNullableObject result, a class identifier, an optional component
 * header and the block's own data, and finally the name. readExternal must read these back in
 * exactly the same order. duplicate creates a fresh BlockingDefinitionVO and fills it through a
 * fixed sequence of hooks, so a subclass can copy its own fields last.
 */
using System;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.map {
    public abstract class BaseBlockingDefinitionVO : IExternalizable, Duplicable, VODynamicType {

        /// <summary>
        /// Set to true only on objects returned by duplicate(), and reported through isDuplicated.
        /// </summary>
        protected bool duplicated;

        /// <summary>
        /// Shared factory that maps block classes to the short identifiers used in the stream, and
        /// rebuilds instances from those identifiers.
        /// </summary>
        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        /// <summary>
        /// Starts as null, unlike _blocks, so writeExternal throws on a new object until setName
        /// has been called.
        /// </summary>
        private string _name;

        /// <summary>
        /// Starts as an empty vector, so an object with no blocks set serializes as a count of 0
        /// with no elements.
        /// </summary>
        private flash.Vector<BlockVO> _blocks = new flash.Vector<BlockVO>();

        /// <summary>
        /// The stored reference changes only when SerializationUtils.ListElementEquals reports a
        /// difference. If an equal vector is passed, the old vector is kept and later edits to the
        /// argument are not seen here.
        /// </summary>
        public BlockingDefinitionVO setBlocks(flash.Vector<BlockVO> _blocks) {
            if (_blocks == null) {
                throw new System.ArgumentException("blocks cannot be null");
            }

            bool shouldSet = false;
            if (this._blocks == null) {
                if (_blocks != null) {
                    this._blocks = _blocks;
                }
            } else {
                if (shouldSet || !SerializationUtils.ListElementEquals(this._blocks, _blocks)) {
                    this._blocks = _blocks;
                }
            }
            return (BlockingDefinitionVO)this;
        }
        /// <summary>
        /// Assigning through the property calls setBlocks, so assigning null throws
        /// ArgumentException instead of storing null.
        /// </summary>
        public flash.Vector<BlockVO> blocks {
            get {
                return _blocks;
            }
            set {
                setBlocks(value);
            }
        }
        /// <summary>
        /// Compares with string.Equals, so passing an equal string keeps the existing reference.
        /// The return value allows chaining, e.g. setName("a").setBlocks(v).
        /// </summary>
        public BlockingDefinitionVO setName(string _name) {
            if (_name == null) {
                throw new System.ArgumentException("name cannot be null");
            }

            bool shouldSet = false;
            if (this._name == null) {
                if (_name != null) {
                    this._name = _name;
                }
            } else {
                if (shouldSet || !this._name.Equals(_name)) {
                    this._name = _name;
                }
            }
            return (BlockingDefinitionVO)this;
        }
        public string name {
            get {
                return _name;
            }
            set {
                setName(value);
            }
        }

        /// <summary>
        /// Both checks run before any byte is written, so a failed write leaves the output
        /// untouched.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {
            if (_blocks == null) {
                throw new System.ArgumentException("blocks cannot be null");
            }
            if (_name == null) {
                throw new System.ArgumentException("name cannot be null");
            }

            // Example: two blocks where the second is null produce int 2, then the first block's
            // marker, identifier and data, then only the second block's marker.
            output.writeInt(_blocks == null ? 0 : _blocks.length);
            if (_blocks != null) {
                foreach (var block in _blocks) {

                    if (writeNullableObject(block, output)) {
                        // The identifier lets readExternal pick the concrete class. Component
                        // blocks also carry a header that readComponent consumes on the way back
                        // in.
                        short __identifier = serializationFactory.getClassIdentifier(block);
                        output.writeShort(__identifier);
                        if (serializationFactory.isComponent(__identifier)) {
                            ((com.alvoria.anno.component.ComponentVO)(object) block).writeComponentHeader(output);
                        }
                        block.writeExternal(output);
                    }
                }
            }

            output.writeUTF(_name);
        }

        /// <summary>
        /// Replaces _blocks with a new vector sized from the stored count instead of merging into
        /// the old one. Slots whose marker says null stay null.
        /// </summary>
        public virtual void readExternal(IDataInput input) {
            int _length_blocks = input.readInt();
            _blocks = new flash.Vector<BlockVO>(_length_blocks);
            for (int i = 0; i < _length_blocks; ++i) {
                BlockVO block = null;
                if (readNullableObject(input)) {
                    // The identifier must be read before the block's data, which mirrors the write
                    // order.
                    short __identifier = input.readShort();
                    if (serializationFactory.isComponent(__identifier)) {
                        block = (BlockVO) serializationFactory.readComponent(input, __identifier);
                    } else {
                        block = (BlockVO) serializationFactory.instantiate(__identifier);
                    }
                    ((IExternalizable) block).readExternal(input);
                }
                _blocks[i] = block;
            }

            // The name comes last because writeExternal writes it after all blocks.
            _name = input.readUTF();
        }

        public virtual string toString() {
            return "BlockingDefinitionVO" + " [blocks=" + _blocks + ", name=" + _name + "]";
        }

        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        /// <summary>
        /// Requires the exact same runtime type, so two different subclasses never compare equal
        /// even when their fields match. Blocks are compared with ListElementEquals and the name
        /// with string.Equals.
        /// </summary>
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
            var other = (BaseBlockingDefinitionVO) obj;
            if (_blocks == null) {
                if (other._blocks != null) {
                    return false;
                }
            } else if (!SerializationUtils.ListElementEquals(_blocks, other._blocks)) {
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
        /// Uses only the name. Objects that are equal always share a name, so they hash the same. A
        /// null name gives 0.
        /// </summary>
        public override int GetHashCode() {
            return _name == null ? 0 : _name.GetHashCode();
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

        /// <summary>
        /// The order is: set the flag, run initializeDuplicate, copy the base fields, then call the
        /// virtual subclass hook. Because of this order, an override of duplicateSubclassValues
        /// already sees the copied blocks and name.
        /// </summary>
        public virtual VODynamicType duplicate() {
            BlockingDefinitionVO __result = (BlockingDefinitionVO) InstantiationUtil.Instantiate(typeof(BlockingDefinitionVO));
            __result.duplicated = true;
            initializeDuplicate(__result);
            duplicateValues(__result);
            duplicateSubclassValues(__result);
            return __result;
        }

        /// <summary>
        /// Each non-null block is copied through its own duplicate(), so editing the copy's blocks
        /// does not touch the original. A null source vector leaves the duplicate's own initial
        /// empty vector in place.
        /// </summary>
        protected void duplicateValues(BlockingDefinitionVO duplicate) {
            if (this._blocks != null) {
                int _length__blocks = this._blocks.length;
                flash.Vector<BlockVO> __blocks = new flash.Vector<BlockVO>(_length__blocks);
                for (int i = 0; i < _length__blocks; i++) {
                    BlockVO _item__blocks = this._blocks[i];
                    if(_item__blocks != null) {
                        _item__blocks = (BlockVO) ((VODynamicType) _item__blocks).duplicate();
                    }
                    __blocks[i] = _item__blocks;
                }
                duplicate._blocks = __blocks;
            }

            duplicate._name = this._name;
        }

        protected void initializeDuplicate(BlockingDefinitionVO duplicate) {
        }

        protected virtual void duplicateSubclassValues(BlockingDefinitionVO duplicate) {
        }

        /// <summary>
        /// Reports BlockingDefinitionVO for this class and for any subclass that does not override
        /// it.
        /// </summary>
        public virtual Type serializationType() {
            return typeof(BlockingDefinitionVO);
        }

        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
