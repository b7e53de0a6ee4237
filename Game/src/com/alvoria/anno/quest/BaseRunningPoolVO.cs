/*
 * Tracks a running pool as a component: an optional PoolDefinitionVO and a required PoolState.
 * Each setter raises the MODIFIED dirty flag only when the stored value actually changes.
 * writeExternal first lets the ComponentVO base write its part, then writes the definition behind
 * a null marker and a class identifier, then the state as an int ordinal; readExternal consumes
 * the same sequence. duplicate deep-copies the definition but shares the state reference, and
 * Equals compares base data, exact type, definition and state.
 */
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest
{
    public abstract class BaseRunningPoolVO : ComponentVO, IExternalizable ,Duplicable, VODynamicType
    {
		protected bool duplicated = false;


        protected BaseRunningPoolVO()
        {
        }



        private PoolDefinitionVO _definition;
        /// <summary>
        /// changed is true when the new value is null, or when it is a duplicated object other than
        /// the one already held. If nothing is held yet, only a non-null value is stored. Otherwise
        /// the value is stored when changed is true or Equals reports a difference. For example,
        /// setting null over a held definition stores null and marks the pool modified. A
        /// duplicated copy that equals the held definition still replaces it, while an equal
        /// non-duplicated value leaves both the field and the flag untouched.
        /// </summary>
        public RunningPoolVO setDefinition(PoolDefinitionVO _definition)
        {
        	bool changed = false;
        	changed = _definition == null || (_definition.isDuplicated() && _definition != this._definition);
            if (this._definition == null)
            {
                if (_definition != null)
                {
					this._definition = _definition; setDirtyFlagFor_MODIFIED();
                }
            }
            else if (changed || !this._definition.Equals(_definition))
            {
				this._definition = _definition; setDirtyFlagFor_MODIFIED();
            }
            return (RunningPoolVO)this;
        }

        public PoolDefinitionVO definition
        {
			get{return _definition;}
			set{setDefinition(value); }
        }

        private PoolState _state;
        /// <summary>
        /// Rejects null up front, so after any successful call the state is non-null. A value that
        /// equals the held one leaves the field and the dirty flag alone.
        /// </summary>
        public RunningPoolVO setState(PoolState _state)
        {
            if (_state == null)
            {
                throw new ArgumentException("state cannot be null");
            }
        	bool changed = false;
            if (this._state == null)
            {
                if (_state != null)
                {
					this._state = _state; setDirtyFlagFor_MODIFIED();
                }
            }
            else if (changed || !this._state.Equals(_state))
            {
				this._state = _state; setDirtyFlagFor_MODIFIED();
            }
            return (RunningPoolVO)this;
        }

        public PoolState state
        {
			get{return _state;}
			set{setState(value); }
        }





        /// <summary>
        /// The state check runs before base.writeExternal, so a missing state fails before this
        /// object writes any bytes. The definition block is written only when writeNullableObject
        /// reports that a value follows. It consists of the class identifier as a short, a
        /// component header when the factory marks that id as a component, and then the
        /// definition's own fields.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
            if (_state == null)
            {
                throw new ArgumentException("state cannot be null");
            }
            base.writeExternal(output);
            if (writeNullableObject(_definition, output))
            {
                short classIdentifier = serializationFactory.getClassIdentifier(_definition);
                output.writeShort(classIdentifier);
                if (serializationFactory.isComponent(classIdentifier))
                {
                    ((ComponentVO)(object)_definition).writeComponentHeader(output);
                }
                _definition.writeExternal(output);
            }
            output.writeInt(_state.ordinal);
        }

        /// <summary>
        /// Mirrors writeExternal step for step. The short id chooses between readComponent and
        /// plain instantiation, then the definition reads its own fields. Fields are assigned
        /// directly, so reading raises no dirty flag.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
            if (readNullableObject(input))
            {
                short classIdentifier = input.readShort();
                if (serializationFactory.isComponent(classIdentifier))
                {
                    _definition = (PoolDefinitionVO)serializationFactory.readComponent(input, classIdentifier);
                }
                else
                {
                    _definition = (PoolDefinitionVO)serializationFactory.instantiate(classIdentifier);
                }
                ((IExternalizable)_definition).readExternal(input);
            }
            // The int written as the state ordinal is mapped back through PoolState.byOrdinal.
            _state = PoolState.byOrdinal(input.readInt());
        }


		public override string toString()
        {
            return "RunningPoolVO [super=" + base.toString() + ", definition=" + _definition + ", state=" + _state + "]";
        }
		public override bool equals(Object obj)
        {
            return Equals(obj);
        }
        /// <summary>
        /// base.Equals runs before the exact type check. Definition and state are then compared
        /// null-safely.
        /// </summary>
        public override bool Equals(Object obj)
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
            BaseRunningPoolVO other = (BaseRunningPoolVO)obj;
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
            if (_state == null)
            {
                if (other._state != null)
                {
                    return false;
                }
            }
            else if (!_state.Equals(other._state))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hashes only the base part. Equal pools must already be equal in the base, so they still
        /// hash alike as long as the base hash agrees with base equality.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();

        }
		protected bool writeNullableObject(Object value, IDataOutput output)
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

        protected VODynamicType readDynamicObject(IDataInput input)
        {
            return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
        }

        /// <summary>
        /// Creates a RunningPoolVO, marks it as duplicated, then runs initializeDuplicate,
        /// duplicateValues and the subclass hook in that order.
        /// </summary>
        public override VODynamicType duplicate()
        {
            RunningPoolVO duplicate = (RunningPoolVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(RunningPoolVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Copies the base fields first. The definition is then duplicated, so later changes to it
        /// on one object do not reach the other. The state reference is shared between the two.
        /// </summary>
        protected void duplicateValues(RunningPoolVO duplicate)
        {
            base.duplicateValues(duplicate);
            if (_definition != null)
            {
                duplicate._definition = (PoolDefinitionVO)_definition.duplicate();
            }
			duplicate._state = _state;
        }

        protected void initializeDuplicate(RunningPoolVO duplicate)
        {
        }

		/// <summary>
		/// Subclass hook that runs last, after every base field has been copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(RunningPoolVO duplicate)
        {
        }
        public override Type serializationType()
        {
            return typeof(RunningPoolVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
