/*
 * Holds the state of a wally reference as a serializable, duplicable component value: three flags
 * (active, highlight, interactive), a grid index, a plain index, a referenced entity number, a
 * referenced island id and a required definition. Each setter stores a value only when it differs,
 * then raises the modified dirty flag and returns the object as a WallyReferenceVO so calls can be
 * chained. writeExternal and readExternal stream the fields in one fixed order after the base
 * component data, with the definition sent as a class id followed by its own body. duplicate
 * builds a fresh WallyReferenceVO, copies the fields, deep-copies the definition and leaves
 * subclass hooks to add the rest.
 */
using System;
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using UnityEngine;

namespace com.alvoria.anno.wally
{
    public abstract class BaseWallyReferenceVO : ComponentVO, IExternalizable, Duplicable
    {
        /// <summary>
        /// Set only on objects made by duplicate() and reported by isDuplicated; setDefinition
        /// checks that report on incoming definitions to decide whether to replace the stored one.
        /// </summary>
        protected bool duplicated;
        #region attributes

        private bool _active;
        /// <summary>
        /// Same-value calls do nothing, so setting active to true twice raises the modified flag
        /// once; the cast in the return succeeds only on instances of WallyReferenceVO.
        /// </summary>
        public WallyReferenceVO setActive(bool _active)
        {
            if (this._active != _active)
            {
                this._active = _active;
                this.setDirtyFlagFor_MODIFIED();
                
            }
			return (WallyReferenceVO)this;
        }
        /// <summary>
        /// The property setter goes through setActive, so plain assignments also update the dirty
        /// flag.
        /// </summary>
        public bool active { get { return _active; } set { setActive(value); } }
        private WallyDefinitionVO _definition;
        /// <summary>
        /// Null is rejected up front, because writeExternal also refuses to run without a
        /// definition.
        /// </summary>
        public WallyReferenceVO setDefinition(WallyDefinitionVO _definition)
        {
            if (_definition == null)
            {
                throw new ArgumentException("definition cannot be null");
            }
            // A duplicated definition that is a different instance replaces the stored one even
            // when Equals reports them equal, so a fresh copy from duplicate() still takes over
            // and marks the object modified; passing the stored instance again never counts.
            bool checkForDuplicate = (_definition.isDuplicated() && _definition != this._definition);
            // With nothing stored yet, any definition is accepted and counted as a change.
            if (this._definition == null)
            {
                if (_definition != null)
                {
                    this._definition = _definition;
                    this.setDirtyFlagFor_MODIFIED();
                }
            }
            else if (checkForDuplicate || !this._definition.Equals(_definition))
            {
                this._definition = _definition;
                this.setDirtyFlagFor_MODIFIED();
            }
			return (WallyReferenceVO)this;
        }
        public WallyDefinitionVO definition { get { return _definition; } set { setDefinition(value); } }
        private int _gridIndex;
        public WallyReferenceVO setGridIndex(int _gridIndex)
        {
            if (this._gridIndex != _gridIndex)
            {
                this._gridIndex = _gridIndex;
                this.setDirtyFlagFor_MODIFIED();
                
            }
			return (WallyReferenceVO)this;
        }
        public int gridIndex { get { return _gridIndex; } set { setGridIndex(value); } }
        private bool _highlight;
        public WallyReferenceVO setHighlight(bool _highlight)
        {
            if (this._highlight != _highlight)
            {
                this._highlight = _highlight;
                this.setDirtyFlagFor_MODIFIED();
                
            }
			return (WallyReferenceVO)this;
        }
        public bool highlight { get { return _highlight; } set { setHighlight(value); } }
        private int _index;
        public WallyReferenceVO setIndex(int _index)
        {
            if (this._index != _index)
            {
                this._index = _index;
                this.setDirtyFlagFor_MODIFIED();
                
            }
			return (WallyReferenceVO)this;
        }
        public int index { get { return _index; } set { setIndex(value); } }
        private bool _interactive;
        public WallyReferenceVO setInteractive(bool _interactive)
        {
            if (this._interactive != _interactive)
            {
                this._interactive = _interactive;
                this.setDirtyFlagFor_MODIFIED();
                
            }
			return (WallyReferenceVO)this;
        }
        public bool interactive { get { return _interactive; } set { setInteractive(value); } }
        private int _refEntityNr;
        public WallyReferenceVO setRefEntityNr(int _refEntityNr)
        {
            if (this._refEntityNr != _refEntityNr)
            {
                this._refEntityNr = _refEntityNr;
                this.setDirtyFlagFor_MODIFIED();
                
            }
			return (WallyReferenceVO)this;
        }
        public int refEntityNr { get { return _refEntityNr; } set { setRefEntityNr(value); } }
        private int _refIslandId;
        public WallyReferenceVO setRefIslandId(int _refIslandId)
        {
            if (this._refIslandId != _refIslandId)
            {
                this._refIslandId = _refIslandId;
                this.setDirtyFlagFor_MODIFIED();
                
            }
			return (WallyReferenceVO)this;
        }
        public int refIslandId { get { return _refIslandId; } set { setRefIslandId(value); } }
		#endregion

        /// <summary>
        /// The field order here is the wire format and must match readExternal exactly: base data,
        /// active, definition class id, optional component header, definition body, gridIndex,
        /// highlight, index, interactive, refEntityNr, refIslandId.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
            if (_definition == null)
            {
                throw new ArgumentException("definition cannot be null");
            }
            base.writeExternal(output);

            output.writeBoolean(_active);
            
