/*
 * Holds a cost container, an instant-buy cost and a level, and moves them to and from an AMF3
 * stream. The fluent setters return the instance cast to ChargeDefinitionVO, so chaining works
 * only when the concrete object is that type or derives from it. writeExternal and readExternal
 * must keep the same field order: cost identifier, optional component header, cost body,
 * instant-buy cost, level. duplicate builds a fresh ChargeDefinitionVO, marks it duplicated,
 * deep-copies the costs and then calls the duplicateSubclassValues hook.
 */
namespace com.alvoria.anno.techtree
{
    public abstract class BaseChargeDefinitionVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Set to true only on objects made by duplicate and reported by isDuplicated.
        /// duplicateValues does not copy it, so a copy of a copy is marked because duplicate sets
        /// it, not because of the source's flag.
        /// </summary>
        protected bool duplicated;
        private com.alvoria.anno.cost.CostContainerVO _costs;
        private int _instantBuyCost;
        private int _level;

        protected BaseChargeDefinitionVO() {
        }

        /// <summary>
        /// Looks up class identifiers when writing and turns identifiers back into instances when
        /// reading. Every call goes to the single SerializationFactory.INSTANCE.
        /// </summary>
        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
        {
            get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
        }

        /// <summary>
        /// Null throws ArgumentException. The container is stored when none is held yet, when the
        /// incoming one is a duplicate and a different object, or when it is not Equals to the
        /// current one. An equal container that is not a duplicate leaves the existing reference in
        /// place, so the caller's object is not adopted.
        /// </summary>
        public ChargeDefinitionVO setCosts(com.alvoria.anno.cost.CostContainerVO _costs) {
            if (_costs == null) {
                throw new System.ArgumentException("costs cannot be null");
            }
            bool dirtyFlag = false;
            // A duplicate that is passed in counts as a change even when Equals holds, as long as
            // it is a different object. Passing the stored object back is never a change.
            dirtyFlag = _costs.isDuplicated() && !ReferenceEquals(_costs, this._costs);
            if (this._costs == null) {
                if (_costs != null) {
                    this._costs = _costs;
                }
            } else if (dirtyFlag || !this._costs.Equals(_costs)) {
                this._costs = _costs;
            }
            return (ChargeDefinitionVO)(this);
        }

        public com.alvoria.anno.cost.CostContainerVO costs
        {
            get { return _costs; }
            set { setCosts(value); }
        }

        /// <summary>
        /// The int setters store a value only when it differs and do no range check, so negative
        /// values are kept as given. Both return this so calls can be chained.
        /// </summary>
        public ChargeDefinitionVO setInstantBuyCost(int _instantBuyCost) {
            if (this._instantBuyCost != _instantBuyCost) {
                this._instantBuyCost = _instantBuyCost;
            }
            return (ChargeDefinitionVO)(this);
        }

        public int instantBuyCost
        {
            get { return _instantBuyCost; }
            set { setInstantBuyCost(value); }
        }

        public ChargeDefinitionVO setLevel(int _level) {
            if (this._level != _level) {
                this._level = _level;
            }
            return (ChargeDefinitionVO)(this);
        }

        public int level
        {
            get { return _level; }
            set { setLevel(value); }
        }

        /// <summary>
        /// The null check runs before any output, so a charge without costs throws without writing
        /// anything.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
            if (_costs == null) {
                throw new System.ArgumentException("costs cannot be null");
            }
            // The identifier goes first so readExternal can choose the concrete class before
            // reading the body. The component header is written only for identifiers the factory
            // flags as components, and the reader tests the same flag.
            short costsIdentifier = serializationFactory.getClassIdentifier(_costs);
            output.writeShort(costsIdentifier);
            if (serializationFactory.isComponent(costsIdentifier)) {
                ((com.alvoria.anno.component.ComponentVO)(object)_costs).writeComponentHeader(output);
            }
            _costs.writeExternal(output);
            output.writeInt(_instantBuyCost);
            output.writeInt(_level);
        }

        /// <summary>
        /// Reads in exactly the order writeExternal writes, and any change to one must be matched
        /// in the other. Component identifiers are resolved through readComponent with the stream,
        /// the others through instantiate, and then the new object reads its own body. Fields are
        /// assigned directly, so the setters' null check does not apply here.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
            short costsIdentifier = input.readShort();
            if (serializationFactory.isComponent(costsIdentifier)) {
                _costs = (com.alvoria.anno.cost.CostContainerVO)serializationFactory.readComponent(input, costsIdentifier);
            } else {
                _costs = (com.alvoria.anno.cost.CostContainerVO)serializationFactory.instantiate(costsIdentifier);
            }
            ((FluorineFx.AMF3.IExternalizable)_costs).readExternal(input);
            _instantBuyCost = input.readInt();
            _level = input.readInt();
        }

        public virtual string toString() {
            return "ChargeDefinitionVO [costs=" + _costs + ", instantBuyCost=" + _instantBuyCost + ", level=" + _level + "]";
        }

        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        /// <summary>
        /// Objects of different runtime types never compare equal, even when both derive from this
        /// class. Costs are compared by their own Equals, and two null costs count as equal.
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
            BaseChargeDefinitionVO other = (BaseChargeDefinitionVO)obj;
            if (_costs == null) {
                if (other._costs != null) {
                    return false;
                }
            } else if (!_costs.Equals(other._costs)) {
                return false;
            }
            if (_instantBuyCost != other._instantBuyCost) {
                return false;
            }
            if (_level != other._level) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hash is built from the same fields Equals compares, so equal instances share a hash.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                // Worked example with null costs, instantBuyCost 5 and level 2: 31*1+0=31, then
                // 31*31+5=966, then 31*966+2=29948. The unchecked block lets large cost hashes
                // wrap around instead of throwing.
                int result = 1;
                result = 31 * result + (_costs == null ? 0 : _costs.GetHashCode());
                result = 31 * result + _instantBuyCost;
                result = 31 * result + _level;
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
        /// Always creates a ChargeDefinitionVO, whatever the runtime type, so subclass fields reach
        /// the copy only through duplicateSubclassValues. The flag is set first, then
        /// initializeDuplicate runs, then the shared fields are copied, and the subclass hook runs
        /// last with the base values already in place.
        /// </summary>
        public virtual VODynamicType duplicate() {
            ChargeDefinitionVO duplicate = (ChargeDefinitionVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ChargeDefinitionVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Costs are deep-copied through their own duplicate, so the source and the copy share no
        /// cost container. A null costs field stays null on the copy.
        /// </summary>
        protected void duplicateValues(ChargeDefinitionVO duplicate) {
            if (_costs != null) {
                duplicate._costs = (com.alvoria.anno.cost.CostContainerVO)_costs.duplicate();
            }
            duplicate._instantBuyCost = _instantBuyCost;
            duplicate._level = _level;
        }

        protected void initializeDuplicate(ChargeDefinitionVO duplicate) {}

        protected virtual void duplicateSubclassValues(ChargeDefinitionVO duplicate) {}

        /// <summary>
        /// Reports ChargeDefinitionVO for every subclass unless a subclass overrides it.
        /// </summary>
        public virtual System.Type serializationType() {
            return typeof(ChargeDefinitionVO);
        }

        public virtual bool isDuplicated() {
            return duplicated;
        }
    }
}
