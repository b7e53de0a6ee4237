/*
 * Holds three integers (a quest entity id, a remove-flags mask and a set-flags mask) and carries
 * them through AMF3 externalization, value equality and copying. Setters return the instance cast
 * to QuestSetUserFlags so calls can be chained. writeExternal and readExternal share one fixed
 * field order. duplicate builds a fresh QuestSetUserFlags and fills it through
 * initializeDuplicate, duplicateValues and the duplicateSubclassValues hook, in that order. Unlike
 * the component classes beside it, none of the setters here raises a dirty flag.
 */
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.quest
{
    public abstract class BaseQuestSetUserFlags : IExternalizable ,Duplicable, VODynamicType
    {
		/// <summary>
		/// Within this class, only duplicate sets this to true; isDuplicated reports it.
		/// </summary>
		protected bool duplicated = false;


        protected BaseQuestSetUserFlags()
        {
        }


        /// <summary>
        /// Exposes the shared SerializationFactory.INSTANCE to this class and its subclasses.
        /// </summary>
        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
        {
            get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
        }
        private int _questEntityId;
        /// <summary>
        /// Stores the id only when it differs and returns the instance cast to QuestSetUserFlags.
        /// That cast throws InvalidCastException if the concrete object is any other subclass.
        /// </summary>
        public QuestSetUserFlags setQuestEntityId(int _questEntityId)
        {
        	bool changed = false;
            if ((this._questEntityId != _questEntityId))
            {
				this._questEntityId = _questEntityId; 
            }
            return (QuestSetUserFlags)this;
        }

        /// <summary>
        /// The property setter goes through setQuestEntityId, so assigning the property and calling
        /// the method behave the same.
        /// </summary>
        public int questEntityId
        {
			get{return _questEntityId;}
			set{setQuestEntityId(value); }
        }

        private int _removeFlagsMask;
        /// <summary>
        /// Uses the same compare-then-store pattern as setQuestEntityId, and the same cast rule
        /// applies to the returned value.
        /// </summary>
        public QuestSetUserFlags setRemoveFlagsMask(int _removeFlagsMask)
        {
        	bool changed = false;
            if ((this._removeFlagsMask != _removeFlagsMask))
            {
				this._removeFlagsMask = _removeFlagsMask; 
            }
            return (QuestSetUserFlags)this;
        }

        public int removeFlagsMask
        {
			get{return _removeFlagsMask;}
			set{setRemoveFlagsMask(value); }
        }

        private int _setFlagsMask;
        public QuestSetUserFlags setSetFlagsMask(int _setFlagsMask)
        {
        	bool changed = false;
            if ((this._setFlagsMask != _setFlagsMask))
            {
				this._setFlagsMask = _setFlagsMask; 
            }
            return (QuestSetUserFlags)this;
        }

        public int setFlagsMask
        {
			get{return _setFlagsMask;}
			set{setSetFlagsMask(value); }
        }











        /// <summary>
        /// Writes the three fields as 32-bit ints in the order id, remove mask, set mask.
        /// readExternal must read them back in exactly this order, or each value lands in the wrong
        /// field.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            output.writeInt(_questEntityId);
            output.writeInt(_removeFlagsMask);
            output.writeInt(_setFlagsMask);
        }

        /// <summary>
        /// Assigns the backing fields directly, bypassing the setters.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
            _questEntityId = input.readInt();
            _removeFlagsMask = input.readInt();
            _setFlagsMask = input.readInt();
        }


		public virtual string toString()
        {
            return "QuestSetUserFlags [questEntityId=" + _questEntityId + ", removeFlagsMask=" + _removeFlagsMask + ", setFlagsMask=" + _setFlagsMask + "]";
        }
		public virtual bool equals(object obj)
        {
            return Equals(obj);
        }
        /// <summary>
        /// Two objects are equal only when their runtime types match exactly and all three ints
        /// match. A QuestSetUserFlags therefore never equals another subclass that carries the same
        /// numbers.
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
            if (GetType() != obj.GetType())
            {
                return false;
            }
            BaseQuestSetUserFlags other = (BaseQuestSetUserFlags)obj;
            if ((_questEntityId != other._questEntityId))
            {
                return false;
            }
            if ((_removeFlagsMask != other._removeFlagsMask))
            {
                return false;
            }
            if ((_setFlagsMask != other._setFlagsMask))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // Overflow is allowed to wrap here. For id 1, remove mask 0 and set mask 2, result
            // goes 17, then 528, then 16368, then 507410.
            unchecked
            {
                int result = 17;
                result = 31 * result + _questEntityId;
                result = 31 * result + _removeFlagsMask;
                result = 31 * result + _setFlagsMask;
                return result;
            }

        }
		/// <summary>
		/// These four helpers are thin wrappers over SerializationUtils for subclasses that hold
		/// nullable or dynamic members.
		/// </summary>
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
        /// The copy is flagged as duplicated before any fields are filled. Then
        /// initializeDuplicate, the field copy and the virtual hook run in turn, so an override of
        /// duplicateSubclassValues already sees the copied ints.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            QuestSetUserFlags duplicate = (QuestSetUserFlags)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(QuestSetUserFlags));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        /// <summary>
        /// A plain value copy is enough, because ints need no deep copy.
        /// </summary>
        protected void duplicateValues(QuestSetUserFlags duplicate)
        {
			duplicate._questEntityId = _questEntityId;
			duplicate._removeFlagsMask = _removeFlagsMask;
			duplicate._setFlagsMask = _setFlagsMask;
        }

        protected void initializeDuplicate(QuestSetUserFlags duplicate)
        {
        }

		protected virtual void duplicateSubclassValues(QuestSetUserFlags duplicate)
        {
        }
        /// <summary>
        /// Reports QuestSetUserFlags, not this abstract base, as the type to serialize under.
        /// </summary>
        public virtual Type serializationType()
        {
            return typeof(QuestSetUserFlags);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
