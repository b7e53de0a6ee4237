/*
 * Tracks a running quest as a component: an optional island, a required mode and solution, a quest
 * index, a start time and an int of user flags. Each setter compares before storing and calls
 * setDirtyFlagFor_MODIFIED only on a real change; the mode and solution setters reject null.
 * writeExternal checks both required fields, writes the base part, then the island behind a null
 * marker and a class identifier, then the scalars in a fixed order that readExternal repeats.
 * duplicate deep-copies the island and copies every other field as it is.
 */
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest
{
    public abstract class BaseRunningQuestVO : ComponentVO, IExternalizable ,Duplicable, VODynamicType
    {
		/// <summary>
		/// Within this class, only duplicate sets this to true.
		/// </summary>
		protected bool duplicated = false;


        protected BaseRunningQuestVO()
        {
        }



        private QuestIslandVO _island;
        /// <summary>
        /// Follows the same rule as the pool's definition setter. Example: the held island is A and
        /// the new value B reports isDuplicated() true. changed is then true, so B is stored and
        /// MODIFIED is raised even if A.Equals(B). Passing null over a held island clears it and
        /// marks the quest modified.
        /// </summary>
        public RunningQuestVO setIsland(QuestIslandVO _island)
        {
        	bool changed = false;
        	changed = _island == null || (_island.isDuplicated() && _island != this._island);
            if (this._island == null)
            {
                if (_island != null)
                {
					this._island = _island; setDirtyFlagFor_MODIFIED();
                }
            }
            else if (changed || !this._island.Equals(_island))
            {
				this._island = _island; setDirtyFlagFor_MODIFIED();
            }
            return (RunningQuestVO)this;
        }

        public QuestIslandVO island
        {
			get{return _island;}
			set{setIsland(value); }
        }

        private State _mode;
        /// <summary>
        /// Throws ArgumentException on null, so the mode stays non-null once set. Only a value that
        /// equals the held one is skipped.
        /// </summary>
        public RunningQuestVO setMode(State _mode)
        {
            if (_mode == null)
            {
                throw new ArgumentException("mode cannot be null");
            }
        	bool changed = false;
            if (this._mode == null)
            {
                if (_mode != null)
                {
					this._mode = _mode; setDirtyFlagFor_MODIFIED();
                }
            }
            else if (changed || !this._mode.Equals(_mode))
            {
				this._mode = _mode; setDirtyFlagFor_MODIFIED();
            }
            return (RunningQuestVO)this;
        }

        public State mode
        {
			get{return _mode;}
			set{setMode(value); }
        }

        private int _questIndex;
        /// <summary>
        /// A plain int comparison: setting the same index twice raises the dirty flag only once.
        /// </summary>
        public RunningQuestVO setQuestIndex(int _questIndex)
        {
        	bool changed = false;
            if ((this._questIndex != _questIndex))
            {
				this._questIndex = _questIndex; setDirtyFlagFor_MODIFIED();
            }
            return (RunningQuestVO)this;
        }

        public int questIndex
        {
			get{return _questIndex;}
			set{setQuestIndex(value); }
        }

        private Solution _solution;
        /// <summary>
        /// Same rules as setMode: null throws, and an equal value changes nothing.
        /// </summary>
        public RunningQuestVO setSolution(Solution _solution)
        {
            if (_solution == null)
            {
                throw new ArgumentException("solution cannot be null");
            }
        	bool changed = false;
            if (this._solution == null)
            {
                if (_solution != null)
                {
					this._solution = _solution; setDirtyFlagFor_MODIFIED();
                }
            }
            else if (changed || !this._solution.Equals(_solution))
            {
				this._solution = _solution; setDirtyFlagFor_MODIFIED();
            }
            return (RunningQuestVO)this;
        }

        public Solution solution
        {
			get{return _solution;}
			set{setSolution(value); }
        }

        private double _startTime;
        /// <summary>
        /// The comparison uses !=, so a NaN start time counts as a change on every call.
        /// </summary>
        public RunningQuestVO setStartTime(double _startTime)
        {
        	bool changed = false;
            if ((this._startTime != _startTime))
            {
				this._startTime = _startTime; setDirtyFlagFor_MODIFIED();
            }
            return (RunningQuestVO)this;
        }

        public double startTime
        {
			get{return _startTime;}
			set{setStartTime(value); }
        }

        private int _userFlags;
        /// <summary>
        /// Stores the whole flag word, so a difference in any single bit counts as a change and
        /// marks the quest modified.
        /// </summary>
        public RunningQuestVO setUserFlags(int _userFlags)
        {
        	bool changed = false;
            if ((this._userFlags != _userFlags))
            {
				this._userFlags = _userFlags; setDirtyFlagFor_MODIFIED();
            }
            return (RunningQuestVO)this;
        }

        public int userFlags
        {
			get{return _userFlags;}
			set{setUserFlags(value); }
        }









        /// <summary>
        /// Both required fields are checked before base.writeExternal, so a quest missing its mode
        /// or solution throws before it writes anything. After the base part, the wire order is:
        /// island block, mode ordinal, questIndex, solution ordinal, startTime as a double,
        /// userFlags.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
            if (_mode == null)
            {
                throw new ArgumentException("mode cannot be null");
            }
            if (_solution == null)
            {
                throw new ArgumentException("solution cannot be null");
            }
            base.writeExternal(output);
            // The island goes out only when writeNullableObject reports that a value follows. A
            // component island also gets its header before its fields.
            if (writeNullableObject(_island, output))
            {
                short classIdentifier = serializationFactory.getClassIdentifier(_island);
                output.writeShort(classIdentifier);
                if (serializationFactory.isComponent(classIdentifier))
                {
                    ((ComponentVO)(object)_island).writeComponentHeader(output);
                }
                _island.writeExternal(output);
            }
            output.writeInt(_mode.ordinal);
            output.writeInt(_questIndex);
            output.writeInt(_solution.ordinal);
            output.writeDouble(_startTime);
            output.writeInt(_userFlags);
        }

        /// <summary>
        /// Must read the same sequence that writeExternal writes. A field added on one side only
        /// would shift every later value.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
            if (readNullableObject(input))
            {
                short classIdentifier = input.readShort();
                if (serializationFactory.isComponent(classIdentifier))
                {
                    _island = (QuestIslandVO)serializationFactory.readComponent(input, classIdentifier);
                }
                else
                {
                    _island = (QuestIslandVO)serializationFactory.instantiate(classIdentifier);
                }
                _island.readExternal(input);
            }
            // Values are assigned directly, so reading raises no dirty flag and skips the setters'
            // null checks.
            _mode = State.byOrdinal(input.readInt());
            _questIndex = input.readInt();
            _solution = Solution.byOrdinal(input.readInt());
            _startTime = input.readDouble();
            _userFlags = input.readInt();
        }


		public override string toString()
        {
            return "RunningQuestVO [super=" + base.toString() + ", island=" + _island + ", mode=" + _mode + ", questIndex=" + _questIndex + ", solution=" + _solution + ", startTime=" + _startTime + ", userFlags=" + _userFlags + "]";
        }
		public override bool equals(Object obj)
        {
            return Equals(obj);
        }
        /// <summary>
        /// Compares base data first, then exact type, then each field. Island, mode and solution
        /// are compared null-safely, and startTime is compared with != on doubles.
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
            BaseRunningQuestVO other = (BaseRunningQuestVO)obj;
            if (_island == null)
            {
                if (other._island != null)
                {
                    return false;
                }
            }
            else if (!_island.Equals(other._island))
            {
                return false;
            }
            if (_mode == null)
            {
                if (other._mode != null)
                {
                    return false;
                }
            }
            else if (!_mode.Equals(other._mode))
            {
                return false;
            }
            if ((_questIndex != other._questIndex))
            {
                return false;
            }
            if (_solution == null)
            {
                if (other._solution != null)
                {
                    return false;
                }
            }
            else if (!_solution.Equals(other._solution))
            {
                return false;
            }
            if ((_startTime != other._startTime))
            {
                return false;
            }
            if ((_userFlags != other._userFlags))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hash is built from the compared values, so equal quests land in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            // Island and base data are left out of the hash. That is allowed, because equal quests
            // also match in these five values. Example: mode ordinal 1, index 2, solution ordinal
            // 0, startTime 0.0 (hash 0), flags 3 give 528, 16370, 507470, 15731570 and finally
            // 487678673.
            unchecked
            {
                int result = 17;
                result = result * 31 + (_mode == null ? 0 : _mode.ordinal);
                result = result * 31 + _questIndex;
                result = result * 31 + (_solution == null ? 0 : _solution.ordinal);
                result = result * 31 + _startTime.GetHashCode();
                result = result * 31 + _userFlags;
                return result;
            }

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

        public override VODynamicType duplicate()
        {
            // Creates a RunningQuestVO, flags it as duplicated, then runs initializeDuplicate,
            // duplicateValues and the subclass hook in that order.
            RunningQuestVO duplicate = (RunningQuestVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(RunningQuestVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// The island is copied through its own duplicate, while the mode and solution references
        /// are shared. The remaining scalars are copied by value.
        /// </summary>
        protected void duplicateValues(RunningQuestVO duplicate)
        {
            base.duplicateValues(duplicate);
            if (_island != null)
            {
                duplicate._island = (QuestIslandVO)_island.duplicate();
            }
			duplicate._mode = _mode;
			duplicate._questIndex = _questIndex;
			duplicate._solution = _solution;
			duplicate._startTime = _startTime;
			duplicate._userFlags = _userFlags;
        }

        protected void initializeDuplicate(RunningQuestVO duplicate)
        {
        }

		/// <summary>
		/// Subclass hook that runs after all of this class's fields have been copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(RunningQuestVO duplicate)
        {
        }
        public override Type serializationType()
        {
            return typeof(RunningQuestVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