            // The short class id lets the reader pick the concrete definition type; component
            // types also get a header written before their body.
            short _definitionClassId = serializationFactory.getClassIdentifier(_definition);
            output.writeShort(_definitionClassId);
            if (serializationFactory.isComponent(_definitionClassId))
            {
                ((com.alvoria.anno.component.ComponentVO)(object)_definition).writeComponentHeader(output);
            }
            _definition.writeExternal(output);
            
            output.writeInt(_gridIndex);
            
            output.writeBoolean(_highlight);
            
            output.writeInt(_index);
            
            output.writeBoolean(_interactive);
            
            output.writeInt(_refEntityNr);
            
            output.writeInt(_refIslandId);
        }

        /// <summary>
        /// Fields are assigned directly instead of through the setters, so reading never raises the
        /// modified dirty flag.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);

            _active = input.readBoolean();

            short _definitionClassId = input.readShort();
            // Component ids go through readComponent, mirroring the header written on the way out,
            // while other ids get a bare instance from instantiate; both paths then read the
            // definition body.
            if (serializationFactory.isComponent(_definitionClassId))
            {
                _definition = (WallyDefinitionVO)serializationFactory.readComponent(input, _definitionClassId);
            }
            else
            {
                _definition = (WallyDefinitionVO)serializationFactory.instantiate(_definitionClassId);
            }
            _definition.readExternal(input);
            
            _gridIndex = input.readInt();
            
            _highlight = input.readBoolean();
            
            _index = input.readInt();
            
            _interactive = input.readBoolean();
            
            _refEntityNr = input.readInt();
            
            _refIslandId = input.readInt();
        }

        public override string toString()
        {
            return "WallyReferenceVO " +
                    "[super=" + base.toString()
                   + ", active=" + _active
                   + ", definition=" + _definition
                   + ", gridIndex=" + _gridIndex
                   + ", highlight=" + _highlight
                   + ", index=" + _index
                   + ", interactive=" + _interactive
                   + ", refEntityNr=" + _refEntityNr
                   + ", refIslandId=" + _refIslandId
                   + "]";
        }

        /// <summary>
        /// Lower-case equals forwards to Equals so both spellings give the same answer.
        /// </summary>
        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        /// <summary>
        /// Two objects are equal when they share a runtime type and base state and every field
        /// matches, with the definition compared by its own Equals; two objects that both lack a
        /// definition count as matching there.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }
            if (GetType() != obj.GetType())
            {
                return false;
            }
            BaseWallyReferenceVO other = (BaseWallyReferenceVO)obj;
            if (_active != other._active)
            {
                return false;
            }
            if (_definition == null)
            {
                if (other._definition != null)
                {	
                    return false;
                }
            }
            else if (!_definition.Equals(other._definition))
            {
                return false;
            }
            if (_gridIndex != other._gridIndex)
            {
                return false;
            }
            if (_highlight != other._highlight)
            {
                return false;
            }
            if (_index != other._index)
            {
                return false;
            }
            if (_interactive != other._interactive)
            {
                return false;
            }
            if (_refEntityNr != other._refEntityNr)
            {
                return false;
            }
            if (_refIslandId != other._refIslandId)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The hash comes from base state only; the fields added in this class do not change it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
		/// <summary>
		/// Pass-through wrappers over SerializationUtils for subclasses; they add no logic of their
		/// own.
		/// </summary>
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
        
        protected void writeDynamicObject(VODynamicType value, IDataOutput output)
        {
            com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
        }
        
		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}

        /// <summary>
        /// The clone is always a WallyReferenceVO, whatever the runtime subclass, and is marked
        /// duplicated before initializeDuplicate, duplicateValues and the virtual
        /// duplicateSubclassValues run in that order, so subclass overrides see the copied fields.
        /// </summary>
        public override VODynamicType duplicate ()
        {
            WallyReferenceVO clone = (WallyReferenceVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(WallyReferenceVO));
            clone.duplicated = true;
            initializeDuplicate(clone);
            duplicateValues(clone);
            duplicateSubclassValues(clone);
            return clone;
        }

        /// <summary>
        /// Base values are copied first. The definition is deep-copied through its own duplicate(),
        /// so edits to the clone's definition do not reach this object, and a null definition
        /// leaves the clone's field at its default; the remaining fields are value types copied
        /// directly.
        /// </summary>
        protected void duplicateValues(WallyReferenceVO duplicate)
        {
            base.duplicateValues(duplicate);

            duplicate._active = _active;

            if (_definition != null)
            {
                duplicate._definition = (WallyDefinitionVO)_definition.duplicate();
            }

            duplicate._gridIndex = _gridIndex;

            duplicate._highlight = _highlight;

            duplicate._index = _index;

            duplicate._interactive = _interactive;

            duplicate._refEntityNr = _refEntityNr;

            duplicate._refIslandId = _refIslandId;

        }
        protected void initializeDuplicate(WallyReferenceVO duplicate)
        {
            
        }
        /// <summary>
        /// Virtual hook, empty here, run last by duplicate() so subclasses can copy their own
        /// state.
        /// </summary>
        protected virtual void duplicateSubclassValues(WallyReferenceVO duplicate)
        {
            
        }

        /// <summary>
        /// Reports WallyReferenceVO as the type to serialize as, which is the same class
        /// duplicate() creates.
        /// </summary>
        public override Type serializationType ()
        {
            return typeof(WallyReferenceVO);
        }

        /// <summary>
        /// True only for objects produced by duplicate().
        /// </summary>
        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
