/*
 * Holds a guild member as a value object: an entry date, a nested friend object, a member state
 * and a nested rank object, with AMF3 stream reading and writing, equality, hashing and deep
 * copying. Setters reject null for the three object fields, and writeExternal checks all three
 * again before it writes anything. The friend and rank are written as a short class identifier, an
 * optional component header and their own payload, and readExternal uses the serialization factory
 * to rebuild them. duplicate deep-copies both nested objects, and those copies carry the
 * duplicated flag that setFriendVO and setGuildRankVO check.
 */
using System;
using flash;

using com.alvoria.anno.component;

using com.alvoria.anno.friend;

using com.alvoria.anno.guild;

using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.guild
{
    /// <summary>
    /// GENERATED CODE. DO NOT MODIFY!!!
    /// <p>
    /// Value object <code>AnnoGuildMemberVO</code>.
    /// 
    /// </p>
    /// </summary>
    public abstract class BaseAnnoGuildMemberVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Set to true only on instances made by duplicate(); other instances read this flag
        /// through isDuplicated when the copy is passed to their setters.
        /// </summary>
        protected bool duplicated;
        
        private double _entryDate;
        
        private FriendVO _friendVO;
        
        /// <summary>
        /// Starts as UNDEFINED, so the state is non-null before any setter or readExternal call.
        /// </summary>
        private AnnoGuildMemberState _guildMemberState = AnnoGuildMemberState.UNDEFINED;
        
        private AnnoGuildRankVO _guildRankVO;

        protected BaseAnnoGuildMemberVO()
        {
        }

        protected static SerializationFactory serializationFactory
        {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        public AnnoGuildMemberVO setEntryDate(double _entryDate)
        {
            if (this._entryDate != _entryDate) {
                this._entryDate = _entryDate;
            }
			
            return (AnnoGuildMemberVO) this;
        }

        public double entryDate
        {
            get {
                return _entryDate;
            }
            set {
                setEntryDate(value);
            }
        }

        /// <summary>
        /// Replaces the stored friend when none is stored yet, when the new value is not Equals to
        /// the stored one, or when it is a duplicated instance with a different reference. An equal
        /// but non-duplicated object leaves the existing reference in place, while an equal copy
        /// made by duplicate() is adopted.
        /// </summary>
        public AnnoGuildMemberVO setFriendVO(FriendVO _friendVO)
        {
            if (_friendVO == null) {
                throw new ArgumentException("friendVO cannot be null");
            }
			
			
			bool changedIndicator = false;
			changedIndicator = _friendVO.isDuplicated() && !ReferenceEquals(_friendVO, this._friendVO);
			
            if (this._friendVO == null) {
                if (_friendVO != null) {
                    this._friendVO = _friendVO;
                }
            }
            else if (changedIndicator || !this._friendVO.Equals(_friendVO)) {
                this._friendVO = _friendVO;
            }
			
            return (AnnoGuildMemberVO) this;
        }

        public FriendVO friendVO
        {
            get {
                return _friendVO;
            }
            set {
                setFriendVO(value);
            }
        }

        public AnnoGuildMemberVO setGuildMemberState(AnnoGuildMemberState _guildMemberState)
        {
            // Null is rejected with ArgumentException; otherwise the state is replaced only when
            // it is not Equals to the stored one, since changedIndicator stays false here.
            if (_guildMemberState == null) {
                throw new ArgumentException("guildMemberState cannot be null");
            }
			
			
			bool changedIndicator = false;
			
            if (this._guildMemberState == null) {
                if (_guildMemberState != null) {
                    this._guildMemberState = _guildMemberState;
                }
            }
            else if (changedIndicator || !this._guildMemberState.Equals(_guildMemberState)) {
                this._guildMemberState = _guildMemberState;
            }
			
            return (AnnoGuildMemberVO) this;
        }

        public AnnoGuildMemberState guildMemberState
        {
            get {
                return _guildMemberState;
            }
            set {
                setGuildMemberState(value);
            }
        }

        public AnnoGuildMemberVO setGuildRankVO(AnnoGuildRankVO _guildRankVO)
        {
            // Same replacement rule as setFriendVO: a duplicated rank with a different reference
            // replaces the stored one even when Equals says they match.
            if (_guildRankVO == null) {
                throw new ArgumentException("guildRankVO cannot be null");
            }
			
			
			bool changedIndicator = false;
			changedIndicator = _guildRankVO.isDuplicated() && !ReferenceEquals(_guildRankVO, this._guildRankVO);
			
            if (this._guildRankVO == null) {
                if (_guildRankVO != null) {
                    this._guildRankVO = _guildRankVO;
                }
            }
            else if (changedIndicator || !this._guildRankVO.Equals(_guildRankVO)) {
                this._guildRankVO = _guildRankVO;
            }
			
            return (AnnoGuildMemberVO) this;
        }

        public AnnoGuildRankVO guildRankVO
        {
            get {
                return _guildRankVO;
            }
            set {
                setGuildRankVO(value);
            }
        }
		
        /// <summary>
        /// All three null checks run before the first write, so a failure throws without writing
        /// anything to the stream.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            if (_friendVO == null) {
                throw new ArgumentException("friendVO cannot be null");
            }
            if (_guildMemberState == null) {
                throw new ArgumentException("guildMemberState cannot be null");
            }
            if (_guildRankVO == null) {
                throw new ArgumentException("guildRankVO cannot be null");
            }
            // Layout: entryDate as a double, the friend's short class id, its component header if
            // that id is a component, the friend payload, the state ordinal as an int, then the
            // same id, header and payload pattern for the rank.
            output.writeDouble(_entryDate);
			short _friendVOType = serializationFactory.getClassIdentifier(_friendVO);
			output.writeShort(_friendVOType);
			if (serializationFactory.isComponent(_friendVOType)) {
				_friendVO.writeComponentHeader(output);
			}
			_friendVO.writeExternal(output);
            output.writeInt(_guildMemberState.ordinal);
			short _guildRankVOType = serializationFactory.getClassIdentifier(_guildRankVO);
			output.writeShort(_guildRankVOType);
			if (serializationFactory.isComponent(_guildRankVOType)) {
				((ComponentVO)(object)_guildRankVO).writeComponentHeader(output);
			}
			_guildRankVO.writeExternal(output);
        }

        /// <summary>
        /// Reads in the same order as writeExternal and assigns fields directly, skipping the
        /// setters' null checks and replacement rules.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
            this._entryDate = input.readDouble();

            short _friendVOType = input.readShort();
			// For component ids the factory reads the object from the stream; otherwise it creates
			// an empty instance by id. Either way the object's own readExternal then reads its
			// payload. An id for an unrelated type fails at the cast.
			if (serializationFactory.isComponent(_friendVOType)) {
				_friendVO = (FriendVO) serializationFactory.readComponent(input, _friendVOType);
			} else {
				_friendVO = (FriendVO) serializationFactory.instantiate(_friendVOType);
			}
			((IExternalizable) _friendVO).readExternal(input);

            // The state is rebuilt from its int ordinal, matching what writeExternal wrote.
            AnnoGuildMemberState _guildMemberState = AnnoGuildMemberState.byOrdinal(input.readInt());
            this._guildMemberState = _guildMemberState;

            short _guildRankVOType = input.readShort();
			if (serializationFactory.isComponent(_guildRankVOType)) {
				_guildRankVO = (AnnoGuildRankVO) serializationFactory.readComponent(input, _guildRankVOType);
			} else {
				_guildRankVO = (AnnoGuildRankVO) serializationFactory.instantiate(_guildRankVOType);
			}
			((IExternalizable) _guildRankVO).readExternal(input);
        }

        public virtual string toString()
        {
            return
				"AnnoGuildMemberVO [" +
				"entryDate=" + _entryDate + ", " +
				"friendVO=" + _friendVO + ", " +
				"guildMemberState=" + _guildMemberState + ", " +
				"guildRankVO=" + _guildRankVO +
				"]";
        }
		
		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

        public override bool Equals(object obj)
        {
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            // Only the exact same runtime type can be equal; each object field is compared
            // null-safely, and a null field equals only a null field.
            if (GetType() != obj.GetType()) {
                return false;
            }
            BaseAnnoGuildMemberVO other = (BaseAnnoGuildMemberVO) obj;
            if (_entryDate != other._entryDate) {
                return false;
            }
            if (_friendVO == null) {
                if (other._friendVO != null) {
                    return false;
                }
            } else {
            if (!_friendVO.Equals(other._friendVO)) {
                    return false;
                }
            }

            if (_guildMemberState == null) {
                if (other._guildMemberState != null) {
                    return false;
                }
            } else {
            if (!_guildMemberState.Equals(other._guildMemberState)) {
                    return false;
                }
            }

            if (_guildRankVO == null) {
                if (other._guildRankVO != null) {
                    return false;
                }
            } else {
            if (!_guildRankVO.Equals(other._guildRankVO)) {
                    return false;
                }
            }
			
            return true;
        }
		
		/// <summary>
		/// Built from the same fields that Equals compares, so equal members hash alike.
		/// </summary>
		public override int GetHashCode() {
			// Starts from entryDate's hash and folds in each object field with factor 31, using 0
			// for a null field.
			int hash = _entryDate.GetHashCode();
			hash = hash * 31 + (_friendVO == null ? 0 : _friendVO.GetHashCode());
			hash = hash * 31 + (_guildMemberState == null ? 0 : _guildMemberState.GetHashCode());
			hash = hash * 31 + (_guildRankVO == null ? 0 : _guildRankVO.GetHashCode());
			return hash;
		}

        protected bool writeNullableObject(object value, IDataOutput output)
        {
            return SerializationUtils.writeNullableObject(value, output);
        }

        protected bool readNullableObject(IDataInput input)
        {
            return SerializationUtils.readNullableObject(input);
        }

        protected void writeDynamicObject(VODynamicType value, IDataOutput output)
        {
            SerializationUtils.writeDynamicObject(value, output);
        }

        protected VODynamicType readDynamicObject(IDataInput input)
        {
            return SerializationUtils.readDynamicObject(input);
        }

        /// <summary>
        /// Creates the copy, flags it, then runs initializeDuplicate, duplicateValues and
        /// duplicateSubclassValues in that order.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            AnnoGuildMemberVO duplicate = (AnnoGuildMemberVO)InstantiationUtil.Instantiate(typeof(AnnoGuildMemberVO));
            duplicate.duplicated = true;

            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        protected void duplicateValues(AnnoGuildMemberVO duplicate)
        {
            duplicate._entryDate = _entryDate;
            // Friend and rank are deep-copied through their own duplicate(), so the copy shares no
            // nested object with the original.
            if (_friendVO != null) {
                duplicate._friendVO = (FriendVO) _friendVO.duplicate();
            }
            // The state is shared, not copied, the same as the other enum-like values in this
            // code.
            duplicate._guildMemberState = _guildMemberState;
            if (_guildRankVO != null) {
                duplicate._guildRankVO = (AnnoGuildRankVO) _guildRankVO.duplicate();
            }
        }

        protected void initializeDuplicate(AnnoGuildMemberVO duplicate)
        {
        }

        /// <summary>
        /// Runs last during duplicate(); overrides copy fields declared by the subclass.
        /// </summary>
        protected virtual void duplicateSubclassValues(AnnoGuildMemberVO duplicate)
        {
        }

        public virtual Type serializationType()
        {
            return typeof(AnnoGuildMemberVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
