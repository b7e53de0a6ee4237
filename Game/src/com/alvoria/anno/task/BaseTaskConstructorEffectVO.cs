/*
 * Extends the generic task component with an effect state that starts at GenericTaskState.INIT and
 * cannot be set to null. Its serialized form is the full GenericTaskVO record followed by the
 * state's ordinal as an int. Duplication reuses the generic task copy steps before copying the
 * state.
 */
using FluorineFx.AMF3;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.entity;

namespace com.alvoria.anno.task
{
    public abstract class BaseTaskConstructorEffectVO : GenericTaskVO, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Null is rejected, so writeExternal always has a state to write. The dirty flag is set
        /// only when the new state is not Equals the current one.
        /// </summary>
        public TaskConstructorEffectVO setEffectState(GenericTaskState _effectState)
        {
            if (_effectState == null)
            {
                throw new System.ArgumentException("effectState cannot be null");
            }
            bool _changed = false;
            if (this._effectState == null)
            {
                if (_effectState != null)
                {
                    this._effectState = _effectState;
                    this.setDirtyFlagFor_MODIFIED();
                }
            }
            else if (_changed || !this._effectState.Equals(_effectState))
            {
                this._effectState = _effectState;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (TaskConstructorEffectVO)this;
        }

        public GenericTaskState effectState
        {
            get { return this._effectState; }
            set { this.setEffectState(value); }
        }

        private GenericTaskState _effectState = GenericTaskState.INIT;

        protected BaseTaskConstructorEffectVO()
        {}

        /// <summary>
        /// Checks the state before any bytes are written, then appends its ordinal after the base
        /// record, so readExternal must read the base first.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
            if (this._effectState == null)
            {
                throw new System.ArgumentException("effectState cannot be null");
            }
            base.writeExternal(output);
            output.writeInt(this._effectState.ordinal);
        }

        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
            // The ordinal maps back through GenericTaskState.byOrdinal, so its numbering must
            // match between writer and reader.
            _effectState = GenericTaskState.byOrdinal(input.readInt());
        }

        public override string toString()
        {
            return "TaskConstructorEffectVO [super=" + base.toString() + ", effectState=" + this._effectState + "]";
        }

        public override bool equals(object obj)
        {
            return this.Equals(obj);
        }

        /// <summary>
        /// base.Equals already checks the generic task fields and exact runtime type; this adds the
        /// effect state.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null)
                return false;
            if (!base.Equals(obj))
                return false;
            if (this.GetType() != obj.GetType())
                return false;
            BaseTaskConstructorEffectVO other = (BaseTaskConstructorEffectVO) obj;
            if (this._effectState == null)
            {
                if (other._effectState != null)
                    return false;
            }
            else if (!this._effectState.Equals(other._effectState))
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Only the base hash is used, so the effect state does not affect it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Creates a TaskConstructorEffectVO, flags it duplicated and fills it. The
        /// this.duplicateSubclassValues call resolves to this class's overload because its
        /// parameter type is more specific.
        /// </summary>
        public override VODynamicType duplicate()
        {
            TaskConstructorEffectVO duplicate = (TaskConstructorEffectVO) InstantiationUtil.Instantiate(typeof(TaskConstructorEffectVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Runs the inherited initialisation, value copy and subclass hook through base so the
        /// generic task fields reach the copy, then copies the state reference.
        /// </summary>
        protected void duplicateValues(TaskConstructorEffectVO duplicate)
        {
            base.initializeDuplicate(duplicate);
            base.duplicateValues(duplicate);
            base.duplicateSubclassValues(duplicate);
            duplicate._effectState = this._effectState;
        }

        protected void initializeDuplicate(TaskConstructorEffectVO duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(TaskConstructorEffectVO duplicate)
        {
        }

        /// <summary>
        /// Reports TaskConstructorEffectVO as the type used for serialization.
        /// </summary>
        public override System.Type serializationType()
        {
            return typeof(TaskConstructorEffectVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
